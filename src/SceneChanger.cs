using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Loads a scene in the background, showing a loading screen and a progress bar.
/// </summary>
public class SceneChanger : MonoBehaviour
{
    public GameObject loadingScreen;
    public UnityEngine.UI.Slider progressBar;

    public void ChangeScene(string sceneName)
    {
        StartCoroutine(LoadSceneAsync(sceneName));
    }

    private IEnumerator LoadSceneAsync(string sceneName)
    {
        // Show the loading screen
        if (loadingScreen != null)
        {
            loadingScreen.SetActive(true);
        }

        // Start loading the scene asynchronously
        AsyncOperation operation = SceneManager.LoadSceneAsync(sceneName);
        // With activation held back, Unity's progress stops at 0.9 until activation is allowed.
        operation.allowSceneActivation = false; // Prevent scene from activating immediately

        // isDone becomes true only after activation, so the loop has to turn activation on itself.
        while (!operation.isDone)
        {
            // Update the progress bar
            float progress = Mathf.Clamp01(operation.progress / 0.9f); // Normalize progress to [0, 1]
            if (progressBar != null)
            {
                progressBar.value = progress;
            }

            // Check if the loading is complete
            if (operation.progress >= 0.9f)
            {
                operation.allowSceneActivation = true; // Allow the scene to activate
            }

            yield return null; // Wait for the next frame
        }
    }
}
