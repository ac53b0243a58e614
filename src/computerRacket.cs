using UnityEngine;

public class computerRacket : MonoBehaviour     // скрипт на ракетку игрока
{
    [SerializeField] private Rigidbody2D ball;
    [SerializeField] private Rigidbody2D rb;
    [SerializeField] private float speedEnemyPlayer = 24f;
    [SerializeField] private float speed;
    
    public void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }
    /// <summary>
    /// Mods 1 is the computer opponent, Mods 2 is a second player on the arrow keys; other values
    /// leave the racket idle.
    /// </summary>
    public void RacketSettings(){
        if (LoadSaveManager.SaveMg.activeSave.Mods == 1)
        {   
            // Tracks the ball only while it moves toward positive x; otherwise it drifts back
            // toward y = 0.
            if (ball.velocity.x > 0)                        // если мяч движется вправо
            {
                if(ball.position.y > rb.position.y)         // если мяч выше ракетки, то
                {
                    rb.AddForce(Vector2.up * speed);        // рулим вверх, если ниже то наобородт вниз
                }
                else if(ball.position.y < rb.position.y)
                {
                    rb.AddForce(Vector2.down * speed);
                }
            }
            else        // рачетка летит на свою позицию, если мяча нет на её стороне
            {
                // Force is pushed toward the centre with no dead zone, so the racket may oscillate
                // around y = 0.
                if (rb.position.y > 0)
                {
                     rb.AddForce(Vector2.down * speed);
                }
                else  if (rb.position.y < 0)
                {
                     rb.AddForce(Vector2.up * speed);
                }
                     
            
            }     
        }
        else if (LoadSaveManager.SaveMg.activeSave.Mods == 2)
        {
            if (Input.GetKey(KeyCode.UpArrow))   // рулим на вторую ракетку
            {
                rb.AddForce(Vector2.up * speedEnemyPlayer);
            }
            else if (Input.GetKey(KeyCode.DownArrow))
            {
                rb.AddForce(Vector2.down * speedEnemyPlayer);
            }
        }
    
    }
    /// <summary>
    /// Higher difficulty means more force per frame: 20, 26, 32. Other values keep the last speed.
    /// </summary>
    public void SpeedSettings(){        // изменяет сложность за счет скорости (для однопользовательского режима)
        if(LoadSaveManager.SaveMg.activeSave.Complexity == 1){
            speed = 20;
        }
        if(LoadSaveManager.SaveMg.activeSave.Complexity == 2){
            speed = 26;
        }
        if(LoadSaveManager.SaveMg.activeSave.Complexity == 3){
            speed = 32;
        }
    }

    public void Update()
    {
        // Speed is refreshed before steering so a difficulty change applies in the same frame.
        SpeedSettings();
        RacketSettings();
    }

}
