// Stand-in for Unity's built-in components (Renderer, Collider, BoxCollider, Rigidbody,
// Animation, ParticleSystem, AudioSource, GUIText, Camera) and Physics.Raycast, reduced to the
// 2D pixel world the game draws in: boxes on the x, y plane, the camera looking down +z.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
        /// <summary>Centred on the object, sized from what it draws times its scale.</summary>
        public Bounds bounds { get { return new Bounds(transform.position, Engine.DrawnSize(gameObject)); } }
    }

    public class MeshRenderer : Renderer { }

    public class Collider : Component
    {
        public bool enabled = true;
        internal virtual Vector3 LocalSize { get { return Engine.DrawnSize(gameObject); } }
        public Bounds bounds { get { return new Bounds(transform.position, LocalSize); } }
    }

    public class BoxCollider : Collider
    {
        /// <summary>The box's own size; zero means "fit what the object draws".</summary>
        public Vector3 size;
        public Vector3 center;
        internal override Vector3 LocalSize
        {
            get { return size == Vector3.zero ? base.LocalSize : Vector3.Scale(size, transform.lossyScale); }
        }
    }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
        FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
        FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
    }

    public class Rigidbody : Component
    {
        public bool useGravity = true, isKinematic;
        public float angularDrag = 0.05f;
        public RigidbodyConstraints constraints;
        public Vector3 velocity, angularVelocity;
    }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class Animation : Behaviour
    {
        public bool isPlaying { get; private set; }
        public bool Play() { isPlaying = true; Engine.Report("animation " + name + " plays"); return true; }
        public void Stop() { isPlaying = false; }
    }

    public class ParticleSystem : Component
    {
        public Color startColor = Color.white;
        public float startLifetime = 1f;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public sealed class AudioClip : Object
    {
        public float length { get; private set; }
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1f;
        float startedAt = -1;
        bool paused;

        /// <summary>From Play until the clip's length has passed, or until Stop when looping.</summary>
        public bool isPlaying
        {
            get { return clip != null && startedAt >= 0 && !paused && (loop || Time.time - startedAt < clip.length); }
        }
        public void Play()
        {
            if (clip == null) return;
            startedAt = Time.time;
            paused = false;
            Engine.Report("sound " + clip.name + (loop ? " (loop)" : ""));
        }
        public void Stop() { startedAt = -1; paused = false; }
        public void Pause() { paused = true; }
    }

    public class Font : Object { }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public class GUIText : Behaviour
    {
        public string text = "";
        public TextAnchor anchor;
        public int fontSize;
        public Font font;
    }

    /// <summary>
    /// 2D Toolkit's pixel camera: world x, y map to screen x, y one to one, shifted by the
    /// camera's own x, y; z passes through.
    /// </summary>
    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Engine.Objects(true))
                    if (go.activeInHierarchy && go.tag == "MainCamera")
                    {
                        var cam = go.GetComponent<Camera>();
                        if (cam != null && cam.enabled) return cam;
                    }
                return null;
            }
        }
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(p.x + c.x, p.y + c.y, p.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(p.x - c.x, p.y - c.y, p.z);
        }
        public Ray ScreenPointToRay(Vector3 p)
        {
            Vector3 w = ScreenToWorldPoint(p);
            return new Ray(new Vector3(w.x, w.y, transform.position.z), new Vector3(0, 0, 1));
        }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray, out hit, Mathf.Infinity); }

        /// <summary>
        /// Hits the active object with an enabled collider whose box holds the ray's x, y,
        /// nearest to the camera (smallest z; of equal z, the one made last).
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
        {
            hit = new RaycastHit();
            Collider best = null;
            foreach (GameObject go in Engine.Objects(false))
            {
                if (!go.activeInHierarchy) continue;
                var col = go.GetComponent<Collider>();
                if (col == null || !col.enabled || !col.bounds.Contains2D(ray.origin)) continue;
                float z = go.transform.position.z;
                if (z - ray.origin.z > distance) continue;
                if (best == null || z <= best.transform.position.z) best = col;
            }
            if (best == null) return false;
            hit.collider = best;
            hit.point = new Vector3(ray.origin.x, ray.origin.y, best.transform.position.z);
            hit.distance = best.transform.position.z - ray.origin.z;
            return true;
        }
    }
}
