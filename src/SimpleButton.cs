using UnityEngine;

/// <summary>
/// A clickable collider that fires one of two events, chosen by the current mode.
/// </summary>
public class SimpleButton : MonoBehaviour
{
    // Regular button click event
    public UnityEngine.Events.UnityEvent onClick;

    // New event for question mode
    public UnityEngine.Events.UnityEvent onQuestionClick;

    // Control variable to track the current mode
    private bool isInQuestionMode = false;

    /// <summary>
    /// Needs a collider on this object to receive clicks; the mode starts as normal.
    /// </summary>
    private void OnMouseDown()
    {
        if (isInQuestionMode)
        {
            // Trigger question mode event
            if (onQuestionClick != null)
            {
                onQuestionClick.Invoke();
            }
        }
        else
        {
            // Trigger regular button event
            if (onClick != null)
            {
                onClick.Invoke();
            }
        }
    }

    // Switch to Question Mode
    public void SetQuestionMode(bool isQuestionMode)
    {
        isInQuestionMode = isQuestionMode;
        Debug.Log("Button mode switched: " + (isQuestionMode ? "Question mode" : "Normal mode"));
    }

    // Switch back to Normal Mode
    public void ResetToNormalMode()
    {
        SetQuestionMode(false);
    }

    // Switch to Question Mode
    public void SetToQuestionMode()
    {
        SetQuestionMode(true);
    }
}
