// A stand-in for Unity: scene loading. No scene is part of the project, so loading one makes it
// the active scene and ends every object of the old one. Written from src/'s calls; it is not
// Unity's code.
using System;

namespace UnityEngine
{
    public class AsyncOperation
    {
        private readonly string sceneName;

        internal AsyncOperation(string sceneName)
        {
            this.sceneName = sceneName;
        }

        public float progress { get; private set; }

        public bool isDone { get; private set; }

        public bool allowSceneActivation { get; set; } = true;

        /// <summary>
        /// Progress climbs to 0.9 over three frames and waits there until activation is allowed.
        /// </summary>
        internal void Advance()
        {
            if (progress < 0.9f)
            {
                progress = Math.Min(0.9f, progress + 0.3f);
            }
            else if (allowSceneActivation)
            {
                SceneManagement.SceneManager.LoadScene(sceneName);
                progress = 1f;
                isDone = true;
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        private static Scene activeScene;

        public static Scene GetActiveScene() => activeScene;

        public static void LoadScene(string sceneName)
        {
            Engine.Clear();
            activeScene = new Scene { name = sceneName };
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            AsyncOperation operation = new AsyncOperation(sceneName);
            Engine.loading.Add(operation);
            return operation;
        }
    }
}
