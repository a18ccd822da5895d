/*
 * Checks the portrait scripts: SpriteChange alternating between two Image objects, and
 * SpriteController showing, moving, switching and hiding a portrait. The constructor builds one
 * portrait with a RectTransform, an Animator and a SpriteChange whose images live on separate
 * objects, so each image's active state can be read on its own.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class NovelTests : EngineTest
{
    private readonly Sprite first = new Sprite(), second = new Sprite(), third = new Sprite();
    private readonly GameObject portrait;
    private readonly Animator animator;
    private readonly SpriteChange change;

    public NovelTests()
    {
        portrait = new GameObject("Portrait");
        portrait.AddComponent<RectTransform>();
        animator = portrait.AddComponent<Animator>();
        change = portrait.AddComponent<SpriteChange>();
        change.image1 = new GameObject("Image1").AddComponent<Image>();
        change.image2 = new GameObject("Image2").AddComponent<Image>();
    }

    [Fact]
    public void SwitchImageAlternatesImagesAndSetImageHidesTheOther()
    {
        change.SetImage(first);
        Assert.Same(first, change.image1.sprite);
        Assert.False(change.image2.gameObject.activeSelf);

        // Each switch fills the hidden image, flips isSwitched and sets the matching animator
        // bool, so the third sprite lands back in image1.
        change.SwitchImage(second);
        Assert.Same(second, change.image2.sprite);
        Assert.True(change.isSwitched && animator.GetBool("Park To mall"));
        Assert.Same(second, change.GetImage());

        change.SwitchImage(third);
        Assert.Same(third, change.image1.sprite);
        Assert.True(!change.isSwitched && animator.GetBool("Mall to park"));
        Assert.Same(third, change.GetImage());

        // After switching to image2, SetImage writes into the image then shown, image2, and hides
        // image1.
        change.SwitchImage(second);
        change.SetImage(first);
        Assert.Same(first, change.image2.sprite);
        Assert.True(change.image2.gameObject.activeSelf && !change.image1.gameObject.activeSelf);
    }

    [Fact]
    public void SpriteControllerShowsMovesAndSwitchesOnlyToANewSprite()
    {
        SpriteController controller = portrait.AddComponent<SpriteController>();
        controller.Setup(first);
        controller.Show(new Vector2(10f, 20f));
        Assert.True(animator.GetBool("Show"));
        Assert.Equal(new Vector3(10f, 20f, 0f), portrait.transform.localPosition);
        Assert.Same(first, change.GetImage());

        // Two 0.02 s frames leave it short of x 110; ten more, 0.24 s in all, must land exactly on
        // it.
        controller.Move(new Vector2(110f, 20f), 1f);
        Frames(2);
        Assert.NotEqual(110f, portrait.transform.localPosition.x);
        Frames(10);
        Assert.Equal(new Vector3(110f, 20f, 0f), portrait.transform.localPosition);

        controller.Move(new Vector2(300f, 20f), 1f);
        Frames(1);
        // A second Move started midway wins, and the portrait ends at the later target.
        controller.Move(new Vector2(0f, 20f), 1f);
        Frames(20);
        Assert.Equal(new Vector3(0f, 20f, 0f), portrait.transform.localPosition);

        // Passing the sprite already shown causes no switch.
        controller.SwitchSprite(first);
        Assert.False(change.isSwitched);
        controller.SwitchSprite(second);
        Assert.Same(second, change.GetImage());

        controller.Hide();
        Assert.True(animator.GetBool("Hide"));
    }
}
