/*
 * Swaps the world positions of two assigned transforms, warning when either is unassigned.
 */
using UnityEngine;

public class SwitchPosition : MonoBehaviour
{
    public Transform sprite1;
    public Transform sprite2;

    /// <summary>
    /// Swaps the positions of the two assigned sprites.
    /// </summary>
    public void Switch()
    {
        if (sprite1 != null && sprite2 != null)
        {
            // The first position is saved before it is overwritten so the second sprite can
            // receive it.
            Vector3 tempPosition = sprite1.position;
            sprite1.position = sprite2.position;
            sprite2.position = tempPosition;

            Debug.Log("Switched positions between the two sprites.");
        }
        else
        {
            Debug.LogWarning("Sprites are not assigned.");
        }
    }
}
