/*
 * Counts loads of the scene named SceneName in the shared COUNTER asset by listening to
 * SceneManager.sceneLoaded while this component is enabled. It clears that count when the
 * application quits. The count lives in the asset, not in this component, so TREE can read the
 * same number.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneVisit : MonoBehaviour
{
    public COUNTER visitData;
    public string SceneName;

    private void OnEnable()
    {
        Debug.Log("SceneVisit OnEnable called.");
        // Paired with the removal in OnDisable, so a disabled or destroyed instance is not left
        // attached to the static event.
        SceneManager.sceneLoaded += OnSceneLoaded;
        Debug.Log("Subscribed to sceneLoaded event.");
    }

    private void OnDisable()
    {
        Debug.Log("SceneVisit OnDisable called.");
        SceneManager.sceneLoaded -= OnSceneLoaded;
        Debug.Log("Unsubscribed from sceneLoaded event.");
    }
    /// <summary>
    /// sceneLoaded fires for every scene load, so only the name comparison below decides whether a
    /// load is counted.
    /// </summary>
    private void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        Debug.Log("OnSceneLoaded called with scene: " + scene.name);

        if (visitData == null)
        {
            Debug.LogError("visitData is null. Please assign the COUNTER scriptable object.");
            return;
        }

        if (scene.name == SceneName)
        {
            // For example, with SceneName set and the count at 0, loading that scene twice leaves
            // the asset at 2, and any other scene name leaves it unchanged.
            visitData.xSceneVisits++;
            Debug.Log(string.Format("Visit count incremented. New count: {0}", visitData.xSceneVisits));
            visitData.DebugXSceneVisits();
        }
        else
        {
            Debug.Log("Scene name does not match.");
        }
    }




    /// <summary>
    /// Clears the count at quit, so it starts from zero the next time the application runs.
    /// </summary>
    private void OnApplicationQuit()
    {
        ResetVisitData();
    }

    private void ResetVisitData()
    {
        if (visitData != null)
        {
            visitData.ResetVisits();
            Debug.Log("Visit count reset to 0.");
            visitData.DebugXSceneVisits();
        }
    }
}
