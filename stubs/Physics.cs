// Stand-in for the Unity engine's physics (UnityEngine), not Unity itself: boxes that stay
// axis-aligned, gravity without forces, trigger and collision messages, and rays.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
        public Vector3 center;
        public Vector3 size = Vector3.one;

        /// <summary>The world box that holds the scaled, turned box.</summary>
        internal (Vector3 min, Vector3 max) Box()
        {
            Vector3 s = transform.lossyScale;
            Quaternion r = transform.rotation;
            Vector3 h = new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)) * 0.5f;
            Vector3 ax = r * new Vector3(h.x, 0, 0), ay = r * new Vector3(0, h.y, 0), az = r * new Vector3(0, 0, h.z);
            Vector3 e = new Vector3(Math.Abs(ax.x) + Math.Abs(ay.x) + Math.Abs(az.x), Math.Abs(ax.y) + Math.Abs(ay.y) + Math.Abs(az.y), Math.Abs(ax.z) + Math.Abs(ay.z) + Math.Abs(az.z));
            Vector3 c = transform.position + r * Vector3.Scale(center, s);
            return (c - e, c + e);
        }
    }

    public class BoxCollider : Collider
    {
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        internal float speed;
        internal Vector3 parentWas;
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public float distance { get; internal set; }
    }

    public static class Physics
    {
        const float Gap = 1e-4f;
        internal static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

        static List<Collider> Colliders() =>
            Engine.live.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).ToList();

        /// <summary>
        /// Boxes overlap when they share more than the gap on every axis; with a negative gap,
        /// touching counts.
        /// </summary>
        static bool Overlap((Vector3 min, Vector3 max) a, (Vector3 min, Vector3 max) b, float gap)
        {
            for (int i = 0; i < 3; i++)
                if (a.min[i] >= b.max[i] - gap || a.max[i] <= b.min[i] + gap) return false;
            return true;
        }

        /// <summary>
        /// One fixed step: bodies that are not kinematic fall until they rest on a solid box (one
        /// carried by a moving parent goes with it), then pairs report that they begin to touch,
        /// stay or part.
        /// </summary>
        internal static void Step(float dt)
        {
            List<Collider> cols = Colliders();
            foreach (GameObject g in Engine.live.ToArray())
            {
                Rigidbody rb = g.GetComponent<Rigidbody>();
                if (rb == null || rb.isKinematic || !g.activeInHierarchy) continue;
                Transform t = g.transform;
                if (t.parent != null)
                {
                    Vector3 was = rb.parentWas;
                    rb.parentWas = t.parent.position;
                    bool moved = rb.parentWas != was;
                    if (moved)
                    {
                        rb.speed = 0;
                        continue;
                    }
                }
                rb.speed -= 9.81f * dt;
                float drop = rb.speed * dt;
                Collider own = g.GetComponent<Collider>();
                if (own != null)
                {
                    (Vector3 min, Vector3 max) box = own.Box();
                    float middle = (box.min.y + box.max.y) / 2;
                    foreach (Collider other in cols)
                    {
                        if (other.gameObject == g || other.isTrigger) continue;
                        (Vector3 min, Vector3 max) o = other.Box();
                        if (Overlap(box, WithY(o, box), Gap) && o.max.y <= middle && o.max.y >= box.min.y + drop - Gap)
                        {
                            drop = o.max.y - box.min.y;
                            rb.speed = 0;
                        }
                    }
                }
                t.position = t.position + new Vector3(0, drop, 0);
            }

            cols = Colliders();
            (Vector3, Vector3)[] boxes = cols.Select(c => c.Box()).ToArray();
            // Any Rigidbody lets a pair report here, kinematic ones too; in Unity a kinematic body
            // touching a collider with no Rigidbody raises no collision messages, though trigger
            // messages still come.
            bool[] bodies = cols.Select(c => c.GetComponent<Rigidbody>() != null).ToArray();
            HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider a = cols[i], b = cols[j];
                    bool trigger = a.isTrigger || b.isTrigger;
                    if (!(bodies[i] || bodies[j]) || a.gameObject == b.gameObject || !Overlap(boxes[i], boxes[j], trigger ? Gap : -Gap)) continue;
                    (Collider, Collider) pair = a.id < b.id ? (a, b) : (b, a);
                    touching.Add(pair);
                    if (!contacts.Contains(pair)) Report(pair, trigger ? "OnTriggerEnter" : "OnCollisionEnter");
                    else if (trigger) Report(pair, "OnTriggerStay");
                }
            // Only pairs with a trigger report leaving; solid pairs get OnCollisionEnter alone,
            // with no OnCollisionStay or OnCollisionExit, both of which Unity sends.
            foreach ((Collider, Collider) pair in contacts)
                if (!touching.Contains(pair) && pair.Item1.gameObject.activeInHierarchy && pair.Item2.gameObject.activeInHierarchy
                    && (pair.Item1.isTrigger || pair.Item2.isTrigger))
                    Report(pair, "OnTriggerExit");
            contacts = touching;
        }

        static (Vector3, Vector3) WithY((Vector3 min, Vector3 max) o, (Vector3 min, Vector3 max) body) =>
            (new Vector3(o.min.x, body.min.y - 1, o.min.z), new Vector3(o.max.x, body.max.y + 1, o.max.z));

        static void Report((Collider a, Collider b) pair, string message)
        {
            bool collision = message == "OnCollisionEnter";
            Engine.SendTo(pair.a.gameObject, message, collision ? new Collision { gameObject = pair.b.gameObject } : (object)pair.b);
            Engine.SendTo(pair.b.gameObject, message, collision ? new Collision { gameObject = pair.a.gameObject } : (object)pair.a);
        }

        /// <summary>The nearest box that the ray enters within the distance, never the one it starts in.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default(RaycastHit);
            Vector3 d = direction.normalized;
            foreach (Collider c in Colliders())
            {
                (Vector3 min, Vector3 max) box = c.Box();
                float near = 0, far = maxDistance;
                bool inside = true;
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    inside &= origin[i] >= box.min[i] && origin[i] <= box.max[i];
                    if (Math.Abs(d[i]) < 1e-6f)
                    {
                        if (origin[i] < box.min[i] || origin[i] > box.max[i]) near = far + 1;
                        continue;
                    }
                    float t1 = (box.min[i] - origin[i]) / d[i], t2 = (box.max[i] - origin[i]) / d[i];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (!inside && near <= far && (hitInfo.collider == null || near < hitInfo.distance))
                    hitInfo = new RaycastHit { collider = c, distance = near };
            }
            return hitInfo.collider != null;
        }
    }
}
