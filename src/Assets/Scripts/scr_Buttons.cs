/*
 * Handlers for UI buttons: Play loads build-index scene 1, MainMenu loads scene 0, and Quit exits
 * the application.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class scr_Buttons : MonoBehaviour
{
    public void Play()
    {
        SceneManager.LoadScene(1);
    }

    public void Quit()
    {
        Application.Quit();
    }

    public void MainMenu()
    {
        SceneManager.LoadScene(0);
    }
}
