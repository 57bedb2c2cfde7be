using UnityEngine;

/// <summary>
/// Squeezes the sprite horizontally to squishAmount of its width, or brings it back, over
/// squishDuration.
/// </summary>
public class SquishDesquishSprite : MonoBehaviour
{
    public float squishAmount = 0.5f; // How much to squish (scale down)
    public float squishDuration = 1f; // How long it takes to complete the squish/desquish
    private Vector3 originalScale;
    private bool isSquishing = false;
    private bool isDesquishing = false;
    private float squishTime; // Tracks how long squishing/desquishing has been happening

    void Start()
    {
        // Only x changes; y and z always come from the scale captured here.
        originalScale = transform.localScale;
    }

    void Update()
    {
        if (isSquishing)
        {
            squishTime += Time.deltaTime;

            // Squish the sprite by scaling it down horizontally
            float squish = Mathf.Lerp(1f, squishAmount, squishTime / squishDuration);
            transform.localScale = new Vector3(originalScale.x * squish, originalScale.y, originalScale.z);

            // Once squish duration is complete, stop squishing
            if (squishTime >= squishDuration)
            {
                isSquishing = false;
            }
        }

        if (isDesquishing)
        {
            squishTime += Time.deltaTime;

            // Recover the sprite by scaling it back to original size
            float recover = Mathf.Lerp(squishAmount, 1f, squishTime / squishDuration);
            transform.localScale = new Vector3(originalScale.x * recover, originalScale.y, originalScale.z);

            // Once recovery duration is complete, stop recovering
            if (squishTime >= squishDuration)
            {
                isDesquishing = false;
            }
        }
    }

    /// <summary>
    /// Restarts from full width even if the sprite is already squished partway.
    /// </summary>
    public void Squish()
    {
        isSquishing = true;
        isDesquishing = false; // A desquish in progress stops
        squishTime = 0f; // Start squishing
    }

    public void Desquish()
    {
        // Recovery always starts from squishAmount, so calling this mid-squish makes the width
        // jump.
        isDesquishing = true;
        isSquishing = false; // A squish in progress stops
        squishTime = 0f; // Start desquishing
    }
}
