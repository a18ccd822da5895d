/*
 * When the Player-tagged object touches it, adds one key to that object's PlayerKey and then
 * destroys this key object.
 */
using UnityEngine;

public class Key : MonoBehaviour
{
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            collision.gameObject.GetComponent<PlayerKey>().AddKey();
            Destroy(gameObject);
        }
    }
}
