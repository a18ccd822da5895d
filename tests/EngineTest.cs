using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene with no input held.
/// </summary>
public abstract class EngineTest
{
    protected EngineTest()
    {
        SceneManager.AddToBuild("Empty", () => { });
        SceneManager.LoadScene("Empty");
        Input.SetAxis("Horizontal", 0f);
        Input.SetButton("Jump", false);
    }

    protected static GameObject Make(string tag, float x = 0f, float y = 0f)
    {
        GameObject go = new GameObject(tag) { tag = tag };
        go.transform.position = new Vector3(x, y, 0f);
        go.AddComponent<BoxCollider2D>();
        return go;
    }

    protected static void Frames(int count, float seconds = 0.02f)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Frame(seconds);
        }
    }
}
