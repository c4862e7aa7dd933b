// Stand-in for the Unity engine: the copy that Instantiate makes, with the serialized fields copied and
// references inside the copied hierarchy pointed at the copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    static class Cloner
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static Object Clone(Object original, Transform parent, bool setPose, Vector3 position, Quaternion rotation)
        {
            if (original is GameObject go)
            {
                return CloneGameObject(go, parent, setPose, position, rotation);
            }
            if (original is Component component)
            {
                GameObject copy = CloneGameObject(component.gameObject, parent, setPose, position, rotation);
                int index = component.gameObject.components.IndexOf(component);
                return copy.components[index];
            }
            Object asset = original.CloneAsset();
            asset.name = original.name + "(Clone)";
            return asset;
        }

        static GameObject CloneGameObject(GameObject original, Transform parent, bool setPose, Vector3 position, Quaternion rotation)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceComparer.Instance);
            List<Component[]> pairs = new List<Component[]>();
            GameObject root = CopyTree(original.transform, null, map, pairs);
            foreach (Component[] pair in pairs)
            {
                CopyFields(pair[0], pair[1], pair[0].GetType(), false, map);
            }
            root.name = original.name + "(Clone)";
            Transform t = root.transform;
            if (parent != null)
            {
                t.parentTransform = parent;
                parent.children.Add(t);
            }
            if (setPose)
            {
                t.position = position;
                t.rotation = rotation;
            }
            foreach (Component[] pair in pairs)
            {
                SceneHost.AddComponent(pair[1]);
            }
            SceneHost.Refresh(root);
            return root;
        }

        static GameObject CopyTree(Transform source, Transform parent, Dictionary<Object, Object> map, List<Component[]> pairs)
        {
            GameObject src = source.gameObject;
            GameObject copy = new GameObject(src.name, source.GetType());
            copy.SetActiveSilently(src.activeSelf);
            copy.tag = src.tag;
            copy.layer = src.layer;
            map[src] = copy;
            Transform t = copy.transform;
            t.localPos = source.localPos;
            t.localRot = source.localRot;
            t.localScl = source.localScl;
            if (parent != null)
            {
                t.parentTransform = parent;
                parent.children.Add(t);
            }
            map[source] = t;
            pairs.Add(new Component[] { source, t });
            foreach (Component c in src.components)
            {
                if (c is Transform)
                {
                    continue;
                }
                Component cc = (Component)Activator.CreateInstance(c.GetType());
                cc.gameObject = copy;
                copy.components.Add(cc);
                map[c] = cc;
                pairs.Add(new Component[] { c, cc });
            }
            foreach (Transform child in source.children)
            {
                CopyTree(child, t, map, pairs);
            }
            return copy;
        }

        static bool IsEngineType(Type type)
        {
            return type.Namespace != null && type.Namespace.StartsWith("UnityEngine");
        }

        /// <summary>
        /// Copies the fields the engine would serialize, from the most derived type down to Component:
        /// all but [NonSerialized] ones for engine types, public and [SerializeField] ones for the game's.
        /// </summary>
        static void CopyFields(object source, object target, Type type, bool engine, Dictionary<Object, Object> map)
        {
            for (Type t = type; t != null && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                bool all = engine || IsEngineType(t);
                foreach (FieldInfo f in t.GetFields(Fields))
                {
                    if (f.IsLiteral || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false))
                    {
                        continue;
                    }
                    if (!all && !f.IsPublic && !f.IsDefined(typeof(SerializeField), false))
                    {
                        continue;
                    }
                    if (TryCopy(f.GetValue(source), f.FieldType, all, map, out object value))
                    {
                        f.SetValue(target, value);
                    }
                }
            }
        }

        static bool TryCopy(object value, Type type, bool engine, Dictionary<Object, Object> map, out object result)
        {
            result = value;
            if (typeof(Delegate).IsAssignableFrom(type))
            {
                return false;
            }
            if (value == null)
            {
                // Null is kept as null here, while Unity's serializer gives the clone an empty
                // string, array or list, or a new instance of a [Serializable] class.
                return type.IsArray || type.IsClass && !type.IsInterface && !IsDictionary(type);
            }
            // A Unity object held in a field of interface or object type is copied here too, while
            // Unity does not serialize such fields, so its clone keeps what the new instance
            // holds.
            if (value is Object obj)
            {
                result = map.TryGetValue(obj, out Object mapped) ? mapped : obj;
                return true;
            }
            // Every value type is copied whole here, including structs without [Serializable];
            // Unity serializes only its own structs and [Serializable] ones, so other struct
            // fields of its clone stay as the new instance set them.
            if (type.IsPrimitive || type.IsEnum || value is string || type.IsValueType)
            {
                return true;
            }
            if (type.IsArray)
            {
                Array array = (Array)value;
                Type element = type.GetElementType();
                Array copy = Array.CreateInstance(element, array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    if (TryCopy(array.GetValue(i), element, engine, map, out object item))
                    {
                        copy.SetValue(item, i);
                    }
                }
                result = copy;
                return true;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                Type element = type.GetGenericArguments()[0];
                IList copy = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)value)
                {
                    copy.Add(TryCopy(item, element, engine, map, out object copied) ? copied : null);
                }
                result = copy;
                return true;
            }
            if (type.IsClass && !IsDictionary(type) && (type.IsDefined(typeof(SerializableAttribute), false) || engine && IsEngineType(type)))
            {
                Type actual = value.GetType();
                object copy = actual.GetConstructor(Type.EmptyTypes) != null
                    ? Activator.CreateInstance(actual)
                    : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(actual);
                CopyFields(value, copy, actual, engine || IsEngineType(actual), map);
                result = copy;
                return true;
            }
            return false;
        }

        static bool IsDictionary(Type type)
        {
            return typeof(IDictionary).IsAssignableFrom(type);
        }

        sealed class ReferenceComparer : IEqualityComparer<Object>
        {
            internal static readonly ReferenceComparer Instance = new ReferenceComparer();

            public bool Equals(Object a, Object b)
            {
                return ReferenceEquals(a, b);
            }

            public int GetHashCode(Object o)
            {
                return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(o);
            }
        }
    }
}
