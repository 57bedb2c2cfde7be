using UnityEngine;

/// <summary>
/// Swaps two groups of objects while the cursor is over this collider.
/// </summary>
public class HoverObject : MonoBehaviour
{
    public GameObject[] objectsToHide; // Objects to hide when hovering over this object
    public GameObject[] objectsToShow; // Objects to show when hovering over this object

    /// <summary>
    /// Sets the resting state right away, whatever the objects looked like in the editor.
    /// </summary>
    void Start()
    {
        // Ensure the objects are in the desired state at the start
        SetObjectsVisibility(objectsToHide, true);
        SetObjectsVisibility(objectsToShow, false);
    }

    /// <summary>
    /// OnMouseEnter and OnMouseExit need a collider on this object.
    /// </summary>
    void OnMouseEnter()
    {
        SetObjectsVisibility(objectsToHide, false);
        SetObjectsVisibility(objectsToShow, true);
    }

    void OnMouseExit()
    {
        SetObjectsVisibility(objectsToHide, true);
        SetObjectsVisibility(objectsToShow, false);
    }

    private void SetObjectsVisibility(GameObject[] objects, bool isVisible)
    {
        // Both arrays must be assigned, though they can be empty; null entries are skipped.
        foreach (GameObject obj in objects)
        {
            if (obj != null) // Check if the object is still referenced
            {
                obj.SetActive(isVisible);
            }
        }
    }
}
