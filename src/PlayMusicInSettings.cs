/*
 * Keeps a single settings music source, tagged MusicSettings, alive across scene loads and unmutes
 * it only in build indexes 1, 3 and 4 while music is enabled.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayMusicInSettings : MonoBehaviour
{
    [SerializeField]
    private AudioSource music;

    private void Awake()
    {
        if (GameObject.FindGameObjectsWithTag("MusicSettings").Length > 1)
        {
            Destroy(this.gameObject);
        }

        DontDestroyOnLoad(this.gameObject);
    }

    private void Update()
    {
        PlayMusic();
    }

    private void PlayMusic()
    {
        // && binds tighter than ||, so each scene index is paired with its own MusicOn test.
        if (SceneManager.GetActiveScene().buildIndex == 1 && LoadSaveManager.SaveMg.activeSave.MusicOn == true || SceneManager.GetActiveScene().buildIndex == 4 && LoadSaveManager.SaveMg.activeSave.MusicOn == true || SceneManager.GetActiveScene().buildIndex == 3 && LoadSaveManager.SaveMg.activeSave.MusicOn == true)
        {
            music.mute = false;
        }
        else
        {
            music.mute = true;
        }
    }
}
