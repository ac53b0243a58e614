/*
 * Keeps one menu music source, tagged MusicMenu, alive across scene loads, and each frame mutes it
 * unless build index 0 is active and the saved MusicOn flag is set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayMusicInMenu : MonoBehaviour
{
    [SerializeField]
    private AudioSource music;

    private void Awake()
    {      
        if (GameObject.FindGameObjectsWithTag("MusicMenu").Length > 1)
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
        if (SceneManager.GetActiveScene().buildIndex == 0 && LoadSaveManager.SaveMg.activeSave.MusicOn == true)
        {
            music.mute = false;
        }
        else
        {
            music.mute = true;
        }
    }

}
