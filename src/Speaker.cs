/*
 * Asset describing one speaker: display name, text colour, its sprites and the SpriteController
 * prefab used to show them.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "NewSpeaker", menuName = "Data/New Speaker")]
[System.Serializable]
public class Speaker : ScriptableObject
{
    public string speakerName;
    public Color textColor;
    public List<Sprite> sprites;
    public SpriteController prefab;
}
