/*
 * Drives the opponent colour picker: each frame Update outlines the currently chosen button and
 * hides the lock covers over colours flagged 1 in blockEnemyMassive. A colour click goes through
 * ClickSettings, which accepts it only when that flag is 1, then saves and plays a success sound;
 * otherwise it plays a failure sound. Dark green skips the check and can always be chosen.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyColors : MonoBehaviour
{ 
    [Header("Massive's")]
    [SerializeField]
    private Button[] EnemyButton = new Button[24];
    [SerializeField]
    private Sprite[] WhiteOutline = new Sprite[24];
    [SerializeField]
    private Sprite[] DarkOutline = new Sprite[24];
    /// <summary>
    /// Lock covers for the 23 lockable colours; entry i matches blockEnemyMassive[i], so cover 0
    /// sits over green, not dark green.
    /// </summary>
    [SerializeField]
    private GameObject[] BlockButtons = new GameObject[23];

    [Header("Music")]
    [SerializeField]
    private AudioSource MusicPlay;
    [SerializeField]
    private AudioSource MusicFail;

    /// <summary>
    /// Gives the button whose number equals numberEnemyColor the white outline and every other
    /// button the dark one; e.g. 5 highlights entry 4 (yellow), and 0 highlights none.
    /// </summary>
    private void CheckColor()
    {
        for (int i = 0; i < 24; i++)
        {
            if (LoadSaveManager.SaveMg.activeSave.numberEnemyColor == i + 1)
            {
                EnemyButton[i].GetComponent<Image>().sprite = WhiteOutline[i];
            }
            else
            {
                EnemyButton[i].GetComponent<Image>().sprite = DarkOutline[i];
            }
        }
    }

    /// <summary>
    /// The loop count comes from the save array's 23 entries, not from BlockButtons, and covers are
    /// only switched off here, never shown again.
    /// </summary>
    private void DeleteBlock()
    {
        int[] DeleteMassive = LoadSaveManager.SaveMg.activeSave.blockEnemyMassive;
        for (int i = 0; i < DeleteMassive.Length; i++)
        {
            if(DeleteMassive[i] == 1)
            {
                BlockButtons[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Index 0 to 22 becomes colour number index plus two, skipping 1, which belongs to dark green:
    /// ClickSettings(0) stores 2 (green) and ClickSettings(22) stores 24 (light orange). Each
    /// accepted click rewrites the whole save file.
    /// </summary>
    private void ClickSettings(int numberMassive)
    {
        if(LoadSaveManager.SaveMg.activeSave.blockEnemyMassive[numberMassive] == 1)
        {
            LoadSaveManager.SaveMg.activeSave.numberEnemyColor = numberMassive + 2;
            LoadSaveManager.SaveMg.Save();
            MusicPlay.Play();
        }
        else
        {
            MusicFail.Play();
      }
    }

    public void ClickDarkGreenButton()
    {
        LoadSaveManager.SaveMg.activeSave.numberEnemyColor = 1;
        LoadSaveManager.SaveMg.Save();
        MusicPlay.Play();
    }

    public void ClickGreenButton()
    {
        ClickSettings(0);
    }

    public void ClickLightGreenButton()
    {
        ClickSettings(1);
    }

    public void ClickDarkYellowButton()
    {
        ClickSettings(2);
    }

    public void ClickYellowButton()
    {
        ClickSettings(3);
    }

    public void ClickLightYellowButton()
    {
        ClickSettings(4);
    }

    public void ClickDarkRedButton()
    {
        ClickSettings(5);
    }

    public void ClickRedButton()
    {
        ClickSettings(6);
    }

    public void ClickLightRedButton()
    {
        ClickSettings(7);
    }

    public void ClickDarkBlueButton()
    {
        ClickSettings(8);
    }

    public void ClickBlueButton()
    {
        ClickSettings(9);
    }

    public void ClickLightBlueButton()
    {
        ClickSettings(10);
    }

    public void ClickDarkPurpleButton()
    {
        ClickSettings(11);
    }

    public void ClickPurpleButton()
    {
        ClickSettings(12);
    }

    public void ClickLightPurpleButton()
    {
        ClickSettings(13);
    }

    public void ClickBlackButton()
    {
        ClickSettings(14);
    }

    public void ClickGrayButton()
    {
        ClickSettings(15);
    }

    public void ClickWhiteButton()
    {
        ClickSettings(16);
    }

    public void ClickDarkCyanButton()
    {
        ClickSettings(17);
    }

    public void ClickCyanButton()
    {
        ClickSettings(18);
    }

    public void ClickLightCyanButton()
    {
        ClickSettings(19);
    }

    public void ClickDarkOrangeButton()
    {
        ClickSettings(20);
    }

    public void ClickOrangeButton()
    {
        ClickSettings(21);
    }

    public void ClickLightOrangeButton()
    {
        ClickSettings(22);
    }

    private void Update()
    {
        CheckColor();
        DeleteBlock();
    }
}
