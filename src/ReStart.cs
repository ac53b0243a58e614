/*
 * Hides the ball on collision and brings it back after one second, with the paddles and ball
 * reset. buttonRestart does the same at once and also zeroes both match scores.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class ReStart : MonoBehaviour
{
    public GameManager game;
    [SerializeField] private GameObject gmball;
    public void  Restart(){
        gmball.SetActive(true);
        game.GameStart();
    }
    public void buttonRestart()
    {
        gmball.SetActive(true);
        game.GameStart();
        LoadSaveManager.SaveMg.activeSave.PlayMyPoints = 0;
    
        LoadSaveManager.SaveMg.activeSave.PlayEnemyPoints = 0;
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        gmball.SetActive(false);
        Invoke("Restart",1f);
    }
}
