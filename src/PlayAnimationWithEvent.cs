using UnityEngine;
using System.Collections;

/// <summary>
/// Plays a state from the start, then switches to the idle state and fires an event once it has
/// played through.
/// </summary>
public class PlayAnimationWithEvent : MonoBehaviour
{
    public string animationName; // Name of the animation clip to play
    public string idleStateName; // Name of the idle state in the animator controller
    private Animator animator;
    public UnityEngine.Events.UnityEvent onAnimationComplete;
    private Coroutine animationCheckCoroutine;

    void Start()
    {
        animator = GetComponent<Animator>();

        if (animator == null)
        {
            Debug.LogError("No Animator component found on this GameObject.");
        }
    }

    public void PlayAnimationAndTriggerEvent()
    {
        if (animator == null)
        {
            return;
        }

        if (animationCheckCoroutine != null)
        {
            StopCoroutine(animationCheckCoroutine);
        }

        // Layer -1 and time 0 restart the state from the beginning, even if it is already playing.
        animator.Play(animationName, -1, 0f);
        animationCheckCoroutine = StartCoroutine(CheckAnimationCompletion());
    }

    private IEnumerator CheckAnimationCompletion()
    {
        // The state change from Play shows up only after the next Animator update, so the check
        // waits a frame first; the loop exits silently if something else takes over.
        yield return null;
        while (animator.GetCurrentAnimatorStateInfo(0).IsName(animationName))
        {
            // normalizedTime reaches 1 at the end of the first pass, so looping clips also
            // complete after one play.
            if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
            {
                // Transition back to idle state
                animator.Play(idleStateName);
                onAnimationComplete.Invoke();
                yield break;
            }
            yield return null;
        }
    }
}
