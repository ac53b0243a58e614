/*
 * Debug shortcuts, checked every frame, that overwrite fields of the shared save held by
 * LoadSaveManager.SaveMg and then write it at once. Each key is checked on its own, so several
 * keys pressed in one frame all apply in the order M, P, L, J, I. If P and L are pressed together,
 * L runs last and all four racket values end at 0.
 */
using UnityEngine;

public class Administrator : MonoBehaviour
{
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.M))
        {
            for (int i = 0; i < 23; i++)
            {
                // Indices 0 through 22 of both arrays are zeroed. Save runs inside the loop, so
                // the save is written once per index.
                LoadSaveManager.SaveMg.activeSave.blockMyMassive[i] = 0;
                LoadSaveManager.SaveMg.activeSave.blockEnemyMassive[i] = 0;
                LoadSaveManager.SaveMg.Save();
            }
        }

        if (Input.GetKeyDown(KeyCode.P))
        {
            LoadSaveManager.SaveMg.activeSave.baseRacket = 272;
            LoadSaveManager.SaveMg.activeSave.topRacket = 8;
            LoadSaveManager.SaveMg.activeSave.absoluteBaseRacket = 272;
            LoadSaveManager.SaveMg.activeSave.absoluteTopRacket = 8;
            LoadSaveManager.SaveMg.Save();
        }

        if (Input.GetKeyDown(KeyCode.L))
        {
            LoadSaveManager.SaveMg.activeSave.baseRacket = 0;
            LoadSaveManager.SaveMg.activeSave.topRacket = 0;
            LoadSaveManager.SaveMg.activeSave.absoluteBaseRacket = 0;
            LoadSaveManager.SaveMg.activeSave.absoluteTopRacket = 0;
            LoadSaveManager.SaveMg.Save();
        }

        if (Input.GetKeyDown(KeyCode.J))
        {
            LoadSaveManager.SaveMg.activeSave.PlayMyPoints = 9;
            LoadSaveManager.SaveMg.Save();
        }

        if (Input.GetKeyDown(KeyCode.I))
        {
            LoadSaveManager.SaveMg.activeSave.PlayEnemyPoints = 9;
            LoadSaveManager.SaveMg.Save();
        }
    }
}
