// Stand-in for the Unity engine: colliders, layers and ray picking in the x/y plane.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Hit tests here are axis-aligned boxes in the x/y plane, and Raycast keeps, of the enabled
    /// colliders on the mask whose box holds the ray origin, the one nearest in z; Input holds one
    /// frame's state until clear resets it.
    /// </summary>
    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
    }

    public static class LayerMask
    {
        internal static Dictionary<string, int> s_layers = new Dictionary<string, int>();

        public static int NameToLayer(string layerName)
        {
            return s_layers.TryGetValue(layerName, out int layer) ? layer : -1;
        }
    }

    public class Collider : Component
    {
        public bool isTrigger;
        public bool enabled = true;

        internal virtual Vector3 extent
        {
            get { return Vector3.zero; }
        }

        internal bool contains(Vector3 point)
        {
            Vector3 d = point - transform.position;
            Vector3 e = extent;
            return Mathf.Abs(d.x) <= e.x && Mathf.Abs(d.y) <= e.y;
        }

        internal bool overlaps(Collider other)
        {
            Vector3 d = other.transform.position - transform.position;
            Vector3 e = extent + other.extent;
            return Mathf.Abs(d.x) <= e.x && Mathf.Abs(d.y) <= e.y;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;

        internal override Vector3 extent
        {
            get { return Vector3.Scale(size, transform.lossyScale) / 2f; }
        }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            float best = float.MaxValue;
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
            {
                float distance = c.transform.position.z - ray.origin.z;
                // Unlike Unity, which casts along ray.direction and reports the surface point,
                // this stub ignores the direction, measures only z from the origin and puts the
                // hit at the collider's z.
                if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0 || !c.contains(ray.origin) || distance < 0f || distance > maxDistance || distance >= best)
                {
                    continue;
                }
                best = distance;
                hitInfo.collider = c;
                hitInfo.point = new Vector3(ray.origin.x, ray.origin.y, c.transform.position.z);
            }
            return hitInfo.collider != null;
        }
    }

    public enum KeyCode
    {
        None = 0,
        Space = 32,
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled,
    }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    // set by the console player for one frame
    public static class Input
    {
        internal static Vector3 s_mousePosition;
        internal static bool s_mouseDown;
        internal static bool s_mouseHeld;
        internal static KeyCode s_keyDown;
        internal static List<Touch> s_touches = new List<Touch>();

        public static Vector3 mousePosition
        {
            get { return s_mousePosition; }
        }

        /// <summary>
        /// Only button 0 ever answers here; Unity also reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && s_mouseDown;
        }

        public static bool GetMouseButton(int button)
        {
            return button == 0 && s_mouseHeld;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return key != KeyCode.None && s_keyDown == key;
        }

        public static int touchCount
        {
            get { return s_touches.Count; }
        }

        public static Touch GetTouch(int index)
        {
            return s_touches[index];
        }

        internal static void clear()
        {
            s_mouseDown = false;
            s_mouseHeld = false;
            s_keyDown = KeyCode.None;
            s_touches.Clear();
        }
    }
}
