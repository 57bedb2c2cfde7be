using UnityEngine;

/// <summary>
/// Plays onAnimationEnd after a set number of animation-end calls, for looping clips that should
/// only fire the chain now and then.
/// </summary>
public class AfterAnim : MonoBehaviour
{
    public int targetLoopCount = 3;  // Change this value to set the number of loops before triggering the event
    private int loopCount;
    public UnityEngine.Events.UnityEvent onAnimationEnd;

    public void Invoke()
    {
        onAnimationEnd.Invoke();
    }

    /// <summary>
    /// Meant for an animation event at the clip's end; the event fires once every targetLoopCount
    /// calls, and a target of zero or less fires on every call.
    /// </summary>
    public void OnAnimationEnd()
    {
        loopCount++;

        if (loopCount >= targetLoopCount)
        {
            // Resetting before invoking lets the count start over for the next round of loops.
            loopCount = 0;
            onAnimationEnd.Invoke();
        }
    }
}
