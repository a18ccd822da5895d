using UnityEngine;
using Xunit;

public class PlatformerTests : EngineTest
{
    [Fact]
    public void DoorOpensOnlyForAPlayerWhoTouchedAKey()
    {
        GameObject player = Make("Player");
        PlayerKey keys = player.AddComponent<PlayerKey>();
        GameObject key = Make("Key", 1f);
        key.AddComponent<Key>();
        GameObject door = Make("Door", 2f);
        Door doorScript = door.AddComponent<Door>();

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
