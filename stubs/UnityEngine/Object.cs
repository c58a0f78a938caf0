/*
 * Stand-in for Unity's Object, the base of every object, component and asset. As in Unity, a
 * destroyed object compares equal to null and is false in a condition. Instantiate builds a new
 * copy of a prefab loaded from Resources.
 */
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string m_Name;
        internal bool destroyed;

        public virtual string name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public static implicit operator bool(Object obj)
        {
            return !ReferenceEquals(obj, null) && !obj.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aLive = a;
            bool bLive = b;
            if (!aLive || !bLive)
            {
                return aLive == bLive;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return ReferenceEquals(this, other); }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
        public override string ToString() { return name; }

        public static void Destroy(Object obj)
        {
            GameObject go = obj as GameObject;
            if (go == null)
            {
                obj.destroyed = true;
                return;
            }
            foreach (Transform child in go.transform)
            {
                Destroy(child.gameObject);
            }
            go.transform.parent = null;
            foreach (Component component in go.components)
            {
                component.destroyed = true;
            }
            go.destroyed = true;
        }

        /// <summary>
        /// There is only one scene here, so every object already lives for the whole run.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }

        /// <summary>
        /// Builds a new copy of the prefab that original belongs to, named "name(Clone)", and gives
        /// the copy's component of original's type (or the copy itself for a GameObject).
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(object)original).gameObject;
            if (source.prefab == null)
            {
                throw new System.NotSupportedException("Only prefabs loaded from Resources can be instantiated here: " + source.name);
            }
            GameObject copy = source.prefab.Build(source.name + "(Clone)", true);
            if (original is GameObject)
            {
                return (T)(object)copy;
            }
            return (T)(object)copy.GetComponent(original.GetType());
        }
    }
}
