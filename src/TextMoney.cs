/*
 * Every frame, writes the saved baseRacket and topRacket balances into every assigned label, so
 * each copy of a balance display shows the current value.
 */
using TMPro;
using UnityEngine;

public class TextMoney : MonoBehaviour
{
    [SerializeField] private TMP_Text[] baseRacket;
    [SerializeField] private TMP_Text[] topRacket;

    public void Update()
    {
        TextCheck();
    }
    private void TextCheck()
    {
        for (int j = 0; j < baseRacket.Length; j++) 
        { 
            baseRacket[j].text = LoadSaveManager.SaveMg.activeSave.baseRacket.ToString();
        }

        for (int j = 0; j < topRacket.Length; j++)
        { 
            topRacket[j].text = LoadSaveManager.SaveMg.activeSave.topRacket.ToString();
        }
    }
}
