// Stand-in for Unity: the UI, TextMesh Pro and scene types that the scripts call.
using System;
using UnityEngine;

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public Action onClick;

        // A click on the button: what it is wired to runs only while the Button is enabled.
        public void Click()
        {
            // Unity's Button also needs an active GameObject and interactable set; only enabled is
            // checked here.
            if (enabled) onClick?.Invoke();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene is built at the start of the next frame.
        public static void LoadScene(int sceneBuildIndex) => Host.pendingScene = sceneBuildIndex;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : MonoBehaviour
    {
        public string text;
    }
}
