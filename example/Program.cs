// The start: plays the host for src/'s scripts on the Unity stand-in. It builds one small scene in
// code, steps frames and turns each line of standard input into the player's input: the name of
// an object clicks it, an empty line lets a second pass. It prints the text display whenever it
// changes; Debug prints what it logs.
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Events;

var objects = new Dictionary<string, GameObject>();

GameObject Place(string name, float x, float y)
{
    GameObject gameObject = new GameObject(name);
    gameObject.transform.position = new Vector3(x, y, 0);
    objects[name] = gameObject;
    return gameObject;
}

SimpleButton Clickable(string name, float x, float y)
{
    GameObject gameObject = Place(name, x, y);
    gameObject.AddComponent<Collider2D>();
    return gameObject.AddComponent<SimpleButton>();
}

UnityEvent Calls(UnityAction action)
{
    UnityEvent unityEvent = new UnityEvent();
    unityEvent.AddListener(action);
    return unityEvent;
}

Place("Camera", 0, 0).AddComponent<Camera>();
LifeManager lives = Place("Lives", 0, 4).AddComponent<LifeManager>();
lives.lifeSprites = new[] { Place("Life 1", -1, 4), Place("Life 2", 0, 4), Place("Life 3", 1, 4) };
lives.onAllLivesLost.AddListener(() => Console.WriteLine("All lives are lost."));

SimpleButton sage = Clickable("Sage", 0, 0);
TextTry dialogue = sage.gameObject.AddComponent<TextTry>();
dialogue.triggerCollider = sage.GetComponent<Collider2D>();
dialogue.textDisplay = Place("Text", 0, 2).AddComponent<TextMeshPro>();
sage.onClick.AddListener(dialogue.StartDisplayingConversation);
dialogue.conversations = new[]
{
    new TextTry.Conversation
    {
        name = "riddle",
        lines = new[] { "Welcome, traveller.", "Is the sky blue? Click Yes or No.", "" },
        freezeLines = new[] { false, false, true },
        correctButtons = new List<SimpleButton> { Clickable("Yes", 3, -2) },
        wrongButtons = new List<SimpleButton> { Clickable("No", -3, -2) },
        onWrongEvents = new List<UnityEvent> { Calls(lives.LoseLife) },
        correctNextConversationName = "right",
        wrongNextConversationName = "wrong",
    },
    new TextTry.Conversation { name = "right", lines = new[] { "Well seen: the sky is blue." } },
    new TextTry.Conversation { name = "wrong", lines = new[] { "Look up again. That cost you a life." } },
};

string shown = "";
void Frame()
{
    Engine.Step(0.05f);
    if (dialogue.textDisplay.text != shown)
    {
        shown = dialogue.textDisplay.text;
        Console.WriteLine("> " + shown);
    }
}

Frame();
string line;
while (!Engine.hasQuit && (line = Console.ReadLine()) != null)
{
    line = line.Trim();
    if (line.Length == 0)
    {
        for (int i = 0; i < 20; i++)
        {
            Frame();
        }
    }
    else if (objects.TryGetValue(line, out GameObject target))
    {
        // The camera stands at the origin, so an object's screen point is its world position.
        Input.mousePosition = target.transform.position;
        Input.mouseButtonsDown.Add(0);
        Frame();
    }
    else
    {
        Console.WriteLine("Nothing here is called " + line + ".");
    }
}
