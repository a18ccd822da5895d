/*
 * Moves the object toward each waypoint in turn at speed units per second, going back to index 0
 * after the last one. At each arrival it flips the sprite to face the next leg.
 */
using UnityEngine;

public class Patrol : MonoBehaviour
{
    public float speed;
    public Transform[] waypoints;
    private int waypointIndex = 0;
    private SpriteRenderer spriteRenderer;

    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    void Update()
    {
        // Arrival is checked on x only, with exact equality. This can match because MoveTowards
        // places the object exactly on the target once the target is within one step.
        if (transform.position.x == waypoints[waypointIndex].position.x)
        {
            int prevWaypointIndex = waypointIndex;
            waypointIndex += 1;
            if (waypointIndex >= waypoints.Length)
            {
                waypointIndex = 0;
            }

            // flipX becomes true when the next waypoint lies to the right and false when it lies
            // to the left. For example, a leg from x=0 to x=5 sets true. Equal x leaves it
            // unchanged.
            if (waypoints[waypointIndex].position.x > waypoints[prevWaypointIndex].position.x && !spriteRenderer.flipX)
            {
                spriteRenderer.flipX = true;
            }
            else if (waypoints[waypointIndex].position.x < waypoints[prevWaypointIndex].position.x && spriteRenderer.flipX)
            {
                spriteRenderer.flipX = false;
            }
        }
        // The move also runs in the frame the index advances, so the object heads straight for the
        // new target.
        transform.position = Vector3.MoveTowards(transform.position, waypoints[waypointIndex].position, speed * Time.deltaTime);
    }
}
