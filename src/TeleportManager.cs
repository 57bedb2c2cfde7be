using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps one child at mainPosition; selecting another child swaps it into that spot.
/// </summary>
public class TeleportManager : MonoBehaviour
{
    public Transform mainPosition; // The main position where objects swap
    public GameObject starterObject; // The initial object at the mainPosition

    private Dictionary<GameObject, Vector3> objectPositions = new Dictionary<GameObject, Vector3>();

    /// <summary>
    /// Only direct children are registered; the starter object should be one of them, or it gets
    /// added anyway.
    /// </summary>
    void Start()
    {
        // Store initial positions and assign the starter object to the main position
        foreach (Transform child in transform)
        {
            objectPositions[child.gameObject] = child.position;
        }

        // Set the starter object position to the main position
        if (starterObject != null)
        {
            starterObject.transform.position = mainPosition.position;
            objectPositions[starterObject] = mainPosition.position;
        }
    }

    public void TeleportAndSwap(GameObject selectedObject)
    {
        if (!objectPositions.ContainsKey(selectedObject))
        {
            Debug.LogError("The selected object is not managed by the TeleportManager.");
            return;
        }

        // Find the current object at the main position
        GameObject currentObjectAtMain = null;
        // Finds whichever object was last recorded at the main position, using the saved values,
        // not live positions.
        foreach (var entry in objectPositions)
        {
            // If the main position has moved since Start, nothing matches, and the selected object
            // takes the spot without a swap.
            if (entry.Value == mainPosition.position)
            {
                currentObjectAtMain = entry.Key;
                break;
            }
        }

        // Swap positions
        Vector3 selectedObjectPosition = objectPositions[selectedObject];

        // Move selected object to the main position
        selectedObject.transform.position = mainPosition.position;
        objectPositions[selectedObject] = mainPosition.position;

        // Move the current main position object back to the old position of the selected object
        if (currentObjectAtMain != null)
        {
            currentObjectAtMain.transform.position = selectedObjectPosition;
            objectPositions[currentObjectAtMain] = selectedObjectPosition;
        }
    }
}
