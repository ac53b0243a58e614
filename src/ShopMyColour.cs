/*
 * Runs the player-side colour shop with the same 23 slots and prices as ShopEnemyColour, but
 * records purchases in blockMyMassive. A Click method hands its price, slot and sold sprite to
 * ClickSettings, which checks and deducts baseRacket or topRacket, disables the button, flags the
 * slot and saves. StopShopping runs from Update every frame and reapplies the sold look to each
 * flagged slot, which keeps bought slots locked after a reload. A shortfall fades in a brief
 * warning, and ClickTopRackets converts the base currency into the top one.
 */
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ShopMyColour : MonoBehaviour
{
    [SerializeField] private Button[] ColorButtons = new Button[23];
    [SerializeField] private TMP_Text[] TextBuy = new TMP_Text[23];
    [SerializeField] private Button TopRacketsButton;
    /// <summary>
    /// Read by the same index as ColorButtons and TextBuy, so all three need 23 entries in matching
    /// order. A value of 1 means the sold slot shows BuyDark, and any other value means BuyWhite.
    /// </summary>
    private int[] NumberColorButtons = new int[] { 1, 2, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 1, 2, 1, 2, 1, 2, 1, 2, 1 };

    [Header("Sprite")]
    [SerializeField] private Sprite BuyWhite;
    [SerializeField] private Sprite BuyDark;
    [SerializeField] private Image DontHaveMoney;
    [SerializeField] private TMP_Text TextMoneyDontHave;
    [SerializeField] private AudioSource Succsess;

    public void StopShopping()
    {
        // The loop bound comes from ColorButtons, so blockMyMassive must be at least that long.
        // Example: if slot 0 is flagged 1 and NumberColorButtons[0] is 1, the button gets BuyDark,
        // is disabled and its price label is turned off.
        for (int i = 0; i < ColorButtons.Length; i++)
        {
            if (LoadSaveManager.SaveMg.activeSave.blockMyMassive[i] == 1)
            {
                if (NumberColorButtons[i] == 1)
                {
                    ColorButtons[i].GetComponent<Image>().sprite = BuyDark;
                }
                else
                {
                    ColorButtons[i].GetComponent<Image>().sprite = BuyWhite;
                }
                ColorButtons[i].interactable = false;
                TextBuy[i].GetComponent<TextMeshProUGUI>().enabled = false;
            }
        }
    }

    /// <summary>
    /// ClickSettings leaves the price label on, and the label disappears on the next run of this
    /// per-frame pass.
    /// </summary>
    public void Update()
    {
        StopShopping();
    }

    /// <summary>
    /// Spends only when the balance is at least cost, so a balance equal to the price ends at zero.
    /// Example: with topRacket at 2, ClickGrayButton (cost 2, slot 15) leaves 0 and flags slot 15;
    /// with topRacket at 1 it triggers the warning and leaves everything unchanged.
    /// </summary>
    public void ClickSettings(int cost, int number, Sprite color, string TypeRacket)
    {
            // Any TypeRacket other than exactly "BaseRacket", such as the string ClickBlackButton
            // passes, takes the topRacket branch.
            if (TypeRacket == "BaseRacket")
            {
                if (LoadSaveManager.SaveMg.activeSave.baseRacket >= cost)
                {
                    ColorButtons[number].GetComponent<Image>().sprite = color;
                    ColorButtons[number].interactable = false;
                    LoadSaveManager.SaveMg.activeSave.baseRacket -= cost;
                    MusicShop();
                    LoadSaveManager.SaveMg.activeSave.blockMyMassive[number] = 1;
                    LoadSaveManager.SaveMg.Save();
                }
                else
                {
                    // A new warning starts only once the previous fade has left the image
                    // transparent, so clicks during a fade start nothing.
                    if (DontHaveMoney.color.a <= 0)
                        StartCoroutine(SpawnDontMoney());
                }
            }
            else
            {
                if (LoadSaveManager.SaveMg.activeSave.topRacket >= cost)
                {
                    ColorButtons[number].GetComponent<Image>().sprite = color;
                    ColorButtons[number].interactable = false;
                    LoadSaveManager.SaveMg.activeSave.topRacket -= cost;
                    MusicShop();
                    LoadSaveManager.SaveMg.activeSave.blockMyMassive[number] = 1;
                    LoadSaveManager.SaveMg.Save();
                }
                else
                {
                    if (DontHaveMoney.color.a <= 0)
                        StartCoroutine(SpawnDontMoney());
                }
            }

    }

    /// <summary>
    /// Fades in by raising the alpha of image and text by 0.05 every 0.01 s, holds for 1 s, then
    /// fades out by 0.05 every 0.03 s. ClickSettings reads the final alpha to decide whether to
    /// start again.
    /// </summary>
    private IEnumerator SpawnDontMoney()
    {
        for (float i = 0.05f; i <= 1; i += 0.05f)
        {
            Color colorImage = DontHaveMoney.color;
            Color colotText = TextMoneyDontHave.color;
            colorImage.a = i;
            colotText.a = i;
            DontHaveMoney.color = colorImage;
            TextMoneyDontHave.color = colotText;
            yield return new WaitForSeconds(0.01f);
        }
        yield return new WaitForSeconds(1);
        for (float i = 1; i >= -0.05f; i -= 0.05f)
        {
            Color colorImage = DontHaveMoney.color;
            Color colotText = TextMoneyDontHave.color;
            colorImage.a = i;
            colotText.a = i;
            DontHaveMoney.color = colorImage;
            TextMoneyDontHave.color = colotText;
            yield return new WaitForSeconds(0.03f);
        }
    }

    public void MusicShop()
    {
        Succsess.Play();
    }

    #region ClickFunctions
    /// <summary>
    /// Dark shades cost 2, plain shades 5 and light shades 7 baseRacket; the black, gray and white
    /// slots 14 to 16 cost 1, 2 and 1 topRacket.
    /// </summary>
    public void ClickGreenButton()
    {
        ClickSettings(5, 0, BuyDark, "BaseRacket");
    }
    public void ClickLightGreenButton()
    {
        ClickSettings(7, 1, BuyWhite, "BaseRacket");
    }


    public void ClickDarkYellowButton()
    {
        ClickSettings(2, 2, BuyWhite, "BaseRacket");
    }
    public void ClickYellowButton()
    {
        ClickSettings(5, 3, BuyDark, "BaseRacket");
    }
    public void ClickLightYellowButton()
    {
        ClickSettings(7, 4, BuyWhite, "BaseRacket");
    }


    public void ClickDarkRedButton()
    {
        ClickSettings(2, 5, BuyDark, "BaseRacket");
    }
    public void ClickRedButton()
    {
        ClickSettings(5, 6, BuyWhite, "BaseRacket");
    }
    public void ClickLightRedButton()
    {
        ClickSettings(7, 7, BuyDark, "BaseRacket");
    }


    public void ClickDarkBlueButton()
    {
        ClickSettings(2, 8, BuyWhite, "BaseRacket");
    }
    public void ClickBlueButton()
    {
        ClickSettings(5, 9, BuyDark, "BaseRacket");
    }
    public void ClickLightBlueButton()
    {
        ClickSettings(7, 10, BuyWhite, "BaseRacket");
    }


    public void ClickDarkPurpleButton()
    {
        ClickSettings(2, 11, BuyDark, "BaseRacket");
    }
    public void ClickPurpleButton()
    {
        ClickSettings(5, 12, BuyWhite, "BaseRacket");
    }
    public void ClickLightPurpleButton()
    {
        ClickSettings(7, 13, BuyDark, "BaseRacket");
    }


    public void ClickBlackButton()
    {
        ClickSettings(1, 14, BuyDark, "TopRacketd");
    }
    public void ClickGrayButton()
    {
        ClickSettings(2, 15, BuyWhite, "TopRacket");
    }
    public void ClickWhiteButton()
    {
        ClickSettings(1, 16, BuyDark, "TopRacket");
    }


    public void ClickDarkCyanButton()
    {
        ClickSettings(2, 17, BuyWhite, "BaseRacket");
    }
    public void ClickCyanButton()
    {
        ClickSettings(5, 18, BuyDark, "BaseRacket");
    }
    public void ClickLightCyanButton()
    {
        ClickSettings(7, 19, BuyWhite, "BaseRacket");
    }


    public void ClickDarkOrangeButton()
    {
        ClickSettings(2, 20, BuyDark, "BaseRacket");
    }
    public void ClickOrangeButton()
    {
        ClickSettings(5, 21, BuyWhite, "BaseRacket");
    }
    public void ClickLightOrangeButton()
    {
        ClickSettings(7, 22, BuyDark, "BaseRacket");
    }

    /// <summary>
    /// absoluteTopRacket counts trades of 10 baseRacket for 1 topRacket and is never reduced in
    /// this class, so the &lt;= 7 test allows 8 trades in total. Example: with 25 baseRacket at 0
    /// trades, two clicks succeed and leave 5 baseRacket and 2 topRacket.
    /// </summary>
    public void ClickTopRackets()
    {
        if (LoadSaveManager.SaveMg.activeSave.baseRacket >= 10 && LoadSaveManager.SaveMg.activeSave.absoluteTopRacket <= 7)
        {
            LoadSaveManager.SaveMg.activeSave.baseRacket -= 10;
            LoadSaveManager.SaveMg.activeSave.topRacket += 1;
            LoadSaveManager.SaveMg.activeSave.absoluteTopRacket += 1;
            LoadSaveManager.SaveMg.Save();

            MusicShop();
        }
        else
        {
            // After the 8th exchange the exchange button is locked.
            if (LoadSaveManager.SaveMg.activeSave.absoluteTopRacket == 8)
            {
                // This branch runs on any click once 8 trades are done, even with enough balance.
                // With fewer trades, a short balance brings up the warning instead.
                TopRacketsButton.GetComponent<Image>().sprite = BuyWhite;
                TopRacketsButton.interactable = false;
            }
            else
                if (DontHaveMoney.color.a <= 0)
                StartCoroutine(SpawnDontMoney());
        }
    }
    #endregion
}
