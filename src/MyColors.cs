/*
 * Runs the player colour picker the same way as the opponent one, but on numberMyColor and
 * blockMyMassive. Every frame Update redraws the outlines and hides the covers over unlocked
 * colours, and a click stores a new colour only if it is unlocked. Dark green is stored directly;
 * the other 23 buttons pass their lockable index to ClickSettings, which saves the choice and
 * plays the success or failure sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyColors : MonoBehaviour
{
    [Header("Massive's")]
    [SerializeField]
    private Button[] MyButton = new Button[24];
    [SerializeField]
    private Sprite[] WhiteOutline = new Sprite[24];
    [SerializeField]
    private Sprite[] DarkOutline = new Sprite[24];
    /// <summary>
    /// Covers exist only for lockable colours, so this array is one shorter, and index i covers
    /// colour number i + 2.
    /// </summary>
    [SerializeField]
    private GameObject[] BlockButtons = new GameObject[23];

    [Header("Music")]
    [SerializeField]
    private AudioSource MusicPlay;
    [SerializeField]
    private AudioSource MusicFail;

    /// <summary>
    /// Exactly one button shows WhiteOutline when numberMyColor is 1 to 24; e.g. 12 lights entry 11
    /// (light blue).
    /// </summary>
    private void CheckColor()
    {
        for (int i = 0; i < 24; i++)
        {
            if (LoadSaveManager.SaveMg.activeSave.numberMyColor == i + 1)
            {
                MyButton[i].GetComponent<Image>().sprite = WhiteOutline[i];
            }
            else
            {
                MyButton[i].GetComponent<Image>().sprite = DarkOutline[i];
            }
        }
    }

    /// <summary>
    /// A 1 in blockMyMassive hides the matching cover; a 0 leaves the cover as it is, since nothing
    /// here switches covers back on.
    /// </summary>
    private void DeleteBlock()
    {
        int[] DeleteMassive = LoadSaveManager.SaveMg.activeSave.blockMyMassive;
        for (int i = 0; i < DeleteMassive.Length; i++)
        {
            if(DeleteMassive[i] == 1)
            {
                BlockButtons[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Example: ClickSettings(9) checks blockMyMassive[9]; if it is 1, it stores colour 11 (blue)
    /// and saves, while a 0 leaves numberMyColor unchanged and plays MusicFail.
    /// </summary>
    private void ClickSettings(int numberMassive)
    {
        if (LoadSaveManager.SaveMg.activeSave.blockMyMassive[numberMassive] == 1)
        {
            LoadSaveManager.SaveMg.activeSave.numberMyColor = numberMassive + 2;
            LoadSaveManager.SaveMg.Save();
            MusicPlay.Play();
        }
        else
        {
            MusicFail.Play();
        }
    }

    /// <summary>
    /// Dark green has no lock flag, so it is saved and confirmed without a check.
    /// </summary>
    public void ClickDarkGreenButton()
    {
        LoadSaveManager.SaveMg.activeSave.numberMyColor = 1;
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
