/*
 * Resets the static Buttons.MusNumber to 0 and then quits the application.
 */
using UnityEngine;

public class Exit : MonoBehaviour
{
    public void Exits()
    {
        Buttons.MusNumber = 0;
        Application.Quit();
    }
}
