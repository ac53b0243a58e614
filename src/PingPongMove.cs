using UnityEngine;

public class PingPongMove : MonoBehaviour
{
    [Range(0f, 1f)]
    public float speed = 1f;

    //начало движения
    public Transform a;

    //конец движения
    public Transform b;

    //Последняя позиция, если птица двигалась влево, нам нужно повернуть её 
    //обратно влево
    private Vector3 lastPos;

    public bool faceMovementDirection;

    void Start() 
    {
        lastPos = transform.position;
    }

    void Update()
    {
        // Mathf.PingPong folds time into 0..1 and back, so speed 0.5 gives one a-to-b pass every 2
        // seconds.
        float point = Mathf.PingPong(Time.time * speed, 1f);
        transform.position = Vector3.Lerp(a.position, b.position, point);
        
        if(faceMovementDirection)
        {
            //заставить игровой объект смотреть в направлении движения
            if(lastPos.x > transform.position.x) //мы движемся влево
            {
                transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
            }
            else
            {
                transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
            }
            // Updated after the comparison, so the next frame compares against this frame's
            // position.
            lastPos = transform.position;
        }
    }

}
