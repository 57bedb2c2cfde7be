using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Pressing F reloads into sceneToLoad after clearing the teleport state.
/// </summary>
public class F : MonoBehaviour
{
    public string sceneToLoad; // Name of the scene to switch to

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.F))
        {
            // First reset all object positions
            ResetObjectPositions();

            // Then load the scene
            if (!string.IsNullOrEmpty(sceneToLoad))
            {
                SceneManager.LoadScene(sceneToLoad);
            }
            else
            {
                Debug.LogError("Scene name is not specified. Please set a valid scene name in the Inspector.");
            }
        }
    }

    /// <summary>
    /// Every manager is reset, but the counter they share is static, so one ResetState call already
    /// clears it for all of them.
    /// </summary>
    void ResetObjectPositions()
    {
        // Find all ObjectPositionManager components in the scene
        ObjectPositionManager[] managers = FindObjectsOfType<ObjectPositionManager>();

        foreach (ObjectPositionManager manager in managers)
        {
            // Call the reset method we created
            manager.ResetState();
        }
    }
}
