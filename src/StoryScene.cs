/*
 * An empty GameScene subtype, creatable as an asset from the Data menu.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "NewStoryScene", menuName = "Data/New Story Scene")]
[System.Serializable]
public class StoryScene : GameScene
{
}
