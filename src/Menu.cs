/*
 * Scene-loading and quit helpers meant to be wired to UI buttons.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Menu : MonoBehaviour
{
    public void LoadLevel(string level)
    {
        SceneManager.LoadScene(level);
    }

        public void QuitGame()
    {
        Application.Quit();
    }
}
