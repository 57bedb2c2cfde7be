using UnityEngine;

/// <summary>
/// Despite the name, this fades the sprite from opaque to transparent over fadeDuration, then fires
/// onFadeInComplete once.
/// </summary>
public class FadeIn : MonoBehaviour
{
    public float fadeDuration = 2f; // Time to fade in
    public UnityEngine.Events.UnityEvent onFadeInComplete; // Event triggered when fade-in completes

    private SpriteRenderer spriteRenderer;
    private Color currentColor;
    private float timer;

    void Start()
    {
        // Get the SpriteRenderer
        spriteRenderer = GetComponent<SpriteRenderer>();

        // Set the sprite's alpha to fully opaque
        currentColor = spriteRenderer.color;
        // Opacity is forced to full at Start, whatever the alpha was in the editor.
        currentColor.a = 1f;
        spriteRenderer.color = currentColor;
    }

    void Update()
    {
        if (timer < fadeDuration)
        {
            // Gradually decrease the alpha value
            currentColor.a = 1 - (timer / fadeDuration);
            spriteRenderer.color = currentColor;

            timer += Time.deltaTime; // Increment the timer
        }
        else
        {
            // The last step above leaves the alpha just above zero, so it ends at zero here.
            currentColor.a = 0f;
            spriteRenderer.color = currentColor;

            // Invoke the event when fade-in completes
            if (onFadeInComplete != null)
            {
                // Fires once, because the component disables itself right after.
                onFadeInComplete.Invoke();
            }

            // Disable this script after fade-in completes
            this.enabled = false;
        }
    }
}
