using System.Collections.Generic;
using TMPro;
using UnityEngine;

/// <summary>
/// Shows a word with each letter in rich-text colour tags: grey at first, then coloured by numbered
/// steps.
/// </summary>
public class TextColorChanger : MonoBehaviour
{
    [System.Serializable]
    public class LetterColorStep
    {
        public int index; // Character index to change
        public Color color; // Color to activate
        /// <summary>
        /// Serialized, so an activated state set in the inspector makes ActivateStep skip that
        /// step.
        /// </summary>
        public bool activated; // Internal tracking for whether the step is activated
    }

    public TMP_Text textComponent; // Reference to the TextMeshPro component
    public List<LetterColorStep> steps = new List<LetterColorStep>(); // Steps for target characters
    public string word; // Word to keep track of the length and format the text

    private string[] processedCharacters; // Array to store processed text for each character

    void Start()
    {
        if (textComponent == null)
        {
            Debug.LogError("TextMeshPro component is not assigned!");
            return;
        }

        // Preprocess the text
        PreprocessText();
    }

    private void PreprocessText()
    {
        // Initialize the processed characters array based on the word length
        processedCharacters = new string[word.Length];

        // Start with all characters gray
        for (int i = 0; i < word.Length; i++)
        {
            // Each letter gets its own tag, so one index can be recoloured without rebuilding the
            // rest.
            processedCharacters[i] = $"<color=#CCCCCC>{word[i]}</color>";
        }

        // Update the textComponent with the initial gray state
        UpdateText();
    }

    private void UpdateText()
    {
        // Combine all processed characters into a single string
        textComponent.text = string.Join("", processedCharacters);
    }

    public void ActivateStep(int stepIndex)
    {
        // Only the step number is checked; step.index must also fall within word, or the array
        // write throws.
        if (stepIndex < 0 || stepIndex >= steps.Count)
        {
            Debug.LogError("Step index out of range!");
            return;
        }

        var step = steps[stepIndex];
        if (step.activated)
        {
            Debug.Log($"Step {stepIndex} is already activated.");
            return;
        }

        // Ensure full alpha for the applied color
        Color coloredColor = new Color(step.color.r, step.color.g, step.color.b, 1f);

        Debug.Log($"Activating Step {stepIndex}: Applying color {ColorUtility.ToHtmlStringRGB(coloredColor)} to index {step.index}");

        // Apply the color to the specified character
        processedCharacters[step.index] = $"<color=#{ColorUtility.ToHtmlStringRGB(coloredColor)}>{word[step.index]}</color>";
        step.activated = true;

        // Update the textComponent
        UpdateText();
    }

    public void DeactivateStep(int stepIndex)
    {
        if (stepIndex < 0 || stepIndex >= steps.Count)
        {
            Debug.LogError("Step index out of range!");
            return;
        }

        var step = steps[stepIndex];
        if (!step.activated)
        {
            Debug.Log($"Step {stepIndex} is already deactivated.");
            return;
        }

        // Restore the character to the white color
        processedCharacters[step.index] = $"<color=#FFFFFF>{word[step.index]}</color>";
        step.activated = false;

        // Update the textComponent
        UpdateText();
    }
}
