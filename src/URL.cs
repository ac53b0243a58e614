/*
 * Each public method opens one fixed external web page through Application.OpenURL, so UI elements
 * can link to outside sites.
 */
using UnityEngine;

public class URL : MonoBehaviour
{
    public void vk()
    {
        Application.OpenURL("https://vk.com/example_author"); 
    }

    public void mshp()
    {
        Application.OpenURL("https://informatics.ru/"); 
    }

    public void discrod()
    {
        Application.OpenURL("https://discordapp.com/users/000000000000000000/");
    }
}
