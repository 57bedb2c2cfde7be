/*
 * Caches the object's Animator in Start and plays Animator states by name, either on request or
 * each time the object is re-enabled.
 */
using UnityEngine;

public class AnimationController : MonoBehaviour
{
    private Animator animator;

    private void Start()
    {
        animator = GetComponent<Animator>();

        if (animator == null)
        {
            Debug.LogError("Animator component not found on this object.");
        }
    }

    public void PlayAnimation(string animationName)
    {
        if (animator != null)
        {
            animator.Play(animationName);
        }
        else
        {
            Debug.LogError("Animator component is missing.");
        }
    }

    // Called automatically when the GameObject is enabled
    private void OnEnable()
    {
        // On the first enable, OnEnable runs before Start, so animator is still null and only
        // later re-enables reach Play.
        if (animator != null)
        {
            animator.Play("YourAnimationNameHere");
        }
    }
}
