/*
 * Manages a confirm-before-reset flow for stored statistics. InputButtoninMenu swaps the settings
 * panel for the confirm panel, ResetFalse swaps back with nothing changed, and StatisticReset
 * clears the data and then swaps back.
 */
using UnityEngine;

public class ResetStatistic : MonoBehaviour
{
    [SerializeField] GameObject PanelReset;
    [SerializeField] GameObject Settings;

    public void InputButtoninMenu()
    {
        PanelReset.SetActive(true);
        Settings.SetActive(false);
    }

    public void ResetFalse()
    {
        PanelReset.SetActive(false);
        Settings.SetActive(true);
    }

    public void StatisticReset()
    {
        // Wins and points for both sides at all three difficulties are zeroed and saved together.
        // The current match scores, PlayMyPoints and PlayEnemyPoints, are not changed.
        LoadSaveManager.SaveMg.activeSave.EasyEnemyWins = 0;
        LoadSaveManager.SaveMg.activeSave.MediumEnemyWins = 0;
        LoadSaveManager.SaveMg.activeSave.HardEnemyWins = 0;
        LoadSaveManager.SaveMg.activeSave.EasyMyWins = 0;
        LoadSaveManager.SaveMg.activeSave.MediumMyWins = 0;
        LoadSaveManager.SaveMg.activeSave.HardMyWins = 0;
        LoadSaveManager.SaveMg.activeSave.EasyEnemyPoints = 0;
        LoadSaveManager.SaveMg.activeSave.MediumEnemyPoints = 0;
        LoadSaveManager.SaveMg.activeSave.HardEnemyPoints = 0;
        LoadSaveManager.SaveMg.activeSave.EasyMyPoints = 0;
        LoadSaveManager.SaveMg.activeSave.MediumMyPoints = 0;
        LoadSaveManager.SaveMg.activeSave.HardMyPoints = 0;
        LoadSaveManager.SaveMg.Save();
        PanelReset.SetActive(false);
        Settings.SetActive(true);
    }
}
