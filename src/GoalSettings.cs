/*
 * Reacts to what this object touches, using the shared save state. Racket and wall hits play the
 * kick sound when SoundsOn is set. Touching Red or Blue scores a goal: it bumps the match counter,
 * lights score lamps and, in mode 1, adds the goal to the per-difficulty totals and saves. Update
 * keeps the lamps and score texts in step with the saved counters every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class GoalSettings : MonoBehaviour
{
    [Header("Text")]
    [SerializeField] private Text bluePoint;
    [Header("Text")]
    [SerializeField] private Text redPoint;
    [Header("WinLamp")]
    [SerializeField] private Image[] myLamps = new Image[10];
    [SerializeField] private Image[] enemyLamps = new Image[10];
    [Header("Audio")]
    [SerializeField] private AudioSource PongMusic;
    [SerializeField] private AudioClip Kick;
    [SerializeField] private AudioClip Goal;
    private int random;
    
    private void OnCollisionEnter2D(Collision2D col)
    {
        
        if (col.gameObject.tag == "playerRacket" || col.gameObject.tag == "computerRacket")
        {
            if(LoadSaveManager.SaveMg.activeSave.SoundsOn)
            {
                PongMusic.PlayOneShot(Kick);
            }
        }
        if(col.gameObject.tag == "Top" || col.gameObject.tag == "Down"){
             if(LoadSaveManager.SaveMg.activeSave.SoundsOn)
            {
                PongMusic.PlayOneShot(Kick);
            }
        }
        // Red credits PlayMyPoints. The goal sound is skipped when the count reaches 10. Lamps 0
        // to points-1 are enabled, so with 3 points lamps 0, 1 and 2 light.
        if (col.gameObject.tag == "Red")
        {
            LoadSaveManager.SaveMg.activeSave.PlayMyPoints++;
            if ((LoadSaveManager.SaveMg.activeSave.PlayMyPoints != 10) && LoadSaveManager.SaveMg.activeSave.SoundsOn)
            {
                 PongMusic.PlayOneShot(Goal);
            }
            
            for(int i = 0; i < LoadSaveManager.SaveMg.activeSave.PlayMyPoints; i++){
                myLamps[i].enabled = true;
            }
            // In mode 1 the goal is also stored under the saved Complexity: 1 is easy, 2 is medium
            // and any other value is hard. Save then persists it. Other modes keep the goal only
            // in the match counters.
            if(LoadSaveManager.SaveMg.activeSave.Mods == 1)
            {
                if(LoadSaveManager.SaveMg.activeSave.Complexity == 1)
                { 
                    LoadSaveManager.SaveMg.activeSave.EasyMyPoints++;
                }
                else if(LoadSaveManager.SaveMg.activeSave.Complexity == 2)
                {
                    LoadSaveManager.SaveMg.activeSave.MediumMyPoints++;
                }
                else{
                    LoadSaveManager.SaveMg.activeSave.HardMyPoints++;
                } 
                LoadSaveManager.SaveMg.Save();
            }
        }
        // Mirrors the Red branch for the opponent's counters and enemyLamps.
        if (col.gameObject.tag == "Blue")
        {
            LoadSaveManager.SaveMg.activeSave.PlayEnemyPoints++;
            if ((LoadSaveManager.SaveMg.activeSave.PlayEnemyPoints != 10) && LoadSaveManager.SaveMg.activeSave.SoundsOn)
            {
                 PongMusic.PlayOneShot(Goal);
            }
            
            for(int i = 0; i < LoadSaveManager.SaveMg.activeSave.PlayEnemyPoints; i++){
                enemyLamps[i].enabled = true;
            }
            if(LoadSaveManager.SaveMg.activeSave.Mods == 1){
                if(LoadSaveManager.SaveMg.activeSave.Complexity == 1){
                    LoadSaveManager.SaveMg.activeSave.EasyEnemyPoints++;
                }else if(LoadSaveManager.SaveMg.activeSave.Complexity == 2){
                    LoadSaveManager.SaveMg.activeSave.MediumEnemyPoints++;
                }else{
                    LoadSaveManager.SaveMg.activeSave.HardEnemyPoints++;
                }
                LoadSaveManager.SaveMg.Save();
            }
        }
    }
    /// <summary>
    /// Every frame, this re-enables lamps up to the current counts and writes the texts. The red
    /// text shows PlayEnemyPoints and the blue text shows PlayMyPoints. It then flushes PlayerPrefs
    /// to disk.
    /// </summary>
    private void Update()
    {
        for(int i = 0; i < LoadSaveManager.SaveMg.activeSave.PlayEnemyPoints; i++){
                enemyLamps[i].enabled = true;
            }
        for(int i = 0; i < LoadSaveManager.SaveMg.activeSave.PlayMyPoints; i++){
                myLamps[i].enabled = true;
            }
        redPoint.text = LoadSaveManager.SaveMg.activeSave.PlayEnemyPoints.ToString();
        bluePoint.text = LoadSaveManager.SaveMg.activeSave.PlayMyPoints.ToString();
        
        PlayerPrefs.Save();
    }

}
