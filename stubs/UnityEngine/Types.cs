// A stand-in for the Unity engine, not the engine itself: values, physics, drawing, sound, settings and
// UI. There is no screen, speaker or browser here: drawing draws nothing and sounds are only printed.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z = 0)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color red => new Color(1, 0, 0);
    }

    public struct Rect
    {
        /// <summary>
        /// Every argument is ignored, so all rectangles are the same empty value, unlike Unity's
        /// Rect.
        /// </summary>
        public Rect(float x, float y, float width, float height)
        {
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public static class Mathf
    {
        public static float Clamp01(float value) => Math.Clamp(value, 0, 1);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) => random.Next(min, Math.Max(min, max));
    }

    public class Camera
    {
        public static Camera main = new Camera();

        /// <summary>The camera stands at z = -10 and looks along +z at the same x and y.</summary>
        public Ray ScreenPointToRay(Vector3 pos) => new Ray(new Vector3(pos.x, pos.y, -10), new Vector3(0, 0, 1));
    }

    public class BoxCollider : Behaviour
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    public static class Physics
    {
        /// <summary>Finds a box that the ray, looking along +z as Camera.main casts it, passes through.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            // Ignores the ray's direction and takes the first box in object order, whereas Unity
            // reports the nearest hit.
            var box = Engine.Colliders<BoxCollider>().FirstOrDefault(b =>
                Math.Abs(ray.origin.x - b.transform.position.x) <= b.size.x / 2 &&
                Math.Abs(ray.origin.y - b.transform.position.y) <= b.size.y / 2 &&
                b.transform.position.z + b.size.z / 2 >= ray.origin.z);
            hitInfo = new RaycastHit { transform = box?.transform };
            return box != null;
        }
    }

    public class PolygonCollider2D : Behaviour
    {
        public Vector2[] points = new Vector2[0];

        /// <summary>Whether the point lies inside the polygon of points around the transform's position.</summary>
        public bool OverlapPoint(Vector2 point)
        {
            float x = point.x - transform.position.x, y = point.y - transform.position.y;
            bool inside = false;
            for (int i = 0, j = points.Length - 1; i < points.Length; j = i++)
                if ((points[i].y > y) != (points[j].y > y) &&
                    x < (points[j].x - points[i].x) * (y - points[i].y) / (points[j].y - points[i].y) + points[i].x)
                    inside = !inside;
            return inside;
        }
    }

    public struct RaycastHit2D
    {
        public PolygonCollider2D collider;
    }

    public static class Physics2D
    {
        /// <summary>
        /// Finds only a collider that holds the origin and ignores the direction, whereas Unity
        /// also finds colliders farther along the ray.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) =>
            new RaycastHit2D { collider = Engine.Colliders<PolygonCollider2D>().FirstOrDefault(c => c.OverlapPoint(origin)) };
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
    }

    public class Texture2D : Object
    {
    }

    public static class GUI
    {
        public static Color color = new Color(1, 1, 1);
        public static int depth;

        public static void DrawTexture(Rect position, Texture2D image)
        {
        }
    }

    public class SpriteRenderer : Component
    {
        public Color color = new Color(1, 1, 1);
    }

    public class Animator : Behaviour
    {
        readonly HashSet<string> triggers = new HashSet<string>();

        public void SetTrigger(string name) => triggers.Add(name);

        public bool GetBool(string name) => triggers.Contains(name);
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;

        public void Play() => PlayClipAtPoint(clip, transform.position);

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Console.WriteLine("Would play " + (clip?.name ?? "no clip"));
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public static void SetFloat(string key, float value) => floats[key] = value;

        public static float GetFloat(string key, float defaultValue = 0) => floats.GetValueOrDefault(key, defaultValue);
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Slider : Behaviour
    {
        public float value;
    }
}
