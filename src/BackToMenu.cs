/*
 * Returns to the scene at build index 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BackToMenu : MonoBehaviour
{
   public void RTM()
    {
        SceneManager.LoadScene(0);
    }
}
