using UnityEngine;

/// <summary>
/// Put this on the camera; it jumps to a target's x and y but keeps a fixed z.
/// </summary>
public class CameraMover : MonoBehaviour
{
    /// <summary>
    /// A 2D camera must sit behind the sprites at z 0 to see them, so -10 keeps them in front of
    /// it.
    /// </summary>
    public float zOffset = -10;

    // Function to move the Main Camera to the target object's position
    public void MoveCameraToTarget(Transform targetPosition)
    {
        if (targetPosition != null)
        {
            // Move the camera to the target position, keeping the z-offset
            Vector3 newPosition = new Vector3(targetPosition.position.x, targetPosition.position.y, zOffset);
            transform.position = newPosition;
        }
        else
        {
            Debug.LogError("Target position is not assigned!");
        }
    }
}
