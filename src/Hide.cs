/*
 * While this object is within 3.5 units of any listed cover object, its collisions with every
 * listed enemy are ignored. Once it is near none of them, those collisions are turned back on.
 * Both passes run every Update and set the ignore flag again on each enemy collider, whatever it
 * was before.
 */
using UnityEngine;
using System.Collections.Generic;

public class Hide : MonoBehaviour
{
    /// <summary>
    /// Cover objects that switch the ignoring on. The enemy list holds the colliders that get
    /// ignored.
    /// </summary>
    public List<GameObject> objectsToIgnoreCollisionWith; // Список объектов
    public List<GameObject> enemiesToIgnoreCollisionWith; // Список объектов

    void Update()
    {
        foreach (GameObject go in objectsToIgnoreCollisionWith)
        {
            // One nearby cover object is enough, so the scan stops at the first match.
            if (IsTouchingObject(go))
            {
                foreach (GameObject enemy in enemiesToIgnoreCollisionWith)
                {
                    Physics2D.IgnoreCollision(GetComponent<Collider2D>(), enemy.GetComponent<Collider2D>(), true);
                }
                break;
            }
        }

        // This repeats the same distance scan, so exactly one of the two branches takes effect in
        // a frame: near any cover means ignore, near none means collide.
        if (!IsTouchingAnyObject())
        {
            foreach (GameObject enemy in enemiesToIgnoreCollisionWith)
            {
                Physics2D.IgnoreCollision(GetComponent<Collider2D>(), enemy.GetComponent<Collider2D>(), false);
            }
        }
    }

    bool IsTouchingObject(GameObject objectToCheck)
    {
        // "Touching" means the distance between the two transform positions is under 3.5, not
        // actual collider contact. A distance of exactly 3.5 counts as not touching.
        return Vector2.Distance(transform.position, objectToCheck.transform.position) < 3.5f;
    }

    bool IsTouchingAnyObject()
    {
        foreach (GameObject go in objectsToIgnoreCollisionWith)
        {
            if (IsTouchingObject(go))
            {
                return true;
            }
        }
        return false;
    }
}
