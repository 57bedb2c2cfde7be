/*
 * Checks the dialogue component frame by frame. Dialogue builds an object carrying the trigger
 * collider and text display, steps one frame so the component's Start has run, and returns it.
 * Read clicks the trigger and steps twenty frames so a line finishes typing. Quiz sets up a
 * three-line conversation whose empty middle line is frozen, and each answer test then adds
 * buttons, events and a next conversation name to it before reading. Events are recorded as labels
 * in one shared list so that their order can be asserted.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using Xunit;

public class ConversationTests : SceneTest
{
    private static TextTry Dialogue(string name, float x, params TextTry.Conversation[] conversations)
    {
        GameObject gameObject = At(name, x, 0);
        TextTry textTry = gameObject.AddComponent<TextTry>();
        textTry.triggerCollider = gameObject.AddComponent<Collider2D>();
        textTry.textDisplay = gameObject.AddComponent<TextMeshPro>();
        textTry.conversations = conversations;
        Frames(1);
        return textTry;
    }

    private static TextTry.Conversation Talk(string name, params string[] lines) =>
        new TextTry.Conversation { name = name, lines = lines };

    private static UnityEvent Counter(List<string> fired, string label)
    {
        UnityEvent unityEvent = new UnityEvent();
        unityEvent.AddListener(() => fired.Add(label));
        return unityEvent;
    }

    /// <summary>
    /// Clicks the trigger and lets the line type out.
    /// </summary>
    private static string Read(TextTry textTry)
    {
        Click(textTry);
        Frames(20);
        return textTry.textDisplay.text;
    }

    private static SimpleButton Button(string name, float x)
    {
        SimpleButton button = Add<SimpleButton>(name, x, -3);
        button.gameObject.AddComponent<Collider2D>();
        return button;
    }

    /// <summary>
    /// "Sky?", then a frozen line, then "After"; the question leads to "next" or goes on.
    /// </summary>
    private static TextTry Quiz(List<string> fired, out TextTry.Conversation quiz)
    {
        // The empty line after the question is the frozen one, so the conversation waits there for
        // an answer button.
        quiz = Talk("quiz", "Sky?", "", "After");
        quiz.freezeLines = new[] { false, true, false };
        TextTry textTry = Dialogue("npc", 0, quiz, Talk("next", "Next"));
        textTry.onQuestionAsked.AddListener(() => fired.Add("asked"));
        textTry.StartDisplayingConversation();
        return textTry;
    }

    [Fact]
    public void ConversationTypesEachLineThenEndsAndShowsReplacementsNextTime()
    {
        var fired = new List<string>();
        GameObject hidden = new GameObject("hidden");
        GameObject shown = new GameObject("shown");
        // This object starts inactive so the test can see the conversation turn it on and its end
        // turn it off again.
        shown.SetActive(false);
        Animator animator = Add<Animator>("speaker");
        TextTry.Conversation talk = Talk("intro", "Hi", "Bye");
        talk.replacementLines = new[] { "Again" };
        talk.lineEvents = new[] { Counter(fired, "line 0"), Counter(fired, "line 1") };
        talk.onAllLinesDisplayed = Counter(fired, "all lines");
        talk.animator = animator;
        talk.startAnimation = "Open";
        talk.endAnimation = "Close";
        TextTry textTry = Dialogue("npc", 0, talk);
        textTry.objectsToDisableDuringConversation = new List<GameObject> { hidden };
        textTry.objectsToEnableDuringConversation = new List<GameObject> { shown };
        textTry.onConversationStart.AddListener(() => fired.Add("start"));
        textTry.onConversationEnd.AddListener(() => fired.Add("end"));

        textTry.StartDisplayingConversation();
        Frames(1);
        Assert.False(hidden.activeSelf);
        Assert.True(shown.activeSelf);
        Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("Open"));

        Click(textTry);
        // One click after the start shows only the first letter, H, and five more frames finish
        // typing Hi, so a line appears a letter at a time.
        Assert.Equal("H", textTry.textDisplay.text);
        Frames(5);
        Assert.Equal("Hi", textTry.textDisplay.text);
        // Two clicks with no frames between them bring Bye in full, and the click after that last
        // line ends the conversation.
        Click(textTry);
        Click(textTry);
        Assert.Equal("Bye", textTry.textDisplay.text);
        Click(textTry);
        // The recorded order puts each line's event between the start and the all-lines event,
        // with the end event last.
        Assert.Equal(new[] { "start", "line 0", "line 1", "all lines", "end" }, fired);
        Assert.Equal("", textTry.textDisplay.text);
        Assert.True(hidden.activeSelf);
        Assert.False(shown.activeSelf);
        Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("Close"));

        // The second run of the same conversation shows the replacement line instead of the
        // originals.
        textTry.StartDisplayingConversation();
        Assert.Equal("Again", Read(textTry));
    }

    [Fact]
    public void EachLinePlaysItsOwnClipOnceTyped()
    {
        AudioClip first = new AudioClip();
        AudioClip second = new AudioClip();
        TextTry.Conversation talk = Talk("intro", "One", "Two");
        talk.audioClips = new[] { first, second };
        TextTry textTry = Dialogue("npc", 0, talk);
        textTry.allAudioClips = new[] { first, first };
        AudioSource audio = textTry.GetComponent<AudioSource>();
        textTry.StartDisplayingConversation();

        Read(textTry);
        Assert.Same(first, audio.clip);
        Assert.True(audio.isPlaying);
        // The global clips hold only the clip already set, so it plays again rather than hanging.
        Assert.True(System.Threading.Tasks.Task.Run(() => Read(textTry)).Wait(5000));
        Assert.Same(second, audio.clip);

        AudioClip again = new AudioClip();
        talk.replacementLines = new[] { "Again" };
        talk.replacementAudioClips = new[] { again };
        // This Read clicks past the last line, Two, and ends the conversation, so the next start
        // uses the replacement lines and clips.
        Read(textTry);
        textTry.StartDisplayingConversation();
        Assert.Equal("Again", Read(textTry));
        Assert.Same(again, audio.clip);
    }

    [Fact]
    public void OnlyOneConversationRunsAtATime()
    {
        TextTry first = Dialogue("first", 0, Talk("a", "A"));
        TextTry second = Dialogue("second", 5, Talk("b", "B"));
        int secondStarts = 0;
        second.onConversationStart.AddListener(() => secondStarts++);

        // While the first conversation runs, the second start is refused: no start event fires and
        // reading the second shows nothing.
        first.StartDisplayingConversation();
        second.StartDisplayingConversation();
        Assert.Equal(0, secondStarts);
        Assert.Equal("", Read(second));

        // One Read types A and the next ends that one-line conversation, which frees the way for
        // the second.
        Read(first);
        Read(first);
        second.StartDisplayingConversation();
        Assert.Equal(1, secondStarts);
        Assert.Equal("B", Read(second));
    }

    [Fact]
    public void WrongAnswerFiresItsEventsAndForcesTheWrongConversation()
    {
        var fired = new List<string>();
        GameObject bubble = new GameObject("bubble");
        SimpleButton no = Button("no", -3);
        TextTry textTry = Quiz(fired, out TextTry.Conversation quiz);
        textTry.objectsToEnableDuringConversation = new List<GameObject> { bubble };
        quiz.wrongButtons = new List<SimpleButton> { no };
        quiz.onWrongEvents = new List<UnityEvent> { Counter(fired, "wrong") };
        quiz.wrongNextConversationName = "next";
        no.onClick.AddListener(() => fired.Add("normal click"));

        // After the question is read, the next click moves onto the frozen line, which fires
        // onQuestionAsked and switches off the enable list's bubble.
        Assert.Equal("Sky?", Read(textTry));
        Click(textTry);
        Assert.False(bubble.activeSelf);
        Assert.Equal(new[] { "asked" }, fired);

        // A wrong button fires onWrongEvents but not its own onClick listener, as no normal click
        // label appears; the ten frames type the forced next conversation.
        Click(no);
        Frames(10);
        Assert.Equal(new[] { "asked", "wrong" }, fired);
        Assert.Equal("Next", textTry.textDisplay.text);
    }

    [Fact]
    public void CorrectAnswerFiresItsEventsAndForcesTheCorrectConversation()
    {
        var fired = new List<string>();
        SimpleButton yes = Button("yes", 3);
        TextTry textTry = Quiz(fired, out TextTry.Conversation quiz);
        quiz.correctButtons = new List<SimpleButton> { yes };
        quiz.onCorrectEvents = new List<UnityEvent> { Counter(fired, "correct") };
        quiz.correctNextConversationName = "next";

        Read(textTry);
        Click(textTry);
        Click(yes);
        Frames(10);
        Assert.Equal(new[] { "asked", "correct" }, fired);
        Assert.Equal("Next", textTry.textDisplay.text);
    }

    [Fact]
    public void GoodAnswerWithoutNextConversationGoesOnAfterTheQuestion()
    {
        var fired = new List<string>();
        SimpleButton good = Button("good", 3);
        good.onClick.AddListener(() => fired.Add("normal click"));
        TextTry textTry = Quiz(fired, out TextTry.Conversation quiz);
        quiz.goodButtons = new List<SimpleButton> { good };
        quiz.onGoodEvents = new List<UnityEvent> { Counter(fired, "good") };

        Read(textTry);
        Click(textTry);
        // With no next conversation name, a good answer goes on to the line after the frozen one.
        Click(good);
        Frames(10);
        Assert.Equal("After", textTry.textDisplay.text);
        // Once the question is over, the good button's own click listener runs again as usual.
        Click(good);
        Assert.Equal(new[] { "asked", "good", "normal click" }, fired);

        // A correct answer without a next conversation goes on the same way.
        SimpleButton yes = Button("yes", -3);
        quiz.correctButtons = new List<SimpleButton> { yes };
        // This Read clicks past After and ends the conversation, so the next start begins the quiz
        // again from Sky?.
        Read(textTry);
        textTry.StartDisplayingConversation();
        Read(textTry);
        Click(textTry);
        Click(yes);
        Frames(10);
        Assert.Equal("After", textTry.textDisplay.text);
    }

    [Fact]
    public void ConversationsAreSwitchedByNameButNotWhileOneRuns()
    {
        TextTry textTry = Dialogue("npc", 0, Talk("a", "A"), Talk("b", "B"), Talk("c", "C"));

        // With nothing running, a known name switches at once, while an unknown one only logs an
        // error.
        textTry.ChangeConversation("b");
        textTry.ChangeConversation("missing");
        Assert.Contains("Error: Invalid conversation name: missing", Log);
        textTry.StartDisplayingConversation();
        Assert.Equal("B", Read(textTry));

        // While B runs, ChangeConversation is refused with a warning, but ForceChangeConversation
        // switches anyway and types C.
        textTry.ChangeConversation("a");
        Assert.Contains("Warning: Cannot switch conversations while another is active", Log);
        textTry.ForceChangeConversation("c");
        Frames(5);
        Assert.Equal("C", textTry.textDisplay.text);
    }

    [Fact]
    public void LineReplacerSwapsInReplacementsAndBringsBackTheOriginals()
    {
        TextTry.Conversation talk = new TextTry.Conversation { lines = new[] { "first" }, replacementLines = new string[0] };
        LineReplacer replacer = new LineReplacer(talk);

        // An empty replacement array leaves the lines as they are; only a non-empty one swaps them
        // in.
        replacer.LoadReplacementLines();
        Assert.Equal(new[] { "first" }, talk.lines);
        talk.replacementLines = new[] { "again" };
        replacer.LoadReplacementLines();
        Assert.Equal(new[] { "again" }, talk.lines);
        // ResetConversationLines brings back the lines the conversation had when the replacer was
        // made.
        replacer.ResetConversationLines();
        Assert.Equal(new[] { "first" }, talk.lines);
    }
}
