// A stand-in for Unity: the engine's frame loop, which the host drives with Step, and the engine's
// part in it (life cycle messages, serialized-field defaults, mouse events, coroutines, animators).
// Written from src/'s calls; it is not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The stand-in's own: the host calls Step once a frame.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<AsyncOperation> loading = new List<AsyncOperation>();
        private static readonly List<Component> unfilled = new List<Component>();
        private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        private static Collider2D hovered;

        internal static int frameCount;

        /// <summary>
        /// Set by Application.Quit: the host stops stepping frames.
        /// </summary>
        public static bool hasQuit { get; internal set; }

        public static void Step(float deltaTime)
        {
            frameCount++;
            Time.deltaTime = deltaTime;
            unfilled.ForEach(component => Fill(component, 0));
            unfilled.Clear();
            loading.ToList().ForEach(operation => operation.Advance());

            foreach (Component component in LiveComponents())
            {
                if (!component.started && Runs(component))
                {
                    component.started = true;
                    Send(component, "Start");
                }
            }

            // Only OnMouseEnter, OnMouseExit and OnMouseDown are sent here; Unity also sends
            // OnMouseOver, OnMouseDrag, OnMouseUp and OnMouseUpAsButton.
            Camera camera = Camera.main;
            Collider2D over = camera ? Physics2D.OverlapPoint(camera.ScreenToWorldPoint(Input.mousePosition)) : null;
            if (over != hovered)
            {
                SendAll(hovered, "OnMouseExit");
                hovered = over;
                SendAll(over, "OnMouseEnter");
            }
            if (Input.GetMouseButtonDown(0))
            {
                SendAll(over, "OnMouseDown");
            }

            // Only Start and Update are sent each frame here; Unity also sends FixedUpdate and
            // LateUpdate.
            foreach (Component component in LiveComponents())
            {
                if (component.started && Runs(component))
                {
                    Send(component, "Update");
                }
            }
            foreach (Animator animator in LiveComponents().OfType<Animator>())
            {
                if (Runs(animator))
                {
                    animator.Advance(deltaTime);
                }
            }
            foreach (Coroutine coroutine in coroutines.ToList())
            {
                if (coroutine.frame != frameCount)
                {
                    coroutine.Resume();
                }
            }

            Input.keysDown.Clear();
            Input.mouseButtonsDown.Clear();
            Input.mouseScrollDelta = new Vector2(0, 0);
        }

        internal static List<Component> LiveComponents() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).ToList();

        internal static bool Runs(Component component) =>
            component && component.gameObject.activeInHierarchy && (!(component is Behaviour behaviour) || behaviour.enabled);

        private static void SendAll(Component target, string message)
        {
            if (target)
            {
                target.gameObject.components.Where(Runs).ToList().ForEach(component => Send(component, message));
            }
        }

        /// <summary>
        /// Calls the component's own method of that name, public or private, as the engine does.
        /// </summary>
        internal static void Send(Component component, string message)
        {
            var key = (component.GetType(), message);
            if (!messages.TryGetValue(key, out MethodInfo method))
            {
                method = component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
                messages[key] = method;
            }
            method?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        internal static void Added(Component component)
        {
            unfilled.Add(component);
            Fill(component, 0);
            if (component.gameObject.activeInHierarchy)
            {
                Awaken(component);
            }
        }

        private static void Awaken(Component component)
        {
            if (!component.awoken)
            {
                component.awoken = true;
                Send(component, "Awake");
            }
            if (Runs(component))
            {
                Send(component, "OnEnable");
            }
        }

        internal static void ActiveChanged(GameObject gameObject)
        {
            if (gameObject.activeInHierarchy)
            {
                Tree(gameObject).ForEach(Awaken);
            }
            else
            {
                // Deactivation here only stops coroutines and sends no OnDisable, which Unity
                // sends to each enabled behaviour.
                coroutines.Where(c => !c.owner.gameObject.activeInHierarchy).ToList().ForEach(c => c.Stop());
            }
        }

        private static List<Component> Tree(GameObject gameObject) =>
            gameObject.activeInHierarchy
                ? gameObject.components.Concat(gameObject.transform.children.SelectMany(child => Tree(child.gameObject))).ToList()
                : new List<Component>();

        /// <summary>
        /// Ends every object of the scene being unloaded.
        /// </summary>
        internal static void Clear()
        {
            // Ending a scene here sends no OnDisable or OnDestroy, which Unity sends to each
            // object it unloads.
            objects.ForEach(o => o.destroyed = true);
            objects.Clear();
            coroutines.ToList().ForEach(c => c.Stop());
            loading.Clear();
            unfilled.Clear();
            hovered = null;
        }

        /// <summary>
        /// Unity's serializer leaves no serialized event, array, list or serializable class null,
        /// and fills the same way inside them.
        /// </summary>
        private static void Fill(object target, int depth)
        {
            if (depth > 10)
            {
                return;
            }
            foreach (FieldInfo field in target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (field.IsPublic || field.IsDefined(typeof(SerializeField)))
                {
                    object value = field.GetValue(target) ?? Create(field.FieldType);
                    if (value != null)
                    {
                        field.SetValue(target, value);
                        FillInside(value, depth);
                    }
                }
            }
        }

        private static void FillInside(object value, int depth)
        {
            if (value is IList list)
            {
                Type type = value.GetType();
                Type elementType = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                for (int i = 0; i < list.Count; i++)
                {
                    list[i] ??= Create(elementType);
                    if (list[i] != null)
                    {
                        FillInside(list[i], depth);
                    }
                }
            }
            else if (IsSerializable(value.GetType()))
            {
                Fill(value, depth + 1);
            }
        }

        private static object Create(Type type)
        {
            if (type.IsArray)
            {
                return Array.CreateInstance(type.GetElementType(), 0);
            }
            bool isList = type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>);
            return isList || IsSerializable(type) ? Activator.CreateInstance(type) : null;
        }

        private static bool IsSerializable(Type type) =>
            typeof(Events.UnityEvent).IsAssignableFrom(type)
            || (type.IsClass && type.IsDefined(typeof(SerializableAttribute), false) && type.Assembly != typeof(object).Assembly);
    }

    public sealed class Coroutine
    {
        private readonly Stack<IEnumerator> routines = new Stack<IEnumerator>();
        private float wait;

        internal readonly MonoBehaviour owner;
        internal int frame;

        private Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            routines.Push(routine);
        }

        /// <summary>
        /// Runs the routine to its first yield at once.
        /// </summary>
        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(owner, routine);
            Engine.coroutines.Add(coroutine);
            coroutine.Resume();
            return coroutine;
        }

        internal void Stop()
        {
            routines.Clear();
            Engine.coroutines.Remove(this);
        }

        internal void Resume()
        {
            frame = Engine.frameCount;
            wait -= Time.deltaTime;
            if (wait > 1e-5f)
            {
                return;
            }
            while (routines.Count > 0)
            {
                IEnumerator routine = routines.Peek();
                if (!routine.MoveNext())
                {
                    // The routine may have been stopped while it ran.
                    if (routines.Count > 0)
                    {
                        routines.Pop();
                    }
                    continue;
                }
                if (routine.Current is IEnumerator nested)
                {
                    routines.Push(nested);
                    continue;
                }
                wait = routine.Current is WaitForSeconds seconds ? seconds.seconds : 0;
                return;
            }
            Stop();
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    /// <summary>
    /// Only F exists here; Unity's KeyCode names every key and mouse button.
    /// </summary>
    public enum KeyCode
    {
        F,
    }

    /// <summary>
    /// The host presses keys, mouse buttons and the wheel for the next frame through these fields.
    /// </summary>
    public static class Input
    {
        /// <summary>
        /// Unity's mousePosition is a read-only property filled from the device; here it is a
        /// writable field.
        /// </summary>
        public static Vector3 mousePosition;
        public static Vector2 mouseScrollDelta;
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static readonly HashSet<int> mouseButtonsDown = new HashSet<int>();

        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);

        public static bool GetMouseButtonDown(int button) => mouseButtonsDown.Contains(button);
    }

    public static class Debug
    {
        /// <summary>
        /// Messages go to standard output with a Warning: or Error: prefix, whereas Unity writes
        /// them to its console and log.
        /// </summary>
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);

        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class Application
    {
        /// <summary>
        /// Only the flag is set here; Unity's Quit closes the player and is ignored in the Editor.
        /// </summary>
        public static void Quit() => Engine.hasQuit = true;
    }
}
