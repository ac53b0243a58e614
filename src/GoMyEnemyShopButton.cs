/*
 * Shows either the player's shop or the enemy's shop, chosen from the saved WhoIsShop value. The
 * two input methods only write that value and save it. Update reapplies the choice every frame, so
 * both panels and both pairs of tab sprites follow the save on the next Update and stay in step
 * with each other.
 */
using UnityEngine;
using UnityEngine.UI;

public class GoMyEnemyShopButton : MonoBehaviour
{
    [SerializeField] private Button myButton1;
    [SerializeField] private Button enemyButton1;
    [SerializeField] private Button myButton2;
    [SerializeField] private Button enemyButton2;
    [SerializeField] private GameObject myShop;
    [SerializeField] private GameObject enemyShop;

    [SerializeField] private Sprite activeMyShop;
    [SerializeField] private Sprite deactiveMyShop;
    [SerializeField] private Sprite activeEnemyShop;
    [SerializeField] private Sprite deactiveEnemyShop;

    private void GoMyEnemyShop()
    {
        // Only the value 1 selects the player's shop; 2, or any other value, falls through to the
        // enemy branch.
        if (LoadSaveManager.SaveMg.activeSave.WhoIsShop == 1)
        {
            myShop.SetActive(true);
            enemyShop.SetActive(false);

            myButton1.GetComponent<Image>().sprite = activeMyShop;
            enemyButton1.GetComponent<Image>().sprite = deactiveEnemyShop;
            myButton2.GetComponent<Image>().sprite = activeMyShop;
            enemyButton2.GetComponent<Image>().sprite = deactiveEnemyShop;
        }
        else
        {
            myShop.SetActive(false);
            enemyShop.SetActive(true);

            myButton1.GetComponent<Image>().sprite = deactiveMyShop;
            enemyButton1.GetComponent<Image>().sprite = activeEnemyShop;
            myButton2.GetComponent<Image>().sprite = deactiveMyShop;
            enemyButton2.GetComponent<Image>().sprite = activeEnemyShop;
        }
    }

    public void InputMyButton()
    {
        // No UI changes here; the next Update reads the new value and switches the panels.
        LoadSaveManager.SaveMg.activeSave.WhoIsShop = 1;
        LoadSaveManager.SaveMg.Save();
    }
    public void InputEnemyButton()
    {
        LoadSaveManager.SaveMg.activeSave.WhoIsShop = 2;
        LoadSaveManager.SaveMg.Save();
    }

    void Update()
    {
        GoMyEnemyShop();
    }
}
