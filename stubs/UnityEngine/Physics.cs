// Stand-in for Unity's physics (part of the engine, not rebuilt): sphere colliders, rigidbodies
// that move by their velocity without gravity, ray and overlap queries, trigger and collision messages.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        /// <summary>
        /// The mode and the mass are ignored, and the force is added to the velocity as it is,
        /// whereas Unity's Impulse divides it by the body's mass.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode) => velocity += force;

        // Pushes away from the point as if it lay upwardsModifier lower, falling to zero at radius.
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
        {
            Vector3 away = transform.position - explosionPosition;
            float falloff = 1f - away.magnitude / explosionRadius;
            if (falloff > 0f)
                velocity += (away + Vector3.up * upwardsModifier).normalized * explosionForce * falloff;
        }
    }

    public enum ForceMode { Impulse }

    public class Collision
    {
        public Collider collider;
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Collider collider;
        public Transform transform => collider.transform;
    }

    public static class Physics
    {
        static HashSet<(SphereCollider, SphereCollider)> touching = new HashSet<(SphereCollider, SphereCollider)>();

        static bool Touches(SphereCollider collider, Vector3 point, float radius) =>
            Vector3.Distance(collider.transform.position, point) < collider.radius + radius;

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) => Raycast(ray.origin, ray.direction, out hitInfo, maxDistance);

        // The nearest collider the ray enters within maxDistance; one that holds the origin is not hit.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            Vector3 d = direction.normalized;
            float nearest = maxDistance;
            foreach (SphereCollider collider in Engine.Live<SphereCollider>())
            {
                Vector3 toCentre = collider.transform.position - origin;
                float along = Vector3.Dot(toCentre, d), outside = toCentre.sqrMagnitude - collider.radius * collider.radius;
                float disc = along * along - outside;
                if (outside <= 0f || along < 0f || disc < 0f)
                    continue;
                float distance = along - System.MathF.Sqrt(disc);
                if (distance <= nearest)
                {
                    nearest = distance;
                    hitInfo = new RaycastHit { point = origin + d * distance, collider = collider };
                }
            }
            return hitInfo.collider != null;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius) =>
            Engine.Live<SphereCollider>().Where(c => Touches(c, position, radius)).ToArray();

        public static bool CheckSphere(Vector3 position, float radius) => OverlapSphere(position, radius).Length > 0;

        public static bool CheckCapsule(Vector3 start, Vector3 end, float radius)
        {
            Vector3 axis = end - start;
            return Engine.Live<SphereCollider>().Any(c => Touches(c, start + axis * (axis.sqrMagnitude > 0f
                ? Mathf.Clamp(Vector3.Dot(c.transform.position - start, axis) / axis.sqrMagnitude, 0f, 1f) : 0f), radius));
        }

        static void Send(Collider to, string methodName, object argument)
        {
            // Only enabled behaviours get these messages, unlike Unity, which also sends trigger
            // and collision messages to disabled scripts.
            foreach (MonoBehaviour behaviour in to.gameObject.components.OfType<MonoBehaviour>().ToList())
                behaviour.Message(methodName, argument);
        }

        internal static void Step(float deltaTime)
        {
            foreach (Rigidbody body in Engine.Live<Rigidbody>())
                body.transform.position += body.velocity * deltaTime;
            List<SphereCollider> colliders = Engine.Live<SphereCollider>().ToList();
            var now = new HashSet<(SphereCollider, SphereCollider)>();
            // Any two overlapping spheres pair up with or without a Rigidbody, unlike Unity, which
            // reports contacts only when one of the two has a Rigidbody.
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                    if (colliders[i].gameObject != colliders[j].gameObject && Touches(colliders[i], colliders[j].transform.position, colliders[j].radius))
                        now.Add((colliders[i], colliders[j]));
            foreach (var (a, b) in now.Except(touching))
                if (a.isTrigger || b.isTrigger)
                {
                    Send(a, "OnTriggerEnter", b);
                    Send(b, "OnTriggerEnter", a);
                }
                else
                {
                    Send(a, "OnCollisionEnter", new Collision { collider = b });
                    Send(b, "OnCollisionEnter", new Collision { collider = a });
                }
            // Only triggers get an exit message; OnCollisionExit, which Unity sends, is never sent
            // here.
            foreach (var (a, b) in touching.Except(now))
                if (a.isTrigger || b.isTrigger)
                {
                    Send(a, "OnTriggerExit", b);
                    Send(b, "OnTriggerExit", a);
                }
            touching = now;
        }
    }
}
