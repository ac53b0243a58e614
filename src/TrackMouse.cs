using UnityEngine;

public class TrackMouse : MonoBehaviour
{
    public GameObject bulletHole;

    private int hitLayeMask;

    void Start()
    {
        Cursor.visible = false;
        //Построение битовой маски слоев, в которые можно попасть
        hitLayeMask = LayerMask.GetMask("Target", "Decoy", "Background");
    }

    void Update()
    {
        // Hidden again every frame so the cursor stays hidden even if other code shows it.
        Cursor.visible = false;

        //Перемещение объекта трекера мыши по мировым координатам
        Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 1f);
        // The z of 1 places the point one unit in front of the main camera.
        mousePos = Camera.main.ScreenToWorldPoint(mousePos);
        transform.position = mousePos;

        //Как только пользователь щелкает, нужно проверить, есть ли под курсором коллайдер
        if(Input.GetButtonDown("Fire1"))
        {
            // Only colliders on the Target, Decoy or Background layers count as a hit.
            Collider2D hitCollider = Physics2D.OverlapPoint(mousePos, hitLayeMask);
            //мы выстрелили во что - то
            if(hitCollider != null)
            {
                //Поэтому рисуем отпечаток пули в точке, где произошел инцидент с пулей
                //Т.е. создаем во внутриигровом (игровом) мире
                GameObject _bulletHole = Instantiate(bulletHole, transform.position, transform.rotation);
                //Прикрепляем отпечаток к объекту, в который попали
                _bulletHole.transform.parent = hitCollider.transform;

                //Отпечаток рисуется поверх объекта, в который попали
               int hit = hitCollider.transform.GetComponent<SpriteRenderer>().sortingOrder;
               // Both the hit object and the hole prefab need a SpriteRenderer; +1 draws the hole
               // just above the hit sprite.
               _bulletHole.transform.GetComponent<SpriteRenderer>().sortingOrder = hit + 1;
               
               //Уничтожаем отверстие через 5 секунд
               Destroy(_bulletHole, 5f);

            }
        }
    }
}
