// Stand-in for the Unity engine, not the engine: values, assets, attributes and services the
// scripts call. Nothing renders, sounds or reads a device: a source or animation keeps its clip
// and a playing flag, the pointer is whatever the host puts in Input.mousePosition.
using System;

namespace UnityEngine
{
    public record struct Vector2(float x, float y);

    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public record struct Color32(byte r, byte g, byte b, byte a);

    public class ScriptableObject : Object { }
    public class Sprite : Object { }
    public class AudioClip : Object { }
    public class AnimationClip : Object { }
    public class Material : Object { }
    public class Font : Object { public Material material; }
    public class Canvas : Behaviour { }
    public class Renderer : Component { public Material sharedMaterial; }
    public class MeshRenderer : Renderer { }

    public enum TextAnchor { MiddleCenter }

    [RequireComponent(typeof(MeshRenderer))]
    public class TextMesh : Component
    {
        public Font       font;
        public TextAnchor anchor;
        public int        fontSize;
        public Color32    color;
        public string     text;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float     volume = 1;
        public bool      isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop is called, whereas Unity's turns false once the clip has
        /// finished.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Animation : Behaviour
    {
        public AnimationClip clip;
        public bool          isPlaying { get; private set; }
        public void Play() => isPlaying = true;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Input
    {
        /// <summary>
        /// This is a writable field that the host sets; Unity's Input.mousePosition is a read-only
        /// property fed by the device.
        /// </summary>
        public static Vector3 mousePosition;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static event Action quitting;
        public static void Quit() => quitting?.Invoke();
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static float value => (float)random.NextDouble();

        public static int Range(int minInclusive, int maxExclusive) =>
            maxExclusive <= minInclusive ? minInclusive : random.Next(minInclusive, maxExclusive);
    }

    public class SerializeField : Attribute { }
    public class CreateAssetMenu : Attribute { public string menuName; }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    public class RequireComponent : Attribute
    {
        public readonly Type type;
        public RequireComponent(Type type) => this.type = type;
    }
}
