using UnityEngine;

/// <summary>
/// Per-line data for a conversation; the arrays are read by index, so each should have one entry
/// per line.
/// </summary>
[System.Serializable]
public class Conversation
{
    public string[] lines; // Lines of the conversation
    public AudioClip[] audioClips; // Audio clip for each line
    public UnityEngine.Events.UnityEvent[] lineEvents; // Event for each line
    public bool[] autoSkipLines; // Whether each line is skipped automatically
    public UnityEngine.Events.UnityEvent onAllLinesDisplayed; // Event triggered after the last line
}
