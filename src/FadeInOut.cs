using UnityEngine;
using System.Collections;

/// <summary>
/// Fades the sprite in, holds it at full opacity, fades it out, and raises events along the way.
/// </summary>
public class FadeInOut : MonoBehaviour
{
    public float fadeDuration = 1f; // Duration of the fade-in and fade-out
    public float holdDuration = 1f; // Time to stay at full opacity
    /// <summary>
    /// This is a fraction from 0 to 1 of the fade-out, not a time in seconds; 0.8 with a 1 s fade
    /// fires about 0.8 s into the fade-out.
    /// </summary>
    public float fadeOutEventTriggerTime = 0.8f; // Percentage of fade-out completion to trigger the event
    public UnityEngine.Events.UnityEvent onFadeInComplete; // Event triggered when fade-in completes
    public UnityEngine.Events.UnityEvent onFadeOutComplete; // Event triggered when fade-out completes

    private SpriteRenderer spriteRenderer;
    private Coroutine fadeCoroutine;

    void Awake()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        if (spriteRenderer == null)
        {
            Debug.LogError("No SpriteRenderer found on this GameObject.");
        }
    }

    // Start the Fade-In, Hold, and Fade-Out process
    public void StartFade()
    {
        // A running sequence is stopped before restarting, so two coroutines never write the alpha
        // at once; the fade starts again from alpha 0.
        if (fadeCoroutine != null)
        {
            StopCoroutine(fadeCoroutine);
        }
        fadeCoroutine = StartCoroutine(FadeInOutSequence());
    }

    private IEnumerator FadeInOutSequence()
    {
        // Fade-In
        yield return Fade(0f, 1f);
        // Fires after the fade-in has finished, before the hold begins.
        onFadeInComplete?.Invoke();

        // Hold
        yield return new WaitForSeconds(holdDuration);

        // Fade-Out with event trigger at the specified time
        yield return Fade(1f, 0f, true);
    }

    private IEnumerator Fade(float startAlpha, float endAlpha, bool triggerOnFadeOutComplete = false)
    {
        float time = 0f;
        // The RGB is captured once at the start, so colour changes made elsewhere during a fade
        // get overwritten.
        Color color = spriteRenderer.color;

        while (time < fadeDuration)
        {
            time += Time.deltaTime;
            float alpha = Mathf.Lerp(startAlpha, endAlpha, time / fadeDuration);
            spriteRenderer.color = new Color(color.r, color.g, color.b, alpha);

            // Trigger the event at the specified fade-out progress
            if (triggerOnFadeOutComplete && (time / fadeDuration) >= fadeOutEventTriggerTime)
            {
                // This event fires partway through the fade-out, at fadeOutEventTriggerTime, not
                // when it ends; a value above 1 means it never fires.
                onFadeOutComplete?.Invoke();
                triggerOnFadeOutComplete = false; // Prevent multiple triggers
            }

            yield return null; // Wait for the next frame
        }

        // The last frame can stop short of endAlpha, so it is set exactly here.
        spriteRenderer.color = new Color(color.r, color.g, color.b, endAlpha);
    }
}
