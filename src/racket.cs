using UnityEngine;

public class racket : MonoBehaviour     // скрипт на ракетку игрока
{
    [SerializeField] private Rigidbody2D rb;

    private void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }
    /// <summary>
    /// Keeps the racket's x and zeroes only y and velocity, so each racket stays on its own side.
    /// </summary>
    public void ResetPosition()         // при старте игры (позиция ракеток оставалась сместившейся и крч это прикол)
    {
        rb.velocity = Vector2.zero;
        rb.position = new Vector2(rb.position.x,0f);
    }
}
