/*
 * Asset holding one visit count, which SceneVisit increments and resets and TREE reads to decide
 * whether its button appears.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "SceneVisitData", menuName = "ScriptableObjects/SceneVisitData", order = 1)]
public class COUNTER : ScriptableObject
{
    /// <summary>
    /// Starts at zero and rises only through SceneVisit here.
    /// </summary>
    public int xSceneVisits;

    public void ResetVisits()
    {
        xSceneVisits = 0;
        Debug.Log("xSceneVisits reset to 0 in ResetVisits method.");
    }
    public void DebugXSceneVisits()
    {
        Debug.Log("Current xSceneVisits: " + xSceneVisits);
    }
}
