using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Moves this object toward a target at constant speed, then raises onFallComplete.
/// </summary>
public class SpriteMover : MonoBehaviour
{
    [SerializeField] private Transform targetPosition; // The target GameObject for the sprite to move toward
    [SerializeField] private float moveSpeed = 5f; // Speed at which the sprite falls
    [SerializeField] private FallEvent onFallComplete; // Event to execute when falling is complete

    private bool hasReachedTarget = false; // Tracks if the sprite has reached the target position

    private void Update()
    {
        // Once the target is reached, the event is invoked once and the component disables itself.
        if (!hasReachedTarget)
        {
            MoveToTarget();
        }
        else
        {
            // Execute the event when falling is complete
            if (onFallComplete != null)
            {
                onFallComplete.Invoke();
            }
            this.enabled = false;
        }
    }

    private void MoveToTarget()
    {
        // Calculate the distance to move this frame
        float step = moveSpeed * Time.deltaTime;

        // Move the sprite toward the target position
        transform.position = Vector3.MoveTowards(transform.position, targetPosition.position, step);

        // Check if the sprite has reached the target position
        if (Vector3.Distance(transform.position, targetPosition.position) < 0.001f)
        {
            hasReachedTarget = true; // Mark that the sprite has reached its destination
        }
    }

    /// <summary>
    /// A concrete subclass, so the event shows up in the inspector.
    /// </summary>
    [System.Serializable]
    public class FallEvent : UnityEvent
    {
    }
}
