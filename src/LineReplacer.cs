using UnityEngine;
using TMPro;

/// <summary>
/// Swaps a TextTry.Conversation's lines for its replacement lines.
/// </summary>
public class LineReplacer
{
    private TextTry.Conversation currentConversation;
    private string[] originalLines;

    public LineReplacer(TextTry.Conversation conversation)
    {
        currentConversation = conversation;
        originalLines = conversation?.lines;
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
            // The lines kept when this replacer was made come back.
            currentConversation.lines = originalLines;
        }
    }
}
