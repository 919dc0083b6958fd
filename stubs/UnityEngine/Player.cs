// Stand-in for the Unity engine: the player's loop. Unity's player loads scenes and runs frames;
// here the host drives it: it registers scene builders and prefabs, and runs one frame a call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Player
    {
        private static readonly List<GameObject> _objects = new List<GameObject>();
        private static readonly Dictionary<string, Action> _scenes = new Dictionary<string, Action>();
        private static readonly Dictionary<string, Object> _resources = new Dictionary<string, Object>();
        private static readonly List<KeyValuePair<Object, float>> _toDestroy = new List<KeyValuePair<Object, float>>();
        private static readonly List<Component> _deferred = new List<Component>();
        private static readonly List<AsyncOperation> _loads = new List<AsyncOperation>();
        private static readonly Dictionary<string, MethodInfo> _messages = new Dictionary<string, MethodInfo>();
        private static int _buildDepth;
        private static bool _buildingAsset;

        /// <summary>The number of frames run so far.</summary>
        public static int FrameCount { get; private set; }

        /// <summary>When set, an exception thrown by a script is thrown on to the host after it is logged.</summary>
        public static bool RethrowExceptions { get; set; }

        /// <summary>The name of the scene loaded last.</summary>
        public static string ActiveScene { get; private set; } = string.Empty;

        #region Host
        /// <summary>Registers the code that builds a scene's objects, as the scene file would.</summary>
        public static void RegisterScene(string sceneName, Action build) { _scenes[sceneName] = build; }

        /// <summary>Registers an asset that Resources.Load finds under path; it lives outside every scene.</summary>
        public static void RegisterResource(string path, Func<Object> build)
        {
            bool wasBuildingAsset = _buildingAsset;
            _buildingAsset = true;
            try {
                Object asset = null;
                Build(() => asset = build());
                _resources[path] = asset;
            } finally {
                _buildingAsset = wasBuildingAsset;
            }
        }

        internal static Object FindResource(string path)
        {
            return _resources.TryGetValue(path, out Object asset) && asset ? asset : null;
        }

        /// <summary>Loads a scene at once, as the player does with its first scene.</summary>
        public static void LoadScene(string sceneName)
        {
            foreach (GameObject go in _objects.ToArray()) {
                if (go && go.transform.parent == null && !go._keptOnLoad) {
                    DestroyNow(go);
                }
            }
            _toDestroy.RemoveAll(d => !d.Key);
            ActiveScene = sceneName;
            // A name with no builder still clears the scene and loads nothing, while Unity logs an
            // error for a scene it cannot load and keeps the current one.
            if (_scenes.TryGetValue(sceneName, out Action build)) {
                Build(build);
            } else {
                Debug.LogWarning("Scene '" + sceneName + "' has no builder: it loads empty.");
            }
        }

        /// <summary>Runs one frame of deltaTime seconds.</summary>
        public static void Frame(float deltaTime = 1f / 60f)
        {
            FrameCount++;
            Time.Advance(deltaTime);
            Input.BeginFrame();
            StartPending();
            // Triggers are checked exactly once per frame, while Unity runs physics on a fixed
            // timestep, which can step zero or several times in one frame.
            Physics.SendTriggers();
            // Only Update is sent, while Unity also calls FixedUpdate on its fixed timestep and
            // LateUpdate after Update.
            foreach (MonoBehaviour script in Live<MonoBehaviour>()) {
                if (script._started && script && script.isActiveAndEnabled) {
                    SendMessageTo(script, "Update");
                }
            }
            foreach (MonoBehaviour script in Live<MonoBehaviour>(true)) {
                RunInvokes(script);
                foreach (Coroutine coroutine in script._coroutines.ToArray()) {
                    coroutine.Resume();
                    if (coroutine._done) {
                        script._coroutines.Remove(coroutine);
                    }
                }
            }
            foreach (Component component in Live<Component>()) {
                component.EngineUpdate(deltaTime);
            }
            foreach (AsyncOperation load in _loads.ToArray()) {
                if (load.progress < 0.9f) {
                    load.progress = 0.9f;
                } else if (load.allowSceneActivation) {
                    _loads.Remove(load);
                    LoadScene(load._sceneName);
                    load.Complete();
                }
            }
            foreach (KeyValuePair<Object, float> pending in _toDestroy.ToArray()) {
                if (pending.Value <= Time.time) {
                    _toDestroy.Remove(pending);
                    DestroyNow(pending.Key);
                }
            }
            Input.EndFrame();
        }

        /// <summary>Quits: OnApplicationQuit to every script, then every object is destroyed.</summary>
        public static void Quit()
        {
            foreach (MonoBehaviour script in Live<MonoBehaviour>(true)) {
                SendMessageTo(script, "OnApplicationQuit");
            }
            foreach (GameObject go in _objects.ToArray()) {
                if (go && go.transform.parent == null) {
                    DestroyNow(go);
                }
            }
        }

        /// <summary>Quits and clears the loop, the scenes, the assets, the clock and the input.</summary>
        public static void Reset()
        {
            Quit();
            _objects.Clear();
            _toDestroy.Clear();
            _deferred.Clear();
            _loads.Clear();
            _scenes.Clear();
            _resources.Clear();
            ActiveScene = string.Empty;
            FrameCount = 0;
            Time.Reset();
            Input.Reset();
        }
        #endregion Host

        #region Objects
        internal static void Register(GameObject go)
        {
            if (_buildingAsset) {
                go._isAsset = true;
            } else {
                _objects.Add(go);
            }
        }

        internal static IEnumerable<GameObject> LiveObjects()
        {
            return _objects.Where(go => go).ToArray();
        }

        internal static IEnumerable<Object> FindLive(Type type)
        {
            foreach (GameObject go in LiveObjects()) {
                if (!go.activeInHierarchy) {
                    continue;
                }
                if (type.IsInstanceOfType(go)) {
                    yield return go;
                }
                foreach (Component component in go._components.ToArray()) {
                    if (component && type.IsInstanceOfType(component)) {
                        yield return component;
                    }
                }
            }
        }

        /// <summary>The components of type T on active objects, awake, and enabled unless disabled ones are asked for.</summary>
        private static List<T> Live<T>(bool includeDisabled = false) where T : Component
        {
            List<T> list = new List<T>();
            foreach (GameObject go in LiveObjects()) {
                if (!go.activeInHierarchy) {
                    continue;
                }
                foreach (Component component in go._components) {
                    if (component is T t && t && t._awoken && (includeDisabled || !(t is Behaviour b) || b.enabled)) {
                        list.Add(t);
                    }
                }
            }
            return list;
        }

        /// <summary>Builds objects whose Awake waits until all of them and their links are made, as a scene load does.</summary>
        internal static void Build(Action build)
        {
            _buildDepth++;
            try {
                build();
            } finally {
                _buildDepth--;
            }
            if (_buildDepth == 0) {
                Component[] deferred = _deferred.ToArray();
                _deferred.Clear();
                foreach (Component component in deferred) {
                    if (component && !component._awoken && component.gameObject.activeInHierarchy) {
                        Awaken(component);
                    }
                }
            }
        }

        internal static void Added(Component component)
        {
            if (component.gameObject._isAsset) {
                return;
            }
            if (_buildDepth > 0) {
                _deferred.Add(component);
            } else if (component.gameObject.activeInHierarchy) {
                Awaken(component);
            }
        }

        private static void Awaken(Component component)
        {
            component._awoken = true;
            SendMessageTo(component, "Awake");
            if (component && component is Behaviour behaviour && behaviour.enabled && component.gameObject.activeInHierarchy) {
                SendMessageTo(component, "OnEnable");
            }
        }

        /// <summary>Sends OnEnable (with Awake the first time) or OnDisable through the part of the hierarchy that changed.</summary>
        internal static void ActivationChanged(GameObject go, bool nowActive)
        {
            if (go._isAsset) {
                return;
            }
            foreach (Component component in go._components.ToArray()) {
                if (!component || (nowActive && !go.activeInHierarchy)) {
                    continue;
                }
                if (!component._awoken) {
                    if (nowActive && !_deferred.Contains(component)) {
                        Awaken(component);
                    }
                } else if (component is Behaviour behaviour && behaviour.enabled) {
                    SendMessageTo(component, nowActive ? "OnEnable" : "OnDisable");
                }
                if (!nowActive && component is MonoBehaviour script) {
                    script.StopAllCoroutines();
                }
            }
            foreach (Transform child in go.transform) {
                if (child.gameObject._activeSelf) {
                    ActivationChanged(child.gameObject, nowActive);
                }
            }
        }

        private static void StartPending()
        {
            List<MonoBehaviour> pending;
            while ((pending = Live<MonoBehaviour>().Where(s => !s._started).ToList()).Count > 0) {
                foreach (MonoBehaviour script in pending) {
                    if (script && !script._started) {
                        script._started = true;
                        SendMessageTo(script, "Start");
                    }
                }
            }
        }

        private static void RunInvokes(MonoBehaviour script)
        {
            foreach (KeyValuePair<string, float> call in script._invokes.ToArray()) {
                if (call.Value <= Time.time && script._invokes.Remove(call) && script) {
                    SendMessageTo(script, call.Key);
                }
            }
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            _toDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        internal static void DestroyNow(Object obj)
        {
            if (!obj) {
                return;
            }
            if (obj is GameObject go) {
                foreach (Transform child in go.transform) {
                    DestroyNow(child.gameObject);
                }
                foreach (Component component in go._components.ToArray()) {
                    DestroyComponent(component);
                }
                go.transform.SetParent(null, false);
                _objects.Remove(go);
                go.transform._destroyed = true;
            } else if (obj is Component component && !(component is Transform)) {
                DestroyComponent(component);
                component.gameObject._components.Remove(component);
            }
            obj._destroyed = true;
        }

        private static void DestroyComponent(Component component)
        {
            if (component is Transform || !component) {
                return;
            }
            if (component._awoken) {
                if (component is Behaviour behaviour && behaviour.enabled && component.gameObject.activeInHierarchy) {
                    SendMessageTo(component, "OnDisable");
                }
                SendMessageTo(component, "OnDestroy");
            }
            if (component is MonoBehaviour script) {
                script.StopAllCoroutines();
                script._invokes.Clear();
            }
            component._destroyed = true;
        }
        #endregion Objects

        #region Scenes
        internal static AsyncOperation LoadSceneAsync(string sceneName)
        {
            AsyncOperation load = new AsyncOperation(sceneName);
            _loads.Add(load);
            return load;
        }
        #endregion Scenes

        #region Messages
        /// <summary>Calls the method of that name, public or private, that the script's class or its bases declare.</summary>
        internal static void SendMessageTo(Component target, string methodName, params object[] args)
        {
            MethodInfo method = FindMessage(target.GetType(), methodName, args.Length);
            if (method == null) {
                return;
            }
            try {
                // A message method that returns IEnumerator is only called here, which runs none
                // of an iterator's body, while Unity runs such a Start as a coroutine.
                method.Invoke(target, args);
            } catch (TargetInvocationException e) {
                Debug.LogException(e.InnerException);
                if (RethrowExceptions) {
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
            }
        }

        private static MethodInfo FindMessage(Type type, string methodName, int argCount)
        {
            string key = type.FullName + ":" + methodName + ":" + argCount;
            if (_messages.TryGetValue(key, out MethodInfo cached)) {
                return cached;
            }
            MethodInfo found = null;
            for (Type t = type; t != null && found == null; t = t.BaseType) {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == argCount);
            }
            _messages[key] = found;
            return found;
        }
        #endregion Messages
    }
}
