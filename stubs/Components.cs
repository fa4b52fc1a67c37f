// Stand-in for the engine's built-in components: 2D physics bodies and boxes, renderers, sprites
// and materials, the camera, Animator, Animation, AudioSource, and placeholders for types that the
// scripts name but never call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        // Units per second; the engine moves the object by it each frame.
        public Vector2 velocity;
    }

    public class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal bool Overlaps(BoxCollider2D other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            return Math.Abs(a.x - b.x) < (size.x + other.size.x) / 2 && Math.Abs(a.y - b.y) < (size.y + other.size.y) / 2;
        }
    }

    public class Sprite : Object { }

    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public Material() { }
        public Material(Material source) => floats = new Dictionary<string, float>(source.floats);
        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out var value) ? value : 0;
    }

    public class Renderer : Component
    {
        public Material sharedMaterial = new Material();
        Material own;
        // The renderer's own copy of its material, made on first use.
        public Material material => own ??= new Material(sharedMaterial);
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Camera : Behaviour
    {
        public static Camera main => Engine.objects.Find(o => o.tag == "MainCamera" && o.activeInHierarchy)?.GetComponent<Camera>();
    }

    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        internal override void Cloned() => bools = new Dictionary<string, bool>(bools);
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;
    }

    // There is no sound device: playing prints the name of the source's object.
    public class AudioSource : Behaviour
    {
        public void Play() => Console.WriteLine("play " + name);
    }

    // Named by the scripts, never called.
    public class Animation : Behaviour { }
    public class CullingGroup { }
}

namespace UnityEngine.Video
{
    public class VideoPlayer : Behaviour { }
}

namespace UnityEngine.Playables
{
    public class PlayableDirector : Behaviour { }
}

namespace UnityEngine.Windows
{
    public static class Directory { }
}

namespace UnityEngine.Rendering
{
    public class Volume : Behaviour
    {
        public VolumeProfile profile;
    }

    public class VolumeProfile : ScriptableObject
    {
        public List<VolumeComponent> components = new List<VolumeComponent>();
        public bool TryGet<T>(out T component) where T : VolumeComponent
        {
            component = components.Find(c => c is T) as T;
            return component != null;
        }
    }

    public class VolumeComponent : ScriptableObject
    {
        public bool active = true;
    }

    public class FloatParameter
    {
        public float value;
    }
}

namespace UnityEngine.Rendering.Universal
{
    public class Bloom : UnityEngine.Rendering.VolumeComponent
    {
        public UnityEngine.Rendering.FloatParameter intensity = new UnityEngine.Rendering.FloatParameter();
    }
}
