/*
 * Sets master volume from MusicOn once at scene start, then copies the saved slider value into the
 * music volume every frame.
 */
using UnityEngine;

public class SettingsInSlider : MonoBehaviour
{
    [SerializeField] private AudioSource music;
    public void Start()
    {
        if (LoadSaveManager.SaveMg.activeSave.MusicOn)
        {
            AudioListener.volume = 1;
        }
        else
        {
            AudioListener.volume = 0;
        }
    }

    public void Update()
    {
        music.volume = LoadSaveManager.SaveMg.activeSave.MusicSlider;
    }
}
