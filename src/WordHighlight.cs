using UnityEngine;

/// <summary>
/// The color field is expected as a hex code string.
/// </summary>
[System.Serializable]
public class WordHighlight
{
    public string word;         // The word to highlight
    public string color;        // The hex color code
    public bool bold;           // Whether to bold the word
    public bool italic;         // Whether to italicize the word
}
