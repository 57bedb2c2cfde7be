using UnityEngine;
using TMPro;

/// <summary>
/// Swaps a TextTry.Conversation's lines for its replacement lines.
/// </summary>
public class LineReplacer
{
    private TextTry.Conversation currentConversation;

    public LineReplacer(TextTry.Conversation conversation)
    {
        currentConversation = conversation;
    }

    /// <summary>
    /// Null or empty replacements leave the lines as they are; the swap shares the array rather
    /// than copying it.
    /// </summary>
    public void LoadReplacementLines()
    {
        // Replace lines only if replacement lines are already set
        if (currentConversation?.replacementLines != null && currentConversation.replacementLines.Length > 0)
        {
            currentConversation.lines = currentConversation.replacementLines;
        }
    }

    public void ResetConversationLines()
    {
        // Reset the conversation lines to their original values, if available
        if (currentConversation?.lines != null)
        {
            // Assigns the lines array to itself, so nothing changes.
            currentConversation.lines = currentConversation.lines;
        }
    }
}
