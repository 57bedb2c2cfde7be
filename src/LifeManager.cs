using UnityEngine;

/// <summary>
/// Removes life sprites from the last one to the first, and raises onAllLivesLost when none are
/// left.
/// </summary>
public class LifeManager : MonoBehaviour
{
    public GameObject[] lifeSprites; // Array of life sprites
    public UnityEngine.Events.UnityEvent onAllLivesLost; // Event triggered when all lives are lost
    private int currentLifeIndex; // Tracks the index of the current life sprite

    void Start()
    {
        // With 3 sprites the index starts at 2; an empty array starts at -1, so LoseLife does
        // nothing and the event never fires.
        currentLifeIndex = lifeSprites.Length - 1; // Start with the last life sprite
    }

    public void LoseLife()
    {
        // Disable the current life sprite
        if (currentLifeIndex >= 0)
        {
            lifeSprites[currentLifeIndex].SetActive(false);
            currentLifeIndex--;

            // Check if all lives are lost
            if (currentLifeIndex < 0)
            {
                onAllLivesLost.Invoke();
            }
        }
    }

    /// <summary>
    /// Every sprite entry must be assigned, since each one is reactivated without a null check.
    /// </summary>
    public void ResetLives()
    {
        // Reactivate all life sprites
        for (int i = 0; i < lifeSprites.Length; i++)
        {
            lifeSprites[i].SetActive(true);
        }

        // Reset the life index to the last sprite
        currentLifeIndex = lifeSprites.Length - 1;
    }
}
