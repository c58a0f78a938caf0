/*
 * Stand-in for Unity's GameObject and Component: a named, tagged object in the one scene, with a
 * Transform and its other components. Objects that a prefab asset holds are kept out of the scene
 * until Instantiate copies them in.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal readonly bool inScene;
        internal Prefab prefab;
        bool m_Active = true;

        public string tag = "Untagged";

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            this.inScene = inScene;
            Attach(new Transform());
        }

        public Transform transform { get; private set; }

        public bool activeSelf { get { return m_Active; } }

        public bool activeInHierarchy
        {
            get { return m_Active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            m_Active = value;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>
        /// Adding a RectTransform puts it in the place of the object's Transform, as in Unity.
        /// </summary>
        public Component AddComponent(Type componentType)
        {
            Component component = (Component)Activator.CreateInstance(componentType, true);
            if (component is RectTransform)
            {
                Transform old = transform;
                components.Remove(old);
                ((RectTransform)component).TakePlaceOf(old);
            }
            Attach(component);
            return component;
        }

        void Attach(Component component)
        {
            component.gameObject = this;
            if (component is Transform)
            {
                transform = (Transform)component;
                components.Insert(0, component);
            }
            else
            {
                components.Add(component);
            }
            if (inScene)
            {
                Engine.Register(component);
            }
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            foreach (Component component in components)
            {
                if (type.IsInstanceOfType(component) && !component.destroyed)
                {
                    return component;
                }
            }
            return null;
        }

        /// <summary>
        /// Calls the method of that name on every script of this object.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            Engine.Send(this, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public string tag
        {
            get { return gameObject.tag; }
            set { gameObject.tag = value; }
        }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        /// <summary>
        /// The components of type T on this object and its descendants, skipping inactive ones.
        /// </summary>
        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            Collect(transform, found);
            return found.ToArray();
        }

        static void Collect<T>(Transform t, List<T> found)
        {
            if (!t.gameObject.activeInHierarchy)
            {
                return;
            }
            foreach (Component component in t.gameObject.components)
            {
                if (component is T && !component.destroyed)
                {
                    found.Add((T)(object)component);
                }
            }
            foreach (Transform child in t)
            {
                Collect(child, found);
            }
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }
}
