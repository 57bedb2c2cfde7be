/*
 * Holds one global lock over TextTry conversations: a conversation may start only while none is
 * active, and only the active one can release the lock.
 */
using UnityEngine;

public static class ConversationManager
{
    private static TextTry activeConversation;

    public static bool IsConversationActive => activeConversation != null;

    public static bool TryStartConversation(TextTry conversation)
    {
        if (activeConversation == null)
        {
            activeConversation = conversation;
            return true;
        }

        Debug.LogWarning("Another conversation is already active.");
        return false;
    }

    public static void EndConversation(TextTry conversation)
    {
        // Passing a different instance leaves the lock held and only logs a warning.
        if (activeConversation == conversation)
        {
            activeConversation = null;
            Debug.Log("Conversation ended. Lock released.");
        }
        else
        {
            Debug.LogWarning("Attempted to end a conversation that was not active.");
        }
    }
}
