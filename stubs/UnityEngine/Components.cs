// Stand-in for the Unity engine (UnityEngine.dll), not Unity's code: the built-in components that
// the game's scripts use. Sound, particles and renderers print what a device would play.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }

        public void Play()
        {
            if (enabled && gameObject.activeInHierarchy && clip != null)
                System.Console.WriteLine("♪ " + clip.name);
        }
    }

    public class ParticleSystem : Component
    {
        public void Play()
        {
            if (gameObject.activeInHierarchy)
                System.Console.WriteLine("✦ " + name);
        }
    }

    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetFloat(string name, float value)
        {
            floats[name] = value;
        }
    }

    public class Renderer : Component
    {
        Material m_material;

        public Material material
        {
            get { return m_material ?? (m_material = new Material()); }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Color color { get; set; } = new Color(1, 1, 1, 1);
    }

    public class Canvas : Behaviour
    {
    }

    // Screen units are world units.
    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                GameObject found = Player.objects.Find(o => o.activeInHierarchy && o.GetComponent<Camera>() != null);
                return found == null ? null : found.GetComponent<Camera>();
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return position;
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
    }

    // The box is the position plus or minus half its size, times the object's and its parents' scale.
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1, 1);

        Vector2 HalfSize
        {
            get
            {
                Vector3 scale = transform.lossyScale;
                // Only scale enters the size here; rotation plays no part, unlike Unity, where the
                // box turns with its object.
                return new Vector2(System.Math.Abs(size.x * scale.x) / 2, System.Math.Abs(size.y * scale.y) / 2);
            }
        }

        internal bool Contains(Vector2 point)
        {
            Vector3 center = transform.position;
            return System.Math.Abs(point.x - center.x) <= HalfSize.x && System.Math.Abs(point.y - center.y) <= HalfSize.y;
        }

        internal bool Overlaps(BoxCollider2D other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            return System.Math.Abs(a.x - b.x) <= HalfSize.x + other.HalfSize.x && System.Math.Abs(a.y - b.y) <= HalfSize.y + other.HalfSize.y;
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
    }

    public static class Physics2D
    {
        // A zero direction hits the first enabled box that holds the point.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            // The direction is ignored here, so a nonzero one also only tests the origin point.
            // Unity's Raycast casts along the direction.
            foreach (BoxCollider2D box in Player.Colliders())
                if (box.Contains(origin))
                    return new RaycastHit2D { collider = box };
            return new RaycastHit2D();
        }
    }
}
