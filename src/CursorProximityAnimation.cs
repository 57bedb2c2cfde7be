using UnityEngine;

/// <summary>
/// Steps an Animator float parameter by how close the cursor is to a collider's centre.
/// </summary>
public class CursorProximityAnimation : MonoBehaviour
{
    public float maxDistance = 5f; // Maximum distance for animation progress
    public int totalFrames = 10;  // Total number of animation frames
    public string animationParameter = "Progress"; // Animator float parameter name
    public Animator animator;     // Reference to the Animator component
    public Collider2D targetCollider; // Collider to measure distance to
    private Camera mainCamera;    // Reference to the main camera
    /// <summary>
    /// Camera.main is cached once here, so the main camera must exist when this starts.
    /// </summary>
    private void Start()
    {
        // Cache the main camera
        mainCamera = Camera.main;
    }
    private void Update()
    {
        // Get the cursor's position in world space
        Vector3 cursorPosition = mainCamera.ScreenToWorldPoint(Input.mousePosition);
        cursorPosition.z = 0; // Ensure Z is 0 for a 2D game

        // Calculate the distance to the target center
        float distance = Vector2.Distance(cursorPosition, targetCollider.bounds.center);
        // Past maxDistance the parameter keeps its last value instead of being set to the far end.
        if (distance > maxDistance) return;
        // Normalize the distance to the range [0, 1]
        float normalizedDistance = Mathf.Clamp01(distance / maxDistance);

        // Snap the progress to rounded frame steps
        float progress = Mathf.Round(normalizedDistance * (totalFrames - 1)) / (totalFrames - 1);

        // Update the animator parameter
        animator.SetFloat(animationParameter, progress);
    }
}
