// Stand-in for the Unity engine: colliders as boxes and spheres, ray casts for picking, trigger
// messages, rigidbodies as data holders, and the camera's projections.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct RaycastHit
    {
        public Collider collider { get; internal set; }

        public Vector3 point { get; internal set; }

        public float distance { get; internal set; }
    }

    public abstract class Collider : Behaviour
    {
        public bool isTrigger;

        /// <summary>The box in world space that holds the collider.</summary>
        public abstract Bounds bounds { get; }

        /// <summary>The distance along the ray where it enters the collider, or null.</summary>
        internal abstract float? Intersect(Ray ray);
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;

        public Vector3 size = Vector3.one;

        public override Bounds bounds
        {
            get {
                Bounds box = new Bounds(transform.TransformPoint(center), Vector3.zero);
                for (int i = 0; i < 8; i++) {
                    Vector3 corner = new Vector3((i & 1) == 0 ? -0.5f : 0.5f, (i & 2) == 0 ? -0.5f : 0.5f, (i & 4) == 0 ? -0.5f : 0.5f);
                    box.Encapsulate(transform.TransformPoint(center + Vector3.Scale(corner, size)));
                }
                return box;
            }
        }

        internal override float? Intersect(Ray ray)
        {
            // The ray is tested against the world axis-aligned bounds, so a rotated box is hit
            // over a larger region than its own shape, unlike Unity, which tests the oriented box.
            Bounds box = bounds;
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            float[] origin = { ray.origin.x, ray.origin.y, ray.origin.z };
            float[] direction = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] min = { box.min.x, box.min.y, box.min.z };
            float[] max = { box.max.x, box.max.y, box.max.z };
            for (int axis = 0; axis < 3; axis++) {
                if (Mathf.Abs(direction[axis]) < 1e-8f) {
                    if (origin[axis] < min[axis] || origin[axis] > max[axis]) {
                        return null;
                    }
                    continue;
                }
                float t1 = (min[axis] - origin[axis]) / direction[axis];
                float t2 = (max[axis] - origin[axis]) / direction[axis];
                near = System.Math.Max(near, System.Math.Min(t1, t2));
                far = System.Math.Min(far, System.Math.Max(t1, t2));
            }
            // A ray that starts inside the box hits at distance 0, while Unity's Raycast does not
            // detect a collider that contains the ray's origin.
            return near <= far && far >= 0f ? System.Math.Max(near, 0f) : (float?)null;
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center = Vector3.zero;

        public float radius = 0.5f;

        private float WorldRadius
        {
            get {
                Vector3 scale = transform.lossyScale;
                return radius * System.Math.Max(Mathf.Abs(scale.x), System.Math.Max(Mathf.Abs(scale.y), Mathf.Abs(scale.z)));
            }
        }

        public override Bounds bounds { get { return new Bounds(transform.TransformPoint(center), Vector3.one * (2f * WorldRadius)); } }

        internal override float? Intersect(Ray ray)
        {
            Vector3 toCenter = transform.TransformPoint(center) - ray.origin;
            float along = Vector3.Dot(toCenter, ray.direction);
            float squared = WorldRadius * WorldRadius - (toCenter.sqrMagnitude - along * along);
            if (squared < 0f) {
                return null;
            }
            float root = (float)System.Math.Sqrt(squared);
            float enter = along - root, exit = along + root;
            // As with the box, an origin inside the sphere hits at distance 0, which Unity's
            // Raycast does not report.
            return exit < 0f ? (float?)null : System.Math.Max(enter, 0f);
        }
    }

    /// <summary>The physics body; the game only holds it.</summary>
    public class Rigidbody : Component { }

    public static class Physics
    {
        private static readonly HashSet<(Collider, Collider)> _overlapping = new HashSet<(Collider, Collider)>();

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
        {
            hitInfo = default(RaycastHit);
            float best = maxDistance;
            bool found = false;
            foreach (Collider collider in Object.FindObjectsOfType<Collider>()) {
                float? distance = collider.enabled ? collider.Intersect(ray) : null;
                if (distance.HasValue && distance.Value <= best) {
                    best = distance.Value;
                    hitInfo = new RaycastHit { collider = collider, distance = best, point = ray.origin + ray.direction * best };
                    found = true;
                }
            }
            return found;
        }

        /// <summary>Sends OnTriggerEnter to both sides when a trigger starts to overlap another collider.</summary>
        internal static void SendTriggers()
        {
            Collider[] colliders = Object.FindObjectsOfType<Collider>().Where(c => c.enabled).ToArray();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Length; i++) {
                for (int j = i + 1; j < colliders.Length; j++) {
                    Collider a = colliders[i], b = colliders[j];
                    // Only OnTriggerEnter is sent here, with no OnTriggerStay or OnTriggerExit,
                    // and no Rigidbody is needed, while Unity sends trigger events only when one
                    // of the pair has a Rigidbody.
                    if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && Overlap(a.bounds, b.bounds)) {
                        now.Add((a, b));
                        if (!_overlapping.Contains((a, b))) {
                            Send(a, b);
                            Send(b, a);
                        }
                    }
                }
            }
            _overlapping.Clear();
            _overlapping.UnionWith(now);
        }

        private static bool Overlap(Bounds a, Bounds b)
        {
            return a.min.x <= b.max.x && a.max.x >= b.min.x && a.min.y <= b.max.y && a.max.y >= b.min.y
                && a.min.z <= b.max.z && a.max.z >= b.min.z;
        }

        private static void Send(Collider to, Collider other)
        {
            foreach (MonoBehaviour script in to.GetComponents<MonoBehaviour>()) {
                // Disabled scripts get nothing here, while Unity sends trigger messages to
                // disabled MonoBehaviours as well.
                if (to && other && script.enabled) {
                    Player.SendMessageTo(script, "OnTriggerEnter", other);
                }
            }
        }
    }

    /// <summary>Projects between the world, the viewport (0 to 1) and the screen (pixels); it looks along its forward axis.</summary>
    public class Camera : Behaviour
    {
        public bool orthographic;

        public float orthographicSize = 5f;

        public float fieldOfView = 60f;

        /// <summary>The enabled camera tagged MainCamera.</summary>
        public static Camera main
        {
            get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera")); }
        }

        public int pixelWidth { get { return Screen.width; } }

        public int pixelHeight { get { return Screen.height; } }

        private float Aspect { get { return (float)pixelWidth / pixelHeight; } }

        /// <summary>Half the height of the view at the given depth.</summary>
        private float HalfHeight(float depth)
        {
            return orthographic ? orthographicSize : depth * (float)System.Math.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float halfHeight = HalfHeight(local.z);
            return new Vector3(0.5f + local.x / (halfHeight * Aspect) / 2f, 0.5f + local.y / halfHeight / 2f, local.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            float halfHeight = HalfHeight(position.z);
            Vector3 local = new Vector3((position.x - 0.5f) * 2f * halfHeight * Aspect, (position.y - 0.5f) * 2f * halfHeight, position.z);
            return transform.position + transform.rotation * local;
        }

        public Vector3 ViewportToScreenPoint(Vector3 position)
        {
            return new Vector3(position.x * pixelWidth, position.y * pixelHeight, position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            return ViewportToScreenPoint(WorldToViewportPoint(position));
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return ViewportToWorldPoint(new Vector3(position.x / pixelWidth, position.y / pixelHeight, position.z));
        }

        /// <summary>The ray from the camera through a screen point.</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            // The ray starts at the camera position, or on the camera's plane when orthographic,
            // while Unity's ray starts on the camera's near clip plane.
            Vector3 near = ScreenToWorldPoint(new Vector3(position.x, position.y, orthographic ? 0f : 1f));
            return orthographic ? new Ray(near, transform.forward) : new Ray(transform.position, near - transform.position);
        }
    }
}
