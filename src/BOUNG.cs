/*
 * Gives this object's Rigidbody2D an upward impulse of upwardForce on touching a "Jump"-tagged
 * object, if the first contact normal's y is negative.
 */
using UnityEngine;

public class BOUNG : MonoBehaviour
{
    public float upwardForce = 10f;

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Jump" && collision.contacts[0].normal.y < 0)
        {
            GetComponent<Rigidbody2D>().AddForce(new Vector2(0, upwardForce), ForceMode2D.Impulse);
        }
    }
}
