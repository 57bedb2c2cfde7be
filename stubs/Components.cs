// A stand-in for Unity: the built-in components that src/ calls (camera, 2D collider, animator,
// audio, sprite). Written from src/'s calls; it is not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>
        /// Takes the first running camera whatever its tag, unlike Unity, which looks for an
        /// enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main => Engine.LiveComponents().OfType<Camera>().FirstOrDefault(Engine.Runs);

        /// <summary>
        /// One world unit a pixel, with the screen's origin on the camera.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) =>
            new Vector3(position.x + transform.position.x, position.y + transform.position.y, position.z);
    }

    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);

        public Bounds bounds => new Bounds(transform.position, new Vector3(size.x, size.y, 0));
    }

    public static class Physics2D
    {
        public static Collider2D OverlapPoint(Vector2 point) =>
            Engine.LiveComponents().OfType<Collider2D>().FirstOrDefault(collider => Engine.Runs(collider)
                && Math.Abs(point.x - collider.bounds.center.x) <= collider.size.x / 2
                && Math.Abs(point.y - collider.bounds.center.y) <= collider.size.y / 2);
    }

    /// <summary>
    /// Every state lasts 1 s; Play takes effect at the animator's next update.
    /// </summary>
    public class Animator : Behaviour
    {
        private readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        private string state = "";
        private float normalizedTime;
        private string nextState;
        private float nextTime;

        /// <summary>
        /// The layer argument is ignored here, unlike Unity, which plays the state on that layer.
        /// </summary>
        public void Play(string stateName, int layer = -1, float normalizedTime = 0f)
        {
            nextState = stateName;
            nextTime = normalizedTime;
        }

        public void SetFloat(string parameterName, float value) => floats[parameterName] = value;

        public float GetFloat(string parameterName) => floats.TryGetValue(parameterName, out float value) ? value : 0f;

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(state, normalizedTime);

        internal void Advance(float deltaTime)
        {
            if (nextState != null)
            {
                state = nextState;
                normalizedTime = nextTime;
                nextState = null;
            }
            normalizedTime += deltaTime;
        }
    }

    public struct AnimatorStateInfo
    {
        private readonly string state;

        public readonly float normalizedTime;

        internal AnimatorStateInfo(string state, float normalizedTime)
        {
            this.state = state;
            this.normalizedTime = normalizedTime;
        }

        public bool IsName(string name) => state == name;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;

        public bool isPlaying { get; private set; }

        /// <summary>
        /// The stand-in's own: the clip that PlayOneShot played last.
        /// </summary>
        public AudioClip lastOneShot { get; private set; }

        /// <summary>
        /// Here isPlaying stays true until Stop, while in Unity it turns false once the clip has
        /// finished.
        /// </summary>
        public void Play() => isPlaying = clip;

        public void Stop() => isPlaying = false;

        public void PlayOneShot(AudioClip oneShot) => lastOneShot = oneShot;
    }

    public class SpriteRenderer : Component
    {
        public Color color = new Color(1, 1, 1, 1);
    }
}
