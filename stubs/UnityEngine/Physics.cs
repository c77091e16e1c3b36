// Stand-in for UnityEngine's physics: every collider is an axis-aligned box in world space (BoxCollider:
// center/size scaled by the transform). BoxCast/Overlap test
// against the boxes. Each frame step, rigidbodies move by their velocity (no gravity, no response) and a pair
// of overlapping colliders, one with a Rigidbody, raises OnCollisionEnter (or OnTriggerEnter when either is a
// trigger) once when the contact begins, Stay while it lasts and Exit when it ends; IgnoreCollision holds.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum QueryTriggerInteraction { UseGlobal, Ignore }

    public struct LayerMask
    {
        private static readonly string[] sNames = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

        /// <summary>
        /// Only these built-in names are known, so any other name gives -1; Unity also finds the
        /// layers named in the project settings.
        /// </summary>
        public static int NameToLayer(string layerName) => Array.IndexOf(sNames, layerName);
    }

    public class Collider : Component
    {
        private bool mEnabled = true;

        public bool enabled { get { return mEnabled; } set { mEnabled = value; } }
        public bool isTrigger { get; set; }
        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>(true);

        /// <summary>The world-space box the stand-in collides with.</summary>
        public Bounds bounds
        {
            get
            {
                Transform t = transform;
                Vector3 s = t.lossyScale;
                Vector3 size = Vector3.Scale(LocalSize, new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
                // Rotation: take the box enclosing the rotated box.
                Quaternion r = t.rotation;
                Vector3 ax = r * new Vector3(size.x, 0f, 0f), ay = r * new Vector3(0f, size.y, 0f), az = r * new Vector3(0f, 0f, size.z);
                Vector3 ext = new Vector3(
                    Math.Abs(ax.x) + Math.Abs(ay.x) + Math.Abs(az.x),
                    Math.Abs(ax.y) + Math.Abs(ay.y) + Math.Abs(az.y),
                    Math.Abs(ax.z) + Math.Abs(ay.z) + Math.Abs(az.z));
                return new Bounds(t.TransformPoint(LocalCenter), ext);
            }
        }

        internal virtual Vector3 LocalCenter => Vector3.zero;

        internal virtual Vector3 LocalSize => Vector3.one;

        internal bool IsActive => mEnabled && !mDestroyed && gameObject.mInScene && gameObject.activeInHierarchy;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; } = Vector3.zero;
        public Vector3 size { get; set; } = Vector3.one;
        internal override Vector3 LocalCenter => center;
        internal override Vector3 LocalSize => size;
    }

    public sealed class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public bool isKinematic { get; set; }
    }

    public class Collision
    {
        internal Collider mCollider;

        public Collider collider => mCollider;
    }

    public struct RaycastHit
    {
        internal Collider mCollider;

        public float distance { get; set; }
        public Collider collider => mCollider;
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = -5;
        public const int AllLayers = -1;

        public static bool queriesHitTriggers { get; set; } = true;

        private static readonly HashSet<(Collider, Collider)> sIgnored = new HashSet<(Collider, Collider)>();
        private static readonly HashSet<(int, int)> sIgnoredLayers = new HashSet<(int, int)>();
        private static Dictionary<(Collider, Collider), bool> sContacts = new Dictionary<(Collider, Collider), bool>();

        public static void IgnoreCollision(Collider a, Collider b, bool ignore)
        {
            if (ignore) { sIgnored.Add((a, b)); sIgnored.Add((b, a)); }
            else { sIgnored.Remove((a, b)); sIgnored.Remove((b, a)); }
        }

        internal static void Reset()
        {
            sIgnored.Clear();
            sIgnoredLayers.Clear();
            sContacts.Clear();
            Camera.Reset();
        }

        private static List<Collider> ActiveColliders()
        {
            var list = new List<Collider>();
            foreach (GameObject go in Engine.AllSceneObjects(false))
            {
                foreach (Component c in go.mComponents)
                {
                    if (c is Collider col && col.IsActive) list.Add(col);
                }
            }
            return list;
        }

        // ---- queries ----

        private static bool Accept(Collider c, int layerMask, QueryTriggerInteraction q)
        {
            if (((1 << c.gameObject.layer) & layerMask) == 0) return false;
            if (c.isTrigger && (q == QueryTriggerInteraction.Ignore || (q == QueryTriggerInteraction.UseGlobal && !queriesHitTriggers))) return false;
            return true;
        }

        private static RaycastHit[] CastAll(Ray ray, Vector3 halfExtents, float maxDistance, int layerMask, QueryTriggerInteraction q)
        {
            var hits = new List<RaycastHit>();
            foreach (Collider c in ActiveColliders())
            {
                if (!Accept(c, layerMask, q)) continue;
                Bounds b = c.bounds;
                b.extents += halfExtents;
                if (b.IntersectRay(ray, out float d) && d <= maxDistance)
                    hits.Add(new RaycastHit { mCollider = c, distance = d });
            }
            hits.Sort((a, b) => a.distance.CompareTo(b.distance));
            return hits.ToArray();
        }

        /// <summary>
        /// orientation is ignored and the box sweeps axis-aligned; Unity rotates the box by
        /// orientation.
        /// </summary>
        public static bool BoxCast(Vector3 center, Vector3 halfExtents, Vector3 direction, out RaycastHit hitInfo, Quaternion orientation, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction q = QueryTriggerInteraction.UseGlobal)
        {
            RaycastHit[] all = CastAll(new Ray(center, direction), halfExtents, maxDistance, layerMask, q);
            hitInfo = all.Length > 0 ? all[0] : default;
            return all.Length > 0;
        }

        public static Collider[] OverlapBox(Vector3 center, Vector3 halfExtents, Quaternion orientation = default, int layerMask = AllLayers, QueryTriggerInteraction q = QueryTriggerInteraction.UseGlobal)
        {
            // orientation is ignored here too, unlike Unity.
            var box = new Bounds(center, halfExtents * 2f);
            return ActiveColliders().FindAll(c => Accept(c, layerMask, q) && c.bounds.Intersects(box)).ToArray();
        }

        public static bool CheckBox(Vector3 center, Vector3 halfExtents, Quaternion orientation = default, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction q = QueryTriggerInteraction.UseGlobal)
            => OverlapBox(center, halfExtents, orientation, layerMask, q).Length > 0;

        // ---- the frame step ----

        internal static void Step(float dt)
        {
            var bodies = new List<Rigidbody>();
            foreach (GameObject go in Engine.AllSceneObjects(false))
            {
                Rigidbody rb = go.GetComponent<Rigidbody>();
                if (rb != null && !rb.isKinematic && rb.velocity != Vector3.zero) bodies.Add(rb);
            }
            // Bodies move once per frame by that frame's dt; Unity moves them in fixed-timestep
            // steps.
            foreach (Rigidbody rb in bodies) rb.transform.position += rb.velocity * dt;

            List<Collider> cols = ActiveColliders();
            var now = new Dictionary<(Collider, Collider), bool>();
            for (int i = 0; i < cols.Count; i++)
            {
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider a = cols[i], b = cols[j];
                    Rigidbody ra = a.attachedRigidbody, rbb = b.attachedRigidbody;
                    // Any rigidbody, kinematic or not, lets a pair raise OnCollision messages;
                    // Unity sends collision messages only when one of the two has a non-kinematic
                    // Rigidbody.
                    if (ra == null && rbb == null) continue;
                    if (ra != null && ra == rbb) continue;
                    if (sIgnored.Contains((a, b)) || sIgnoredLayers.Contains((a.gameObject.layer, b.gameObject.layer))) continue;
                    if (!a.bounds.Intersects(b.bounds)) continue;
                    now[(a, b)] = a.isTrigger || b.isTrigger;
                }
            }
            foreach (var pair in now)
            {
                bool began = !sContacts.ContainsKey(pair.Key);
                Raise(pair.Key.Item1, pair.Key.Item2, pair.Value, began ? "Enter" : "Stay");
            }
            foreach (var pair in sContacts)
            {
                if (!now.ContainsKey(pair.Key)) Raise(pair.Key.Item1, pair.Key.Item2, pair.Value, "Exit");
            }
            sContacts = now;
        }

        private static void Raise(Collider a, Collider b, bool trigger, string phase)
        {
            if (a.mDestroyed || b.mDestroyed) return;
            if (trigger)
            {
                Deliver(a, "OnTrigger" + phase, b);
                Deliver(b, "OnTrigger" + phase, a);
            }
            else
            {
                Deliver(a, "OnCollision" + phase, new Collision { mCollider = b });
                Deliver(b, "OnCollision" + phase, new Collision { mCollider = a });
            }
        }

        /// <summary>To the collider's object and, when different, to its rigidbody's object.</summary>
        private static void Deliver(Collider self, string message, object arg)
        {
            var targets = new List<GameObject> { self.gameObject };
            Rigidbody rb = self.attachedRigidbody;
            if (rb != null && rb.gameObject != self.gameObject) targets.Add(rb.gameObject);
            foreach (GameObject go in targets)
            {
                foreach (Component c in go.mComponents.ToArray())
                {
                    if (c.IsLive) Engine.Send(c, message, arg);
                }
            }
        }
    }
}
