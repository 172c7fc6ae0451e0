// Stand-in for UnityEngine's physics: sphere colliders only, simple rigidbody integration, sphere casts and trigger messages (no collisions).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode
    {
        Force = 0,
        Impulse = 1,
        VelocityChange = 2,
        Acceleration = 5
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }

        // The Rigidbody on this GameObject or the nearest parent.
        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
    }

    public class SphereCollider : Collider
    {
        public float radius { get; set; } = 0.5f;
        public Vector3 center { get; set; } = Vector3.zero;

        internal Vector3 WorldCenter => transform.TransformPoint(center);

        internal float WorldRadius
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z)));
            }
        }
    }

    public class Rigidbody : Component
    {
        // Runtime state is [NonSerialized] so Instantiate does not copy it, as in Unity.
        [field: NonSerialized] public Vector3 velocity { get; set; }
        [field: NonSerialized] public Vector3 angularVelocity { get; set; }
        public float drag { get; set; }
        // Kept for the API; this game has no global gravity, so it is not applied.
        public bool useGravity { get; set; } = true;

        [NonSerialized] private Vector3 pendingAcceleration;
        [NonSerialized] private Vector3 pendingVelocityChange;
        [NonSerialized] private Vector3 pendingAngularAcceleration;
        [NonSerialized] private Vector3 pendingAngularVelocityChange;

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            switch (mode)
            {
                // Force is added like Acceleration and Impulse like VelocityChange, so every body
                // acts as mass 1, unlike Unity, which divides Force and Impulse by Rigidbody.mass.
                case ForceMode.Force: pendingAcceleration += force; break;
                case ForceMode.Acceleration: pendingAcceleration += force; break;
                case ForceMode.Impulse: pendingVelocityChange += force; break;
                case ForceMode.VelocityChange: pendingVelocityChange += force; break;
            }
        }

        // Torque uses a unit inertia (no inertia tensor in this stand-in).
        public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
        {
            switch (mode)
            {
                case ForceMode.Force: pendingAngularAcceleration += torque; break;
                case ForceMode.Acceleration: pendingAngularAcceleration += torque; break;
                case ForceMode.Impulse: pendingAngularVelocityChange += torque; break;
                case ForceMode.VelocityChange: pendingAngularVelocityChange += torque; break;
            }
        }

        // Unity: force along the line from the explosion (moved down by upwardsModifier) to the body,
        // scaled by 1 - distance / radius; nothing beyond the radius; full force when radius is 0.
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier = 0f, ForceMode mode = ForceMode.Force)
        {
            Vector3 bodyPosition = transform.position;
            float distance = Vector3.Distance(bodyPosition, explosionPosition);
            if (explosionRadius > 0f && distance > explosionRadius)
            {
                return;
            }
            Vector3 origin = explosionPosition;
            origin.y -= upwardsModifier;
            Vector3 direction = (bodyPosition - origin).normalized;
            float falloff = explosionRadius > 0f ? 1f - distance / explosionRadius : 1f;
            AddForce(direction * (explosionForce * falloff), mode);
        }

        internal void Step(float dt)
        {
            Vector3 v = velocity + pendingAcceleration * dt + pendingVelocityChange;
            Vector3 w = angularVelocity + pendingAngularAcceleration * dt + pendingAngularVelocityChange;
            ClearPending();
            v *= Mathf.Max(0f, 1f - drag * dt);
            // Unity's default angular drag (0.05) and maximum angular velocity (7 rad/s).
            w *= Mathf.Max(0f, 1f - 0.05f * dt);
            w = Vector3.ClampMagnitude(w, 7f);
            velocity = v;
            angularVelocity = w;

            transform.position += v * dt;
            float speed = w.magnitude;
            if (speed > 0f)
            {
                transform.rotation = Quaternion.AngleAxis(speed * dt * Mathf.Rad2Deg, w / speed) * transform.rotation;
            }
        }

        private void ClearPending()
        {
            pendingAcceleration = Vector3.zero;
            pendingVelocityChange = Vector3.zero;
            pendingAngularAcceleration = Vector3.zero;
            pendingAngularVelocityChange = Vector3.zero;
        }
    }

    public static class Physics
    {
        private struct TriggerPair
        {
            public SphereCollider a;
            public SphereCollider b;
        }

        private static List<TriggerPair> touching = new List<TriggerPair>();

        // The default mask is Unity's DefaultRaycastLayers: every layer but 2 (Ignore Raycast).
        public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = ~(1 << 2))
        {
            return Cast(origin, radius, direction, out hitInfo, maxDistance, layerMask);
        }

        // The default mask is Unity's AllLayers.
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = ~0)
        {
            List<Collider> result = new List<Collider>();
            foreach (SphereCollider c in LiveColliders())
            {
                if (InMask(c, layerMask) && Vector3.Distance(c.WorldCenter, position) <= c.WorldRadius + radius)
                {
                    result.Add(c);
                }
            }
            return result.ToArray();
        }

        // Sweeps a sphere (radius 0 = ray) and returns the nearest sphere collider hit. Like Unity,
        // colliders the cast starts inside of are not reported; triggers are.
        private static bool Cast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            Vector3 dir = direction.normalized;
            if (dir.sqrMagnitude == 0f)
            {
                return false;
            }
            bool found = false;
            float best = float.PositiveInfinity;
            foreach (SphereCollider c in LiveColliders())
            {
                if (!InMask(c, layerMask))
                {
                    continue;
                }
                Vector3 center = c.WorldCenter;
                float r = c.WorldRadius;
                float combined = r + radius;
                Vector3 toCenter = center - origin;
                float startSqr = toCenter.sqrMagnitude;
                if (startSqr <= combined * combined)
                {
                    continue;
                }
                float along = Vector3.Dot(toCenter, dir);
                if (along < 0f)
                {
                    continue;
                }
                float missSqr = startSqr - along * along;
                if (missSqr > combined * combined)
                {
                    continue;
                }
                float t = along - Mathf.Sqrt(combined * combined - missSqr);
                if (t > maxDistance || t >= best)
                {
                    continue;
                }
                best = t;
                found = true;
                Vector3 normal = (origin + dir * t - center).normalized;
                hitInfo = new RaycastHit();
                hitInfo.point = center + normal * r;
                hitInfo.normal = normal;
                hitInfo.distance = t;
                hitInfo.collider = c;
            }
            return found;
        }

        private static bool InMask(Collider c, int layerMask) => (layerMask & (1 << c.gameObject.layer)) != 0;

        private static bool IsLive(SphereCollider c) => c != null && c.enabled && c.gameObject.activeInHierarchy;

        private static List<SphereCollider> LiveColliders()
        {
            List<SphereCollider> list = new List<SphereCollider>();
            foreach (SphereCollider c in Object.FindObjectsOfType<SphereCollider>())
            {
                if (IsLive(c))
                {
                    list.Add(c);
                }
            }
            return list;
        }

        // Called by the engine after each FixedUpdate pass.
        internal static void Simulate(float dt)
        {
            foreach (Rigidbody rb in Object.FindObjectsOfType<Rigidbody>())
            {
                if (rb != null && rb.gameObject.activeInHierarchy)
                {
                    rb.Step(dt);
                }
            }
            UpdateTriggers();
        }

        // Forgets all trigger contacts (for Engine.Reset).
        internal static void Reset()
        {
            touching.Clear();
        }

        private static void UpdateTriggers()
        {
            List<SphereCollider> live = LiveColliders();
            List<TriggerPair> now = new List<TriggerPair>();
            for (int i = 0; i < live.Count; i++)
            {
                for (int j = i + 1; j < live.Count; j++)
                {
                    SphereCollider a = live[i];
                    SphereCollider b = live[j];
                    // Any pair with a trigger counts, even when neither collider has a Rigidbody,
                    // unlike Unity, which sends trigger messages only when at least one of the two
                    // has a Rigidbody.
                    if ((a.isTrigger || b.isTrigger) && !SameBody(a, b) && Overlap(a, b))
                    {
                        now.Add(Ordered(a, b));
                    }
                }
            }

            List<TriggerPair> previous = touching;
            touching = now;

            foreach (TriggerPair p in previous)
            {
                if (!Contains(now, p) && IsLive(p.a) && IsLive(p.b))
                {
                    Send(p.a, "OnTriggerExit", p.b);
                    Send(p.b, "OnTriggerExit", p.a);
                }
            }
            // Only enter and exit are sent here: no OnTriggerStay, unlike Unity, which sends it
            // each physics step while a pair stays in contact.
            foreach (TriggerPair p in now)
            {
                if (!Contains(previous, p))
                {
                    Send(p.a, "OnTriggerEnter", p.b);
                    Send(p.b, "OnTriggerEnter", p.a);
                }
            }
        }

        private static void Send(SphereCollider receiver, string message, SphereCollider other)
        {
            if (receiver != null && other != null)
            {
                receiver.gameObject.SendMessage(message, other, SendMessageOptions.DontRequireReceiver);
            }
        }

        private static bool SameBody(SphereCollider a, SphereCollider b)
        {
            if (a.gameObject == b.gameObject)
            {
                return true;
            }
            Rigidbody ra = a.attachedRigidbody;
            return ra != null && ra == b.attachedRigidbody;
        }

        private static bool Overlap(SphereCollider a, SphereCollider b)
        {
            float r = a.WorldRadius + b.WorldRadius;
            return (a.WorldCenter - b.WorldCenter).sqrMagnitude < r * r;
        }

        private static TriggerPair Ordered(SphereCollider a, SphereCollider b)
        {
            return a.GetInstanceID() <= b.GetInstanceID()
                ? new TriggerPair { a = a, b = b }
                : new TriggerPair { a = b, b = a };
        }

        private static bool Contains(List<TriggerPair> list, TriggerPair p)
        {
            foreach (TriggerPair q in list)
            {
                if (ReferenceEquals(q.a, p.a) && ReferenceEquals(q.b, p.b))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
