// Stand-in for the Unity engine's scene manager: the host adds each scene to the build with code that builds it.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement;

public struct Scene
{
    public string name;
}

public enum LoadSceneMode
{
    Single,
    Additive
}

public static class SceneManager
{
    private static readonly Dictionary<string, Action> build = new Dictionary<string, Action>();
    private static Scene active;

    public static event Action<Scene, LoadSceneMode> sceneLoaded;

    public static void AddToBuild(string name, Action buildScene) => build[name] = buildScene;

    public static Scene GetActiveScene() => active;

    /// <summary>
    /// Destroys every live object, builds the named scene and raises sceneLoaded; a name not in the build changes nothing.
    /// </summary>
    public static void LoadScene(string sceneName)
    {
        if (!build.TryGetValue(sceneName, out Action buildScene))
        {
            Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings.");
            return;
        }
        foreach (GameObject go in GameObject.live.ToArray())
        {
            Object.Destroy(go);
        }
        active = new Scene { name = sceneName };
        buildScene();
        sceneLoaded?.Invoke(active, LoadSceneMode.Single);
    }
}
