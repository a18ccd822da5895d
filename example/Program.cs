// The start: does the host's part. It builds the menu and the level in code, as their scene files would hold
// them, then plays them with frames, input and contacts, and prints one line per outcome.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// A ScriptableObject is not in the live list that LoadScene clears, so this one counter outlives
// every scene load.
COUNTER visits = ScriptableObject.CreateInstance<COUNTER>();
Sprite jumpSprite = new Sprite(), hitSprite = new Sprite(), hearts2 = new Sprite();
// Each scene's build action reassigns these, so after a reload they name the new objects, and
// destroyed old ones compare equal to null.
GameObject startButton = null, treeButton = null, player = null, ground = null, pad = null, key = null, door = null, slime = null, bat = null, exit = null;
Image healthBar = null;

// Engine.Touch reads a Collider2D on each side, both for the ignore check and for the collision it
// hands over.
GameObject Make(string name, string tag, float x, float y)
{
    GameObject go = new GameObject(name) { tag = tag };
    go.transform.position = new Vector3(x, y, 0f);
    go.AddComponent<BoxCollider2D>();
    return go;
}

// The two waypoints sit one unit either side of x and are destroyed with the rest of the scene.
GameObject MakeEnemy(string name, float x)
{
    GameObject enemy = Make(name, "Enemy", x, 0f);
    enemy.AddComponent<SpriteRenderer>();
    Patrol patrol = enemy.AddComponent<Patrol>();
    patrol.speed = 1f;
    patrol.waypoints = new[] { new GameObject("From").transform, new GameObject("To").transform };
    patrol.waypoints[0].position = new Vector3(x - 1f, 0f, 0f);
    patrol.waypoints[1].position = new Vector3(x + 1f, 0f, 0f);
    return enemy;
}

// AddToBuild only stores the action; every later LoadScene of this name runs it anew.
SceneManager.AddToBuild("Menu", () =>
{
    startButton = new GameObject("Start");
    clickMenu menu = startButton.AddComponent<clickMenu>();
    menu.start = startButton.AddComponent<Button>();
    menu.scene = "Level";
    treeButton = new GameObject("Tree");
    TREE tree = new GameObject("TreeCheck").AddComponent<TREE>();
    tree.myButton = treeButton.AddComponent<Button>();
    tree.visitData = visits;
});

SceneManager.AddToBuild("Level", () =>
{
    // Ground and pad share a spot because contacts come only from the Engine.Touch calls below,
    // never from overlapping positions.
    ground = Make("Ground", "Ground", 0f, -1f);
    pad = Make("Pad", "Jump", 0f, -1f);
    key = Make("Key", "Untagged", 1f, 0f);
    key.AddComponent<Key>();
    door = Make("Door", "Untagged", 2f, 0f);
    door.AddComponent<Door>();
    slime = MakeEnemy("Slime", 4f);
    bat = MakeEnemy("Bat", 8f);
    exit = Make("Exit", "Untagged", 12f, 0f);
    exit.AddComponent<TP>().customSceneName = "Menu";
    healthBar = new GameObject("HealthBar").AddComponent<Image>();

    player = Make("Player", "Player", 0f, 0f);
    player.AddComponent<Rigidbody2D>();
    player.AddComponent<SpriteRenderer>().sprite = new Sprite();
    player.AddComponent<Animator>();
    player.AddComponent<AudioSource>();
    player.AddComponent<Walking>().jumpSprite = jumpSprite;
    HPplayer hp = player.AddComponent<HPplayer>();
    (hp.CurHP, hp.healthBar, hp.hitSprite, hp.hearts3, hp.hearts2, hp.hearts1, hp.hearts0) = (3, healthBar, hitSprite, new Sprite(), hearts2, new Sprite(), new Sprite());
    player.AddComponent<PlayerKey>();
    player.AddComponent<BOUNG>();
    Hide hide = player.AddComponent<Hide>();
    hide.objectsToIgnoreCollisionWith = new List<GameObject> { Make("Bush", "Untagged", 20f, 0f) };
    hide.enemiesToIgnoreCollisionWith = new List<GameObject> { bat };

    SmoothCamera smoothCamera = new GameObject("Camera").AddComponent<SmoothCamera>();
    // The target field is non-public, so it is set by reflection.
    typeof(SmoothCamera).GetField("target", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(smoothCamera, player.transform);
    SceneVisit sceneVisit = new GameObject("Visits").AddComponent<SceneVisit>();
    sceneVisit.visitData = visits;
    sceneVisit.SceneName = "Level";
});

void Frames(int count)
{
    for (int i = 0; i < count; i++)
    {
        // At 0.02 s a frame, 25 frames are half a second.
        Engine.Frame(0.02f);
    }
}

SceneManager.LoadScene("Menu");
// One frame gives every new behaviour its Start before anything is read.
Frames(1);
Console.WriteLine("Menu: tree button shown = " + treeButton.activeSelf);
// Invoke calls the button's listeners as a click would.
startButton.GetComponent<Button>().onClick.Invoke();
Console.WriteLine("Start clicked: scene = " + SceneManager.GetActiveScene().name + ", Level visits = " + visits.xSceneVisits);

Rigidbody2D body = player.GetComponent<Rigidbody2D>();
Input.SetAxis("Horizontal", 1f);
Frames(25);
Console.WriteLine("Walked: velocity x = " + body.velocity.x + ", scale x = " + player.transform.localScale.x + ", isWalking = " + player.GetComponent<Animator>().GetBool("isWalking"));
// SetButton marks the press for the next frame number, so GetButtonDown is true only in the one
// Frame below; releasing right after stops it from reading as held.
Input.SetButton("Jump", true);
Frames(1);
Input.SetButton("Jump", false);
// The axis stays set until cleared, so without this the later frames would keep walking.
Input.SetAxis("Horizontal", 0f);
Console.WriteLine("Jumped: velocity y = " + body.velocity.y + ", jump sprite = " + (player.GetComponent<SpriteRenderer>().sprite == jumpSprite));
// Both sides get OnCollisionEnter2D: the player with normal (0, -1), the pad with (0, 1).
Engine.Touch(player, pad, new Vector2(0f, -1f));
Console.WriteLine("Bounced: velocity y = " + body.velocity.y);
Engine.Touch(player, ground, new Vector2(0f, -1f));
Console.WriteLine("Landed: animator on = " + player.GetComponent<Animator>().enabled);

Engine.Touch(player, key, new Vector2(1f, 0f));
Console.WriteLine("Key touched: player has key = " + player.GetComponent<PlayerKey>().HasKey() + ", key removed = " + (key == null));
// The script is fetched before the touch because Destroy strips the object's components, after
// which GetComponent finds nothing; the held script's fields stay readable.
Door doorScript = door.GetComponent<Door>();
Engine.Touch(player, door, new Vector2(1f, 0f));
Console.WriteLine("Door touched: open = " + doorScript.isOpen + ", removed = " + (door == null));

HPplayer hearts = player.GetComponent<HPplayer>();
// Standing above the slime with a downward normal stands for a stomp; the bat is met from its left
// with normal (1, 0).
player.transform.position = slime.transform.position + new Vector3(0f, 1f, 0f);
Engine.Touch(player, slime, new Vector2(0f, -1f));
Console.WriteLine("Stomped slime: destroyed = " + (slime == null) + ", hearts = " + hearts.CurHP);
player.transform.position = bat.transform.position - new Vector3(1f, 0f, 0f);
// Velocity is zeroed so the printed x shows only what the hit adds.
body.velocity = new Vector2(0f, 0f);
Engine.Touch(player, bat, new Vector2(1f, 0f));
Console.WriteLine("Hit by bat: hearts = " + hearts.CurHP + ", pushed x = " + body.velocity.x + ", hit sprite = " + (player.GetComponent<SpriteRenderer>().sprite == hitSprite));
Frames(1);
Console.WriteLine("Health bar shows two hearts = " + (healthBar.sprite == hearts2));
// Thirty frames add 0.6 s before the sprite and animator are read again.
Frames(30);
Console.WriteLine("After knockback: hit sprite = " + (player.GetComponent<SpriteRenderer>().sprite == hitSprite) + ", animator on = " + player.GetComponent<Animator>().enabled);

Engine.Touch(player, exit, new Vector2(1f, 0f));
Frames(1);
// treeButton was reassigned if the Menu action ran again, so this reads that newer button.
Console.WriteLine("Exit touched: scene = " + SceneManager.GetActiveScene().name + ", tree button shown = " + treeButton.activeSelf);

// One visual-novel beat: a speaker's portrait is set up, shown, moved and switched to its second sprite.
Speaker speaker = ScriptableObject.CreateInstance<Speaker>();
speaker.speakerName = "Narrator";
speaker.textColor = new Color(1f, 1f, 1f);
speaker.sprites = new List<Sprite> { new Sprite(), new Sprite() };
GameObject portrait = new GameObject("Portrait");
// Adding a RectTransform replaces the object's plain Transform.
portrait.AddComponent<RectTransform>();
portrait.AddComponent<Animator>();
SpriteChange change = portrait.AddComponent<SpriteChange>();
change.image1 = new GameObject("Image1").AddComponent<Image>();
change.image2 = new GameObject("Image2").AddComponent<Image>();
// The prefab is this live controller, so its calls act on the portrait itself.
speaker.prefab = portrait.AddComponent<SpriteController>();
speaker.prefab.Setup(speaker.sprites[0]);
speaker.prefab.Show(new Vector2(-300f, 0f));
speaker.prefab.Move(new Vector2(300f, 0f), 1f);
// Forty frames give the move 0.8 s of game time.
Frames(40);
speaker.prefab.SwitchSprite(speaker.sprites[1]);
Vector3 at = portrait.transform.localPosition;
Console.WriteLine(speaker.speakerName + " portrait: at (" + at.x + ", " + at.y + "), shows second sprite = " + (change.GetImage() == speaker.sprites[1]));

Engine.Quit();
