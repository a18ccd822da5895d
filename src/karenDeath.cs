/*
 * When the Player-tagged object touches this one, destroys the two assigned objects Die and Head.
 * This object itself stays unless it is one of them.
 */
using UnityEngine;

public class KarenDeath : MonoBehaviour
{
    public GameObject Die;
    public GameObject Head;
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            Destroy(Die);
            Destroy(Head);
        }
    }
}
