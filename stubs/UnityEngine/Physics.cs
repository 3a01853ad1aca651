// Stand-in for the Unity engine's physics (Collider, BoxCollider, SphereCollider, Physics): colliders keep
// their shape; Physics.Raycast tests a ray against the enabled box and sphere colliders of active objects
// (in their own space, scale applied); there is no other physics.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;

        // distance along the ray to this collider, or -1
        internal virtual float Intersect(Ray ray) { return -1f; }

        // the ray in this object's own space (direction not normalised, so distances carry over)
        internal void ToLocal(Ray ray, out Vector3 origin, out Vector3 direction)
        {
            Transform t = transform;
            origin = t.InverseTransformPoint(ray.origin);
            direction = t.InverseTransformPoint(ray.origin + ray.direction) - origin;
        }
    }

    public sealed class BoxCollider : Collider
    {
        public Vector3 center { get; set; } = Vector3.zero;
        public Vector3 size { get; set; } = Vector3.one;

        internal override float Intersect(Ray ray)
        {
            Vector3 o, d;
            ToLocal(ray, out o, out d);
            Vector3 min = center - size * 0.5f, max = center + size * 0.5f;
            float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                if (Mathf.Abs(d[i]) < 1E-9f)
                {
                    if (o[i] < min[i] || o[i] > max[i]) return -1f;
                    continue;
                }
                float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
                if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
                tmin = Mathf.Max(tmin, t1);
                tmax = Mathf.Min(tmax, t2);
                if (tmin > tmax) return -1f;
            }
            if (tmax < 0f) return -1f;
            return tmin >= 0f ? tmin : 0f;
        }
    }

    public sealed class SphereCollider : Collider
    {
        public Vector3 center { get; set; } = Vector3.zero;
        public float radius { get; set; } = 0.5f;

        internal override float Intersect(Ray ray)
        {
            Vector3 o, d;
            ToLocal(ray, out o, out d);
            Vector3 m = o - center;
            float a = Vector3.Dot(d, d);
            if (a < 1E-12f) return -1f;
            float b = Vector3.Dot(m, d);
            float c = Vector3.Dot(m, m) - radius * radius;
            float disc = b * b - a * c;
            if (disc < 0f) return -1f;
            float sq = Mathf.Sqrt(disc);
            float t = (-b - sq) / a;
            if (t < 0f) t = (-b + sq) / a;
            return t < 0f ? -1f : (c <= 0f ? 0f : t);
        }
    }

    public sealed class Physics
    {
        public const int DefaultRaycastLayers = -5;

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
        {
            hitInfo = new RaycastHit();
            float best = float.PositiveInfinity;
            foreach (Object o in PlayerLoop.FindLive(typeof(Collider), false))
            {
                Collider c = (Collider)o;
                if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
                float t = c.Intersect(ray);
                // Intersect gives 0 when the origin lies inside a box or sphere, so such a
                // collider counts as a hit at the origin; Unity's Raycast does not detect
                // colliders that contain the ray's origin.
                if (t < 0f || t > distance || t >= best) continue;
                best = t;
                hitInfo.m_Collider = c;
                hitInfo.m_Distance = t;
                hitInfo.m_Point = ray.GetPoint(t);
                // The normal is the reversed ray direction, not the surface normal that Unity
                // reports at the hit point.
                hitInfo.m_Normal = -ray.direction;
            }
            return (object)hitInfo.m_Collider != null;
        }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) { return Raycast(ray, out hitInfo, distance, DefaultRaycastLayers); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
        {
            return Raycast(new Ray(origin, direction), out hitInfo, distance, layerMask);
        }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
        {
            return Raycast(new Ray(origin, direction), out hitInfo, distance, DefaultRaycastLayers);
        }
        public static bool Raycast(Vector3 origin, Vector3 direction, float distance, int layerMask)
        {
            return Raycast(new Ray(origin, direction), out _, distance, layerMask);
        }
    }
}
