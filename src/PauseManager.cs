using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseManager : MonoBehaviour
{
    public GameObject pauseMenu;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // GetKey fires every frame while held; there is no key to resume, only the button.
        if (Input.GetKey("escape"))
        {
            pauseMenu.SetActive(true);
            Time.timeScale = 0;
        }
    } 

    public void ResumeGame()
    {
        pauseMenu.SetActive(false);
        // Time must be restored or physics and timers stay frozen after the pause menu closes.
        Time.timeScale = 1;
    }

    public void QuitGame()
    {
        pauseMenu.SetActive(false);
        // Time.timeScale persists across scene loads, so it is reset before leaving for the menu.
        Time.timeScale = 1;
        SceneManager.LoadScene(0);
    }
}
