using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Each object teleports once to the next free slot in teleportPositions; the slots are handed out
/// in order across all instances.
/// </summary>
public class ObjectPositionManager : MonoBehaviour
{
    public Transform[] teleportPositions; // Array of predefined positions
    public GameObject activationObject; // Object to activate temporarily upon teleport
    public AudioClip teleportSound; // Sound to play when the object teleports
    public AudioSource audioSource; // Audio source to play the sound

    /// <summary>
    /// Static, so the count is shared by every instance and survives scene loads until ResetState
    /// sets it back to zero.
    /// </summary>
    private static int teleportCount = 0; // Tracks the number of teleportations across all objects using this script
    private bool hasTeleported = false; // Tracks if this object has teleported

    public void Teleport()
    {
        // If this object has already teleported, ignore future triggers
        if (hasTeleported)
        {
            Debug.Log("This object has already teleported once and will not move again.");
            return;
        }

        // The shared count indexes this instance's own array, so every instance should list the
        // same positions in the same order.
        if (teleportCount < teleportPositions.Length)
        {
            // Set the GameObject's position to the specified position
            transform.position = teleportPositions[teleportCount].position;
            teleportCount++; // Increment the teleport counter
            hasTeleported = true; // Mark this object as having teleported

            // Activate the activation object temporarily
            if (activationObject != null)
            {
                StartCoroutine(ActivateObjectTemporarily());
            }

            // Play the teleport sound
            if (audioSource != null && teleportSound != null)
            {
                audioSource.PlayOneShot(teleportSound); // Play the sound
            }
        }
        else
        {
            Debug.Log("All teleport positions have been used.");
        }
    }

    /// <summary>
    /// The object is shown for half a second; if this object is disabled meanwhile, the coroutine
    /// stops and the object stays active.
    /// </summary>
    private IEnumerator ActivateObjectTemporarily()
    {
        activationObject.SetActive(true); // Activate the object
        yield return new WaitForSeconds(0.5f); // Wait for half a second
        activationObject.SetActive(false); // Deactivate the object
    }

    /// <summary>
    /// Clears the shared counter for everyone, but only this instance's teleport flag.
    /// </summary>
    public void ResetState()
    {
        teleportCount = 0; // Reset teleport counter
        hasTeleported = false; // Reset teleport status for this object
    }
}
