/*
 * Switches between the game, menu and sound panels by toggling pairs of GameObjects. Each method
 * shows one panel and hides the one it replaces.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonPlay : MonoBehaviour
{
    [SerializeField] GameObject Game;
    [SerializeField] GameObject Menu;
    [SerializeField] GameObject Sound;
    [SerializeField] GameObject GlavMenu;
    [SerializeField] MusicSettings MS;
    int numberScene;
    Scene scene;

    public void Start()
    {
        // Replaces any MusicSettings assigned in the inspector with the one on this same
        // GameObject, or with null if it has none.
        MS = GetComponent<MusicSettings>();
    }

    public void TapToMenu()
    {
        Game.SetActive(false);
        Menu.SetActive(true);
    }

    public void TapToGame()
    {
        Game.SetActive(true);
        Menu.SetActive(false);
    }

    public void TapToSound()
    {
        Sound.SetActive(true);
        Menu.SetActive(false);
    }

    public void TapToMenuIzSound()
    {
        Sound.SetActive(false);
        Menu.SetActive(true);
    }
}
