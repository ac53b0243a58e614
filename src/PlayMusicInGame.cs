/*
 * Plays a rotating soundtrack of three clips that survives scene loads and can be heard only in
 * build index 2 while music is enabled. Each frame CheckWorkMusic starts a new clip once the
 * previous one has finished, never repeating the clip just played, and PlayMusic sets the mute
 * state. The object destroys itself once scene 0 becomes active.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayMusicInGame : MonoBehaviour
{
    [SerializeField]
    private AudioSource music;
    [SerializeField]
    private AudioClip Clip1;
    [SerializeField]
    private AudioClip Clip2;
    [SerializeField]
    private AudioClip Clip3;

    /// <summary>
    /// Number of the clip last played, 1 to 3; starting at 1 makes the first pick clip 2 or 3.
    /// </summary>
    private int RandomMusic = 1;
    private bool firstTrack;

    private void Awake()
    {      
        // Keeps one instance across loads: if another object tagged MusicGame already exists, this
        // one is destroyed.
        if (GameObject.FindGameObjectsWithTag("MusicGame").Length > 1)
        {
            Destroy(this.gameObject);
        }

        DontDestroyOnLoad(this.gameObject);
    }

    private void Update()
    {
        CheckWorkMusic();
        PlayMusic();       
    }

    private void PlayMusic()
    {
        // Muting doesn't stop playback, so clips keep advancing while silent in other scenes.
        if (SceneManager.GetActiveScene().buildIndex == 2 && LoadSaveManager.SaveMg.activeSave.MusicOn == true)
        {
            music.mute = false;
        }
        else
        {
            music.mute = true;
        }

        if (SceneManager.GetActiveScene().buildIndex == 0)
        {
            Destroy(this.gameObject);
        }
    }

    private void CheckWorkMusic()
    {
        if (!music.isPlaying && firstTrack)
        {
            // Random.Range with int bounds excludes the upper bound, so this draws 1, 2 or 3.
            RandomMusic = Random.Range(1, 4);
            if (RandomMusic == 1)
            {
                music.PlayOneShot(Clip1);
            }
            else if (RandomMusic == 2)
            {
                music.PlayOneShot(Clip2);
            }
            else if (RandomMusic == 3)
            {
                music.PlayOneShot(Clip3);
            }
            firstTrack = false;
        }

        if (!music.isPlaying && !firstTrack)
        {
            if (RandomMusic == 1)
            {
                // Picks one of the two clips other than the last: after clip 1 a draw of 1 plays
                // clip 2 and 2 plays clip 3. RandomMusic then holds the number of the clip played.
                RandomMusic = Random.Range(1, 3);
                if (RandomMusic == 1)
                {
                    music.PlayOneShot(Clip2);
                    RandomMusic = 2;
                }
                else if (RandomMusic == 2)
                {
                    music.PlayOneShot(Clip3);
                    RandomMusic = 3;
                }
            }else if (RandomMusic == 2)
            {
                // After clip 2, a draw of 1 plays clip 1 and a draw of 2 plays clip 3; RandomMusic
                // ends up holding the number of the clip played.
                RandomMusic = Random.Range(1, 3);
                if (RandomMusic == 1)
                {
                    music.PlayOneShot(Clip1);
                }
                else if (RandomMusic == 2)
                {
                    music.PlayOneShot(Clip3);
                    RandomMusic = 3;
                }
            }else if (RandomMusic == 3)
            {
                RandomMusic = Random.Range(1, 3);
                if (RandomMusic == 1)
                {
                    music.PlayOneShot(Clip1);
                }
                else if (RandomMusic == 2)
                {
                    music.PlayOneShot(Clip2);
                }
            }
        }
    }
}
