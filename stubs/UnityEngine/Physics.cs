// Stand-in for Unity's physics, plain: rigidbodies move by their velocity each fixed step (unless a NavMeshAgent drives them), box and
// sphere colliders (no rotation) are tested for overlap to send trigger and collision messages, and
// the queries test the same shapes. No solver, no gravity, no ground.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;
        public bool isKinematic;
        public float mass = 1;

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            if (mode == ForceMode.Force || mode == ForceMode.Impulse) force /= mass;
            if (mode == ForceMode.Force || mode == ForceMode.Acceleration) force *= Time.fixedDeltaTime;
            velocity += force;
        }
        /// <summary>
        /// An empty body: the torque is dropped, unlike Unity, which changes the body's angular
        /// velocity.
        /// </summary>
        public void AddTorque(float x, float y, float z) { }
    }

    public class Collider : Component
    {
        bool on = true;
        /// <summary>A collider switched off leaves the physics scene: it loses its contacts, so when it is on again its overlaps are new.</summary>
        public bool enabled { get { return on; } set { if (!value) Physics.Forget(this); on = value; } }
        public bool isTrigger;
        public Vector3 center;
        public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
        internal Vector3 WorldCenter { get { return transform.position + transform.rotation * Vector3.Scale(transform.lossyScale, center); } }
        internal virtual Vector3 Extents { get { return Vector3.zero; } }
        internal virtual float Radius { get { return -1; } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        internal override Vector3 Extents
        {
            get { Vector3 s = Vector3.Scale(size, transform.lossyScale) / 2; return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)); }
        }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        internal override float Radius
        {
            get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); }
        }
    }

    public class Collision
    {
        public Collider collider;
        public Transform transform { get { Rigidbody r = collider.attachedRigidbody; return r != null ? r.transform : collider.transform; } }
        public GameObject gameObject { get { return transform.gameObject; } }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;
    }

    public static class LayerMask
    {
        /// <summary>Layer names by number; the host names the user layers.</summary>
        public static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };
        public static int NameToLayer(string layerName) { return Array.IndexOf(names, layerName); }
    }

    public static class Physics
    {
        static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

        internal static void Forget(Collider c) { contacts.RemoveWhere(p => p.Item1 == c || p.Item2 == c); }

        static List<Collider> Active()
        {
            return Object.FindObjectsOfType<Collider>().Where(c => c.enabled).ToList();
        }

        // Box against box by their bounds, sphere against sphere by distance, box against sphere by
        // the closest point of the box.
        static bool Overlap(Vector3 ca, Vector3 ea, float ra, Vector3 cb, Vector3 eb, float rb)
        {
            if (ra < 0 && rb < 0)
                return Math.Abs(ca.x - cb.x) <= ea.x + eb.x && Math.Abs(ca.y - cb.y) <= ea.y + eb.y && Math.Abs(ca.z - cb.z) <= ea.z + eb.z;
            if (ra >= 0 && rb >= 0) return Vector3.Distance(ca, cb) <= ra + rb;
            if (ra >= 0) return Overlap(cb, eb, rb, ca, ea, ra);
            Vector3 closest = new Vector3(Mathf.Clamp(cb.x, ca.x - ea.x, ca.x + ea.x), Mathf.Clamp(cb.y, ca.y - ea.y, ca.y + ea.y), Mathf.Clamp(cb.z, ca.z - ea.z, ca.z + ea.z));
            return Vector3.Distance(closest, cb) <= rb;
        }

        static bool Overlap(Collider a, Collider b) { return Overlap(a.WorldCenter, a.Extents, a.Radius, b.WorldCenter, b.Extents, b.Radius); }

        internal static void Step()
        {
            foreach (Rigidbody r in Object.FindObjectsOfType<Rigidbody>())
            {
                // an enabled agent drives its object's position itself
                NavMeshAgent agent = r.GetComponent<NavMeshAgent>();
                if (!r.isKinematic && (agent == null || !agent.enabled)) r.transform.position += r.velocity * Time.fixedDeltaTime;
            }

            List<Collider> all = Active();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                    if (ra == rb || !Overlap(a, b)) continue;
                    now.Add((a, b));
                    bool trigger = a.isTrigger || b.isTrigger;
                    bool enter = !contacts.Contains((a, b));
                    if (trigger) { Notify(a, b, enter ? "OnTriggerEnter" : "OnTriggerStay"); Notify(b, a, enter ? "OnTriggerEnter" : "OnTriggerStay"); }
                    else if (enter)
                    {
                        Notify(a, new Collision { collider = b }, "OnCollisionEnter");
                        Notify(b, new Collision { collider = a }, "OnCollisionEnter");
                    }
                }
            // Only pairs with a trigger get an exit message, and touching solid colliders get no
            // stay message, unlike Unity, which also sends OnCollisionStay and OnCollisionExit.
            foreach (var pair in contacts.Where(p => !now.Contains(p)))
                if (pair.Item1.isTrigger || pair.Item2.isTrigger) { Notify(pair.Item1, pair.Item2, "OnTriggerExit"); Notify(pair.Item2, pair.Item1, "OnTriggerExit"); }
            contacts = now;
        }

        // The message goes to the collider's object and to its rigidbody's object.
        static void Notify(Collider self, object other, string message)
        {
            if (self.destroyed || !self.gameObject.activeInHierarchy) return;
            foreach (Component c in self.gameObject.components.ToList()) Engine.Send(c, message, other);
            Rigidbody r = self.attachedRigidbody;
            if (r != null && r.gameObject != self.gameObject)
                foreach (Component c in r.gameObject.components.ToList()) Engine.Send(c, message, other);
        }

        /// <summary>
        /// The orientation argument is ignored and the box stays aligned to the world axes, unlike
        /// Unity, which turns the box by it.
        /// </summary>
        public static Collider[] OverlapBox(Vector3 center, Vector3 halfExtents, Quaternion orientation)
        {
            return Active().Where(c => Overlap(center, halfExtents, -1, c.WorldCenter, c.Extents, c.Radius)).ToArray();
        }

        static float Axis(Vector3 v, int k) { return k == 0 ? v.x : k == 1 ? v.y : v.z; }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit { distance = float.MaxValue };
            Vector3 d = direction.normalized;
            // as by default, a ray passes through the colliders of the "Ignore Raycast" layer
            int ignored = LayerMask.NameToLayer("Ignore Raycast");
            foreach (Collider c in Active().Where(c => c.gameObject.layer != ignored))
            {
                // A sphere is tested as its bounding box, so a ray can hit near its corners and
                // stops at the box face, unlike Unity, which hits the sphere's surface.
                Vector3 e = c.Radius >= 0 ? Vector3.one * c.Radius : c.Extents, lo = c.WorldCenter - e, hi = c.WorldCenter + e;
                float near = 0, far = maxDistance;
                bool inside = true, missed = false;
                for (int k = 0; k < 3 && !missed; k++)
                {
                    float o = Axis(origin, k), v = Axis(d, k), l = Axis(lo, k), h = Axis(hi, k);
                    if (o < l || o > h) inside = false;
                    if (Math.Abs(v) < 1e-6f) { missed = o < l || o > h; continue; }
                    float t1 = (l - o) / v, t2 = (h - o) / v;
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                    missed = near > far;
                }
                if (!missed && !inside && near < hitInfo.distance)
                    hitInfo = new RaycastHit { distance = near, point = origin + d * near, collider = c };
            }
            return hitInfo.collider != null;
        }
    }
}
