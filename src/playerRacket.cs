/*
 * Moves the player's paddle by keyboard. Each frame, W pushes its Rigidbody2D up and S pushes it
 * down with force speed. W wins if both are held.
 */
using UnityEngine;

public class playerRacket : MonoBehaviour       // скрипт на ракетку игрока
{
    [SerializeField] private Rigidbody2D rb;
    [SerializeField] private float speed = 8f; 
    public Vector2 direction;
    private void Start()                                                
    {
       rb = GetComponent<Rigidbody2D>();
    }
    private void Update()
    {
        if (Input.GetKey(KeyCode.W))
        {
                rb.AddForce(Vector2.up * speed);
        }
        else if (Input.GetKey(KeyCode.S))
        {
                rb.AddForce(Vector2.down * speed);
        } 
    }

}
