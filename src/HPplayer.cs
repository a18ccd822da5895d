/*
 * Tracks player health and sorts enemy collisions into two outcomes. If the player lands on top,
 * the enemy is destroyed. Otherwise the player loses one HP, is shown a hit sprite and is pushed
 * sideways. During a hit the Animator is switched off so the hit sprite stays visible, and a
 * coroutine restores the sprite and the Animator after knockbackDuration. Update reloads the
 * active scene once CurHP reaches zero or below, and each frame it copies whole CurHP values 3 to
 * 0 into the heart image.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class HPplayer : MonoBehaviour
{
    public float knockbackForce = 5f;
    public float knockbackDuration = 0.5f;
    public AudioClip enemyDestroySound;
    private AudioSource audioSource;
    public Image healthBar;
    public Sprite hearts3;
    public Sprite hearts2;
    public Sprite hearts1;
    public Sprite hearts0;

    /// <summary>
    /// HP is copied from CurHP in Start, so the inspector value of CurHP is the starting health; HP
    /// is not read again in this class.
    /// </summary>
    public float HP;
    public float CurHP;

    public Sprite hitSprite;
    private SpriteRenderer spriteRenderer;
    /// <summary>
    /// Captured once in Start and restored after every hit, so it must be the sprite the object
    /// starts with.
    /// </summary>
    private Sprite originalSprite;
    private Animator animator;

    void Start()
    {
        audioSource = GetComponent<AudioSource>();
        HP = CurHP;
        spriteRenderer = GetComponent<SpriteRenderer>();
        originalSprite = spriteRenderer.sprite;
        animator = GetComponent<Animator>();
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Enemy")
        {
            // Calculate the bottom of the player and top of the enemy
            float playerBottom = transform.position.y - GetComponent<Collider2D>().bounds.extents.y;
            // Both edges use transform positions plus half the collider height (extents.y), which
            // treats each collider as centred on its pivot.
            float enemyTop = collision.transform.position.y + collision.collider.bounds.extents.y;

            Debug.Log("Player Bottom: " + playerBottom);
            Debug.Log("Enemy Top: " + enemyTop);

            // For example, a player at y=2 with extents 0.5 has its bottom at 1.5, and an enemy at
            // y=1 with extents 0.5 has its top at 1.5; 1.5 >= 1.5, so equal edges count as a
            // stomp, not damage.
            if (playerBottom >= enemyTop)
            {
                Debug.Log("Destroying enemy");
                Destroy(collision.gameObject);
                audioSource.PlayOneShot(enemyDestroySound);
            }
            else
            {
                Debug.Log("Player took damage");
                // CurHP is a float that drops by exactly one, so it stays a whole number if it
                // starts as one, and the exact comparisons in Update can match.
                CurHP--;

                // Change the player image to the hit sprite
                spriteRenderer.sprite = hitSprite;

                // Turn off the player's animator
                animator.enabled = false;

                // Calculate knockback direction
                Vector2 knockbackDirection = (transform.position - collision.transform.position);
                // For example, player (3,1) minus enemy (1,0) gives (2,1); zeroing y gives (2,0),
                // which normalizes to (1,0). If both x values are equal, the zero vector
                // normalizes to zero and no push is applied.
                knockbackDirection.y = 0; // Keep the knockback on the horizontal plane
                knockbackDirection = knockbackDirection.normalized;

                // Apply the knockback force
                GetComponent<Rigidbody2D>().AddForce(knockbackDirection * knockbackForce, ForceMode2D.Impulse);

                // Change the image back after a delay
                StartCoroutine(ChangeSpriteBackAfterKnockback(knockbackDuration));
            }
        }
    }

    IEnumerator ChangeSpriteBackAfterKnockback(float duration)
    {
        yield return new WaitForSeconds(duration);

        // Change the image back to the original sprite
        spriteRenderer.sprite = originalSprite;

        // Re-enable the animator
        animator.enabled = true;
    }

    void Update()
    {
        // This check repeats every frame until the reload takes effect, and the heart checks below
        // still run in that frame.
        if (CurHP <= 0)
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }

        // Exact float equality matches only 3, 2, 1 and 0, so any other value leaves the heart
        // sprite as it was.
        if (CurHP == 3)
        {
            healthBar.sprite = hearts3;
        }

        if (CurHP == 2)
        {
            healthBar.sprite = hearts2;
        }

        if (CurHP == 1)
        {
            healthBar.sprite = hearts1;
        }

        if (CurHP == 0)
        {
            healthBar.sprite = hearts0;
        }
    }

}
