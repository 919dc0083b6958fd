// Stand-in for the Unity engine: components, behaviours, scripts, Invoke and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject _gameObject;
        internal bool _awoken;

        public GameObject gameObject { get { return _gameObject; } }

        public Transform transform { get { return _gameObject.transform; } }

        public override string name { get { return _gameObject.name; } set { _gameObject.name = value; } }

        public string tag { get { return _gameObject.tag; } set { _gameObject.tag = value; } }

        public bool CompareTag(string value) { return _gameObject.tag == value; }

        public T GetComponent<T>() { return _gameObject.GetComponent<T>(); }

        public Component GetComponent(Type type) { return _gameObject.GetComponent(type); }

        public T[] GetComponents<T>() { return _gameObject.GetComponents<T>(); }

        public T GetComponentInChildren<T>(bool includeInactive = false) { return _gameObject.GetComponentInChildren<T>(includeInactive); }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return _gameObject.GetComponentsInChildren<T>(includeInactive); }

        public T GetComponentInParent<T>() { return _gameObject.GetComponentInParent<T>(); }

        /// <summary>Advances the engine's own per-frame work (animation, particles).</summary>
        internal virtual void EngineUpdate(float deltaTime) { }
    }

    public class Behaviour : Component
    {
        [SerializeField]
        private bool _enabled = true;

        public bool enabled
        {
            get { return _enabled; }
            set {
                if (value == _enabled) {
                    return;
                }
                _enabled = value;
                if (_awoken && _gameObject.activeInHierarchy) {
                    Player.SendMessageTo(this, value ? "OnEnable" : "OnDisable");
                }
            }
        }

        public bool isActiveAndEnabled { get { return _enabled && _gameObject.activeInHierarchy; } }
    }

    public class YieldInstruction { }

    /// <summary>A coroutine waits while keepWaiting is true.</summary>
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current { get { return null; } }

        public bool MoveNext() { return keepWaiting; }

        public void Reset() { }
    }

    /// <summary>A running coroutine: a stack of enumerators resumed by the frame loop.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour _owner;
        internal readonly Stack<IEnumerator> _stack = new Stack<IEnumerator>();
        internal object _waitingOn;
        internal bool _done;
        private readonly int _startFrame = Player.FrameCount;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            _owner = owner;
            _stack.Push(routine);
        }

        /// <summary>Runs the coroutine up to its next yield whose wait is not over yet.</summary>
        internal void Step()
        {
            while (!_done && _owner) {
                if (!Ready()) {
                    return;
                }
                _waitingOn = null;
                IEnumerator top = _stack.Peek();
                if (!top.MoveNext()) {
                    _stack.Pop();
                    if (_stack.Count == 0) {
                        _done = true;
                    }
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator nested && !(current is CustomYieldInstruction)) {
                    _stack.Push(nested);
                    continue;
                }
                _waitingOn = current ?? this;
                return;
            }
        }

        private bool Ready()
        {
            switch (_waitingOn) {
                case null: return true;
                case Coroutine other when other != this: return other._done;
                case AsyncOperation op: return op.isDone;
                case CustomYieldInstruction custom: return !custom.keepWaiting;
                // Any other yielded value, such as 0 or an object that is not a coroutine, an
                // AsyncOperation or a CustomYieldInstruction, leaves this stub's coroutine waiting
                // for good, whereas Unity resumes such a coroutine on the next frame.
                default: return false;
            }
        }

        /// <summary>Called once a frame: a plain yield waits exactly one frame.</summary>
        internal void Resume()
        {
            if (_startFrame == Player.FrameCount) {
                return;
            }
            if (_waitingOn == this) {
                _waitingOn = null;
            }
            Step();
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal readonly List<Coroutine> _coroutines = new List<Coroutine>();
        internal readonly List<KeyValuePair<string, float>> _invokes = new List<KeyValuePair<string, float>>();
        internal bool _started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!_gameObject.activeInHierarchy) {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine coroutine = new Coroutine(this, routine);
            _coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        public void StopCoroutine(Coroutine routine)
        {
            routine._done = true;
            _coroutines.Remove(routine);
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine coroutine in _coroutines) {
                coroutine._done = true;
            }
            _coroutines.Clear();
        }

        /// <summary>Calls the method with that name after time seconds.</summary>
        public void Invoke(string methodName, float time)
        {
            _invokes.Add(new KeyValuePair<string, float>(methodName, Time.time + time));
        }
    }
}
