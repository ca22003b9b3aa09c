// The engine's stand-in (not Unity): colliders as boxes, line and ray casts, bodies that keep a
// velocity. Nothing is simulated; contacts come from the host through SendMessage.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>An axis-aligned box of size, centred on its object's position.</summary>
    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class Collision2D
    {
        public Collision2D(GameObject other) { gameObject = other; }
        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public static implicit operator bool(RaycastHit2D hit) => hit.collider;
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };

        public static int NameToLayer(string layerName) =>
            Array.IndexOf(new[] { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Ground" }, layerName);
    }

    public static class Physics2D
    {
        static readonly HashSet<(int, int)> ignored = new HashSet<(int, int)>();

        public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask) => Cast(start, end - start, 1, layerMask);

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) => Raycast(origin, direction, float.PositiveInfinity, ~4);

        // A zero direction returns the collider under the point.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask) =>
            Cast(origin, direction.magnitude == 0 ? direction : direction * (1 / direction.magnitude), distance, layerMask);

        /// <summary>The nearest collider whose box the segment origin + t * d, t in [0, length], crosses.</summary>
        static RaycastHit2D Cast(Vector2 o, Vector2 d, float length, int layerMask)
        {
            RaycastHit2D hit = new RaycastHit2D();
            float nearest = float.MaxValue;
            foreach (GameObject g in GameObject.all.Where(g => g.activeInHierarchy && (layerMask & 1 << g.layer) != 0).ToList())
            {
                foreach (Collider2D c in g.components.OfType<Collider2D>().Where(c => c.enabled))
                {
                    Vector3 p = g.transform.position;
                    float t0 = 0, t1 = length;
                    Slab(o.x, d.x, p.x, c.size.x / 2, ref t0, ref t1);
                    Slab(o.y, d.y, p.y, c.size.y / 2, ref t0, ref t1);
                    if (t0 <= t1 && t0 < nearest)
                    {
                        nearest = t0;
                        hit.collider = c;
                    }
                }
            }
            return hit;
        }

        static void Slab(float o, float d, float centre, float half, ref float t0, ref float t1)
        {
            if (d == 0)
            {
                if (Math.Abs(o - centre) > half) t0 = float.PositiveInfinity;
                return;
            }
            float a = (centre - half - o) / d, b = (centre + half - o) / d;
            t0 = Math.Max(t0, Math.Min(a, b));
            t1 = Math.Min(t1, Math.Max(a, b));
        }

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
        {
            if (ignore) ignored.Add(Pair(layer1, layer2));
            else ignored.Remove(Pair(layer1, layer2));
        }

        public static bool GetIgnoreLayerCollision(int layer1, int layer2) => ignored.Contains(Pair(layer1, layer2));

        static (int, int) Pair(int layer1, int layer2) => (Math.Min(layer1, layer2), Math.Max(layer1, layer2));
    }

    [Flags]
    public enum RigidbodyConstraints2D
    {
        FreezePositionX = 1,
        FreezeRotation = 4
    }

    /// <summary>Keeps a velocity; bodies are not moved.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public RigidbodyConstraints2D constraints;
        /// <summary>
        /// Adds force times 0.02 to the velocity at once, whatever the body's mass. Unity's
        /// AddForce in its default mode applies the force during the next physics step, scaled by
        /// the time step and divided by the mass.
        /// </summary>
        public void AddForce(Vector2 force) => velocity += force * 0.02f;
    }
}
