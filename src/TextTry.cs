using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using TMPro;
using System.Collections.Generic;
using System.Linq;
using System;

/// <summary>
/// Drives one clickable dialogue. Conversations are looked up by name. Lines type out one character
/// at a time and can pause on a question until an answer button routes elsewhere or resumes the
/// line.
/// </summary>
public class TextTry : MonoBehaviour
{
    public Collider2D triggerCollider; // The collider that must be clicked
    public List<SimpleButton> globalResettableButtons; // Buttons that will reset no matter the conversation
    public UnityEvent onConversationStart; // Event to invoke at the start of any conversation
    public UnityEvent onConversationEnd; // Event to invoke at the end of any conversation
    public UnityEvent onAnyResponse; // Event to invoke on any answer button response
    public string correctNextConversationName; // Default next conversation name if correct
    public string wrongNextConversationName; // Default next conversation name if wrong

    public AudioClip[] allAudioClips; // Universal array to store all audio clips globally
    private LineReplacer lineReplacer; // Instance of LineReplacer
    private Coroutine typingCoroutine; // Handle to the active typing coroutine

    public List<GameObject> objectsToDisableDuringConversation; // List of objects to disable during conversation
    public List<GameObject> objectsToEnableDuringConversation; // List of objects to enable during conversation

    public float typingSpeed = 0.05f; // Normal typing speed
    public TMP_Text textDisplay; // TMP Text component
    public Conversation[] conversations; // Array of conversations

    /// <summary>
    /// Stays -1 until a conversation is chosen. Anything that indexes conversations with it before
    /// then throws, so Start selects the first conversation when the array is non-empty.
    /// </summary>
    private int currentConversationIndex = -1; // Start as -1 to prevent unintended triggering
    /// <summary>
    /// Kept apart from currentLineIndex because DisplayNextLine bumps currentLineIndex straight
    /// after starting the typing coroutine. CompleteCurrentLine and TypeLine need the index of the
    /// line still on screen.
    /// </summary>
    private int activeLineIndex = -1; // Tracks which line is currently typing
    private int currentLineIndex = 0;  // Track what line is next
    private bool hasFullyViewedConversation = false; // Tracks if the full conversation has been viewed
    private bool isTyping;
    private bool isSkipping; // Tracks if the user is skipping text
    private AudioSource audioSource; // Reference to the AudioSource component
    private Dictionary<string, int> conversationMap = new Dictionary<string, int>(); // Mapping conversation names to indices
    private bool isConversationActive = false; // Tracks if a conversation is currently active
    private bool isFrozen = false; // Tracks if dialogue is frozen for selection
    public UnityEvent onQuestionAsked;
    public string nextConversationName; // Stores the name of the next conversation to switch to
    private bool isCorrectResponse = false;
    private bool isWrongResponse = false;
    public List<WordHighlight> wordHighlights;



    private void Start()
    {
        if (textDisplay == null)
        {
            Debug.LogError("You need to link TMP_Text!");
        }

        // Initialize AudioSource
        audioSource = gameObject.AddComponent<AudioSource>();

        // The map must be built before ChangeConversation, which resolves names only through it.
        InitializeConversationMap();
        if (conversations.Length > 0)
        {
            // This only selects the conversation and resets state. It does not mark it active, so
            // clicks do nothing until StartDisplayingConversation or ForceChangeConversation runs.
            ChangeConversation(conversations[0].name);
        }
    }

    /// <summary>
    /// Grows or shrinks the event and clip arrays to match replacementLines. New slots hold null,
    /// and shrinking drops the trailing entries.
    /// </summary>
    private void ValidateReplacementArrays(Conversation conversation)
{
    if (conversation.replacementLines.Length > 0)
    {

        // Ensure replacementLineEvents has the same size as replacementLines
        if (conversation.replacementLineEvents == null || conversation.replacementLineEvents.Length != conversation.replacementLines.Length)
        {
            // Array.Resize creates a new array from a null reference, so a missing array becomes
            // one of the right length.
            Array.Resize(ref conversation.replacementLineEvents, conversation.replacementLines.Length);
        }

        // Ensure replacementAudioClips has the same size as replacementLines
        if (conversation.replacementAudioClips == null || conversation.replacementAudioClips.Length != conversation.replacementLines.Length)
        {
            Array.Resize(ref conversation.replacementAudioClips, conversation.replacementLines.Length);
        }
    }
}
    private void InitializeConversationMap()
    {
        for (int i = 0; i < conversations.Length; i++)
        {
            // With duplicate names the later index wins. A name that appears twice always resolves
            // to its last occurrence.
            conversationMap[conversations[i].name] = i;
        }
    }

    private void InitializeLineReplacer()
    {
        lineReplacer = new LineReplacer(conversations[currentConversationIndex]);
    }

    private void Update()
    {
        // Only allow advancing dialogue if there is an active conversation
        if (!isConversationActive || isFrozen)
        {
            return; // Prevent any advancement if no conversation is active or it's frozen
        }

        // Advance to the next line or skip typing on mouse click, but only if it's the correct object
        if (Input.GetMouseButtonDown(0)) // Check for left-click
        {
            // Find the collider at the position of the mouse
            Collider2D clickedCollider = Physics2D.OverlapPoint(Camera.main.ScreenToWorldPoint(Input.mousePosition));

            // Check if the clicked object is the correct trigger collider
            if (clickedCollider != null && clickedCollider == triggerCollider)
            {
                // Handle the click by completing or advancing the dialogue
                if (isTyping && typingCoroutine != null)
                {
                    CompleteCurrentLine(); // Skip typing for the current line
                }
                else
                {
                    DisplayNextLine(); // Move to the next line
                }
            }
        }
    }

    void CompleteCurrentLine()
    {
        if (typingCoroutine != null)
        {
            StopCoroutine(typingCoroutine);
        }

        if (audioSource.isPlaying)
        {
            audioSource.Stop();
        }

        Conversation conversation = conversations[currentConversationIndex];
        // Replacement lines are used only once the conversation is marked viewed and it actually
        // has replacements. Otherwise the original lines always show.
        bool usingReplacements = conversation.hasBeenViewed && conversation.replacementLines.Length > 0;

        // Select the correct lines and events based on whether replacements are active
        string[] activeLines = usingReplacements ? conversation.replacementLines : conversation.lines;

        // Display the correct line
        textDisplay.text = activeLines[activeLineIndex];
        isTyping = false;
    }

    void DisplayNextLine()
    {
        Conversation conversation = conversations[currentConversationIndex];
        bool usingReplacements = conversation.hasBeenViewed && conversation.replacementLines.Length > 0;

        // Select the correct lines and events based on whether replacements are active
        string[] activeLines = usingReplacements ? conversation.replacementLines : conversation.lines;
        UnityEvent[] activeEvents = usingReplacements ? conversation.replacementLineEvents : conversation.lineEvents;

        // If all lines are displayed, finish the conversation
        if (currentLineIndex >= activeLines.Length)
        {
            if (!conversation.hasBeenViewed)
            {
                conversation.hasBeenViewed = true; // Mark as viewed after the first full display
            }

            EndConversation();

            return;
        }

        // Trigger the UnityEvent for the current line, if one exists
        if (activeEvents?.Length > currentLineIndex)
        {
            // The line event fires before the freeze check, so a question line still runs its
            // event.
            activeEvents[currentLineIndex]?.Invoke();
        }

        // Freeze logic for the current line
        if (currentLineIndex < conversation.freezeLines.Length && conversation.freezeLines[currentLineIndex])
        {
            AskQuestion();
            return; // Prevent typing if the line is frozen
        }

        // Start typing the current line
        if (typingCoroutine != null)
        {
            StopCoroutine(typingCoroutine);
        }
        activeLineIndex = currentLineIndex; // Store the current line index
        typingCoroutine = StartCoroutine(TypeLine(activeLines[currentLineIndex]));

        // Play a random audio clip from allAudioClips if it's available
        if (allAudioClips.Length > 0)
        {
            int newClipIndex;
            // The loop re-rolls only while another clip differs from the current one, so a single
            // or repeated clip plays again instead of looping forever.
            do
            {
                newClipIndex = UnityEngine.Random.Range(0, allAudioClips.Length);
            }
            while (allAudioClips[newClipIndex] == audioSource.clip && Array.Exists(allAudioClips, clip => clip != audioSource.clip)); // To prevent repeating the same clip

            audioSource.clip = allAudioClips[newClipIndex]; // Assign random clip
            audioSource.Play(); // Play the audio
        }

        // Increment the line index for the next display
        currentLineIndex++;
    }

    private void AskQuestion()
    {
        isFrozen = true;
        Debug.Log("Question asked. Waiting for response...");

        onQuestionAsked?.Invoke();
        // The objects enabled for the conversation are hidden while the answer buttons are up.
        // UnfreezeLine shows them again.
        DisableEnabledObjects();

        // Listeners are cleared first so a button left over from an earlier question keeps no
        // stale handler.
        ClearButtonListeners();

        // Assign listeners for the new question
        SetupButtonListeners(conversations[currentConversationIndex].correctButtons, OnCorrectButtonPressed);
        SetupButtonListeners(conversations[currentConversationIndex].wrongButtons, OnWrongButtonPressed);

        // Assign listeners for the new special buttons
        SetupButtonListeners(conversations[currentConversationIndex].goodButtons, OnGoodButtonPressed);
        SetupButtonListeners(conversations[currentConversationIndex].badButtons, OnBadButtonPressed);
        SetupButtonListeners(conversations[currentConversationIndex].okButtons, OnOkButtonPressed);
    }
    private void SetupButtonListeners(List<SimpleButton> buttons, UnityAction action)
    {
        foreach (var button in buttons)
        {
            button.SetToQuestionMode();
            // Listeners are removed before adding, so a button listed in two categories keeps only
            // the last category's handler, in the order correct, wrong, good, bad, ok.
            button.onQuestionClick.RemoveAllListeners();
            button.onQuestionClick.AddListener(action);
        }
    }

    private void ClearButtonListeners()
    {
        // Reset listeners for all buttons
        ResetListeners(conversations[currentConversationIndex].correctButtons);
        ResetListeners(conversations[currentConversationIndex].wrongButtons);

        ResetListeners(conversations[currentConversationIndex].goodButtons);
        ResetListeners(conversations[currentConversationIndex].badButtons);
        ResetListeners(conversations[currentConversationIndex].okButtons);
    }

    private void ResetListeners(List<SimpleButton> buttons)
    {
        foreach (var button in buttons)
        {
            button.ResetToNormalMode();
            button.onQuestionClick.RemoveAllListeners();
        }
    }

    /// <summary>
    /// Moves past the frozen line and goes on with the line after it.
    /// </summary>
    public void UnfreezeLine()
    {
        // Clear the listeners
        isFrozen = false;
        ClearButtonListeners();
        EnableEnabledObjects();

        foreach (var button in conversations[currentConversationIndex].correctButtons)
        {
            button.ResetToNormalMode();
        }

        foreach (var button in conversations[currentConversationIndex].wrongButtons)
        {
            button.ResetToNormalMode(); // Reset wrong buttons to normal mode
        }

        // Reset the flags (ensure the flow doesn't move to the next dialog if neither button is selected)
        isCorrectResponse = false;
        isWrongResponse = false;

        currentLineIndex++; // The frozen line is done
        DisplayNextLine(); // Proceed to the next line of the conversation
    }


    // For correct responses
    public void OnCorrectButtonPressed()
    {
        Debug.Log("Correct button pressed!");

        onAnyResponse?.Invoke();

        // currentConversationIndex is always set from the map or 0 here, so this only rules out
        // values at or past the array length, not -1.
        if (currentConversationIndex < conversations.Length)
        {
            // Get the next conversation name for the correct response
            string nextConversationName = conversations[currentConversationIndex].correctNextConversationName;

            Debug.Log($"Next conversation name: {nextConversationName}");

            InvokeEvents(conversations[currentConversationIndex].onCorrectEvents);

            // Reset buttons
            ResetButtonsToNormal();

            // Force switch to the next conversation after the correct response; without one, go on
            if (!string.IsNullOrEmpty(nextConversationName))
            {
                ForceChangeConversation(nextConversationName);
            }
            else
            {
                UnfreezeLine();
            }
        }
    }
    // For wrong responses
    public void OnWrongButtonPressed()
    {
        Debug.Log("Wrong button pressed!");

        onAnyResponse?.Invoke();

        if (currentConversationIndex < conversations.Length)
        {
            isWrongResponse = true;

            // Trigger any events from the conversation's wrong button
            conversations[currentConversationIndex].onWrongEvents?.ForEach(e => e?.Invoke());

            // Reset buttons
            ResetButtonsToNormal();

            // Change to wrong conversation; without one, go on
            if (!string.IsNullOrEmpty(conversations[currentConversationIndex].wrongNextConversationName))
            {
                ForceChangeConversation(conversations[currentConversationIndex].wrongNextConversationName);
            }
            else
            {
                UnfreezeLine();
            }
        }
    }

    public void OnGoodButtonPressed()
    {
        Debug.Log("Good button pressed!");

        onAnyResponse?.Invoke();

        InvokeEvents(conversations[currentConversationIndex].onGoodEvents);

        // An empty next name means the answer only fires its events and resumes the current
        // conversation after the frozen line.
        if (!string.IsNullOrEmpty(conversations[currentConversationIndex].goodNextConversationName))
        {
            ForceChangeConversation(conversations[currentConversationIndex].goodNextConversationName);
        }
        else
        {
            UnfreezeLine();
        }
    }

    public void OnBadButtonPressed()
    {
        Debug.Log("Bad button pressed!");

        onAnyResponse?.Invoke();

        InvokeEvents(conversations[currentConversationIndex].onBadEvents);

        if (!string.IsNullOrEmpty(conversations[currentConversationIndex].badNextConversationName))
        {
            ForceChangeConversation(conversations[currentConversationIndex].badNextConversationName);
        }
        else
        {
            UnfreezeLine();
        }
    }

    public void OnOkButtonPressed()
    {
        Debug.Log("OK button pressed!");

        onAnyResponse?.Invoke();

        InvokeEvents(conversations[currentConversationIndex].onOkEvents);

        if (!string.IsNullOrEmpty(conversations[currentConversationIndex].okNextConversationName))
        {
            ForceChangeConversation(conversations[currentConversationIndex].okNextConversationName);
        }
        else
        {
            UnfreezeLine();
        }
    }

    // Helper function to invoke events safely
    private void InvokeEvents(List<UnityEvent> events)
    {
        if (events != null)
        {
            foreach (var unityEvent in events)
            {
                // Null entries in the list are skipped, not thrown on.
                unityEvent?.Invoke();
            }
        }
    }

    private void ResetButtonsToNormal()
    {
        Conversation currentConversation = conversations[currentConversationIndex];

        // Reset all buttons to normal mode
        ResetListeners(currentConversation.correctButtons);
        ResetListeners(currentConversation.wrongButtons);

        ResetListeners(currentConversation.goodButtons);
        ResetListeners(currentConversation.badButtons);
        ResetListeners(currentConversation.okButtons);

        // The global buttons are reset on correct and wrong answers only. Good, bad and ok answers
        // leave them as they are.
        ResetListeners(globalResettableButtons);
    }
    private void RemoveAllButtonListeners()
    {
        // Remove all listeners from the buttons to ensure no old listeners are left
        foreach (var button in conversations[currentConversationIndex].correctButtons)
        {
            button.onQuestionClick.RemoveAllListeners();
        }

        foreach (var button in conversations[currentConversationIndex].wrongButtons)
        {
            button.onQuestionClick.RemoveAllListeners();
        }
    }

    IEnumerator TypeLine(string line)
    {
        isTyping = true;
        textDisplay.text = "";

        foreach (char letter in line)
        {
            // Each appended character reassigns the whole string. Rich-text tags are typed out
            // character by character too, so partial tags show briefly.
            textDisplay.text += letter;
            yield return new WaitForSeconds(typingSpeed);
        }

        isTyping = false;

        // Play the line's audio clip after typing is complete, from the replacement clips when
        // replacement lines show
        Conversation conversation = conversations[currentConversationIndex];
        bool usingReplacements = conversation.hasBeenViewed && conversation.replacementLines.Length > 0;
        AudioClip[] activeClips = usingReplacements ? conversation.replacementAudioClips : conversation.audioClips;
        if (activeLineIndex < activeClips?.Length)
        {
            audioSource.clip = activeClips[activeLineIndex];
            if (audioSource.clip)
            {
                audioSource.Play();
            }
        }
    }

    void LoadReplacementLines()
    {
        Debug.Log("Replacement lines will now be used on subsequent views.");
    }


    void SkipToEndAndUnfreeze()
    {
        Debug.Log("Skipping to the end of the current conversation...");
        EnableEnabledObjects();

        // Skip directly to the end of the conversation without any events or waiting
        while (currentLineIndex < conversations[currentConversationIndex].lines.Length - 1)
        {
            currentLineIndex++;
        }

        isFrozen = false; // Unfreeze the dialogue

        Debug.Log("Current conversation ended.");
    }

    IEnumerator SkipToEnd()
    {
        isSkipping = true;

        if (audioSource.isPlaying)
        {
            audioSource.Stop();
        }

        // Spreads the remaining lines over about one second. For example, 4 lines left gives 0.25
        // s each. If currentLineIndex equals lines.Length, this divides by zero and yields
        // infinity, and the loop body does not run.
        float timePerLine = 1f / (conversations[currentConversationIndex].lines.Length - currentLineIndex);

        while (currentLineIndex < conversations[currentConversationIndex].lines.Length)
        {
            if (conversations[currentConversationIndex].lineEvents?.Length > currentLineIndex)
            {
                conversations[currentConversationIndex].lineEvents[currentLineIndex]?.Invoke();
            }

            textDisplay.text = conversations[currentConversationIndex].lines[currentLineIndex];

            yield return new WaitForSeconds(timePerLine); // Skip to next line

            currentLineIndex++;
        }

        EndConversation(); // Trigger any events at the end of the conversation
    }

    void EndConversation()
    {
        if (conversations[currentConversationIndex].onAllLinesDisplayed != null)
        {
            // Trigger the event for the last line
            conversations[currentConversationIndex].onAllLinesDisplayed.Invoke();
        }

        textDisplay.text = ""; // Clear the text display

        isConversationActive = false; // Mark the conversation as inactive

        // The order matters. Objects hidden at start come back, then the conversation-only objects
        // are hidden again.
        EnableObjects(); // Re-enable objects disabled during the conversation
        DisableEnabledObjects();

        AnimateConversationEnd(); // Play ending animation

        onConversationEnd?.Invoke(); // Invoke the global conversation end event
        ConversationManager.EndConversation(this);
    }

    public void ChangeConversation(string conversationName)
    {
        // Prevent switching before finishing an active conversation
        if (isConversationActive)
        {
            Debug.LogWarning("Cannot switch conversations while another is active. Finish the current one first.");
            return;
        }

        // Get the index from conversationMap
        int conversationIndex;
        // An unknown name logs an error and leaves the previous conversation selected.
        if (conversationMap.TryGetValue(conversationName, out conversationIndex))
        {
            currentConversationIndex = conversationIndex;
            ResetDialog();
        }
        else
        {
            Debug.LogError($"Invalid conversation name: {conversationName}");
        }
    }

    private void CheckAndChangeConversation()
    {
        if (currentConversationIndex < conversations.Length)
        {
            Conversation currentConversation = conversations[currentConversationIndex];

            // Check for a correct response
            if (isCorrectResponse && !string.IsNullOrEmpty(currentConversation.correctNextConversationName))
            {
                Debug.Log($"Switching to correct conversation: {currentConversation.correctNextConversationName}");
                // Switch to the next conversation after the correct answer
                ChangeConversation(currentConversation.correctNextConversationName);
            }
            // Check for a wrong response
            else if (isWrongResponse && !string.IsNullOrEmpty(currentConversation.wrongNextConversationName))
            {
                Debug.Log($"Switching to wrong conversation: {currentConversation.wrongNextConversationName}");
                // Switch to the next conversation after the wrong answer
                ChangeConversation(currentConversation.wrongNextConversationName);
            }
            else
            {
                Debug.Log("No next conversation specified. Unfreezing line.");
                UnfreezeLine(); // If no next conversation, just unfreeze the current line
            }
        }
    }

    public void ForceChangeConversation(string conversationName)
    {
        Debug.Log($"Attempting to force switch to conversation: {conversationName}");

        // Add a check to ensure conversationName is valid
        if (string.IsNullOrEmpty(conversationName))
        {
            Debug.LogError("Conversation name is null or empty! Cannot switch.");
            return;
        }

        // If there is an active conversation, end it immediately
        if (isConversationActive)
        {
            Debug.Log("Forcefully ending the current conversation...");
            // The conversation is ended without EndConversation, so onAllLinesDisplayed, the end
            // animation and onConversationEnd do not fire, and hidden objects stay hidden.
            SkipToEndAndUnfreeze(); // Immediately end the current conversation
            isConversationActive = false; // Ensure the conversation is marked as inactive
        }

        // Fetch the conversation by name directly from the dictionary (making sure it's ready before switching)
        int conversationIndex;
        if (conversationMap.TryGetValue(conversationName, out conversationIndex))
        {
            Debug.Log($"Force switching to conversation: {conversationName}");

            // Change to the new conversation
            currentConversationIndex = conversationIndex;

            // Reset the dialog state and prepare for the new conversation
            ResetDialog();

            // Immediately start the new conversation
            Debug.Log("Starting the new conversation...");
            // Set after ResetDialog so the first DisplayNextLine sees an active conversation at
            // line 0.
            isConversationActive = true; // Mark as active
            DisplayNextLine(); // Start displaying the new conversation
        }
        else
        {
            Debug.LogError($"Invalid conversation name for force switch: {conversationName}");
        }
    }

    public void StartDisplayingConversation()
    {
        if (!isConversationActive && ConversationManager.TryStartConversation(this))
        {
            isConversationActive = true;
            // Starting does not type the first line. The first click on the trigger does that.
            ResetDialog();
            AnimateConversationStart(); // Play starting animation
            DisableObjects();
            EnableEnabledObjects();
            onConversationStart?.Invoke(); // Invoke the global conversation start event
        }
        else
        {
            Debug.Log("A conversation is already active! Finish it before starting a new one.");
        }
    }

    private void AnimateConversationStart()
    {
        Conversation currentConversation = conversations[currentConversationIndex];
        if (currentConversation.animator != null && !string.IsNullOrEmpty(currentConversation.startAnimation))
        {
            // Animator.Play looks up the state by name on the base layer.
            currentConversation.animator.Play(currentConversation.startAnimation);
        }
    }

    private void AnimateConversationEnd()
    {
        Conversation currentConversation = conversations[currentConversationIndex];
        if (currentConversation.animator != null && !string.IsNullOrEmpty(currentConversation.endAnimation))
        {
            currentConversation.animator.Play(currentConversation.endAnimation);
        }
    }

    /// <summary>
    /// Clears the handle too, so Update's isTyping check does not act on a stopped coroutine. The
    /// viewed flag is kept.
    /// </summary>
    private void ResetDialog()
    {
        // Stop any ongoing coroutine
        if (typingCoroutine != null)
        {
            StopCoroutine(typingCoroutine);
            typingCoroutine = null;
        }

        // Stop audio playback if any
        if (audioSource.isPlaying)
        {
            audioSource.Stop();
        }

        // Reset line index and clear text display
        currentLineIndex = 0;
        textDisplay.text = "";
    }

    private void DisableObjects()
    {
        foreach (GameObject obj in objectsToDisableDuringConversation)
        {
            if (obj != null)
            {
                obj.SetActive(false);
            }
        }
    }

    private void EnableObjects()
    {
        foreach (GameObject obj in objectsToDisableDuringConversation)
        {
            if (obj != null)
            {
                obj.SetActive(true);
            }
        }
    }

    private void EnableEnabledObjects()
    {
        foreach (GameObject obj in objectsToEnableDuringConversation)
        {
            if (obj != null)
            {
                obj.SetActive(true);
            }
        }
    }
    private void DisableEnabledObjects()
    {
        foreach (GameObject obj in objectsToEnableDuringConversation)
        {
            if (obj != null)
            {
                obj.SetActive(false);
            }
        }
    }


    [System.Serializable]
    public class Conversation
    {
        public string name; // Name of the conversation
        public string[] lines; // Dialogue lines
        public string[] replacementLines; // Lines to replace original lines after first viewing
        public AudioClip[] audioClips; // Array of audio clips for each line
        public AudioClip[] replacementAudioClips;
        public UnityEvent[] lineEvents; // Events triggered when each line is shown
        public UnityEvent[] replacementLineEvents;
        public UnityEvent onAllLinesDisplayed; // Event to invoke after all lines are displayed
        public bool[] autoSkipLines; // Define which lines should auto-advance
        public AudioClip[] allAudioClips; // Universal array to store all audio clips
        public bool[] freezeLines; // Define which lines should freeze for user input
        public List<SimpleButton> correctButtons; // List of buttons that represent the correct answer
        public List<SimpleButton> wrongButtons; // List of buttons for wrong answers
        public List<SimpleButton> goodButtons; // List of buttons for "Good" event
        public List<SimpleButton> badButtons; // List of buttons for "Bad" event
        public List<SimpleButton> okButtons; // List of buttons for "Ok" event
        public List<UnityEvent> onCorrectEvents; // List of functions to be invoked when correct button is selected
        public List<UnityEvent> onWrongEvents; // List of functions to be invoked when wrong button is selected
        public List<UnityEvent> onGoodEvents; // List of functions for "Good" event
        public List<UnityEvent> onBadEvents; // List of functions for "Bad" event
        public List<UnityEvent> onOkEvents; // List of functions for "Ok" event
        public string correctNextConversationName; // Name of the next conversation if correct
        public string wrongNextConversationName; // Name of the next conversation if wrong
        public string goodNextConversationName; // Name of the next conversation if good
        public string badNextConversationName; // Name of the next conversation if bad
        public string okNextConversationName; // Name of the next conversation if ok
        public Animator animator; // Reference to the Animator component
        public string startAnimation; // Name of the animation for conversation start
        public string endAnimation; // Name of the animation for conversation end

        /// <summary>
        /// Set only when every line has been clicked past. A forced switch away never sets it.
        /// </summary>
        [HideInInspector]
        public bool hasBeenViewed = false; // Tracks if the conversation has been fully viewed
    }

    [System.Serializable]
    public class WordHighlight
    {
        public string word;         // The word to highlight
        public string color;        // The hex color code
        public bool bold;           // Whether to bold the word
        public bool italic;         // Whether to italicize the word
    }
}
