// Stand-in for the Unity engine: Object, with Unity's null rules, copies, searches and destruction.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    [Flags]
    public enum HideFlags
    {
        None = 0,
        NotEditable = 8
    }

    /// <summary>
    /// Base of everything the engine owns. A destroyed object compares equal to null and is false.
    /// </summary>
    public class Object
    {
        private static int _nextId;
        private readonly int _id = ++_nextId;
        private string _name = string.Empty;

        internal bool _destroyed;

        public virtual string name { get { return _name; } set { _name = value; } }

        public HideFlags hideFlags { get; set; }

        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        public override bool Equals(object other) { return other is Object o ? this == o : other == null && !this; }

        public override int GetHashCode() { return _id; }

        public static implicit operator bool(Object obj) { return !ReferenceEquals(obj, null) && !obj._destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = !a, bNull = !b;
            if (aNull || bNull) {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        /// <summary>Destroys the object at the end of the frame, or after t seconds.</summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            if (obj) {
                Player.ScheduleDestroy(obj, t);
            }
        }

        public static void DestroyImmediate(Object obj)
        {
            if (obj) {
                Player.DestroyNow(obj);
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            // A child here marks its root as kept, while Unity applies DontDestroyOnLoad only to
            // root objects and logs a warning for any other.
            if (go) {
                go.transform.root.gameObject._keptOnLoad = true;
            }
        }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

        public static Object FindObjectOfType(Type type)
        {
            foreach (Object found in Player.FindLive(type)) {
                return found;
            }
            return null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> list = new List<T>();
            foreach (Object found in Player.FindLive(typeof(T))) {
                list.Add((T)found);
            }
            return list.ToArray();
        }

        /// <summary>
        /// Copies the object with its children, components and their serialized fields. References
        /// that point inside the copied hierarchy point at the copies.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Instantiate((Object)original);
        }

        public static Object Instantiate(Object original)
        {
            if (!original) {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null) {
                Object clone = (Object)Activator.CreateInstance(original.GetType(), true);
                CopyFields(original, clone, new Dictionary<object, object>());
                clone.name = original.name + "(Clone)";
                return clone;
            }
            Dictionary<object, object> map = new Dictionary<object, object>();
            GameObject copy = null;
            Player.Build(() => {
                copy = CopyHierarchy(source, null, map);
                foreach (KeyValuePair<object, object> pair in new List<KeyValuePair<object, object>>(map)) {
                    if (pair.Key is Component from) {
                        CopyFields(from, pair.Value, map);
                    }
                }
            });
            copy.name = source.name + "(Clone)";
            return original is GameObject ? copy : (Object)map[original];
        }

        private static GameObject CopyHierarchy(GameObject source, Transform parent, Dictionary<object, object> map)
        {
            GameObject copy = new GameObject(source.name);
            map[source] = copy;
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy._activeSelf = source._activeSelf;
            if (source.transform is RectTransform && !(copy.transform is RectTransform)) {
                copy.AddComponent<RectTransform>();
            }
            map[source.transform] = copy.transform;
            foreach (Component component in source._components) {
                if (!(component is Transform)) {
                    map[component] = copy.AddComponent(component.GetType());
                }
            }
            if (parent != null) {
                copy.transform.SetParent(parent, false);
            }
            foreach (Transform child in source.transform) {
                CopyHierarchy(child.gameObject, copy.transform, map);
            }
            return copy;
        }

        /// <summary>Copies the fields that the engine serializes: public ones and [SerializeField] ones.</summary>
        internal static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            for (Type type = from.GetType(); type != null && type != typeof(Object); type = type.BaseType) {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
                    bool serialized = (field.IsPublic && (field.Attributes & FieldAttributes.NotSerialized) == 0) || field.IsDefined(typeof(SerializeField), true);
                    if (serialized && !field.IsInitOnly && IsSerializable(field.FieldType)) {
                        field.SetValue(to, CopyValue(field.GetValue(from), map));
                    }
                }
            }
        }

        private static bool IsSerializable(Type type)
        {
            // An array of arrays, or a list of lists, passes here, while Unity's serializer does
            // not serialize nested arrays or lists.
            if (type.IsArray) {
                return IsSerializable(type.GetElementType());
            }
            // Dictionary fields pass here and are copied, while Unity's serializer skips
            // Dictionary fields and does not copy them.
            if (type.IsGenericType && (type.GetGenericTypeDefinition() == typeof(List<>) || type.GetGenericTypeDefinition() == typeof(Dictionary<,>))) {
                return Array.TrueForAll(type.GetGenericArguments(), IsSerializable);
            }
            // Any struct counts here, while Unity serializes a user-defined struct only when it is
            // marked Serializable.
            return type.IsValueType || type == typeof(string) || typeof(Object).IsAssignableFrom(type)
                || ((type.Attributes & TypeAttributes.Serializable) != 0 && !typeof(Delegate).IsAssignableFrom(type));
        }

        private static object CopyValue(object value, Dictionary<object, object> map)
        {
            // A null reference to a plain class stays null here, while Unity's serializer has no
            // null for such fields and fills them with a new instance.
            if (value == null || value is string || value.GetType().IsPrimitive || value.GetType().IsEnum) {
                return value;
            }
            if (map.TryGetValue(value, out object mapped)) {
                return mapped;
            }
            if (value is Object) {
                return value;
            }
            Type type = value.GetType();
            if (type.IsArray) {
                Array source = (Array)value;
                Array array = Array.CreateInstance(type.GetElementType(), source.Length);
                for (int i = 0; i < source.Length; i++) {
                    array.SetValue(CopyValue(source.GetValue(i), map), i);
                }
                return array;
            }
            if (value is IDictionary dictionary) {
                IDictionary copied = (IDictionary)Activator.CreateInstance(type);
                foreach (DictionaryEntry entry in dictionary) {
                    copied[entry.Key] = CopyValue(entry.Value, map);
                }
                return copied;
            }
            if (value is IList list) {
                IList copy = (IList)Activator.CreateInstance(type);
                foreach (object item in list) {
                    copy.Add(CopyValue(item, map));
                }
                return copy;
            }
            // The copy keeps the value's runtime type, while Unity, without SerializeReference,
            // stores a plain class by the field's declared type and so drops a derived type.
            object result = type.IsValueType ? value : Activator.CreateInstance(type, true);
            CopyFields(value, result, map);
            return result;
        }
    }

    /// <summary>An engine object that lives outside the scene.</summary>
    public class ScriptableObject : Object
    {
        public static ScriptableObject CreateInstance(Type type)
        {
            return (ScriptableObject)Activator.CreateInstance(type, true);
        }
    }
}
