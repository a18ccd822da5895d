/*
 * Empty ScriptableObject base, so ChooseScene and GAMEPLAY_SCENE assets can both be held through
 * one GameScene reference.
 */
using UnityEngine;

public class GameScene : ScriptableObject
{
}
