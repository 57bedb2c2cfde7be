using UnityEngine;

/// <summary>
/// Pairs a character index with the colour it should take.
/// </summary>
[System.Serializable]
public class LetterColorInfo
{
    public int charIndex; // Index of the character to change color
    public Color color; // Target color for the character
}
