/*
 * Moves a 2D character from input in each physics step: it eases horizontal velocity toward input
 * times speed, mirrors the sprite to face the direction of travel, and applies a jump impulse. A
 * jump sets isJumping, turns off the Animator and shows jumpSprite. Touching a Ground- or
 * Enemy-tagged object clears isJumping and turns the Animator back on, so each new jump needs a
 * landing and the cooldown.
 */
using UnityEngine;

public class Walking : MonoBehaviour
{
    public float speed = 5f;
    public float jumpForce = 5f;
    private bool facingLeft = true;
    private bool isJumping = false;
    private float jumpTime = 0f;
    private float originalGravity;
    private float jumpCooldown = 0.4f; // Set the desired cooldown time in seconds

    private Rigidbody2D rb;
    public Sprite jumpSprite;
    public Sprite idleSprite;
    private SpriteRenderer spriteRenderer;
    private Animator animator;
    private float lastJumpTime;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        spriteRenderer = GetComponent<SpriteRenderer>();
        animator = GetComponent<Animator>();

        originalGravity = rb.gravityScale;
    }

    void FixedUpdate()
    {
        float horizontal = Input.GetAxis("Horizontal");

        // Each step moves halfway to the target: with speed 5, full input and starting from rest,
        // x goes 0, 2.5, 3.75 and so on, while y stays untouched for gravity and jumps.
        rb.velocity = Vector2.Lerp(rb.velocity, new Vector2(horizontal * speed, rb.velocity.y), 0.5f);

        animator.SetBool("isWalking", horizontal != 0f);

        if (horizontal < 0f && !facingLeft)
        {
            Flip();
        }
        else if (horizontal > 0f && facingLeft)
        {
            Flip();
        }

        if (Input.GetButton("Jump") && !isJumping)
        {
            // With a 0.4 second cooldown, a jump at time 2.0 blocks the next jump until 2.4, even
            // after an early landing.
            if (Time.time - lastJumpTime >= jumpCooldown)
            {
                rb.AddForce(new Vector2(0f, jumpForce), ForceMode2D.Impulse);
                isJumping = true;

                // Disable animation updates during the jump
                animator.enabled = false;

                // Set the state to Jumping
                spriteRenderer.sprite = jumpSprite;

                // Update the last jump time
                lastJumpTime = Time.time;
            }
        }
    }

    /// <summary>
    /// Negating x scale mirrors the object and its children, and facingLeft must keep in step with
    /// it because FixedUpdate reads it to decide when to flip.
    /// </summary>
    void Flip()
    {
        facingLeft = !facingLeft;
        Vector3 scale = transform.localScale;
        scale.x *= -1;
        transform.localScale = scale;
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Ground") || collision.gameObject.CompareTag("Enemy"))
        {
            // Landed on the ground, not jumping anymore
            isJumping = false;
            rb.gravityScale = originalGravity;

            // Enable animation updates
            animator.enabled = true;
        }
    }
}
