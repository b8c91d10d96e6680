using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuInicial : MonoBehaviour
{
   public void jugar()
   {
    SceneManager.LoadScene(1);
   }

   public void salir()
   {
    Application.Quit();
   }
}
