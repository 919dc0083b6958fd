// Stand-in for the Unity engine: legacy Animation with clips and events, and the Animator's parameters.
// Missing art is a blank placeholder: a clip carries only its name, its length and its events.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class AnimationEvent
    {
        public string functionName { get; set; }

        public float time { get; set; }
    }

    public sealed class AnimationClip : Object
    {
        private readonly List<AnimationEvent> _events = new List<AnimationEvent>();

        public AnimationClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }

        public float length { get; }

        public AnimationEvent[] events { get { return _events.ToArray(); } }

        public void AddEvent(AnimationEvent evt) { _events.Add(evt); }

        /// <summary>Sends the functions of the events whose time falls in (from, to] to the owner's scripts.</summary>
        internal void SendEvents(Component owner, float from, float to)
        {
            foreach (AnimationEvent evt in events) {
                if (evt.time > from && evt.time <= to || (from == 0f && evt.time == 0f && to > 0f)) {
                    foreach (MonoBehaviour script in owner.GetComponents<MonoBehaviour>()) {
                        Player.SendMessageTo(script, evt.functionName);
                    }
                }
            }
        }
    }

    public sealed class AnimationState
    {
        internal AnimationState(AnimationClip clip) { this.clip = clip; }

        public AnimationClip clip { get; }

        public float length { get { return clip.length; } }

        public float speed { get; set; } = 1f;

        public float time { get; set; }
    }

    /// <summary>Plays one clip at a time over the frames and sends each event's function to the object's scripts.</summary>
    public sealed class Animation : Behaviour
    {
        [SerializeField]
        private List<AnimationClip> _clips = new List<AnimationClip>();
        private readonly Dictionary<string, AnimationState> _states = new Dictionary<string, AnimationState>();
        private AnimationState _playing;

        public bool playAutomatically = true;

        public AnimationClip clip;

        public bool isPlaying { get { return _playing != null; } }

        public void AddClip(AnimationClip clip, string newName)
        {
            _clips.RemoveAll(c => c.name == newName);
            _clips.Add(clip);
            _states.Remove(newName);
            if (this.clip == null) {
                this.clip = clip;
            }
        }

        public AnimationClip GetClip(string name) { return _clips.Find(c => c.name == name); }

        public AnimationState this[string name]
        {
            get {
                AnimationClip found = GetClip(name);
                if (found == null) {
                    return null;
                }
                if (!_states.TryGetValue(name, out AnimationState state)) {
                    _states[name] = state = new AnimationState(found);
                }
                return state;
            }
        }

        public bool Play()
        {
            return clip != null && Play(clip.name);
        }

        public bool Play(string animation)
        {
            AnimationState state = this[animation];
            if (state == null || !gameObject.activeInHierarchy) {
                return false;
            }
            state.time = 0f;
            _playing = state;
            return true;
        }

        public void Stop() { _playing = null; }

        void Awake()
        {
            if (playAutomatically) {
                Play();
            }
        }

        internal override void EngineUpdate(float deltaTime)
        {
            AnimationState state = _playing;
            if (state == null) {
                return;
            }
            float from = state.time;
            state.time += deltaTime * state.speed;
            state.clip.SendEvents(this, from, state.time);
            if (_playing == state && state.time >= state.length) {
                _playing = null;
            }
        }
    }

    /// <summary>
    /// Keeps the parameters and the speed that the game sets. Its state machine is an asset: a trigger leads
    /// to the clip the host gave for it, which plays over the frames and sends its events.
    /// </summary>
    public sealed class Animator : Behaviour
    {
        private readonly HashSet<string> _triggers = new HashSet<string>();
        [SerializeField]
        private Dictionary<string, AnimationClip> _clips = new Dictionary<string, AnimationClip>();
        private AnimationClip _playing;
        private float _time;
        private readonly Dictionary<string, float> _floats = new Dictionary<string, float>();

        public float speed { get; set; } = 1f;

        /// <summary>Gives the clip of the state that the trigger leads to.</summary>
        public void AddClip(string trigger, AnimationClip clip) { _clips[trigger] = clip; }

        public void SetTrigger(string name)
        {
            _triggers.Add(name);
            if (_clips.TryGetValue(name, out AnimationClip clip)) {
                _playing = clip;
                _time = 0f;
            }
        }

        internal override void EngineUpdate(float deltaTime)
        {
            AnimationClip clip = _playing;
            if (clip == null) {
                return;
            }
            float from = _time;
            _time += deltaTime * speed;
            clip.SendEvents(this, from, _time);
            if (_playing == clip && _time >= clip.length) {
                _playing = null;
            }
        }

        public void ResetTrigger(string name) { _triggers.Remove(name); }

        /// <summary>Whether the trigger is set and not yet reset.</summary>
        public bool IsTriggerSet(string name) { return _triggers.Contains(name); }

        public void SetFloat(string name, float value) { _floats[name] = value; }

        public void Stop() { enabled = false; }
    }
}
