// Stand-in for Unity: the host's side, which the example drives to play Unity's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public const float frameTime = 1f / 64;
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static Action<int> buildScene;
        public static int scene = -1;
        internal static int pendingScene = -1;
        static readonly List<(MonoBehaviour owner, IEnumerator routine, float due)> routines = new List<(MonoBehaviour, IEnumerator, float)>();

        public static void Frame()
        {
            if (pendingScene >= 0)
            {
                objects.Clear();
                routines.Clear();
                scene = pendingScene;
                pendingScene = -1;
                buildScene(scene);
            }
            // Time advances by a fixed 1/64 s times timeScale each frame, unlike Unity, where
            // deltaTime follows the real length of the frame.
            Time.deltaTime = frameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (var obj in objects.Where(o => !o.started).ToList())
            {
                obj.started = true;
                Send(obj, "Start", null);
            }
            foreach (var obj in objects.ToList())
            {
                Send(obj, "Update", null);
            }
            foreach (var due in routines.Where(r => r.due <= Time.time).ToList())
            {
                routines.Remove(due);
                Resume(due.owner, due.routine);
            }
            Input.mouseDown = false;
            objects.RemoveAll(o => o.destroyed);
            routines.RemoveAll(r => r.owner.gameObject.destroyed);
        }

        public static void MouseButtonDown() => Input.mouseDown = true;

        public static void Touch(GameObject a, GameObject b, bool enter)
        {
            var message = enter ? "OnCollisionEnter2D" : "OnCollisionExit2D";
            Send(a, message, new Collision2D { gameObject = b });
            Send(b, message, new Collision2D { gameObject = a });
        }

        // As SendMessage: the method of that name on every MonoBehaviour of obj, private ones included.
        public static void Send(GameObject obj, string message, object argument)
        {
            foreach (var behaviour in obj.components.OfType<MonoBehaviour>().ToList())
            {
                Call(behaviour, message, argument);
            }
        }

        internal static void Call(MonoBehaviour behaviour, string method, object argument)
        {
            var info = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            info?.Invoke(behaviour, info.GetParameters().Length == 0 ? null : new[] { argument });
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                routines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
            }
        }
    }
}
