using UnityEngine;

public class GameManager : MonoBehaviour        // скрипт на игровые процесы, участвует в начале игры
{
    [SerializeField] private GameObject gmball;
    [SerializeField] private Ball ball;
    [SerializeField] private racket blueRacket;
    [SerializeField] private racket redRacket;
    private void Start()
    {
        GameStart();
       
    }
    /// <summary>
    /// Rackets are centred before the ball is stopped and moved to the origin; the serve direction
    /// is not re-rolled here.
    /// </summary>
    public void GameStart()             // запуск всех ресетов для игры  
    {                                   
        blueRacket.ResetPosition();
        redRacket.ResetPosition();
        ball.ResetPosition();
    }

}
