/*
 * Stand-in for the Unity engine: Transform, with its hierarchy and Unity's left-handed, y-up maths.
 */
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component
    {
        Vector3 m_LocalPosition = Vector3.zero;
        Quaternion m_LocalRotation = Quaternion.identity;
        Vector3 m_LocalScale = Vector3.one;
        Transform m_Parent;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get => m_LocalPosition; set => m_LocalPosition = value; }
        public Quaternion localRotation { get => m_LocalRotation; set => m_LocalRotation = value; }
        public Vector3 localScale { get => m_LocalScale; set => m_LocalScale = value; }

        /// <summary>
        /// lossyScale is internal in this stub, while Unity exposes it publicly as a read-only
        /// property.
        /// </summary>
        internal Vector3 lossyScale => m_Parent is null ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale);

        public Vector3 position
        {
            get => m_Parent is null ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition);
            set => m_LocalPosition = m_Parent is null ? value : m_Parent.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => m_Parent is null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation;
            set => m_LocalRotation = m_Parent is null ? value : Quaternion.Inverse(m_Parent.rotation) * value;
        }

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value.x, value.y, value.z);
        }

        public Vector3 forward => rotation * new Vector3(0, 0, 1);

        /// <summary>Setting the parent keeps the world position, rotation and scale.</summary>
        public Transform parent
        {
            get => m_Parent;
            set => SetParent(value);
        }

        public int childCount => children.Count;

        public Transform GetChild(int index)
        {
            // An index out of range throws the list's ArgumentOutOfRangeException here, whereas
            // Unity's GetChild throws its own exception for a child out of bounds.
            return children[index];
        }

        internal void SetParent(Transform value)
        {
            if (ReferenceEquals(value, this))
            {
                return;
            }
            Vector3 p = position, s = lossyScale;
            Quaternion r = rotation;
            Detach();
            m_Parent = value;
            value?.children.Add(this);
            position = p;
            rotation = r;
            m_LocalScale = value is null ? s : Vector3.Divide(s, value.lossyScale);
            Engine.Wake(gameObject);
        }

        internal void Detach()
        {
            m_Parent?.children.Remove(this);
            m_Parent = null;
        }

        internal IEnumerable<GameObject> AllBelow()
        {
            return new[] { gameObject }.Concat(children.ToList().SelectMany(c => c.AllBelow()));
        }

        internal Vector3 TransformPoint(Vector3 local)
        {
            return position + rotation * Vector3.Scale(lossyScale, local);
        }

        internal Vector3 InverseTransformPoint(Vector3 world)
        {
            return Vector3.Divide(Quaternion.Inverse(rotation) * (world - position), lossyScale);
        }

        public void LookAt(Transform target)
        {
            Vector3 direction = target.position - position;
            if (direction.magnitude > 1e-6f)
            {
                rotation = Quaternion.LookRotation(direction);
            }
        }

        /// <summary>Turns in the object's own space.</summary>
        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion turn = Quaternion.AngleAxis(angle, axis);
            position = point + turn * (position - point);
            rotation = turn * rotation;
        }
    }
}
