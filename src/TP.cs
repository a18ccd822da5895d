/*
 * Loads the scene named in customSceneName when an object tagged Player collides with this
 * object's 2D collider.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TP : MonoBehaviour
{
    public string customSceneName = "N/A"; // Specify the custom scene name here

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            SceneManager.LoadScene(customSceneName);
        }
    }
}
