// Stand-in for the Unity engine: plain 2D physics. Bodies move by velocity and gravity, a dynamic
// body stops on top of static ground, touching colliders send trigger and collision messages, and
// line and ray casts hit collider boxes. No drag, friction, bounce or continuous detection.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        public float gravityScale { get; set; } = 1;
        public float drag { get; set; }
        public bool isKinematic { get; set; }
        /// <summary>
        /// fixedAngle is only stored and no code in this file reads it, whereas in Unity it keeps
        /// the body from rotating.
        /// </summary>
        public bool fixedAngle { get; set; }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public Vector2 offset { get; set; }

        public virtual Bounds bounds
        {
            get { return new Bounds(transform.position + (Vector3)offset, Vector3.zero); }
        }

        /** The Rigidbody2D on this object or its nearest parent. */
        internal Rigidbody2D body
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                    if (t.GetComponent<Rigidbody2D>() is Rigidbody2D rb)
                        return rb;
                return null;
            }
        }
    }

    /** Axis-aligned: the rotation is ignored. */
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; }

        public override Bounds bounds
        {
            get { return new Bounds(transform.position + (Vector3)offset, size); }
        }
    }

    public class Collision2D
    {
        public Collider2D collider;

        public GameObject gameObject
        {
            get { return collider.gameObject; }
        }
    }

    /// <summary>
    /// Only the collider and normal are filled in, whereas Unity's RaycastHit2D also reports point,
    /// distance and fraction.
    /// </summary>
    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 normal;

        public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
    }

    public static class LayerMask
    {
        public static int NameToLayer(string layerName)
        {
            // A fixed table in which only Default and Ground have numbers and any other name gives
            // -1. Unity reads the layer names from the project's settings.
            return layerName == "Default" ? 0 : layerName == "Ground" ? 8 : -1;
        }
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);

        internal static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        static List<Collider2D> ActiveColliders()
        {
            return Object.FindObjectsOfType<Collider2D>().Where(c => c.enabled).ToList();
        }

        internal static void Simulate(float deltaTime)
        {
            List<Collider2D> colliders = ActiveColliders();
            List<Rigidbody2D> bodies = colliders.Select(c => c.body).ToList();
            List<Collider2D> grounds = colliders.Where((c, i) => !c.isTrigger && bodies[i] == null).ToList();
            foreach (Rigidbody2D rb in Object.FindObjectsOfType<Rigidbody2D>())
            {
                if (!rb.isKinematic)
                    rb.velocity += gravity * rb.gravityScale * deltaTime;
                Vector3 move = rb.velocity * deltaTime;
                rb.transform.position += move;
                if (rb.isKinematic)
                    continue;
                foreach (Collider2D own in colliders.Where((c, i) => !c.isTrigger && bodies[i] == rb))
                {
                    // Lands on static ground that it was above before this step.
                    foreach (Collider2D ground in grounds)
                    {
                        Bounds a = own.bounds, b = ground.bounds;
                        if (Overlap(a, b, 0) && a.min.y - move.y >= b.max.y - 0.01f)
                        {
                            rb.transform.position += new Vector3(0, b.max.y - a.min.y, 0);
                            if (rb.velocity.y < 0)
                                rb.velocity = new Vector2(rb.velocity.x, 0);
                        }
                    }
                }
            }

            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                    if ((bodies[i] != null || bodies[j] != null) && bodies[i] != bodies[j]
                        && Overlap(colliders[i].bounds, colliders[j].bounds, 0.001f))
                        now.Add((colliders[i], colliders[j]));
            foreach ((Collider2D a, Collider2D b) in now)
            {
                if (a.isTrigger || b.isTrigger)
                {
                    if (!touching.Contains((a, b)))
                        Send(a, b, "OnTriggerEnter2D", false);
                }
                else
                {
                    Send(a, b, touching.Contains((a, b)) ? "OnCollisionStay2D" : "OnCollisionEnter2D", true);
                }
            }
            // Trigger pairs that separate send nothing here, and triggers that keep touching get
            // no repeated message. Unity sends OnTriggerExit2D and OnTriggerStay2D for these
            // cases.
            foreach ((Collider2D a, Collider2D b) in touching.Where(p => !now.Contains(p) && !p.Item1.isTrigger && !p.Item2.isTrigger))
                Send(a, b, "OnCollisionExit2D", true);
            touching = now;
        }

        static bool Overlap(Bounds a, Bounds b, float margin)
        {
            return a.min.x <= b.max.x + margin && b.min.x <= a.max.x + margin
                && a.min.y <= b.max.y + margin && b.min.y <= a.max.y + margin;
        }

        static void Send(Collider2D a, Collider2D b, string message, bool isCollision)
        {
            if (!a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy)
                return;
            foreach (MonoBehaviour script in a.gameObject.components.OfType<MonoBehaviour>().ToList())
                script.Send(message, isCollision ? new Collision2D { collider = b } : b);
            foreach (MonoBehaviour script in b.gameObject.components.OfType<MonoBehaviour>().ToList())
                script.Send(message, isCollision ? new Collision2D { collider = a } : a);
        }

        /** The nearest collider box on the mask's layers that the line from start to end meets. */
        public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask)
        {
            RaycastHit2D hit = new RaycastHit2D();
            float nearest = float.MaxValue;
            Vector2 d = new Vector2(end.x - start.x, end.y - start.y);
            foreach (Collider2D c in ActiveColliders().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0))
            {
                // Slab test: the part of the line inside the box on each axis.
                float enter = 0, leave = 1;
                Vector2 normal = new Vector2(-d.x, -d.y);
                Bounds b = c.bounds;
                float[] from = { start.x, start.y }, along = { d.x, d.y }, min = { b.min.x, b.min.y }, max = { b.max.x, b.max.y };
                for (int axis = 0; axis < 2 && enter <= leave; axis++)
                {
                    if (Math.Abs(along[axis]) < 1e-9f)
                    {
                        if (from[axis] < min[axis] || from[axis] > max[axis])
                            leave = -1;
                        continue;
                    }
                    float t1 = (min[axis] - from[axis]) / along[axis], t2 = (max[axis] - from[axis]) / along[axis];
                    if (Math.Min(t1, t2) > enter)
                    {
                        enter = Math.Min(t1, t2);
                        float side = along[axis] > 0 ? -1 : 1;
                        normal = axis == 0 ? new Vector2(side, 0) : new Vector2(0, side);
                    }
                    leave = Math.Min(leave, Math.Max(t1, t2));
                }
                if (enter <= leave && enter < nearest)
                {
                    nearest = enter;
                    hit = new RaycastHit2D { collider = c, normal = normal };
                }
            }
            return hit;
        }

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            Vector2 d = direction * (Math.Min(distance, 100000f) / direction.magnitude);
            return Linecast(origin, origin + d, layerMask);
        }
    }
}
