/*
 * Stand-in for Unity's Transform and RectTransform: position, rotation and scale relative to the
 * parent, the world values worked out through the parents, and the children by name.
 */
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Keeps each transform's local position, rotation and scale plus a parent link mirrored in the
    /// parent's child list, and works out world position, rotation and scale on demand by walking
    /// up the parents.
    /// </summary>
    public class Transform : Component, IEnumerable
    {
        Transform m_Parent;
        internal List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        /// <summary>
        /// Setting the parent keeps the world position and rotation.
        /// </summary>
        public Transform parent
        {
            get { return m_Parent; }
            set
            {
                // Only world position and rotation are put back after reparenting; localScale is
                // left as it was, so world scale can change, whereas Unity's parent setter keeps
                // world scale as well.
                Vector3 worldPosition = position;
                Quaternion worldRotation = rotation;
                if (m_Parent != null)
                {
                    m_Parent.children.Remove(this);
                }
                m_Parent = value;
                if (value != null)
                {
                    value.children.Add(this);
                }
                position = worldPosition;
                rotation = worldRotation;
            }
        }

        public Vector3 position
        {
            get { return parent != null ? parent.TransformPoint(localPosition) : localPosition; }
            set { localPosition = parent != null ? parent.InverseTransformPoint(value) : value; }
        }

        public Quaternion rotation
        {
            get { return parent != null ? parent.rotation * localRotation : localRotation; }
            set { localRotation = parent != null ? Quaternion.Inverse(parent.rotation) * value : value; }
        }

        public Vector3 lossyScale
        {
            get { return parent != null ? Vector3.Scale(parent.lossyScale, localScale) : localScale; }
        }

        public Vector3 TransformPoint(Vector3 point)
        {
            Vector3 inParent = localPosition + localRotation * Vector3.Scale(localScale, point);
            return parent != null ? parent.TransformPoint(inParent) : inParent;
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            if (parent != null)
            {
                point = parent.InverseTransformPoint(point);
            }
            Vector3 p = Quaternion.Inverse(localRotation) * (point - localPosition);
            return new Vector3(Unscale(p.x, localScale.x), Unscale(p.y, localScale.y), Unscale(p.z, localScale.z));
        }

        static float Unscale(float value, float scale)
        {
            return scale == 0 ? 0 : value / scale;
        }

        /// <summary>
        /// Turns by the Euler angles about this object's own axes.
        /// </summary>
        public void Rotate(Vector3 eulers)
        {
            localRotation = localRotation * Quaternion.Euler(eulers);
        }

        /// <summary>
        /// The descendant at a path of child names joined by '/', whether active or not.
        /// </summary>
        public Transform Find(string path)
        {
            Transform current = this;
            foreach (string part in path.Split('/'))
            {
                if (part.Length == 0)
                {
                    continue;
                }
                Transform next = null;
                foreach (Transform child in current.children)
                {
                    if (child.name == part && !child.destroyed)
                    {
                        next = child;
                        break;
                    }
                }
                if (next == null)
                {
                    return null;
                }
                current = next;
            }
            return current;
        }

        /// <summary>
        /// Puts this transform where old stood: same values, parent and children.
        /// </summary>
        internal void TakePlaceOf(Transform old)
        {
            localPosition = old.localPosition;
            localRotation = old.localRotation;
            localScale = old.localScale;
            m_Parent = old.m_Parent;
            if (m_Parent != null)
            {
                m_Parent.children[m_Parent.children.IndexOf(old)] = this;
            }
            children = old.children;
            foreach (Transform child in children)
            {
                child.m_Parent = this;
            }
        }

        public IEnumerator GetEnumerator()
        {
            return new List<Transform>(children).GetEnumerator();
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        /// <summary>
        /// These fields are not tied to localPosition here, unlike Unity, where setting
        /// anchoredPosition moves the transform.
        /// </summary>
        public Vector2 anchoredPosition;
    }
}
