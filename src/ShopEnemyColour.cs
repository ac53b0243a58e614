/*
 * Runs the enemy-side colour shop of 23 one-time purchases, each priced in one of two saved
 * currencies, baseRacket or topRacket. Each Click method passes a price, a slot index and a sold
 * sprite to ClickSettings, which deducts the currency, marks the slot in blockEnemyMassive and
 * saves. Update calls StopShopping every frame, which redraws every marked slot as sold and so
 * restores earlier purchases from the save. A failed purchase fades in a short warning through a
 * coroutine.
 */
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ShopEnemyColour : MonoBehaviour
{
    [SerializeField] private Button[] ColorButtons = new Button[23];
    [SerializeField] private TMP_Text[] TextBuy = new TMP_Text[23];
    [SerializeField] private Button TopRacketsButton;
    /// <summary>
    /// ColorButtons, TextBuy and this array are read by the same index, so each needs 23 entries in
    /// matching order. A value of 1 selects BuyDark as the sold sprite, and any other value selects
    /// BuyWhite.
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
        // The loop bound comes from ColorButtons, so the saved blockEnemyMassive must hold at
        // least that many entries. Example: if slot 2 is stored as 1 and NumberColorButtons[2] is
        // 2, the button gets BuyWhite, is disabled and loses its price text.
        for (int i = 0; i < ColorButtons.Length; i++)
        {
            if (LoadSaveManager.SaveMg.activeSave.blockEnemyMassive[i] == 1)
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
    /// ClickSettings leaves a slot's price text on after a purchase, so this per-frame pass is what
    /// hides it.
    /// </summary>
    public void Update()
    {
        StopShopping();
    }

    /// <summary>
    /// The balance is compared with &gt;=, so spending down to exactly zero is allowed. Example:
    /// with baseRacket at 10, ClickRedButton (cost 5, slot 6) leaves 5 and marks slot 6 as bought;
    /// with baseRacket at 4 it shows the warning and changes nothing.
    /// </summary>
    public void ClickSettings(int cost, int number, Sprite color, string TypeRacket)
    {
            // Only the exact string "BaseRacket" spends baseRacket; any other string, including
            // the one ClickBlackButton passes, spends topRacket.
            if (TypeRacket == "BaseRacket")
            {
                if (LoadSaveManager.SaveMg.activeSave.baseRacket >= cost)
                {
                    ColorButtons[number].GetComponent<Image>().sprite = color;
                    ColorButtons[number].interactable = false;
                    LoadSaveManager.SaveMg.activeSave.baseRacket -= cost;
                    MusicShop();
                    LoadSaveManager.SaveMg.activeSave.blockEnemyMassive[number] = 1;
                    LoadSaveManager.SaveMg.Save();
                }
                else
                {
                    // The warning starts only when it is fully transparent, so repeated clicks do
                    // not stack fade coroutines.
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
                    LoadSaveManager.SaveMg.activeSave.blockEnemyMassive[number] = 1;
                    LoadSaveManager.SaveMg.Save();
                }
                else
                {
                    if (DontHaveMoney.color.a <= 0)
                        StartCoroutine(SpawnDontMoney());
                }
            }

    }

    public void MusicShop()
    {
        Succsess.Play();
    }

    /// <summary>
    /// Fades the warning image and text in together by 0.05 alpha every 0.01 s, holds for 1 s, then
    /// fades both out by 0.05 every 0.03 s. The alpha left behind decides whether the next warning
    /// can start.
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

    #region ClickFunctions
    /// <summary>
    /// Base-currency slots cost 2 for dark, 5 for plain and 7 for light shades; slots 14 to 16 cost
    /// 1, 2 and 1 topRacket.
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
    /// Trades 10 baseRacket for 1 topRacket. absoluteTopRacket counts the trades, and the &lt;= 7
    /// test allows at most 8. Example: at 7 trades and 12 baseRacket, a click leaves 2 baseRacket
    /// and 8 trades.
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
            if(LoadSaveManager.SaveMg.activeSave.absoluteTopRacket == 8)
            {
                // The lock is applied on the first click after the limit is reached, whatever the
                // balance. Below the limit, a short balance shows the warning instead.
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
