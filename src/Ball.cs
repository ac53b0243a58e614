/*
 * Moves the ball at a velocity built from a direction and a scalar speed. Start picks a random
 * leftward direction, Update writes direction * speed into the Rigidbody2D every frame, and
 * collisions flip one axis of direction and raise speed. ResetPosition puts the ball at the origin
 * and restores speed 6, but keeps direction.
 */
using UnityEngine;

public class Ball : MonoBehaviour       // скрипт на мяч
{                                               // делаем массу кода по отскоку ^^
    [Header("Variable")]
    [SerializeField] private float speed = 6f;
    [SerializeField] private Rigidbody2D rb;
    
    private int random;
    private Vector2 direction;
    
    private void Start()
    {
       
        rb = GetComponent<Rigidbody2D>();
        AddStartingForce();
        
    }
    private void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "playerRacket" || col.gameObject.tag == "computerRacket")
        {
            direction.x = -direction.x;
            speed += Random.Range(0.2f,0.5f);
        }
        if(col.gameObject.tag == "Top" || col.gameObject.tag == "Down"){
            direction.y = -direction.y;
            speed += Random.Range(0.2f,0.5f);
        }
    }
    
    public void AddStartingForce()
    {
        random = Random.Range(0,2);          // насчет Range можно почитать на офф. сайте юнити
        
        // Int Range excludes the max, so random is 0 or 1. Both branches send the ball left, 0
        // downward and 1 upward, with each axis between 0.5 and 1 in size.
        if(random == 0){
            direction = new Vector2(Random.Range(-0.5f, -1f), Random.Range(-0.5f, -1f));
        }else{
            direction = new Vector2(Random.Range(-0.5f, -1f), Random.Range(0.5f, 1f));
        }
        

    }
    public void ResetPosition()                 // при старте игры или голе, вызываем метод
    {
        rb.velocity = Vector2.zero;             // сбросса позиции и скоости
        rb.position = new Vector2(0f,0f);
        speed = 6f;
    }
    private void Update()
    {
        rb.velocity = direction * speed;
    }
}
