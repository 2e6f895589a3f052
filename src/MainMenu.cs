/*
 * Menu button handlers: one loads build-index scene 1, the other quits.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    public void PlayGame()
    {
        SceneManager.LoadScene(1);

    }
    public void GameQuit()
    {
        Application.Quit();
    }
}
