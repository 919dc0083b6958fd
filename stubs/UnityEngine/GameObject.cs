// Stand-in for the Unity engine: GameObject, the holder of components in a scene.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> _components = new List<Component>();
        internal bool _activeSelf = true;
        internal bool _keptOnLoad;
        internal bool _isAsset;
        private Transform _transform;

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            _transform = new Transform();
            Attach(_transform);
            Player.Register(this);
            foreach (Type type in components) {
                AddComponent(type);
            }
        }

        public string tag { get; set; } = "Untagged";

        public int layer { get; set; }

        public Transform transform { get { return _transform; } }

        public bool activeSelf { get { return _activeSelf; } }

        public bool activeInHierarchy
        {
            get {
                for (Transform t = _transform; t != null; t = t.parent) {
                    if (!t.gameObject._activeSelf) {
                        return false;
                    }
                }
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (value == _activeSelf) {
                return;
            }
            bool wasActive = activeInHierarchy;
            _activeSelf = value;
            if (wasActive != activeInHierarchy) {
                Player.ActivationChanged(this, !wasActive);
            }
        }

        private void Attach(Component component)
        {
            component._gameObject = this;
            _components.Add(component);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(Transform)) {
                return _transform;
            }
            // Components named in a RequireComponent attribute are not added here, unlike Unity,
            // which adds them along with the new component.
            Component component = (Component)Activator.CreateInstance(componentType, true);
            if (component is RectTransform rect) {
                if (_transform is RectTransform existing) {
                    return existing;
                }
                _transform.MoveTo(rect);
                _components[_components.IndexOf(_transform)] = rect;
                rect._gameObject = this;
                _transform = rect;
                return rect;
            }
            Attach(component);
            Player.Added(component);
            return component;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            foreach (Component c in _components) {
                if (!c._destroyed && type.IsInstanceOfType(c)) {
                    return c;
                }
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            foreach (Component c in _components) {
                if (!c._destroyed && c is T t) {
                    list.Add(t);
                }
            }
            return list.ToArray();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            T[] found = GetComponentsInChildren<T>(includeInactive);
            return found.Length > 0 ? found[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> list = new List<T>();
            Collect(this, includeInactive, list);
            return list.ToArray();
        }

        private static void Collect<T>(GameObject go, bool includeInactive, List<T> list)
        {
            if (!includeInactive && !go.activeInHierarchy) {
                return;
            }
            list.AddRange(go.GetComponents<T>());
            foreach (Transform child in go._transform) {
                Collect(child.gameObject, includeInactive, list);
            }
        }

        public T GetComponentInParent<T>()
        {
            // This stub searches inactive parents too, while Unity's GetComponentInParent by
            // default returns only components on active objects.
            for (Transform t = _transform; t != null; t = t.parent) {
                T found = t.gameObject.GetComponent<T>();
                if (found != null && !found.Equals(null)) {
                    return found;
                }
            }
            return default(T);
        }

        /// <summary>Finds an active object by name, or by a path of names from a root.</summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in Player.LiveObjects()) {
                if (go.activeInHierarchy && (go.name == name || Path(go) == name.TrimStart('/'))) {
                    return go;
                }
            }
            return null;
        }

        private static string Path(GameObject go)
        {
            Transform parent = go._transform.parent;
            return parent == null ? go.name : Path(parent.gameObject) + "/" + go.name;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            GameObject[] found = FindGameObjectsWithTag(tag);
            return found.Length > 0 ? found[0] : null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that is not defined gives an empty array in this stub, unlike Unity, which
            // throws a UnityException.
            List<GameObject> list = new List<GameObject>();
            foreach (GameObject go in Player.LiveObjects()) {
                if (go.activeInHierarchy && go.tag == tag) {
                    list.Add(go);
                }
            }
            return list.ToArray();
        }
    }
}
