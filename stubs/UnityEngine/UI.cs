// Stand-in for the Unity engine: events and the user interface components. Invoking a button's onClick
// is how the host presses it.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    [Serializable]
    public class UnityEvent
    {
        private readonly List<UnityAction> _listeners = new List<UnityAction>();

        /// <summary>
        /// Listeners can only be added in this stub; Unity's UnityEvent also removes them.
        /// </summary>
        public void AddListener(UnityAction call) { _listeners.Add(call); }

        public void Invoke()
        {
            foreach (UnityAction call in _listeners.ToArray()) {
                call();
            }
        }
    }

    [Serializable]
    public class UnityEvent<T0>
    {
        private readonly List<UnityAction<T0>> _listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) { _listeners.Add(call); }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in _listeners.ToArray()) {
                call(arg0);
            }
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    /// <summary>A visible user interface element that may catch the finger.</summary>
    public class Graphic : Behaviour
    {
        public bool raycastTarget = true;

        [field: SerializeField]
        public Color color { get; set; } = Color.white;
    }

    public class Text : Graphic
    {
        [field: SerializeField]
        public string text { get; set; } = string.Empty;
    }

    public class Image : Graphic
    {
        [field: SerializeField]
        public Sprite sprite { get; set; }
    }

    public class Selectable : Behaviour
    {
        [field: SerializeField]
        public bool interactable { get; set; } = true;

        /// <summary>The image that shows the element.</summary>
        [field: SerializeField]
        public Image image { get; set; }
    }

    public class Button : Selectable
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();
    }

    /// <summary>A switch; setting isOn to a new value tells the listeners.</summary>
    public class Toggle : Selectable
    {
        [Serializable]
        public class ToggleEvent : UnityEvent<bool> { }

        [SerializeField]
        private bool _isOn = true;

        public ToggleEvent onValueChanged { get; } = new ToggleEvent();

        public bool isOn
        {
            get { return _isOn; }
            set {
                if (_isOn != value) {
                    _isOn = value;
                    onValueChanged.Invoke(value);
                }
            }
        }
    }

    /// <summary>A value between minValue and maxValue; a new value tells the listeners.</summary>
    public class Slider : Selectable
    {
        [Serializable]
        public class SliderEvent : UnityEvent<float> { }

        [SerializeField]
        private float _value;

        public float minValue = 0f;

        public float maxValue = 1f;

        public SliderEvent onValueChanged { get; } = new SliderEvent();

        public float value
        {
            get { return _value; }
            set {
                // Clamps only; unlike Unity's Slider, there is no wholeNumbers rounding.
                float clamped = Mathf.Clamp(value, minValue, maxValue);
                if (_value != clamped) {
                    _value = clamped;
                    onValueChanged.Invoke(clamped);
                }
            }
        }
    }

    public class ScrollRect : Behaviour
    {
        public RectTransform content;

        /// <summary>
        /// Only stored here: nothing moves content by it, whereas Unity's ScrollRect scrolls its
        /// content by its velocity each frame while inertia is on.
        /// </summary>
        public Vector2 velocity { get; set; }
    }
}
