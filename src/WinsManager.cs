/*
 * Detects the end of a match and shows the result screens. Update polls the saved scores each
 * frame and calls EndMatch once a side reaches exactly 10. EndMatch plays the gong, picks the
 * panel and the rewards from the saved Mods and Complexity values, then zeroes both scores and
 * saves. The isMyWinning and isEnemyWinning flags outlive that reset and keep the ball hidden
 * afterwards. MatchVisible is a coroutine that fades the chosen panel in over a gray overlay, and
 * Awake publishes the instance through the static WinsMG field.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class WinsManager : MonoBehaviour
{
    /// <summary>
    /// These flags are set when a side reaches 10 and are never cleared in this class; Update hides
    /// the ball while either is true.
    /// </summary>
    [HideInInspector] public bool isMyWinning;
    [HideInInspector] public bool isEnemyWinning;
    [HideInInspector] public static WinsManager WinsMG;

    [Header("Panels and elements")]
    [SerializeField] private Sprite leftRestart;
    [SerializeField] private Sprite rightRestart;
    [SerializeField] private Sprite leftMenu;
    [SerializeField] private Sprite rightMenu;
    [SerializeField] private Sprite leftWin;
    [SerializeField] private Sprite rightWin;
    [SerializeField] private GameObject fullWinMenu;
    [SerializeField] private GameObject fullLooseMenu;
    [SerializeField] private GameObject winPanel;
    [SerializeField] private GameObject loosePanel;
    [SerializeField] private GameObject grayBackgound;
    [SerializeField] private GameObject gmball;
    [SerializeField] private Button buttonWinRestart;
    [SerializeField] private Button buttonWinMenu;
    [SerializeField] private Button buttonLooseMenu;
    [SerializeField] private Button buttonLooseRestart;
    [SerializeField] private TMP_Text textWinMenu;
    [SerializeField] private TMP_Text textWinRestart;
    [SerializeField] private TMP_Text textLooseMenu;
    [SerializeField] private TMP_Text textLooseRestart;
    [SerializeField] private TMP_Text textLoose;

    [Header("WinLamp")]
    [SerializeField] private Image[] myLamps = new Image[10];
    [SerializeField] private Image[] enemyLamps = new Image[10];
    [SerializeField] private Animator animator;

    [SerializeField] private AudioSource gongSource;
    [SerializeField] private AudioClip gong;


    /// <summary>
    /// Only the win menu and the gray overlay are hidden here; fullLooseMenu keeps whatever state
    /// the scene gives it.
    /// </summary>
    void Awake()
    {
        WinsMG = this;

        fullWinMenu.SetActive(false);
        grayBackgound.SetActive(false);
    }

    
    public void Update()
    {
        // The score test is == 10, not >= 10. EndMatch zeroes both scores before returning, so the
        // enemy check later in the same frame reads 0 and only one EndMatch runs, even if both
        // sides reached 10.
        if (LoadSaveManager.SaveMg.activeSave.PlayMyPoints == 10 && !isMyWinning)
        {
            EndMatch(true);
        }

        if (LoadSaveManager.SaveMg.activeSave.PlayEnemyPoints == 10 && !isEnemyWinning)
        {
            EndMatch(false);
        }

        if (isEnemyWinning || isMyWinning)
            gmball.SetActive(false);
    }

    private void EndMatch(bool isMyWin)
    {
        if (LoadSaveManager.SaveMg.activeSave.SoundsOn)
            gongSource.PlayOneShot(gong);


        // For a Mods value other than 1 or 2, only the gong, the score reset and the save run, and
        // neither flag is set.
        if (LoadSaveManager.SaveMg.activeSave.Mods==1)
        {
            StartWinPanel();
            if (isMyWin)
            {
                isMyWinning = true;
                StartCoroutine(MatchVisible(true));
                // PlayEnemyPoints still holds the final score here, because the reset comes at the
                // end of EndMatch. Example: on Complexity 2 with the enemy at 7, the win pays 2
                // baseRacket; with the enemy at 8 it pays nothing. The 272 limit is tested before
                // adding, so absoluteBaseRacket can end up as high as 274.
                if (LoadSaveManager.SaveMg.activeSave.Complexity == 1 && LoadSaveManager.SaveMg.activeSave.PlayEnemyPoints < 7 && LoadSaveManager.SaveMg.activeSave.absoluteBaseRacket < 272) 
                {
                    LoadSaveManager.SaveMg.activeSave.absoluteBaseRacket += 1;
                    LoadSaveManager.SaveMg.activeSave.baseRacket += 1;
                }
                else if (LoadSaveManager.SaveMg.activeSave.Complexity == 2 && LoadSaveManager.SaveMg.activeSave.PlayEnemyPoints < 8 && LoadSaveManager.SaveMg.activeSave.absoluteBaseRacket < 272)
                {
                    LoadSaveManager.SaveMg.activeSave.absoluteBaseRacket += 2;
                    LoadSaveManager.SaveMg.activeSave.baseRacket += 2;
                }
                else if (LoadSaveManager.SaveMg.activeSave.Complexity == 3 && LoadSaveManager.SaveMg.activeSave.PlayEnemyPoints < 9 && LoadSaveManager.SaveMg.activeSave.absoluteBaseRacket < 272)
                {
                    LoadSaveManager.SaveMg.activeSave.absoluteBaseRacket += 3;
                    LoadSaveManager.SaveMg.activeSave.baseRacket += 3;
                }

                // Complexity values other than 1 and 2 count as hard wins, even when no reward was
                // paid.
                if (LoadSaveManager.SaveMg.activeSave.Complexity == 1)
                {
                    LoadSaveManager.SaveMg.activeSave.EasyMyWins++;
                }
                else if (LoadSaveManager.SaveMg.activeSave.Complexity == 2)
                {
                    LoadSaveManager.SaveMg.activeSave.MediumMyWins++;
                }
                else
                {
                    LoadSaveManager.SaveMg.activeSave.HardMyWins++;
                }
            }
            else
            {
                if (!isMyWin)
                {
                    isEnemyWinning = true;
                    StartCoroutine(MatchVisible(false));

                    if (LoadSaveManager.SaveMg.activeSave.Complexity == 1)
                    {
                        LoadSaveManager.SaveMg.activeSave.EasyEnemyWins++;
                    }
                    else if (LoadSaveManager.SaveMg.activeSave.Complexity == 2)
                    {
                        LoadSaveManager.SaveMg.activeSave.MediumEnemyWins++;
                    }
                    else
                    {
                        LoadSaveManager.SaveMg.activeSave.HardEnemyWins++;
                    }
                }
            }
        }
        else if (LoadSaveManager.SaveMg.activeSave.Mods == 2)
        {
            // In mode 2 both results use the loose panel with textLoose hidden. Only the left or
            // right sprites on the panel and buttons show which side won, and MatchVisible(false)
            // is started in both cases.
            textLoose.gameObject.SetActive(false);
            StartWinPanel();
            if (isMyWin)
            {
                loosePanel.GetComponent<Image>().sprite = leftWin;
                buttonLooseMenu.GetComponent<Image>().sprite = leftMenu;
                buttonLooseRestart.GetComponent<Image>().sprite = leftRestart;

                isMyWinning = true;
                StartCoroutine(MatchVisible(false));
            }
            else
            {
                if (!isMyWin)
                {
                    loosePanel.GetComponent<Image>().sprite = rightWin;
                    buttonLooseMenu.GetComponent<Image>().sprite = rightMenu;
                    buttonLooseRestart.GetComponent<Image>().sprite = rightRestart;

                    isEnemyWinning = true;
                    StartCoroutine(MatchVisible(false));
                }
            }
        }

        // This runs for every mode, so the scores start from zero and the polling in Update does
        // not fire again.
        LoadSaveManager.SaveMg.activeSave.PlayMyPoints = 0;
        LoadSaveManager.SaveMg.activeSave.PlayEnemyPoints = 0;
        LoadSaveManager.SaveMg.Save();
    }
    
    /// <summary>
    /// Turns off every lamp image on both sides and activates winPanel; this also runs for losses
    /// and for mode 2.
    /// </summary>
    private void StartWinPanel()
    {
        for (int j = 0; j < myLamps.Length; j++)
        {
            myLamps[j].enabled = false;
        }
        for (int j = 0; j < enemyLamps.Length; j++)
        {
            enemyLamps[j].enabled = false;
        }
        winPanel.SetActive(true);
    }

    /// <summary>
    /// Raises alpha from 0 in 0.05 steps every 0.02 s until it reaches 1, about 20 steps. Each step
    /// copies the panel's own colour, so the buttons and labels also take its RGB with only the
    /// alpha changed. The gray overlay is kept 0.02 below the panel, starting slightly negative.
    /// Only the win branch sets the animator's IsGamed flag, once per step and again after 1.85 s.
    /// </summary>
    private IEnumerator MatchVisible(bool win)
    {
        grayBackgound.SetActive(true);
        float i;
        if (win)
        {
            fullWinMenu.SetActive(true);
            for (i = 0f; i < 1f; i += 0.05f)
            {
                Color colorButtonRestart = winPanel.GetComponent<Image>().color;
                Color colorGrayOverlay = grayBackgound.GetComponent<Image>().color;
                colorButtonRestart.a = i;
                colorGrayOverlay.a = i - 0.02f;

                buttonWinRestart.GetComponent<Image>().color = colorButtonRestart;
                buttonWinMenu.GetComponent<Image>().color = colorButtonRestart;
                winPanel.GetComponent<Image>().color = colorButtonRestart;
                grayBackgound.GetComponent<Image>().color = colorGrayOverlay;


                textWinMenu.GetComponent<TextMeshProUGUI>().color = colorButtonRestart;
                textWinRestart.GetComponent<TextMeshProUGUI>().color = colorButtonRestart;

                animator.SetBool("IsGamed", true);
                yield return new WaitForSeconds(0.02f);
            }
            yield return new WaitForSeconds(1.85f);
            animator.SetBool("IsGamed", true);
        }
        else
        {
            fullLooseMenu.SetActive(true);
            for (i = 0f; i < 1f; i += 0.05f)
            {
                Color colorButtonLoose = loosePanel.GetComponent<Image>().color;
                Color colorGrayOverlay = grayBackgound.GetComponent<Image>().color;
                colorButtonLoose.a = i;
                colorGrayOverlay.a = i - 0.02f;

                buttonLooseRestart.GetComponent<Image>().color = colorButtonLoose;
                buttonLooseMenu.GetComponent<Image>().color = colorButtonLoose;
                loosePanel.GetComponent<Image>().color = colorButtonLoose;
                grayBackgound.GetComponent<Image>().color = colorGrayOverlay;


                textLooseMenu.GetComponent<TextMeshProUGUI>().color = colorButtonLoose;
                textLooseRestart.GetComponent<TextMeshProUGUI>().color = colorButtonLoose;

                yield return new WaitForSeconds(0.02f);
            }
        }
    }
}
