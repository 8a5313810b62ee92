// Stand-in for the Unity engine's physics: box colliders, raycasts, trigger enter and exit, and rigidbodies
// that keep their flags and the forces they are given. Nothing moves by itself.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        /// <summary>
        /// The box ignores the transform's rotation and stays lined up with the world axes, unlike
        /// Unity, whose box collider turns with its object.
        /// </summary>
        internal void Bounds(out Vector3 min, out Vector3 max)
        {
            Vector3 scale = transform.lossyScale;
            Vector3 c = transform.position + Vector3.Scale(center, scale);
            Vector3 s = Vector3.Scale(size, scale);
            Vector3 half = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) / 2;
            min = c - half;
            max = c + half;
        }

        internal bool Usable { get { return enabled && !destroyed && gameObject.activeInHierarchy; } }
    }

    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public bool useGravity = true;

        /// <summary>The sum of the forces given, kept for the host to show.</summary>
        public Vector3 force;

        public void AddForce(Vector3 f) { AddForce(f, ForceMode.Force); }
        /// <summary>
        /// The mode is ignored and the force is only added to a running sum, while Unity applies it
        /// to the body's velocity in the way the mode names.
        /// </summary>
        public void AddForce(Vector3 f, ForceMode mode) { force = force + f; }
    }

    public class Collision
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Collider collider;
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);

        static HashSet<(BoxCollider, BoxCollider)> _touching = new HashSet<(BoxCollider, BoxCollider)>();

        static List<BoxCollider> Colliders()
        {
            var list = new List<BoxCollider>();
            foreach (GameObject go in Engine.Objects)
                foreach (Component c in go.components)
                    if (c is BoxCollider box && box.Usable) list.Add(box);
            return list;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            return Raycast(origin, direction, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            return Raycast(origin, direction, out hitInfo, maxDistance, DefaultRaycastLayers);
        }

        /// <summary>The nearest box along the ray, among colliders whose layer is in the mask; boxes holding the origin are passed over.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            Vector3 d = direction.normalized;
            if (d.magnitude == 0) return false;
            float best = maxDistance;
            foreach (BoxCollider box in Colliders())
            {
                if ((layerMask & (1 << box.gameObject.layer)) == 0) continue;
                box.Bounds(out Vector3 min, out Vector3 max);
                if (Enter(origin, d, min, max, out float t) && t <= best)
                {
                    best = t;
                    hitInfo = new RaycastHit { point = origin + d * t, collider = box };
                }
            }
            return hitInfo.collider != null;
        }

        static bool Enter(Vector3 o, Vector3 d, Vector3 min, Vector3 max, out float t)
        {
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, mins = { min.x, min.y, min.z }, maxs = { max.x, max.y, max.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(ds[i]) < 1e-9f)
                {
                    if (os[i] < mins[i] || os[i] > maxs[i]) { t = 0; return false; }
                    continue;
                }
                float a = (mins[i] - os[i]) / ds[i], b = (maxs[i] - os[i]) / ds[i];
                near = Math.Max(near, Math.Min(a, b));
                far = Math.Min(far, Math.Max(a, b));
            }
            t = near;
            return near >= 0 && near <= far;
        }

        static bool Overlap(BoxCollider a, BoxCollider b)
        {
            a.Bounds(out Vector3 amin, out Vector3 amax);
            b.Bounds(out Vector3 bmin, out Vector3 bmax);
            return amin.x < bmax.x && amax.x > bmin.x && amin.y < bmax.y && amax.y > bmin.y && amin.z < bmax.z && amax.z > bmin.z;
        }

        /// <summary>Sends OnTriggerEnter and OnTriggerExit to a trigger's object as its box starts and stops overlapping another.
        /// A pair whose collider is gone, disabled or deactivated is dropped without an exit, as in the engine.</summary>
        internal static void StepTriggers()
        {
            List<BoxCollider> all = Colliders();
            var now = new HashSet<(BoxCollider, BoxCollider)>();
            foreach (BoxCollider trigger in all)
            {
                if (!trigger.isTrigger) continue;
                // Unlike Unity, no rigidbody is needed for a trigger to fire, and the message goes
                // only to the trigger's own object, while Unity also sends it to the other
                // collider's object.
                foreach (BoxCollider other in all)
                    if (other.gameObject != trigger.gameObject && Overlap(trigger, other)) now.Add((trigger, other));
            }
            foreach (var pair in now)
                if (!_touching.Contains(pair)) Send(pair.Item1, "OnTriggerEnter", pair.Item2);
            foreach (var pair in _touching)
                if (!now.Contains(pair) && pair.Item1.Usable && pair.Item2.Usable) Send(pair.Item1, "OnTriggerExit", pair.Item2);
            _touching = now;
        }

        static void Send(BoxCollider trigger, string message, Collider other)
        {
            foreach (Component c in trigger.gameObject.components.ToArray())
                if (c is MonoBehaviour b && b.live) Engine.Call(b, message, other);
        }

        internal static void Reset() { _touching.Clear(); }
    }
}
