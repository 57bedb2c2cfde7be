/*
 * Fades an AudioSource's volume in a straight line toward a target and stops playback when the
 * target is zero. StartFade records the current volume and the target and turns fading on, then
 * Update moves the volume a step each frame until it arrives.
 */
using UnityEngine;

public class VolumeFader : MonoBehaviour
{
    public AudioSource audioSource; // Assign the AudioSource in the Inspector
    public float fadeDuration = 5f; // Duration for the fade effect
    private float startVolume;
    private float targetVolume;
    private bool isFading;

    private void Start()
    {
        if (audioSource == null)
        {
            audioSource = GetComponent<AudioSource>();
        }

        if (audioSource != null)
        {
            startVolume = audioSource.volume;
        }
        else
        {
            Debug.LogError("AudioSource component not found!");
        }
    }

    private void Update()
    {
        if (isFading && audioSource != null)
        {
            // The speed comes from the distance at fade start, so the whole fade takes
            // fadeDuration seconds; for example, 1.0 to 0.2 over 5 seconds moves 0.16 per second.
            float fadeSpeed = Mathf.Abs(startVolume - targetVolume) / fadeDuration;
            audioSource.volume = Mathf.MoveTowards(audioSource.volume, targetVolume, fadeSpeed * Time.deltaTime);

            // MoveTowards never overshoots, so this ends the fade on the frame the target is
            // reached.
            if (Mathf.Approximately(audioSource.volume, targetVolume))
            {
                audioSource.volume = targetVolume;
                isFading = false;

                if (targetVolume == 0f)
                {
                    audioSource.Stop();
                }
            }
        }
    }

    public void StartFade(float targetVolume)
    {
        if (audioSource != null)
        {
            // Starting from the live volume lets a new fade begin mid-fade without a jump.
            startVolume = audioSource.volume; // Start from the current volume
            this.targetVolume = targetVolume;
            isFading = true;
        }
    }
}
