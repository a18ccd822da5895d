/*
 * A GameScene asset whose only data is a scene name string.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "NewGameplayScene", menuName = "Data/New Gameplay Scene")]
[System.Serializable]

    public class GAMEPLAY_SCENE : GameScene
    {
        public string sceneName;
    }
