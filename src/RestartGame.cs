/*
 * Restarts the game after confirmation. Ready only raises a flag, and the next Update consumes it
 * by loading scene 2 and clearing both match scores.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RestartGame : MonoBehaviour
{
    [SerializeField] GameObject ReadyPanel;
    [SerializeField] GameObject PanelMenu;
    int ReadyOnOff;

     
    public void InputRestart()
    { 

        PanelMenu.SetActive(false);
        ReadyPanel.SetActive(true);
    }

    public void Ready()
    {
        ReadyOnOff = 1 ;
    }

    public void DontReady()
    {
        PanelMenu.SetActive(true);
        ReadyPanel.SetActive(false);
    }

    private void Update()
    {
        if (ReadyOnOff == 1)
        {
            // The flag is cleared first so the restart runs once. The scene switch finishes after
            // this frame, so the score reset below still runs.
            ReadyOnOff = 0;
            SceneManager.LoadScene(2);
            LoadSaveManager.SaveMg.activeSave.PlayMyPoints = 0;
            LoadSaveManager.SaveMg.activeSave.PlayEnemyPoints = 0;
            LoadSaveManager.SaveMg.Save();
        }
    }
}
