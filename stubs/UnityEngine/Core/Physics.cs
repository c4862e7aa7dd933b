// Stand-in for the Unity engine: rigidbodies moved by their velocity, sphere colliders, contacts and
// shape casts over the scene's enabled colliders.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Only Acceleration and VelocityChange exist here; Unity's Force and Impulse modes are
    /// missing.
    /// </summary>
    public enum ForceMode
    {
        Acceleration,
        VelocityChange,
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public bool freezeRotation;

        public Vector3 position
        {
            get { return transform.position; }
        }

        /// <summary>
        /// The change reaches velocity at once, whereas Unity applies added forces during the next
        /// physics step. Acceleration scales by Time.fixedDeltaTime, so a force of (0, 10, 0) adds
        /// (0, 0.2, 0).
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode)
        {
            switch (mode)
            {
                case ForceMode.Acceleration:
                    velocity += force * Time.fixedDeltaTime;
                    break;
                case ForceMode.VelocityChange:
                    velocity += force;
                    break;
            }
        }
    }

    public class Collider : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set { isEnabled = value; }
        }

        public Rigidbody attachedRigidbody
        {
            get { return GetComponentInParent<Rigidbody>(true); }
        }

        /// <summary> World centre and radius of the sphere that bounds this collider. </summary>
        internal virtual void GetSphere(out Vector3 center, out float worldRadius)
        {
            // A collider other than a SphereCollider counts as a point at its transform here,
            // whereas Unity uses the collider's own shape.
            center = transform.position;
            worldRadius = 0;
        }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;

        internal override void GetSphere(out Vector3 worldCenter, out float worldRadius)
        {
            worldCenter = transform.position;
            Vector3 s = transform.lossyScale;
            worldRadius = radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z));
        }
    }

    public class Collision
    {
        public Collider collider;
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        static readonly HashSet<long> ignoredLayers = new HashSet<long>();
        static HashSet<long> contacts = new HashSet<long>();

        /// <summary> Host side: the project's layer collision matrix. </summary>
        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
        {
            long key = LayerKey(layer1, layer2);
            if (ignore)
            {
                ignoredLayers.Add(key);
            }
            else
            {
                ignoredLayers.Remove(key);
            }
        }

        static long LayerKey(int a, int b)
        {
            return a < b ? ((long)a << 32) | (uint)b : ((long)b << 32) | (uint)a;
        }

        internal static void Reset()
        {
            ignoredLayers.Clear();
            contacts.Clear();
        }

        static bool Live(Component c)
        {
            return c && SceneHost.IsLive(c.gameObject) && c.gameObject.activeInHierarchy;
        }

        static List<Collider> LiveColliders()
        {
            List<Collider> result = new List<Collider>();
            foreach (Collider c in SceneHost.colliders.ToArray())
            {
                if (c.enabled && Live(c))
                {
                    result.Add(c);
                }
            }
            return result;
        }

        /// <summary> One physics step: moves the bodies, then reports contacts that are new since the last step. </summary>
        internal static void Step(float dt)
        {
            List<Rigidbody> bodies = new List<Rigidbody>();
            foreach (Rigidbody body in SceneHost.bodies.ToArray())
            {
                if (Live(body))
                {
                    bodies.Add(body);
                }
            }
            Dictionary<Rigidbody, Vector3> from = new Dictionary<Rigidbody, Vector3>();
            foreach (Rigidbody body in bodies)
            {
                Vector3 start = body.transform.position;
                from[body] = start;
                // Bodies move only by their velocity: no gravity or rotation is applied, and
                // angularVelocity and freezeRotation are ignored, unlike Unity's simulation.
                body.transform.position = start + body.velocity * dt;
            }
            List<Collider> colliders = LiveColliders();
            HashSet<long> now = new HashSet<long>();
            List<KeyValuePair<Collider, Collider>> fresh = new List<KeyValuePair<Collider, Collider>>();
            foreach (Rigidbody body in bodies)
            {
                Vector3 moved = body.transform.position - from[body];
                foreach (Collider own in colliders)
                {
                    if (own.attachedRigidbody != body)
                    {
                        continue;
                    }
                    own.GetSphere(out Vector3 end, out float r);
                    Vector3 start = end - moved;
                    foreach (Collider other in colliders)
                    {
                        if (other.attachedRigidbody == body || ignoredLayers.Contains(LayerKey(own.gameObject.layer, other.gameObject.layer)))
                        {
                            continue;
                        }
                        other.GetSphere(out Vector3 c, out float otherRadius);
                        // Overlaps only raise OnCollisionEnter. Bodies are never pushed apart or
                        // stopped as Unity would do, and no stay or exit message is sent.
                        if (DistanceToSegment(c, start, end) <= r + otherRadius)
                        {
                            long key = PairKey(own, other);
                            if (now.Add(key) && !contacts.Contains(key))
                            {
                                fresh.Add(new KeyValuePair<Collider, Collider>(own, other));
                            }
                        }
                    }
                }
            }
            contacts = now;
            foreach (KeyValuePair<Collider, Collider> pair in fresh)
            {
                if (pair.Key && pair.Value)
                {
                    SceneHost.SendCollision(pair.Key, pair.Value);
                    SceneHost.SendCollision(pair.Value, pair.Key);
                }
            }
        }

        static long PairKey(Collider a, Collider b)
        {
            long ha = System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(a);
            long hb = System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(b);
            return ha < hb ? (ha << 32) | (uint)hb : (hb << 32) | (uint)ha;
        }

        static Vector3 ClosestOnSegment(Vector3 p, Vector3 a, Vector3 b)
        {
            Vector3 ab = b - a;
            float len = ab.sqrMagnitude;
            float t = len > 0 ? Mathf.Clamp01(Vector3.Dot(p - a, ab) / len) : 0;
            return a + ab * t;
        }

        static float DistanceToSegment(Vector3 p, Vector3 a, Vector3 b)
        {
            return (p - ClosestOnSegment(p, a, b)).magnitude;
        }

        /// <summary> Distance from p to the parallelogram a + s*u + t*v with s and t in [0, 1]. </summary>
        static float DistanceToParallelogram(Vector3 p, Vector3 a, Vector3 u, Vector3 v)
        {
            Vector3 n = Vector3.Cross(u, v);
            if (n.sqrMagnitude < 1e-8f * Mathf.Max(1f, u.sqrMagnitude * v.sqrMagnitude))
            {
                // u and v are parallel: the swept shape is one segment covering both.
                Vector3 dir = (u.sqrMagnitude > v.sqrMagnitude ? u : v).normalized;
                if (dir.sqrMagnitude == 0)
                {
                    return (p - a).magnitude;
                }
                float[] ts = { 0, Vector3.Dot(u, dir), Vector3.Dot(v, dir), Vector3.Dot(u + v, dir) };
                return DistanceToSegment(p, a + dir * Mathf.Min(ts), a + dir * Mathf.Max(ts));
            }
            Vector3 w = p - a;
            float uu = Vector3.Dot(u, u), uv = Vector3.Dot(u, v), vv = Vector3.Dot(v, v);
            float wu = Vector3.Dot(w, u), wv = Vector3.Dot(w, v);
            float det = uu * vv - uv * uv;
            float s = (wu * vv - wv * uv) / det;
            float t = (wv * uu - wu * uv) / det;
            if (s >= 0 && s <= 1 && t >= 0 && t <= 1)
            {
                return (w - u * s - v * t).magnitude;
            }
            return Mathf.Min(Mathf.Min(DistanceToSegment(p, a, a + u), DistanceToSegment(p, a + v, a + u + v)),
                Mathf.Min(DistanceToSegment(p, a, a + v), DistanceToSegment(p, a + u, a + u + v)));
        }

        public static RaycastHit[] SphereCastAll(Vector3 origin, float radius, Vector3 direction, float maxDistance = Mathf.Infinity)
        {
            // Casts stop at 1e5 units, and each hit carries only its collider, with none of the
            // point, normal or distance that Unity's RaycastHit holds.
            Vector3 end = origin + direction.normalized * Mathf.Min(maxDistance, 1e5f);
            List<RaycastHit> hits = new List<RaycastHit>();
            foreach (Collider c in LiveColliders())
            {
                c.GetSphere(out Vector3 center, out float r);
                if (DistanceToSegment(center, origin, end) <= r + radius)
                {
                    hits.Add(new RaycastHit { collider = c });
                }
            }
            return hits.ToArray();
        }

        public static RaycastHit[] CapsuleCastAll(Vector3 point1, Vector3 point2, float radius, Vector3 direction, float maxDistance = Mathf.Infinity)
        {
            Vector3 sweep = direction.normalized * Mathf.Min(maxDistance, 1e5f);
            List<RaycastHit> hits = new List<RaycastHit>();
            foreach (Collider c in LiveColliders())
            {
                c.GetSphere(out Vector3 center, out float r);
                if (DistanceToParallelogram(center, point1, point2 - point1, sweep) <= r + radius)
                {
                    hits.Add(new RaycastHit { collider = c });
                }
            }
            return hits.ToArray();
        }
    }
}
