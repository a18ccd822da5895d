/*
 * Reads input each frame to set the walking and jumping animator flags and to apply a jump
 * impulse. A jump is allowed again only after a collision with a Ground-tagged object. Horizontal
 * movement is not applied here.
 */
using UnityEngine;

public class charactercontroller2d : MonoBehaviour
{
    private Animator animator;
    private Rigidbody2D rb;
    /// <summary>
    /// Starts true so the first jump works before any landing has been recorded.
    /// </summary>
    private bool isGrounded = true; // Set this to true when the character is on the ground
    public float jumpForce; // Set the jump force in the inspector

    void Start()
    {
        animator = GetComponent<Animator>();
        rb = GetComponent<Rigidbody2D>();
    }

    void Update()
    {
        // Any nonzero axis value counts as walking, including the smoothed values that GetAxis
        // returns while keyboard input fades out.
        bool isWalking = Input.GetAxis("Horizontal") != 0;
        animator.SetBool("IsWalking", isWalking);

        if (Input.GetButtonDown("Jump") && isGrounded)
        {
            rb.AddForce(new Vector2(0, jumpForce), ForceMode2D.Impulse);
            animator.SetBool("isJumping", true);
            // Cleared at once, so a second press in mid-air does nothing until a Ground collision
            // sets it back.
            isGrounded = false;
        }

        // After a landing sets isGrounded, the next Update clears isJumping.
        if (isGrounded)
        {
            animator.SetBool("isJumping", false);
        }
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Ground"))
        {
            isGrounded = true;
        }
    }
}
