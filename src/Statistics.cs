/*
 * Shows per-difficulty statistics from the save. The Easy, Medium and Hard handlers pick which set
 * of counters is shown and highlight their button. Every frame, Update refreshes the label
 * prefixes for the saved language and writes ratios and totals into the six TMP texts. Awake
 * starts the screen on easy.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Statistics : MonoBehaviour
{
    [Header("TMP.Text's")]
    [SerializeField] private TMP_Text KD;
    [Header("TMP.Text's")]
    [SerializeField] private TMP_Text WL;
    [Header("TMP.Text's")]
    [SerializeField] private TMP_Text Goals;     // TMP дабы можно было перевести с помощью LanguageSelection
    [Header("TMP.Text's")]
    [SerializeField] private TMP_Text LooseGoals;
    [Header("TMP.Text's")]
    [SerializeField] private TMP_Text Wins;
    [Header("TMP.Text's")]
    [SerializeField] private TMP_Text Looses;
    [Header("Buttons")]
    [SerializeField] private Button easyButton;
    [Header("Buttons")]
    [SerializeField] private Button mediumButton;
    [Header("Buttons")]
    [SerializeField] private Button hardButton;
    [Header("Sprites")]
    [SerializeField] private Sprite activeImage;
    [Header("Sprites")]
    [SerializeField] private Sprite deactiveImage;

    string KDText;
    string WLText;
    string GoalsText;
    string LooseGoalsText;
    string WinsText;
    string LoosesText;
    /// <summary>
    /// Local to this screen: 1 is easy, 2 is medium and anything else is hard. It is separate from
    /// the saved Complexity used during play.
    /// </summary>
    private int Complexity;
    private void Awake()
    {
        Complexity = 1;
        easyButton.GetComponent<Image>().sprite = activeImage;
        mediumButton.GetComponent<Image>().sprite = deactiveImage;
        hardButton.GetComponent<Image>().sprite = deactiveImage;
    }
    /// <summary>
    /// KD is goals for divided by goals against, and WL is wins divided by losses. A zero
    /// denominator shows 0 instead of dividing, so 5 goals with 0 conceded shows 0.
    /// </summary>
    void ShowStatistics(int MyWins, int EnemyWins, int MyPoints, int EnemyPoints)
    {
            float WL1 = 0, KD1 = 0;
            if(EnemyPoints != 0){
                KD1 = (float)MyPoints / (float)EnemyPoints;
            }else{
                KD1 = 0;
            }
            if(EnemyWins != 0){
                WL1 = (float)MyWins / (float)EnemyWins;     // так как числа целые, мы превносим их в float
            }else{
                WL1 = 0;
            }
            

            // Subtracting the remainder truncates toward zero to a 0.001 step. For 2.34567, the
            // remainder is about 0.00067, leaving about 2.345.
            float KD2 = KD1 - KD1 % 0.001f;             // оставляем три числа после запятой
            float WL2 = WL1 - WL1 % 0.001f;             // аналогично
            KD.text = KDText + KD2.ToString();
            WL.text = WLText + WL2.ToString();
            Goals.text = GoalsText + MyPoints.ToString();
            LooseGoals.text = LooseGoalsText + EnemyPoints.ToString();
            Wins.text = WinsText + MyWins.ToString();
            Looses.text = LoosesText + EnemyWins.ToString();
    }
    /// <summary>
    /// Language 0 gives Russian prefixes and 1 gives English. Any other value leaves the prefixes
    /// as they were; null strings concatenate as nothing.
    /// </summary>
    void LanguageStatistic()   // смена текста на статистике
    {
        if (LoadSaveManager.SaveMg.activeSave.language == 0)
        {
            KDText = "Мои голы/Голы врага: ";
            WLText = "Победы/поражения: ";
            GoalsText = "Мои голы: ";
            LooseGoalsText = "Голы врага: ";
            WinsText = "Победы: ";
            LoosesText = "Проигрыши: ";
            
        }
        else if (LoadSaveManager.SaveMg.activeSave.language == 1)
        {
            KDText = "MyGoals/EnemyGoals: ";
            WLText = "Wins/Looses: ";
            GoalsText = "MyGoals: ";
            LooseGoalsText = "EnemyGoals: ";
            WinsText = "Wins: ";
            LoosesText = "Looses: ";
        }
    }
    /// <summary>
    /// These handlers only change which counters Update reads on the next frame and swap the three
    /// button sprites. Nothing is saved.
    /// </summary>
    public void Easy()      // метод сложности для изменения статисики на истории
    {
        Complexity = 1;
        easyButton.GetComponent<Image>().sprite = activeImage;
        mediumButton.GetComponent<Image>().sprite = deactiveImage;
        hardButton.GetComponent<Image>().sprite = deactiveImage;
    }
    public void Medium()    // метод сложности для изменения статисики на истории
    {
        Complexity = 2;
       easyButton.GetComponent<Image>().sprite = deactiveImage;
        mediumButton.GetComponent<Image>().sprite = activeImage;
        hardButton.GetComponent<Image>().sprite = deactiveImage;
    }
    public void Hard()      // метод сложности для изменения статисики на истории
    {
        Complexity = 3;
    easyButton.GetComponent<Image>().sprite = deactiveImage;
        mediumButton.GetComponent<Image>().sprite = deactiveImage;
        hardButton.GetComponent<Image>().sprite = activeImage;
    }
    /// <summary>
    /// Runs every frame, so language and counter changes appear without reopening the screen.
    /// </summary>
    void Update()
    {
        LanguageStatistic();
        if(Complexity == 1){
            ShowStatistics(LoadSaveManager.SaveMg.activeSave.EasyMyWins,LoadSaveManager.SaveMg.activeSave.EasyEnemyWins,LoadSaveManager.SaveMg.activeSave.EasyMyPoints,LoadSaveManager.SaveMg.activeSave.EasyEnemyPoints);
        }else if(Complexity == 2){
            ShowStatistics(LoadSaveManager.SaveMg.activeSave.MediumMyWins,LoadSaveManager.SaveMg.activeSave.MediumEnemyWins,LoadSaveManager.SaveMg.activeSave.MediumMyPoints,LoadSaveManager.SaveMg.activeSave.MediumEnemyPoints);
        }else{
            ShowStatistics(LoadSaveManager.SaveMg.activeSave.HardMyWins,LoadSaveManager.SaveMg.activeSave.HardEnemyWins,LoadSaveManager.SaveMg.activeSave.HardMyPoints,LoadSaveManager.SaveMg.activeSave.HardEnemyPoints);
        }
    }
}
