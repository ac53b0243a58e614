/*
 * Maps the Escape key to a back action that depends on the build index of the active scene. It
 * first closes an open confirmation panel or sub-panel and restores the panel beneath it;
 * otherwise it loads the previous scene. Each block tests a different index, so at most one block
 * runs per press. The serialized panels belong to different scenes, and each scene only needs the
 * fields that its own block reads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EscapeSettings : MonoBehaviour
{
    [SerializeField] GameObject menu; //начальное меню
    [SerializeField] GameObject shop;
    [SerializeField] GameObject statistic;
    [SerializeField] GameObject makeGame;

    [SerializeField] GameObject firstSettings;
    [SerializeField] GameObject secondSettings;

    [SerializeField] GameObject readyResetStatistic;
    [SerializeField] GameObject readyRestart;
    [SerializeField] GameObject readyGoMenu;
     

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && SceneManager.GetActiveScene().buildIndex == 0)
        {
            // With the main menu showing, Escape loads scene 1.
            if(menu.activeSelf == true)
            {
                SceneManager.LoadScene(1);
            }
            else
            {
                if(shop.activeSelf == true)
                {
                    shop.SetActive(false);
                    menu.SetActive(true);
                }
                else
                {
                    if(statistic.activeSelf == true)
                    {
                        statistic.SetActive(false);
                        menu.SetActive(true);
                    }
                    else
                    {
                        // Reached when neither the shop nor the statistics panel is open, even if
                        // makeGame is already hidden. The menu is shown in either case.
                        makeGame.SetActive(false);
                        menu.SetActive(true);
                    }
                }
                
            }
            
        }

        if (Input.GetKeyDown(KeyCode.Escape) && SceneManager.GetActiveScene().buildIndex == 1)
        {
            if(readyResetStatistic.activeSelf == true)
            {
                readyResetStatistic.SetActive(false);
                firstSettings.SetActive(true);
            }
            else
            {
                SceneManager.LoadScene(0);
            }
            
        }

        //Игра
        if (Input.GetKeyDown(KeyCode.Escape) && SceneManager.GetActiveScene().buildIndex == 2)
        {
            SceneManager.LoadScene(3);
        }

        //Второе меню настроек
        if (Input.GetKeyDown(KeyCode.Escape) && SceneManager.GetActiveScene().buildIndex == 3)
        {
            // Confirmation panels are closed first, restart before go-to-menu, and both return to
            // secondSettings. Only when both are closed does Escape go back to scene 2.
            if(readyRestart.activeSelf == true)
            {
                readyRestart.SetActive(false);
                secondSettings.SetActive(true);
            }
            else
            {
                if(readyGoMenu.activeSelf == true)
                {
                    readyGoMenu.SetActive(false);
                    secondSettings.SetActive(true);
                }
                else
                {
                    SceneManager.LoadScene(2);
                }
            }   
        }

        if(Input.GetKeyDown(KeyCode.Escape) && SceneManager.GetActiveScene().buildIndex == 4)
        {
            // Any value other than 1, including the 0 returned when the key is unset, returns to
            // scene 3.
            if(PlayerPrefs.GetInt("NumberSettings") == 1)
            {
                SceneManager.LoadScene(1);
            }
            else
            {
                SceneManager.LoadScene(3);
            }
        }
       
    }
}
