// Stand-in for the Unity engine: GameObject, a named holder of components in the transform hierarchy.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal Transform transformComponent;
        bool active = true;
        /// <summary> Set on the root of a prefab: an asset outside the scene. </summary>
        internal bool isAsset;

        /// <summary>
        /// Any string is accepted as a tag in this stub, while Unity throws when the tag is not
        /// defined in its tag manager.
        /// </summary>
        public string tag = "Untagged";
        /// <summary>
        /// Any int is accepted as a layer in this stub, while Unity rejects values outside 0 to 31.
        /// </summary>
        public int layer;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, typeof(Transform))
        {
        }

        internal GameObject(string name, Type transformType)
        {
            this.name = name;
            transformComponent = (Transform)Activator.CreateInstance(transformType);
            transformComponent.gameObject = this;
            components.Add(transformComponent);
            SceneHost.Register(this);
        }

        public Transform transform
        {
            get { return transformComponent; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get
            {
                Transform t = transformComponent;
                while (t != null)
                {
                    if (!t.gameObject.active)
                    {
                        return false;
                    }
                    t = t.parent;
                }
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (active != value)
            {
                active = value;
                SceneHost.Refresh(this);
            }
        }

        internal void SetActiveSilently(bool value)
        {
            active = value;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>
        /// DisallowMultipleComponent is not checked in this stub, so a second copy is always added,
        /// while Unity refuses it and returns null.
        /// </summary>
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (required.type != null && GetComponent(required.type) == null)
                {
                    AddComponent(required.type);
                }
            }
            if (typeof(Transform).IsAssignableFrom(type))
            {
                return ReplaceTransform(type);
            }
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            SceneHost.AddComponent(c);
            SceneHost.Refresh(this);
            return c;
        }

        /// <summary> Turns the transform into a RectTransform, keeping its pose and its place in the hierarchy. </summary>
        Transform ReplaceTransform(Type type)
        {
            Transform old = transformComponent;
            if (old.GetType() == type)
            {
                return old;
            }
            Transform t = (Transform)Activator.CreateInstance(type);
            t.gameObject = this;
            t.CopyFrom(old);
            components[components.IndexOf(old)] = t;
            transformComponent = t;
            return t;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
            {
                if (type.IsInstanceOfType(c))
                {
                    return c;
                }
            }
            return null;
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentInChildren<T>(false);
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            T[] all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> result = new List<T>();
            if (includeInactive || activeInHierarchy)
            {
                Collect(transformComponent, includeInactive, result);
            }
            return result.ToArray();
        }

        static void Collect<T>(Transform t, bool includeInactive, List<T> result)
        {
            foreach (Component c in t.gameObject.components)
            {
                if (c is T found)
                {
                    result.Add(found);
                }
            }
            foreach (Transform child in t.children)
            {
                if (includeInactive || child.gameObject.activeSelf)
                {
                    Collect(child, includeInactive, result);
                }
            }
        }

        public T GetComponentInParent<T>(bool includeInactive)
        {
            for (Transform t = transformComponent; t != null; t = t.parent)
            {
                if (includeInactive || t.gameObject.activeInHierarchy)
                {
                    T found = t.gameObject.GetComponent<T>();
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            return default(T);
        }
    }
}
