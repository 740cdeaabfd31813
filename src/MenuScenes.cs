/*
 * Handles menu buttons. Two load scenes, one by build index 1 and one by name. Two swap which of
 * the main and credits panels is active, and one quits.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuScenes : MonoBehaviour
{
    public GameObject mainMenu;
    public GameObject credits;

    public void PlayGame()
    {
        SceneManager.LoadScene(1);

    }
    public void Credits()
    {
        mainMenu.SetActive(false);
        credits.SetActive(true);
    }
    public void BacktoMenu()
    {
        credits.SetActive(false);
        mainMenu.SetActive(true);
    }
    public void HowToPlay()
    {
        SceneManager.LoadScene("Tutorial");
    }
    public void EndGame()
    {
        Application.Quit();
    }
   
}
