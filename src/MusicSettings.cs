/*
 * Drives the audio menu from the shared save state. Start loads the saved slider value and the
 * master button sprite. Update saves slider changes and refreshes AudioListener.volume and the
 * three button sprites every frame. The three public handlers toggle SoundsOn and MusicOn and
 * save. Master volume is 1 whenever either flag is on, and 0 only when both are off.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicSettings : MonoBehaviour
{
    //AudioListener     слушатель звука на главной камере сцены
    //минимальное значение для громкости 0, максимальное 1.

    [SerializeField] private Sprite mute;
    [SerializeField] private Sprite dontMute;
    [SerializeField] private Sprite muteMusic;
    [SerializeField] private Sprite dontMuteMusic;
    [SerializeField] private Sprite muteSounds;
    [SerializeField] private Sprite dontMuteSounds;
    [SerializeField] private Slider slider;
    [SerializeField] private GameObject buttonAudio;
    [SerializeField] private GameObject buttonOnMusic;
    [SerializeField] private GameObject buttonOnSounds;
    

    /// <summary>
    /// Holds the last slider value seen, so Update saves only on change. Start reads it before
    /// applying the saved value, so if the two differ the first Update saves once.
    /// </summary>
    private float sliderFloat;
    public static int MusicOnOffSettings;
    void Start()
    {
        sliderFloat = slider.value;
        slider.value = LoadSaveManager.SaveMg.activeSave.MusicSlider;
        if (LoadSaveManager.SaveMg.activeSave.MusicOn)
        {
            buttonAudio.GetComponent<Image>().sprite = dontMute;
            
        }
        else
        {
            buttonAudio.GetComponent<Image>().sprite = mute;
        }
        
    }
    public void Update()
    {
        if(sliderFloat != slider.value){
            LoadSaveManager.SaveMg.activeSave.MusicSlider = slider.value;
            LoadSaveManager.SaveMg.Save();
            sliderFloat = slider.value;
        }
        if (LoadSaveManager.SaveMg.activeSave.SoundsOn || LoadSaveManager.SaveMg.activeSave.MusicOn)
        {
            AudioListener.volume = 1;
            buttonAudio.GetComponent<Image>().sprite = dontMute;
            
        }
        else
        {
            AudioListener.volume = 0;
            buttonAudio.GetComponent<Image>().sprite = mute;
        }
        if (LoadSaveManager.SaveMg.activeSave.MusicOn)
        {
            buttonOnMusic.GetComponent<Image>().sprite = dontMuteMusic;
        }
        else
        {
            buttonOnMusic.GetComponent<Image>().sprite = muteMusic;
        }
    if (LoadSaveManager.SaveMg.activeSave.SoundsOn)
        {
            buttonOnSounds.GetComponent<Image>().sprite = dontMuteSounds;
        }
        else
        {
            buttonOnSounds.GetComponent<Image>().sprite = muteSounds;
        }
    }
    /// <summary>
    /// Toggles both flags together, chosen by the current listener volume. A volume of 0 turns both
    /// on, and any other value turns both off. Update then recomputes the volume from the flags.
    /// </summary>
    public void OnOffFullSounds()
    {
        if(AudioListener.volume == 0){
            AudioListener.volume = 1;
            buttonAudio.GetComponent<Image>().sprite = dontMute;
            LoadSaveManager.SaveMg.activeSave.SoundsOn = true;
            LoadSaveManager.SaveMg.activeSave.MusicOn = true;
        }else{
            AudioListener.volume = 0;
            buttonAudio.GetComponent<Image>().sprite = mute;
            LoadSaveManager.SaveMg.activeSave.SoundsOn = false;
            LoadSaveManager.SaveMg.activeSave.MusicOn = false; 
        }
        LoadSaveManager.SaveMg.Save();
    }
    /// <summary>
    /// Flips one flag and saves. The sprites and listener volume catch up on the next Update.
    /// </summary>
    public void OnOffSounds()
    {
        if(LoadSaveManager.SaveMg.activeSave.SoundsOn){
            LoadSaveManager.SaveMg.activeSave.SoundsOn = false;
        }else{
            LoadSaveManager.SaveMg.activeSave.SoundsOn = true;
        }
        LoadSaveManager.SaveMg.Save();
    }
    public void OnOffMusic()
    {
        if(LoadSaveManager.SaveMg.activeSave.MusicOn){
            LoadSaveManager.SaveMg.activeSave.MusicOn = false;
        }else{
            LoadSaveManager.SaveMg.activeSave.MusicOn = true;
        }
        LoadSaveManager.SaveMg.Save();
    }
}
