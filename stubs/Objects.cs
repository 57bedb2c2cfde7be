// A stand-in for Unity: the engine's objects, components and attributes that src/ calls, with the
// life cycle messages the engine sends them. Written from src/'s calls; it is not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; } = "";

        /// <summary>
        /// Only components of live objects are searched here, so asking for GameObjects gives an
        /// empty array, unlike Unity.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object =>
            Engine.LiveComponents().OfType<T>().ToArray();

        // As in Unity, an object that has ended (its scene was unloaded) counts as null.
        public static implicit operator bool(Object value) =>
            !ReferenceEquals(value, null) && !value.destroyed && !(value is Component c && c.gameObject.destroyed);

        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (!a && !b);

        public static bool operator !=(Object a, Object b) => !(a == b);
    }

    public class Component : Object
    {
        internal bool awoken;
        internal bool started;

        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        private bool isEnabled = true;

        public bool enabled
        {
            get => isEnabled;
            // Only enabling sends a message here; Unity also sends OnDisable when a behaviour is
            // disabled.
            set
            {
                bool enabling = value && !isEnabled;
                isEnabled = value;
                if (enabling && awoken && gameObject.activeInHierarchy)
                {
                    Engine.Send(this, "OnEnable");
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Coroutine.Start(this, routine);

        public void StopCoroutine(Coroutine routine) => routine.Stop();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public Transform transform { get; }

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            Engine.Added(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            bool wasActive = activeInHierarchy;
            activeSelf = value;
            if (wasActive != activeInHierarchy)
            {
                Engine.ActiveChanged(this);
            }
        }
    }

    public class Transform : Component, IEnumerable
    {
        private Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        /// <summary>
        /// A plain field here: moving a parent does not move its children, unlike Unity, where
        /// position is the world position derived through the hierarchy.
        /// </summary>
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }
}
