/*
 * In Start, makes physics ignore contacts between the Player-tagged object's collider and this
 * object's collider.
 */
using UnityEngine;

public class IgnoreCollision : MonoBehaviour
{
    void Start()
    {
        Physics2D.IgnoreCollision(GameObject.FindGameObjectWithTag("Player").GetComponent<Collider2D>(), GetComponent<Collider2D>());
    }
}
