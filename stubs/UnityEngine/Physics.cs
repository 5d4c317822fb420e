// Stand-in for UnityEngine's physics queries: colliders with world bounds, and Physics raycasts against those bounds (no simulation).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        [SerializeField] private bool m_Enabled = true;
        [SerializeField] private bool m_IsTrigger;

        public bool enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        public bool isTrigger
        {
            get { return m_IsTrigger; }
            set { m_IsTrigger = value; }
        }

        /// <summary>The world-space box around the collider.</summary>
        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);

        /// <summary>The world box around a local box centred at center with the given size.</summary>
        internal Bounds WorldBox(Vector3 center, Vector3 size)
        {
            Vector3 half = size * 0.5f;
            var result = new Bounds(transform.TransformPoint(center), Vector3.zero);
            for (int i = 0; i < 8; i++)
            {
                var corner = new Vector3((i & 1) == 0 ? -half.x : half.x, (i & 2) == 0 ? -half.y : half.y, (i & 4) == 0 ? -half.z : half.z);
                result.Encapsulate(transform.TransformPoint(center + corner));
            }
            return result;
        }
    }

    public class BoxCollider : Collider
    {
        [SerializeField] private Vector3 m_Center = Vector3.zero;
        [SerializeField] private Vector3 m_Size = Vector3.one;

        public Vector3 center
        {
            get { return m_Center; }
            set { m_Center = value; }
        }

        public Vector3 size
        {
            get { return m_Size; }
            set { m_Size = value; }
        }

        /// <summary>
        /// Every collider here reports its box whatever its state, unlike Unity, which reports
        /// empty bounds for a disabled collider or one on an inactive object.
        /// </summary>
        public override Bounds bounds => WorldBox(m_Center, m_Size);
    }

    public class SphereCollider : Collider
    {
        [SerializeField] private Vector3 m_Center = Vector3.zero;
        [SerializeField] private float m_Radius = 0.5f;

        public Vector3 center
        {
            get { return m_Center; }
            set { m_Center = value; }
        }

        public float radius
        {
            get { return m_Radius; }
            set { m_Radius = value; }
        }

        public override Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                float r = m_Radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z)));
                return new Bounds(transform.TransformPoint(m_Center), new Vector3(r, r, r) * 2f);
            }
        }
    }

    public class CapsuleCollider : Collider
    {
        [SerializeField] private Vector3 m_Center = Vector3.zero;
        [SerializeField] private float m_Radius = 0.5f;
        [SerializeField] private float m_Height = 2f;
        [SerializeField] private int m_Direction = 1;

        public Vector3 center
        {
            get { return m_Center; }
            set { m_Center = value; }
        }

        public float radius
        {
            get { return m_Radius; }
            set { m_Radius = value; }
        }

        public float height
        {
            get { return m_Height; }
            set { m_Height = value; }
        }

        /// <summary>The axis of the capsule: 0 = X, 1 = Y, 2 = Z.</summary>
        public int direction
        {
            get { return m_Direction; }
            set { m_Direction = value; }
        }

        public override Bounds bounds
        {
            get
            {
                var size = new Vector3(m_Radius * 2f, m_Radius * 2f, m_Radius * 2f);
                size[m_Direction] = Mathf.Max(m_Height, m_Radius * 2f);
                return WorldBox(m_Center, size);
            }
        }
    }

    /// <summary>Contact data of a collision message (the stand-in simulates no collisions, so none is made).</summary>
    public class Collision
    {
        public Collider collider { get; internal set; }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }

        public Vector3 normal { get; set; }

        public float distance { get; set; }

        public Collider collider { get; internal set; }

        /// <summary>
        /// Always the collider's transform in this stub, while Unity gives the transform of the
        /// attached Rigidbody when the collider has one.
        /// </summary>
        public Transform transform => collider != null ? collider.transform : null;
    }

    public enum QueryTriggerInteraction
    {
        UseGlobal = 0,
        Ignore = 1,
        Collide = 2
    }

    /// <summary>Rays and sphere casts against the world bounds of the enabled colliders of active objects; hits nearest first.</summary>
    public static class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);
        public const int AllLayers = ~0;

        public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers, QueryTriggerInteraction.UseGlobal);

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) => Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, DefaultRaycastLayers, QueryTriggerInteraction.UseGlobal);

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) => Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask, QueryTriggerInteraction.UseGlobal);

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask, QueryTriggerInteraction queryTriggerInteraction)
        {
            List<RaycastHit> hits = Cast(origin, direction, 0f, maxDistance, layerMask, queryTriggerInteraction);
            hitInfo = hits.Count > 0 ? hits[0] : default;
            return hits.Count > 0;
        }

        public static RaycastHit[] RaycastAll(Ray ray) => RaycastAll(ray, float.PositiveInfinity, DefaultRaycastLayers);

        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance) => RaycastAll(ray, maxDistance, DefaultRaycastLayers);

        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance, int layerMask)
        {
            return Cast(ray.origin, ray.direction, 0f, maxDistance, layerMask, QueryTriggerInteraction.UseGlobal).ToArray();
        }

        public static int RaycastNonAlloc(Vector3 origin, Vector3 direction, RaycastHit[] results, float maxDistance, int layerMask, QueryTriggerInteraction queryTriggerInteraction)
        {
            return Fill(Cast(origin, direction, 0f, maxDistance, layerMask, queryTriggerInteraction), results);
        }

        public static int SphereCastNonAlloc(Vector3 origin, float radius, Vector3 direction, RaycastHit[] results, float maxDistance, int layerMask, QueryTriggerInteraction queryTriggerInteraction)
        {
            return Fill(Cast(origin, direction, radius, maxDistance, layerMask, queryTriggerInteraction), results);
        }

        private static int Fill(List<RaycastHit> hits, RaycastHit[] results)
        {
            int count = Mathf.Min(hits.Count, results.Length);
            hits.CopyTo(0, results, 0, count);
            return count;
        }

        private static List<RaycastHit> Cast(Vector3 origin, Vector3 direction, float radius, float maxDistance, int layerMask, QueryTriggerInteraction triggers)
        {
            var ray = new Ray(origin, direction);
            var hits = new List<RaycastHit>();
            foreach (GameObject go in EngineHost.sceneObjects_)
            {
                if (go.destroyed_ || (layerMask & (1 << go.layer)) == 0 || !go.activeInHierarchy)
                {
                    continue;
                }
                foreach (Component c in go.components_)
                {
                    if (!(c is Collider collider) || !collider.enabled || (collider.isTrigger && triggers == QueryTriggerInteraction.Ignore))
                    {
                        continue;
                    }
                    // Hits are tested against this world-aligned box, not the collider's own
                    // shape, so a sphere, a capsule or a rotated box can be hit near box corners
                    // where Unity's query misses.
                    Bounds b = collider.bounds;
                    if (radius > 0f)
                    {
                        // A sphere cast inflates the box rather than sweeping a sphere, so near
                        // the box's edges and corners it can hit where Unity's SphereCast misses.
                        b.Expand(radius * 2f);
                    }
                    if (b.IntersectRay(ray, out float distance) && distance <= maxDistance)
                    {
                        Vector3 point = ray.GetPoint(distance);
                        hits.Add(new RaycastHit { point = point, normal = Normal(b, point, ray.direction), distance = distance, collider = collider });
                    }
                }
            }
            // Results come back nearest first here, while Unity leaves the order of RaycastAll and
            // the NonAlloc queries undefined, so code that relies on this order behaves
            // differently there.
            hits.Sort((a, b) => a.distance.CompareTo(b.distance));
            return hits;
        }

        /// <summary>The outward normal of the box face the point lies on (against the ray when it starts inside).</summary>
        private static Vector3 Normal(Bounds b, Vector3 point, Vector3 direction)
        {
            Vector3 min = b.min, max = b.max;
            for (int i = 0; i < 3; i++)
            {
                var axis = Vector3.zero;
                axis[i] = 1f;
                if (Mathf.Abs(point[i] - min[i]) < 1e-4f && direction[i] > 0f)
                {
                    return -axis;
                }
                if (Mathf.Abs(point[i] - max[i]) < 1e-4f && direction[i] < 0f)
                {
                    return axis;
                }
            }
            return -direction;
        }
    }
}
