// Stand-in for Unity's physics, plain: bodies are points that move by their velocity and are tested
// against the axis-aligned boxes of colliders. What a body enters, it stops in.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
        FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64
    }

    public class Rigidbody : Component
    {
        internal List<Collider> contacts = new List<Collider>();
        internal Vector3 force;

        public Vector3 velocity, angularVelocity;
        public bool isKinematic;
        public float mass = 1, angularDrag = 0.05f;
        public RigidbodyConstraints constraints;

        public void AddForce(Vector3 value) => force += value;
    }

    public class Collider : Behaviour
    {
        public bool isTrigger;
        public PhysicMaterial material;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);

        internal Vector3 min => transform.position - size / 2;
        internal Vector3 max => transform.position + size / 2;

        internal bool Contains(Vector3 p) =>
            p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y && p.z >= min.z && p.z <= max.z;

        /// <summary>Distance along the ray to where it enters the box, or null when it misses.</summary>
        internal float? Entry(Vector3 origin, Vector3 direction)
        {
            float near = 0, far = float.MaxValue;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(direction[i]) < 1e-9f)
                {
                    if (origin[i] < min[i] || origin[i] > max[i]) return null;
                    continue;
                }
                float t1 = (min[i] - origin[i]) / direction[i], t2 = (max[i] - origin[i]) / direction[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far ? near : null;
        }
    }

    public class Collision
    {
        public GameObject gameObject { get; }

        public Collision(GameObject other) => gameObject = other;
    }

    public class PhysicMaterial : Object { }

    public struct RaycastHit
    {
        public float distance;
        public Vector3 point;
        public Collider collider;
    }

    public static class LayerMask
    {
        static readonly Dictionary<string, int> layers = new Dictionary<string, int>();

        /// <summary>A name gets the next free user layer (from 8) the first time it is asked for.</summary>
        public static int NameToLayer(string layerName)
        {
            if (!layers.TryGetValue(layerName, out int layer))
                layers[layerName] = layer = 8 + layers.Count;
            return layer;
        }
    }

    public static class Physics
    {
        static readonly Vector3 gravity = new Vector3(0, -9.81f, 0);

        static List<BoxCollider> Boxes() => Engine.objects.Where(o => o.activeInHierarchy)
            .SelectMany(o => o.components.OfType<BoxCollider>()).Where(c => c.enabled).ToList();

        /// <summary>The nearest box on a layer in the mask; a ray that starts inside a box does not hit it.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            var unit = direction / direction.magnitude;
            foreach (var box in Boxes().Where(b => (layerMask & 1 << b.gameObject.layer) != 0 && !b.Contains(origin)))
            {
                if (box.Entry(origin, unit) is float distance && distance <= maxDistance
                    && (hitInfo.collider == null || distance < hitInfo.distance))
                    hitInfo = new RaycastHit { distance = distance, point = origin + unit * distance, collider = box };
            }
            return hitInfo.collider != null;
        }

        /// <summary>
        /// Moves each body, then sends Enter on the first step inside another collider and Stay on
        /// each further one, to both objects. A body that enters a solid box stops there, and a
        /// moving body there takes its velocity.
        /// </summary>
        internal static void Step(float deltaTime)
        {
            var boxes = Boxes();
            foreach (var body in Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Rigidbody>()).ToList())
            {
                if (body.isKinematic || body.destroyed)
                {
                    body.contacts.Clear();
                    continue;
                }
                var own = body.GetComponent<Collider>();
                var others = boxes.Where(b => b.gameObject != body.gameObject && b.enabled).ToList();
                if (!others.Any(b => !b.isTrigger && b.Contains(body.transform.position)))
                    body.velocity += (gravity + body.force / body.mass) * deltaTime;
                body.force = Vector3.zero;
                body.transform.position += body.velocity * deltaTime;
                if (own == null) continue;
                var inside = others.Where(b => b.Contains(body.transform.position)).ToList<Collider>();
                foreach (var other in inside)
                {
                    bool enter = !body.contacts.Contains(other), trigger = other.isTrigger || own.isTrigger;
                    if (enter && !trigger)
                    {
                        var hit = other.GetComponent<Rigidbody>();
                        if (hit != null && !hit.isKinematic) hit.velocity = body.velocity;
                        body.velocity = Vector3.zero;
                    }
                    string message = (trigger ? "OnTrigger" : "OnCollision") + (enter ? "Enter" : "Stay");
                    Engine.Send(body.gameObject, message, trigger ? other : new Collision(other.gameObject));
                    Engine.Send(other.gameObject, message, trigger ? own : new Collision(body.gameObject));
                }
                body.contacts = inside;
            }
        }
    }
}
