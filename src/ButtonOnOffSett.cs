/*
 * Drives the mode and difficulty pickers of a settings screen: it opens a picker, stores the
 * chosen value in the shared save, and redraws the two buttons from that save. The picker methods
 * write codes 1 to 3 into Complexity or Mods and save. SetTiles, called from Update every frame,
 * reads those codes back and swaps sprites and captions, so a choice shows on the next frame
 * without any direct link between the two paths.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ButtonOnOffSett : MonoBehaviour
{
    [SerializeField] GameObject modeButton;
    [SerializeField] GameObject complexityButton;
    [SerializeField] GameObject mods;
    [SerializeField] GameObject complexitys;
    [SerializeField] TMP_Text modsText;
    [SerializeField] TMP_Text complexitysText;
   

    [SerializeField] Sprite modePVE;
    [SerializeField] Sprite modePVP;
    [SerializeField] Sprite modeTRIAS;

    [SerializeField] Sprite complexityEASY;
    [SerializeField] Sprite complexityMEDIUM;
    [SerializeField] Sprite complexityHARD;
    

    public void Mode()
    {
        // The mode list opens only while the difficulty list is closed, and Complexity does the
        // reverse, so these two methods never show both lists at once.
        if(complexitys.active == false)
        {
            mods.SetActive(true);
        }
    }

    public void Complexity()
    {
        if (mods.active == false)
        {
            complexitys.SetActive(true);
        }
    }

    public void Easy()
    {
        // Difficulty codes are 1, 2 and 3 for Easy, Medium and Hard, and SetTiles maps the same
        // numbers back to sprites.
        LoadSaveManager.SaveMg.activeSave.Complexity = 1;
        LoadSaveManager.SaveMg.Save();
        complexitys.SetActive(false);
    }

    public void Medium()
    {
        LoadSaveManager.SaveMg.activeSave.Complexity = 2;
        LoadSaveManager.SaveMg.Save();
        complexitys.SetActive(false);
    }

    public void Hard()
    {
        LoadSaveManager.SaveMg.activeSave.Complexity = 3;
        LoadSaveManager.SaveMg.Save();
        complexitys.SetActive(false);
    }

    public void PVE()
    {
        // Mode codes follow the same pattern: 1 for PVE, 2 for PVP and 3 for TRIAS.
        LoadSaveManager.SaveMg.activeSave.Mods = 1;
        LoadSaveManager.SaveMg.Save();
        mods.SetActive(false) ;
    }

    public void PVP()
    {
        LoadSaveManager.SaveMg.activeSave.Mods = 2;
        LoadSaveManager.SaveMg.Save();
        mods.SetActive(false);
    }

    public void TRIAS()
    {
        LoadSaveManager.SaveMg.activeSave.Mods = 3;
        LoadSaveManager.SaveMg.Save();
        mods.SetActive(false);
    }

    public void SetTiles()
    {
        // A code outside 1 to 3 matches no branch, so the button keeps whatever sprite and caption
        // it already had.
        if (LoadSaveManager.SaveMg.activeSave.Complexity == 1)
        {
            complexityButton.GetComponent<Image>().sprite = complexityEASY;
            // Language 0 selects the Russian caption, and any other value selects the English one.
            if (LoadSaveManager.SaveMg.activeSave.language == 0)
            {
                complexitysText.text = "Легко";
            }
            else
            {
                complexitysText.text = "Easy";
            }
        }
        else if (LoadSaveManager.SaveMg.activeSave.Complexity == 2)
        {
            complexityButton.GetComponent<Image>().sprite = complexityMEDIUM;
            if (LoadSaveManager.SaveMg.activeSave.language == 0)
            {
                complexitysText.text = "Средне";
            }
            else
            {
                complexitysText.text = "Medium";
            }
        }
        else if (LoadSaveManager.SaveMg.activeSave.Complexity == 3)
        {
            complexityButton.GetComponent<Image>().sprite = complexityHARD;
            if (LoadSaveManager.SaveMg.activeSave.language == 0)
            {
                complexitysText.text = "Сложно";
            }
            else
            {
                complexitysText.text = "Hard";
            }
        }

        

        if (LoadSaveManager.SaveMg.activeSave.Mods == 1)
        {
            modeButton.GetComponent<Image>().sprite = modePVE;
            if (LoadSaveManager.SaveMg.activeSave.language == 0)
            {
                modsText.text = "ПВЕ";
            }
            else
            {
                modsText.text = "PVE";
            }
        }
        else if (LoadSaveManager.SaveMg.activeSave.Mods == 2)
        {
            modeButton.GetComponent<Image>().sprite = modePVP;
            if (LoadSaveManager.SaveMg.activeSave.language == 0)
            {
                modsText.text = "ПВП";
            }
            else
            {
                modsText.text = "PVP";
            }
        }
        else if (LoadSaveManager.SaveMg.activeSave.Mods == 3)
        {
            // The trial mode caption is the same for every language.
            modeButton.GetComponent<Image>().sprite = modeTRIAS;
            modsText.text = "Trials";
        }

       

        // Because Update calls this method, the save is written on every frame while the component
        // is active.
        LoadSaveManager.SaveMg.Save();
    }

    public void Update()
    {
        SetTiles();
    }
}
