/*
 * Fills every listed TMP text from one of two string arrays, chosen each frame by the saved
 * language: 0 picks Russia and any other value picks English. The input methods store the choice,
 * save it and close the language panel, and the next Update applies it.
 */
using UnityEngine;
using TMPro;

public class Localization : MonoBehaviour
{
    [SerializeField]
    private TMP_Text[] Text;
    [SerializeField]
    private string[] Russia;
    [SerializeField]
    private string[] English;
    [SerializeField]
    private GameObject panelLanguages;
    [SerializeField]
    private TMP_Text textLanguage;

    public void LocalizationGame()
    {
        // Both string arrays need at least Text.Length entries, matched by index.
        for(int i = 0; i < Text.Length; i++)
        {
            if(LoadSaveManager.SaveMg.activeSave.language == 0)
            {
                Text[i].text = Russia[i];
            }
            else
            {
                Text[i].text = English[i];
            }
        }
    }

    public void Update()
    {
        LocalizationGame();
    }

    public void InputActiveLanguageMenu()
    {
        panelLanguages.SetActive(true);
    }

    public void InputRussia()
    {
        LoadSaveManager.SaveMg.activeSave.language = 0;
        LoadSaveManager.SaveMg.Save();
        panelLanguages.SetActive(false);
    }

    public void InputEnglish()
    {
        LoadSaveManager.SaveMg.activeSave.language = 1;
        LoadSaveManager.SaveMg.Save();
        panelLanguages.SetActive(false);
    }
}
