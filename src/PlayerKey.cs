/*
 * Counts collected keys. HasKey reports whether at least one was ever added, since nothing here
 * lowers the count.
 */
using UnityEngine;

public class PlayerKey : MonoBehaviour
{
    private int keys = 0;

    public void AddKey()
    {
        keys++;
    }

    public bool HasKey()
    {
        return keys > 0;
    }
}
