/*
 * Restarts the current level by reloading the active scene by name whenever the Player-tagged
 * object collides with this object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class reset : MonoBehaviour
{
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }
    }
}
