/*
 * Tests scene loading, visit counting and a button's visibility against a test engine. The
 * constructor registers two build scenes, "Level" and "Menu", whose setup callbacks each create a
 * new "Portal" object and store it in the shared portal field. Level also attaches a SceneVisit
 * wired to the shared counter asset. A sceneLoaded handler records the last loaded scene name in
 * loaded. Tests clear loaded before acting, so a null afterwards shows that no scene was loaded.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class SceneTests : EngineTest
{
    /// <summary>
    /// One counter per test-class instance, shared by Level's SceneVisit and both TREE objects in
    /// the last test.
    /// </summary>
    private readonly COUNTER counter = ScriptableObject.CreateInstance<COUNTER>();
    private GameObject portal;
    private string loaded;

    public SceneTests()
    {
        SceneManager.AddToBuild("Level", () =>
        {
            portal = Make("Portal");
            SceneVisit visit = portal.AddComponent<SceneVisit>();
            (visit.visitData, visit.SceneName) = (counter, "Level");
        });
        SceneManager.AddToBuild("Menu", () => portal = Make("Portal"));
        SceneManager.sceneLoaded += (scene, mode) => loaded = scene.name;
    }

    [Fact]
    public void TeleportLoadsItsSceneForThePlayerOnly()
    {
        SceneManager.LoadScene("Level");
        TP tp = portal.AddComponent<TP>();
        tp.customSceneName = "Nowhere";
        // Clear the name left by the LoadScene above, so the assertions below see only loads
        // caused by touches.
        loaded = null;

        // The Enemy and Player touches with the scene name "Nowhere" are expected to load nothing,
        // leave Level active and leave the component alive.
        Engine.Touch(portal, Make("Enemy"), new Vector2(1f, 0f));
        Engine.Touch(portal, Make("Player"), new Vector2(1f, 0f));
        Assert.Null(loaded);
        Assert.Equal("Level", SceneManager.GetActiveScene().name);
        Assert.True(tp != null);

        tp.customSceneName = "Menu";
        Engine.Touch(portal, Make("Player"), new Vector2(1f, 0f));
        Assert.Equal("Menu", loaded);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ResetReloadsTheActiveSceneForThePlayerOnly()
    {
        SceneManager.LoadScene("Menu");
        // Keep the Menu portal, because reloading Menu reruns its callback and replaces portal
        // with a new object; the check at 58 expects the old one destroyed.
        GameObject first = portal;
        first.AddComponent<reset>();
        loaded = null;

        Engine.Touch(first, Make("Enemy"), new Vector2(1f, 0f));
        Assert.Null(loaded);
        Engine.Touch(first, Make("Player"), new Vector2(1f, 0f));
        Assert.Equal("Menu", loaded);
        Assert.True(first == null && portal != null);
    }

    [Fact]
    public void ClickOnStartLoadsTheScene()
    {
        clickMenu menu = new GameObject("Menu").AddComponent<clickMenu>();
        (menu.start, menu.scene) = (new GameObject("Start").AddComponent<Button>(), "Menu");
        Frames(1);

        menu.start.onClick.Invoke();
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void VisitsCountOnlyTheNamedSceneAndResetOnQuit()
    {
        SceneManager.LoadScene("Level");
        SceneManager.LoadScene("Level");
        // Two loads of Level count twice; the Menu load at 79 adds nothing, so the total reaches
        // 3.
        Assert.Equal(2, counter.xSceneVisits);

        SceneManager.LoadScene("Menu");
        SceneManager.LoadScene("Level");
        Assert.Equal(3, counter.xSceneVisits);

        Engine.Quit();
        Assert.Equal(0, counter.xSceneVisits);
    }

    [Fact]
    public void VisitWithNoAssetLogsAnError()
    {
        SceneManager.AddToBuild("Broken", () => new GameObject("Visit").AddComponent<SceneVisit>().SceneName = "Broken");
        StringWriter errors = new StringWriter();
        TextWriter console = System.Console.Error;
        // Capture standard error in a writer; the finally restores the console writer even if
        // LoadScene throws.
        System.Console.SetError(errors);
        try
        {
            SceneManager.LoadScene("Broken");
        }
        finally
        {
            System.Console.SetError(console);
        }
        Assert.Contains("visitData is null", errors.ToString());
    }

    [Fact]
    public void TreeButtonShowsOnlyAfterAVisit()
    {
        TREE tree = new GameObject("Tree").AddComponent<TREE>();
        (tree.visitData, tree.myButton) = (counter, new GameObject("Button").AddComponent<Button>());
        Frames(1);
        Assert.False(tree.myButton.gameObject.activeSelf);

        // With one visit recorded, a second TREE sharing the same button is expected to make that
        // button active.
        counter.xSceneVisits = 1;
        TREE after = new GameObject("Tree").AddComponent<TREE>();
        (after.visitData, after.myButton) = (counter, tree.myButton);
        Frames(1);
        Assert.True(tree.myButton.gameObject.activeSelf);
    }
}
