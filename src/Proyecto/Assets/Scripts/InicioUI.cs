/*
 * Menu handlers: jugar loads build index 1, and salir quits the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class InicioUI : MonoBehaviour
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
