using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene, plays the host through the stand-in and reads what Debug
/// logs.
/// </summary>
public abstract class SceneTest : IDisposable
{
    private readonly StringWriter log = new StringWriter();
    private readonly TextWriter console = Console.Out;

    protected SceneTest()
    {
        SceneManager.LoadScene("Test");
        Console.SetOut(log);
        Input.mousePosition = new Vector3(1000, 1000, 0);
        new GameObject("Main Camera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
    }

    public void Dispose() => Console.SetOut(console);

    protected string Log => log.ToString();

    protected static GameObject At(string name, float x, float y)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.position = new Vector3(x, y, 0);
        return gameObject;
    }

    protected static T Add<T>(string name, float x = 0, float y = 0) where T : Component, new() =>
        At(name, x, y).AddComponent<T>();

    protected static void Frames(int count, float deltaTime = 0.1f)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Step(deltaTime);
        }
    }

    /// <summary>
    /// Puts the cursor on the object, as the camera at the origin sees it, for one frame.
    /// </summary>
    protected static void Point(Component target, bool click = false)
    {
        Input.mousePosition = target.transform.position;
        if (click)
        {
            Input.mouseButtonsDown.Add(0);
        }
        Frames(1);
    }

    protected static void Click(Component target) => Point(target, true);

    /// <summary>
    /// Sets a serialized field as the scene would, private ones included.
    /// </summary>
    protected static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);

    protected static Vector3 V(float x, float y, float z = 0) => new Vector3(x, y, z);
}
