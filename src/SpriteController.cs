/*
 * Controls one character view. Setup places a sprite through SpriteChange on the same object, and
 * Show and Hide fire animator triggers. Move slides the RectTransform toward a point in a
 * coroutine. SwitchSprite starts an animated swap only when the sprite differs from the current
 * one. Its references are fetched in Awake, so they exist as soon as the object is instantiated.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpriteController : MonoBehaviour
{
    private Animator animator;
    private RectTransform rect;
    private SpriteChange switcher;

    private void Awake()
    {
        switcher = GetComponent<SpriteChange>();
        animator = GetComponent<Animator>();
        rect = GetComponent<RectTransform>();
    }
    public void Setup(Sprite sprite)
    {
        switcher.SetImage(sprite);
    }

    public void Show(Vector2 coords)
    {
        animator.SetTrigger("Show");
        // The position is set immediately, in the same call that fires the Show trigger.
        rect.localPosition = coords;
    }
    public void Hide()
    {
        animator.SetTrigger("Hide");
    }
    public void Move(Vector2 coords, float speed)
    {
        // A new move replaces any earlier one still running.
        StopAllCoroutines();
        // StopAllCoroutines ends every coroutine on this component, and MoveCoroutine is the only
        // one started here.
        StartCoroutine(MoveCoroutine(coords, speed));
    }
    private IEnumerator MoveCoroutine(Vector2 coords, float speed)
    {
        while (rect.localPosition.x != coords.x || rect.localPosition.y != coords.y)
        {
            // Each step covers Time.deltaTime × 1000 × speed. For example, at 60 fps with speed 1,
            // that is about 16.7 units per step. The loop ends only when MoveTowards lands exactly
            // on the target.
            rect.localPosition = Vector2.MoveTowards(rect.localPosition, coords, Time.deltaTime * 1000f * speed);
            yield return new WaitForSeconds(0.01f);
        }
    }
    public void SwitchSprite(Sprite sprite)
    {
        // Skips the swap when the sprite is already showing, so the transition animation does not
        // replay for the same image.
        if (switcher.GetImage() != sprite)
        {
            switcher.SwitchImage(sprite);
        }
    }
}
