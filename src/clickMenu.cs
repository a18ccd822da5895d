/*
 * Loads the scene named in scene when the assigned button is clicked. No listener is added if the
 * button is unassigned.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class clickMenu : MonoBehaviour
{
    public Button start;
    public string scene;

    void Start()
    {
        if (start != null)
        {
            start.onClick.AddListener(ChangeScene);
        }
    }

    void ChangeScene()
    {
        SceneManager.LoadScene(scene);
    }
}
