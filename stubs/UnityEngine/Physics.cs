/*
 * Stand-in for the Unity engine: box colliders and ray casts against them, and Rigidbody.
 */
using System;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
    }

    /// <summary>A box of the given center and size in its transform's space; a unit cube by default.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;
    }

    public class Rigidbody : Component
    {
        public bool freezeRotation;
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
        public Transform transform => collider?.transform;
    }

    public static class Physics
    {
        /// <summary>
        /// Hits the nearest enabled box on an active object of the scene. As in Unity, a box that the
        /// ray starts inside is not hit.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = default;
            float nearest = float.PositiveInfinity;
            foreach (BoxCollider box in Engine.Live().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<BoxCollider>()))
            {
                if (box.enabled && Enter(box, origin, direction, out float distance) && distance < nearest)
                {
                    nearest = distance;
                    hitInfo = new RaycastHit { collider = box, point = origin + direction * distance };
                }
            }
            return hitInfo.collider != null;
        }

        static bool Enter(BoxCollider box, Vector3 origin, Vector3 direction, out float distance)
        {
            Transform t = box.transform;
            Quaternion back = Quaternion.Inverse(t.rotation);
            Vector3 o = Vector3.Divide(back * (origin - t.position), t.lossyScale) - box.center;
            Vector3 d = Vector3.Divide(back * direction, t.lossyScale);
            float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, half = { box.size.x / 2, box.size.y / 2, box.size.z / 2 };
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(ds[i]) < 1e-9f)
                {
                    if (Math.Abs(os[i]) > half[i])
                    {
                        distance = 0;
                        return false;
                    }
                    continue;
                }
                float t1 = (-half[i] - os[i]) / ds[i], t2 = (half[i] - os[i]) / ds[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            distance = near;
            return near <= far && near >= 0;
        }
    }
}
