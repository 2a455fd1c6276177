// Stand-in for the Unity engine: rigidbodies, colliders and raycasts. Nothing is simulated:
// a force changes velocity as one physics step would, and nothing moves by itself; collisions
// and triggers are sent by the host as messages. Not Unity's code.
using System;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Forces change a Rigidbody's velocity during the call, and Raycast keeps the nearest hit
    /// among enabled collider boxes on active objects of the masked layers.
    /// </summary>
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public float maxAngularVelocity = 7f;
        public bool useGravity = true;
        public float mass = 1f;

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) => velocity += Step(force, mode);

        public void AddRelativeTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
        {
            angularVelocity += transform.rotation * Step(torque, mode);
            if (angularVelocity.magnitude > maxAngularVelocity) angularVelocity = angularVelocity.normalized * maxAngularVelocity;
        }

        /// <summary>
        /// Torque passes through this too, so it is divided by mass, where Unity divides it by the
        /// inertia tensor.
        /// </summary>
        Vector3 Step(Vector3 f, ForceMode mode)
        {
            switch (mode)
            {
                case ForceMode.Force: return f * Time.fixedDeltaTime / mass;
                case ForceMode.Acceleration: return f * Time.fixedDeltaTime;
                case ForceMode.Impulse: return f / mass;
                default: return f;
            }
        }
    }

    // For raycasts each enabled collider is an axis-aligned box of size around its object.
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Vector3 size = Vector3.one;
    }

    public class CharacterController : Collider
    {
        /// <summary>
        /// A plain field the host sets; in Unity it is read-only and updated by Move.
        /// </summary>
        public bool isGrounded;
    }

    // What the host hands to OnCollisionEnter.
    public class Collision
    {
        public Collision(GameObject other) { gameObject = other; }

        public GameObject gameObject { get; }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Vector3 normal;
        public Collider collider;
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = -1)
        {
            hitInfo = default;
            bool found = false;
            Vector3 o = ray.origin, d = ray.direction;
            foreach (GameObject go in Host.objects.Where(g => g.activeInHierarchy && (layerMask & (1 << g.layer)) != 0))
            {
                foreach (Collider c in go.components.OfType<Collider>().Where(c => c.enabled))
                {
                    Vector3 min = go.transform.position - c.size / 2, max = go.transform.position + c.size / 2;
                    float near = float.NegativeInfinity, far = float.PositiveInfinity;
                    int axis = 0;
                    for (int i = 0; i < 3 && near <= far; i++)
                    {
                        if (Math.Abs(d[i]) < 1e-7f)
                        {
                            if (o[i] < min[i] || o[i] > max[i]) near = float.PositiveInfinity;
                            continue;
                        }
                        float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
                        if (t1 > t2) (t1, t2) = (t2, t1);
                        if (t1 > near) { near = t1; axis = i; }
                        far = Math.Min(far, t2);
                    }
                    // A ray that starts inside a collider does not hit it.
                    if (near > far || near < 0 || near > maxDistance || (found && near >= Vector3.Distance(o, hitInfo.point))) continue;
                    Vector3 normal = Vector3.zero;
                    if (axis == 0) normal.x = -Math.Sign(d.x); else if (axis == 1) normal.y = -Math.Sign(d.y); else normal.z = -Math.Sign(d.z);
                    hitInfo = new RaycastHit { point = o + d * near, normal = normal, collider = c };
                    found = true;
                }
            }
            return found;
        }
    }

    public static class LayerMask
    {
        static readonly System.Collections.Generic.List<string> s_Names = new System.Collections.Generic.List<string> { "Default" };

        // Layer names are the project's settings: a new name takes the next free layer.
        public static int NameToLayer(string layerName)
        {
            // Unity returns -1 for a name that is not defined.
            if (!s_Names.Contains(layerName)) s_Names.Add(layerName);
            return s_Names.IndexOf(layerName);
        }

        public static int GetMask(params string[] layerNames) => layerNames.Aggregate(0, (mask, n) => mask | 1 << NameToLayer(n));
    }
}
