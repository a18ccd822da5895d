using UnityEngine;

public class Door : MonoBehaviour
{
    public bool isOpen; // Добавьте переменную для отслеживания открыта ли дверь

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            // The player must carry a PlayerKey. The key is checked but not used up, so one key
            // opens every door.
            if (collision.gameObject.GetComponent<PlayerKey>().HasKey())
            {
                isOpen = true; // Дверь открыта, если у игрока есть ключ
                Destroy(gameObject);
            }
        }
    }
}
