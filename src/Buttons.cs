/*
 * Handles menu buttons that either swap panels inside a scene or load scenes by build index 0 to
 * 4. Two PlayerPrefs keys carry return targets across scene loads. ButtonSettings stores the scene
 * it left in NumberGame so that ButtonGame can go back there. ButtonSounds stores 1 or 3 in
 * NumberSettings so that ButtonSettingsUniversalInSound can return there.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Buttons : MonoBehaviour
{
    int SceneIndex;
    [SerializeField] GameObject FirstMenu;
    [SerializeField] GameObject GameSettings;
    [SerializeField] GameObject ReadyMenu;
    [SerializeField] GameObject GameSettingsOffs;
    [SerializeField] GameObject Statistics;
    [SerializeField] GameObject Shop;
    int SceneSound;
    /// <summary>
    /// Static, so it keeps its value across scene loads and is shared with Exit, which sets it to
    /// 0.
    /// </summary>
    public static int MusNumber;

    public void ButtonYouReadyOut()
    {
        ReadyMenu.SetActive(true);
        GameSettingsOffs.SetActive(false);
    }

    public void ButtonDontYouReadyOut()
    {
        ReadyMenu.SetActive(false);
        GameSettingsOffs.SetActive(true);
    }

    public void ButtonMenu()
    {
        // Both scores are cleared in the save and saved before returning to scene 0.
        LoadSaveManager.SaveMg.activeSave.PlayMyPoints = 0;
        LoadSaveManager.SaveMg.activeSave.PlayEnemyPoints = 0;
        LoadSaveManager.SaveMg.Save();
        SceneManager.LoadScene(0);
    }

    public void ButtonMenuInFirstSettings()
    {
        SceneManager.LoadScene(0);
    }

  

    public void ButtonFirstMenu()
    {
        GameSettings.SetActive(false);
        FirstMenu.SetActive(true);
    }

    public void ButtonMenuInStatistics()
    {
        Statistics.SetActive(false);
        FirstMenu.SetActive(true);
    }

    public void ButtonStatisticsInMenu()
    {
        Statistics.SetActive(true);
        FirstMenu.SetActive(false);
    }

    public void ButtonMenuInShop()
    {
        Shop.SetActive(false);
        FirstMenu.SetActive(true);
    }

    public void ButtonShopInMenu()
    {
        Shop.SetActive(true);
        FirstMenu.SetActive(false);
    }

    public void ButtonGame()
    {
        if (PlayerPrefs.HasKey("NumberGame") == true)
        {
            // Example: if ButtonSettings was called from scene 2, it stored 2, so this loads scene
            // 2. With no key saved, this also falls back to scene 2.
            SceneManager.LoadScene(PlayerPrefs.GetInt("NumberGame"));
        }
        else
        {
            SceneManager.LoadScene(2);
        }
    }

    public void ButtonGameFromFirstMenu()
    {
        SceneManager.LoadScene(2);
    }

    public void ButtonSettingsFromFirstMenu()
    {
        SceneManager.LoadScene(1);
    }

    public void ButtonSettingsUniversalInSound()
    {
        // If NumberSettings was never set, GetInt returns 0 and scene 0 loads.
        SceneManager.LoadScene(PlayerPrefs.GetInt("NumberSettings"));
    }

    public void ButtonSounds()
    {
        // From any scene other than 1 or 3, the key keeps its earlier value, and that value
        // decides where the sound screen returns.
        if(SceneManager.GetActiveScene().buildIndex == 3)
        {
            PlayerPrefs.SetInt("NumberSettings", 3);
        }
        if (SceneManager.GetActiveScene().buildIndex == 1)
        {
            PlayerPrefs.SetInt("NumberSettings", 1);
        }
        SceneManager.LoadScene(4);

    }

    public void ButtonSettings()
    {
        // Only indices 0 to 3 are recorded, so calling this from scene 4 leaves the previous
        // return target in place.
        if (SceneManager.GetActiveScene().buildIndex < 4)
        {
            SceneIndex = SceneManager.GetActiveScene().buildIndex;
            PlayerPrefs.SetInt("NumberGame", SceneIndex);
        }
        SceneManager.LoadScene(3);
    }

    public void ButtonGameSettings()
    {
        GameSettings.SetActive(true);
        FirstMenu.SetActive(false);
    }
}
