using UnityEngine;

/// <summary>
/// Application.Quit does nothing in the editor, so the log line is the only sign there.
/// </summary>
public class Quit : MonoBehaviour
{
    // This method will be triggered when the button is clicked
    public void QuitGame()
    {
        Debug.Log("Game is quitting...");
        Application.Quit();
    }
}
