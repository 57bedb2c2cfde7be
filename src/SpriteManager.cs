using UnityEngine;

/// <summary>
/// Leaves one child of parentObject active and deactivates all the others.
/// </summary>
public class SpriteManager : MonoBehaviour
{
    public GameObject parentObject; // Parent GameObject containing all sprites

    /// <summary>
    /// Deactivates all child sprites of the parent object except the specified sprite.
    /// </summary>
    /// <param name="spriteToKeepActive">The sprite to remain active.</param>
    public void DeactivateSpritesExceptOne(GameObject spriteToKeepActive)
    {
        if (parentObject == null)
        {
            Debug.LogWarning("Parent Object is not assigned.");
            return;
        }

        // Activate the specified sprite
        spriteToKeepActive.SetActive(true);

        // Deactivate all other sprites
        foreach (Transform child in parentObject.transform)
        {
            // Only direct children are checked; deeper descendants are not changed.
            if (child.gameObject != spriteToKeepActive)
            {
                child.gameObject.SetActive(false);
            }
        }

        Debug.Log("Deactivated all sprites except " + spriteToKeepActive.name);
    }
}
