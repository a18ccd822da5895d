/*
 * An empty ScriptableObject type that can be created from the "Data" asset menu.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "NewSceneReference", menuName = "Data/New Scene Reference")]

    public class FINNOVEL : ScriptableObject
    {

    }
