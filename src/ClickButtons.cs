/*
 * Plays the click clip once on its audio source, only when saved sounds are enabled.
 */
using UnityEngine;

public class ClickButtons : MonoBehaviour
{
    [SerializeField]
    private AudioSource ClickClats;
    [SerializeField]
    private AudioClip Click;

    public void ClickMusic()
    {
        if(LoadSaveManager.SaveMg.activeSave.SoundsOn)
        ClickClats.PlayOneShot(Click);
    }
}
