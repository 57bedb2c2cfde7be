using UnityEngine;

/// <summary>
/// Moves a target up and down with the scroll wheel while the cursor is over this collider, with
/// sound and an indicator object during scrolling.
/// </summary>
public class ScrollMoveObject : MonoBehaviour
{
    public float scrollSensitivity = 1f; // Adjust sensitivity as needed
    public AudioSource scrollAudio;     // Audio source for the scrolling sound
    public float upperLimit = 5f;       // Upper limit for the Y position
    public float lowerLimit = -5f;      // Lower limit for the Y position
    public Transform targetObject;      // Object to move based on scrolling
    public GameObject toggleObject;    // New object to toggle based on scrolling state
    /// <summary>
    /// Scrolling counts as stopped once no wheel input has come for this long, in seconds.
    /// </summary>
    private float deactivateDelay = 0.2f; // Delay before deactivating the toggleObject

    private bool isCursorOver = false;  // Tracks if the cursor is over the object
    private bool isScrolling = false;   // Tracks if scrolling is happening
    private float scrollStopTime = 0f;  // Tracks how long the scroll has stopped

    void Update()
    {
        // Requires a collider here for OnMouseEnter and OnMouseExit to set the hover flag.
        if (isCursorOver && Input.mouseScrollDelta.y != 0 && targetObject != null)
        {
            // Invert the scroll direction
            float scrollDelta = -Input.mouseScrollDelta.y * scrollSensitivity;

            // Calculate the new Y position
            float newY = targetObject.position.y + scrollDelta;

            // Clamp the new Y position within the limits
            newY = Mathf.Clamp(newY, lowerLimit, upperLimit);

            // Set the new position to the target object
            targetObject.position = new Vector3(targetObject.position.x, newY, targetObject.position.z);

            // Play the scroll audio if not already playing
            if (scrollAudio != null && !scrollAudio.isPlaying)
            {
                scrollAudio.Play();
            }

            // Activate the toggleObject if not already active
            if (toggleObject != null && !toggleObject.activeSelf)
            {
                toggleObject.SetActive(true);
                Debug.Log("toggleObject activated");
            }

            // Reset scroll stop timer
            isScrolling = true;
            scrollStopTime = 0f;
        }

        // Handle when the scrolling stops
        if (isScrolling && Input.mouseScrollDelta.y == 0)
        {
            // Increment the stop timer
            scrollStopTime += Time.deltaTime;

            // If the stop time exceeds the delay, deactivate the toggleObject
            if (scrollStopTime >= deactivateDelay)
            {
                if (toggleObject != null && toggleObject.activeSelf)
                {
                    toggleObject.SetActive(false);
                    Debug.Log("toggleObject deactivated");
                }

                // Stop the scroll audio if it's playing
                if (scrollAudio != null && scrollAudio.isPlaying)
                {
                    scrollAudio.Stop();
                }

                // Reset scrolling state
                isScrolling = false;
            }
        }
    }

    // Called when the cursor enters the object
    void OnMouseEnter()
    {
        isCursorOver = true;
        Debug.Log("Cursor is over the object");
    }

    // Called when the cursor exits the object
    void OnMouseExit()
    {
        isCursorOver = false;

        // Deactivate the toggleObject if the cursor exits
        if (toggleObject != null && toggleObject.activeSelf)
        {
            toggleObject.SetActive(false);
            Debug.Log("toggleObject deactivated (cursor exit)");
        }

        // Stop the scroll audio if the cursor exits while scrolling
        if (scrollAudio != null && scrollAudio.isPlaying)
        {
            scrollAudio.Stop();
        }

        // Reset scrolling state
        isScrolling = false;
    }
}
