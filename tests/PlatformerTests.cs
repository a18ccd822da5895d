/*
 * Tests the platformer scripts one at a time, each on the few objects it needs: Make gives an
 * object a tag and a BoxCollider2D, Frames drives Engine.Frame, and Engine.Touch stands for a
 * contact with a chosen normal. Results are read back as velocity, scale, sprites, animator state,
 * hearts, and whether objects compare equal to null after Destroy. The stub Rigidbody2D has no
 * gravity, so the expected velocities stay exact.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class PlatformerTests : EngineTest
{
    private readonly Sprite hitSprite = new Sprite();
    private readonly Sprite[] hearts = { new Sprite(), new Sprite(), new Sprite(), new Sprite() };

    /// <summary>
    /// Builds a player with three hearts; hearts[n] becomes heartsN, so a test can compare the bar
    /// with hearts[CurHP].
    /// </summary>
    private HPplayer MakePlayer(float x = 0f, float y = 0f)
    {
        GameObject player = Make("Player", x, y);
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<SpriteRenderer>().sprite = new Sprite();
        player.AddComponent<Animator>();
        player.AddComponent<AudioSource>();
        HPplayer hp = player.AddComponent<HPplayer>();
        (hp.CurHP, hp.hitSprite, hp.healthBar) = (3, hitSprite, new GameObject("Bar").AddComponent<Image>());
        (hp.hearts0, hp.hearts1, hp.hearts2, hp.hearts3) = (hearts[0], hearts[1], hearts[2], hearts[3]);
        return hp;
    }

    [Fact]
    public void WalkingClosesHalfTheGapFlipsOnceAndJumpsOnlyAfterLandingAndCooldown()
    {
        GameObject player = Make("Player");
        Rigidbody2D body = player.AddComponent<Rigidbody2D>();
        SpriteRenderer spriteRenderer = player.AddComponent<SpriteRenderer>();
        Animator animator = player.AddComponent<Animator>();
        Walking walking = player.AddComponent<Walking>();
        (walking.jumpSprite, walking.jumpForce) = (new Sprite(), 7f);
        body.velocity = new Vector2(0f, 1f);

        Input.SetAxis("Horizontal", 1f);
        Frames(1);
        // From rest, one frame brings x velocity to 2.5 while y keeps the 1 set above.
        Assert.Equal(2.5f, body.velocity.x);
        Assert.Equal(1f, body.velocity.y);
        Assert.True(animator.GetBool("isWalking"));
        Frames(24);
        // After 25 frames of the same input, the facing has flipped once and not back.
        Assert.Equal(-1f, player.transform.localScale.x);

        Input.SetButton("Jump", true);
        Frames(1);
        // 8 is the earlier 1 plus jumpForce 7, and the animator is off in mid-air.
        Assert.Equal(8f, body.velocity.y);
        Assert.Same(walking.jumpSprite, spriteRenderer.sprite);
        Assert.False(animator.enabled);
        // The button is still held, yet ten frames bring no second jump before landing.
        Frames(10);
        Assert.Equal(8f, body.velocity.y);

        // Landing is a Ground contact with normal (0, -1), and it turns the animator back on.
        Engine.Touch(player, Make("Ground"), new Vector2(0f, -1f));
        Assert.True(animator.enabled);
        // The next jump waits at least a frame after landing, then after 0.2 s more 8 plus 7 gives
        // 15; GetButtonDown was true only in the frame after the press, so this jump comes from
        // the held button.
        Frames(1);
        Assert.Equal(8f, body.velocity.y);
        Frames(10);
        Assert.Equal(15f, body.velocity.y);
    }

    [Fact]
    public void CharacterControllerWalksWithTheAxisAndJumpsAgainOnlyAfterLanding()
    {
        GameObject player = Make("Player");
        Rigidbody2D body = player.AddComponent<Rigidbody2D>();
        Animator animator = player.AddComponent<Animator>();
        player.AddComponent<charactercontroller2d>().jumpForce = 3f;

        // Two frames with the button held give only one jump of 3; this script's bool is IsWalking
        // with a capital I.
        Input.SetAxis("Horizontal", -0.5f);
        Input.SetButton("Jump", true);
        Frames(2);
        Assert.True(animator.GetBool("IsWalking"));
        Assert.Equal(3f, body.velocity.y);

        Input.SetAxis("Horizontal", 0f);
        // Releasing then pressing again makes GetButtonDown true in the next frame, yet there is
        // still no jump before landing.
        Input.SetButton("Jump", false);
        Input.SetButton("Jump", true);
        Frames(1);
        Assert.False(animator.GetBool("IsWalking"));
        Assert.True(animator.GetBool("isJumping"));
        Assert.Equal(3f, body.velocity.y);

        // Here the ground's normal is (0, 1), unlike in the Walking test, and the next fresh press
        // gives 3 + 3 = 6.
        Engine.Touch(player, Make("Ground"), new Vector2(0f, 1f));
        Input.SetButton("Jump", false);
        Input.SetButton("Jump", true);
        Frames(1);
        Assert.Equal(6f, body.velocity.y);
    }

    [Fact]
    public void BounceNeedsAJumpTagAndADownwardNormal()
    {
        GameObject player = Make("Player");
        Rigidbody2D body = player.AddComponent<Rigidbody2D>();
        player.AddComponent<BOUNG>().upwardForce = 10f;

        // Jump with an upward normal and Ground with a downward one change nothing; only Jump with
        // (0, -1) gives upwardForce 10.
        Engine.Touch(player, Make("Jump"), new Vector2(0f, 1f));
        Engine.Touch(player, Make("Ground"), new Vector2(0f, -1f));
        Assert.Equal(0f, body.velocity.y);
        Engine.Touch(player, Make("Jump"), new Vector2(0f, -1f));
        Assert.Equal(10f, body.velocity.y);
    }

    [Fact]
    public void StompKillsEnemySideHitCostsAHeartAndTheLastHeartRestartsTheLevel()
    {
        HPplayer hp = null;
        GameObject enemy = null;
        // The level is registered so that losing the last heart can reload it; the action
        // reassigns hp and enemy, while first keeps the original player.
        SceneManager.AddToBuild("Level", () =>
        {
            hp = MakePlayer(0f, 1f);
            enemy = Make("Enemy", 2f, 0.5f);
        });
        SceneManager.LoadScene("Level");
        HPplayer first = hp;
        Frames(1);
        SpriteRenderer spriteRenderer = hp.GetComponent<SpriteRenderer>();
        Sprite original = spriteRenderer.sprite;
        Assert.Same(hearts[3], hp.healthBar.sprite);

        GameObject stomped = Make("Enemy");
        // A downward normal makes a stomp: the enemy is destroyed and no heart is lost.
        Engine.Touch(hp.gameObject, stomped, new Vector2(0f, -1f));
        Assert.True(stomped == null);
        Assert.Equal(3f, hp.CurHP);

        // Hit from the enemy's left, the player loses a heart, is pushed to x velocity -5 and
        // wears the hit sprite.
        Engine.Touch(hp.gameObject, enemy, new Vector2(1f, 0f));
        Assert.Equal(2f, hp.CurHP);
        Assert.Equal(new Vector2(-5f, 0f), hp.GetComponent<Rigidbody2D>().velocity);
        Assert.Same(hitSprite, spriteRenderer.sprite);
        Assert.False(hp.GetComponent<Animator>().enabled);
        // The bar updates within the first 0.25 s while the hit sprite stays; after 0.5 s in all,
        // the sprite and animator are back.
        Frames(1, 0.25f);
        Assert.Same(hearts[2], hp.healthBar.sprite);
        Assert.Same(hitSprite, spriteRenderer.sprite);
        Frames(1, 0.25f);
        Assert.Same(original, spriteRenderer.sprite);
        Assert.True(hp.GetComponent<Animator>().enabled);

        // Two more hits empty the hearts; after a frame the first player is destroyed and hp names
        // a rebuilt one with 3.
        Engine.Touch(hp.gameObject, enemy, new Vector2(1f, 0f));
        Engine.Touch(hp.gameObject, enemy, new Vector2(1f, 0f));
        Frames(1);
        Assert.True(first == null);
        Assert.Equal(3f, hp.CurHP);
    }

    [Fact]
    public void CoverInRangeHidesThePlayerFromEnemiesUntilItIsLeft()
    {
        HPplayer hp = MakePlayer();
        GameObject enemy = Make("Enemy", 2f);
        Hide hide = hp.gameObject.AddComponent<Hide>();
        hide.objectsToIgnoreCollisionWith = new List<GameObject> { Make("Cover", 10f), Make("Cover", 3f) };
        hide.enemiesToIgnoreCollisionWith = new List<GameObject> { enemy };

        // At x 0 the covers are 3 and 10 away and the touch costs nothing; at x -5 they are 8 and
        // 15 away, and the same touch costs a heart.
        Frames(1);
        Engine.Touch(hp.gameObject, enemy, new Vector2(1f, 0f));
        Assert.Equal(3f, hp.CurHP);

        hp.transform.position = new Vector3(-5f, 0f, 0f);
        Frames(1);
        Engine.Touch(hp.gameObject, enemy, new Vector2(1f, 0f));
        Assert.Equal(2f, hp.CurHP);
    }

    [Fact]
    public void IgnoreCollisionLetsThePlayerPassThrough()
    {
        GameObject player = Make("Player");
        PlayerKey keys = player.AddComponent<PlayerKey>();
        GameObject key = Make("Key");
        key.AddComponent<Key>();
        key.AddComponent<IgnoreCollision>();

        // With IgnoreCollision on the key, the touch neither hands over the key nor destroys it.
        Frames(1);
        Engine.Touch(player, key, new Vector2(1f, 0f));
        Assert.False(keys.HasKey());
        Assert.True(key != null);
    }

    [Fact]
    public void KarenDeathDestroysDieAndHeadOnlyForThePlayer()
    {
        GameObject karen = Make("Karen");
        KarenDeath death = karen.AddComponent<KarenDeath>();
        (death.Die, death.Head) = (new GameObject("Die"), new GameObject("Head"));

        // An Enemy contact leaves Die and Head; a Player contact destroys both but not karen
        // itself.
        Engine.Touch(karen, Make("Enemy"), new Vector2(1f, 0f));
        Assert.True(death.Die != null && death.Head != null);
        Engine.Touch(karen, Make("Player"), new Vector2(1f, 0f));
        Assert.True(death.Die == null && death.Head == null);
        Assert.True(karen != null);
    }

    [Fact]
    public void PatrolReachesEachWaypointTurnsAndWraps()
    {
        GameObject enemy = new GameObject("Enemy");
        SpriteRenderer spriteRenderer = enemy.AddComponent<SpriteRenderer>();
        Patrol patrol = enemy.AddComponent<Patrol>();
        patrol.speed = 2f;
        patrol.waypoints = new[] { new GameObject("A").transform, new GameObject("B").transform };
        // The enemy starts at A, the origin. Speed 2 over 0.25 s is a 0.5 step: halfway to B, then
        // on B, then halfway back toward A with flipX cleared.
        patrol.waypoints[1].position = new Vector3(1f, 0f, 0f);

        Frames(1, 0.25f);
        Assert.True(spriteRenderer.flipX);
        Assert.Equal(0.5f, enemy.transform.position.x);
        Frames(1, 0.25f);
        Assert.Equal(1f, enemy.transform.position.x);
        Frames(1, 0.25f);
        Assert.False(spriteRenderer.flipX);
        Assert.Equal(0.5f, enemy.transform.position.x);
    }

    [Fact]
    public void RotationTurnsCounterclockwise125DegreesASecond()
    {
        GameObject moon = new GameObject("Moon");
        moon.transform.position = new Vector3(1f, 0f, 0f);
        moon.AddComponent<Rotation>().pivot = new GameObject("Pivot").transform;

        // Four 0.25 s frames make one second, so (1, 0) turns 125° counterclockwise about the
        // pivot at the origin to about (-0.574, 0.819).
        Frames(4, 0.25f);
        Assert.Equal(System.Math.Cos(125 * System.Math.PI / 180), moon.transform.position.x, 4);
        Assert.Equal(System.Math.Sin(125 * System.Math.PI / 180), moon.transform.position.y, 4);
    }

    [Fact]
    public void SmoothCameraApproachesTheOffsetTargetWithoutPassingIt()
    {
        GameObject target = new GameObject("Player");
        target.transform.position = new Vector3(0f, 5f, 0f);
        SmoothCamera smoothCamera = new GameObject("Camera").AddComponent<SmoothCamera>();
        typeof(SmoothCamera).GetField("target", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(smoothCamera, target.transform);

        float lastY = 0f;
        // Over 50 frames, y must never fall or pass 4 and z must stay within [-10, 0]; the camera
        // settles one unit below the target and 10 back.
        for (int i = 0; i < 50; i++)
        {
            Frames(1);
            Vector3 position = smoothCamera.transform.position;
            Assert.InRange(position.y, lastY, 4f);
            Assert.InRange(position.z, -10f, 0f);
            lastY = position.y;
        }
        Assert.Equal(4f, lastY, 2);
        Assert.Equal(-10f, smoothCamera.transform.position.z, 2);
    }

    [Fact]
    public void DoorOpensOnlyForAPlayerWhoTouchedAKey()
    {
        GameObject player = Make("Player");
        PlayerKey keys = player.AddComponent<PlayerKey>();
        GameObject key = Make("Key", 1f);
        key.AddComponent<Key>();
        GameObject door = Make("Door", 2f);
        Door doorScript = door.AddComponent<Door>();

        // Without a key the door stays shut and alive; doorScript stays readable after the door is
        // destroyed.
        Engine.Touch(player, door, new Vector2(1f, 0f));
        Assert.False(doorScript.isOpen);
        Assert.True(door != null);

        Engine.Touch(player, key, new Vector2(1f, 0f));
        Assert.True(key == null);
        Assert.True(keys.HasKey());

        Engine.Touch(player, door, new Vector2(1f, 0f));
        Assert.True(doorScript.isOpen);
        Assert.True(door == null);
    }
}
