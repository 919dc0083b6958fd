// Stand-in for the Unity engine: input from the device, which the host feeds for the coming frame.
// One finger is simulated; as on a phone, the mouse follows it.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Escape = 27,
        A = 97,
        C = 99,
        H = 104,
        I = 105,
        R = 114,
        S = 115
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public int fingerId { get; set; }

        public Vector2 position { get; set; }

        public Vector2 deltaPosition { get; set; }

        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        private static readonly HashSet<KeyCode> _keysDown = new HashSet<KeyCode>();
        private static Vector2? _finger;
        private static Vector2? _lastFinger;
        private static Touch[] _touches = new Touch[0];

        #region Host
        /// <summary>The key goes down in the coming frame.</summary>
        public static void PressKey(KeyCode key) { _keysDown.Add(key); }

        /// <summary>The finger is on the screen at position in the coming frames, or lifted when null.</summary>
        public static void SetFinger(Vector2? position) { _finger = position; }
        #endregion Host

        internal static void BeginFrame()
        {
            if (_finger == null && _lastFinger == null) {
                _touches = new Touch[0];
                return;
            }
            Touch touch = new Touch { fingerId = 0, position = _finger ?? _lastFinger.Value };
            if (_lastFinger == null) {
                touch.phase = TouchPhase.Began;
            } else if (_finger == null) {
                touch.phase = TouchPhase.Ended;
            } else {
                Vector3 delta = (Vector3)_finger.Value - (Vector3)_lastFinger.Value;
                touch.deltaPosition = delta;
                touch.phase = delta == Vector3.zero ? TouchPhase.Stationary : TouchPhase.Moved;
            }
            _touches = new[] { touch };
            mousePosition = touch.position;
        }

        internal static void EndFrame()
        {
            _keysDown.Clear();
            _lastFinger = _finger;
        }

        internal static void Reset()
        {
            _keysDown.Clear();
            _finger = _lastFinger = null;
            _touches = new Touch[0];
            mousePosition = Vector3.zero;
        }

        public static bool GetKeyDown(KeyCode key) { return _keysDown.Contains(key); }

        public static Vector3 mousePosition { get; private set; }

        /// <summary>
        /// Only button 0 ever reads as pressed here, driven by the one simulated finger, while
        /// Unity also reports the right and middle buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && _touches.Length > 0 && _touches[0].phase == TouchPhase.Began; }

        public static bool GetMouseButton(int button) { return button == 0 && _touches.Length > 0 && _touches[0].phase != TouchPhase.Ended; }

        public static bool GetMouseButtonUp(int button) { return button == 0 && _touches.Length > 0 && _touches[0].phase == TouchPhase.Ended; }

        public static int touchCount { get { return _touches.Length; } }

        public static Touch[] touches { get { return (Touch[])_touches.Clone(); } }

        public static Touch GetTouch(int index) { return _touches[index]; }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; private set; }

        void OnEnable() { current = this; }

        void OnDisable()
        {
            if (current == this) {
                current = null;
            }
        }

        /// <summary>Whether the finger is over an active user interface element that takes raycasts.</summary>
        public bool IsPointerOverGameObject()
        {
            if (Input.touchCount == 0) {
                return false;
            }
            Vector2 point = Input.GetTouch(0).position;
            foreach (UI.Graphic graphic in FindObjectsOfType<UI.Graphic>()) {
                // This stub tests each Graphic's rectangle, centred on its position and scaled by
                // lossyScale, and ignores pivot, rotation and draw order, whereas Unity's
                // EventSystem asks its raycasters.
                if (graphic.raycastTarget && graphic.enabled && graphic.transform is RectTransform rect) {
                    Vector3 scale = rect.lossyScale;
                    Vector2 size = new Vector2(rect.sizeDelta.x * scale.x, rect.sizeDelta.y * scale.y);
                    Vector3 center = rect.position;
                    if (Mathf.Abs(point.x - center.x) <= size.x / 2f && Mathf.Abs(point.y - center.y) <= size.y / 2f) {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
