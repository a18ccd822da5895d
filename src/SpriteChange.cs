/*
 * Keeps two UI images, and isSwitched records which one is current (false means image1).
 * SwitchImage loads the new sprite into the other image and fires an animator trigger to move
 * between them. SetImage writes into the current image with no animation and hides the other one.
 * GetImage reads from the current one, so SpriteController can compare against it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
public class SpriteChange : MonoBehaviour
{
    /// <summary>
    /// This flag is the only record of which image is current, so it must change whenever the
    /// animated swap happens.
    /// </summary>
    public bool isSwitched;
    public Image image1;
    public Image image2;
    private Animator animator;
    public List<GameObject> allBackgrounds;

    private void Awake()
    {
        animator = GetComponent<Animator>();
    }

    public void SwitchImage(Sprite sprite)
    {
        if (!isSwitched)
        {
            image2.sprite = sprite;
            animator.SetTrigger("Park To mall");
        }
        else
        {
            image1.sprite = sprite;
            animator.SetTrigger("Mall to park");
        }
        // Toggled after the trigger so the next call writes to the other image. For example, from
        // false the sprite goes into image2, "Park To mall" fires, and GetImage then returns
        // image2's sprite.
        isSwitched = !isSwitched;
    }
    /// <summary>
    /// Does not toggle isSwitched: it replaces the current image's sprite in place and turns off
    /// the other image's GameObject.
    /// </summary>
    public void SetImage(Sprite sprite)
    {
        if (!isSwitched)
        {
            image1.sprite = sprite;
            image1.gameObject.SetActive(true);  // Activate image1
            image2.gameObject.SetActive(false); // Deactivate image2
        }
        else
        {
            Debug.Log("Setting image2 sprite");
            image2.sprite = sprite;
            image2.gameObject.SetActive(true);  // Activate image2
            image1.gameObject.SetActive(false); // Deactivate image1
        }
    }
    public Sprite GetImage()
    {
        return !isSwitched ? image1.sprite : image2.sprite;
    }
}
