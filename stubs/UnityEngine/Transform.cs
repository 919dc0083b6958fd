// Stand-in for the Unity engine: Transform and RectTransform, the place of an object in its hierarchy.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum Space
    {
        World,
        Self
    }

    public class Transform : Component, IEnumerable
    {
        private Transform _parent;
        private readonly List<Transform> _children = new List<Transform>();

        [field: SerializeField]
        public Vector3 localPosition { get; set; }

        [field: SerializeField]
        public Quaternion localRotation { get; set; } = Quaternion.identity;

        [field: SerializeField]
        public Vector3 localScale { get; set; } = Vector3.one;

        public Transform parent
        {
            get { return _parent; }
            set { SetParent(value, true); }
        }

        public Transform root { get { return _parent == null ? this : _parent.root; } }

        /// <summary>
        /// Enumerates a copy of the children taken at the call, so children reparented inside a
        /// foreach are still visited; Unity's enumerator walks the live child list by index.
        /// </summary>
        public IEnumerator GetEnumerator() { return _children.ToArray().GetEnumerator(); }

        public void SetParent(Transform newParent) { SetParent(newParent, true); }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            if (newParent == _parent) {
                return;
            }
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            Vector3 worldScale = lossyScale;
            bool wasActive = gameObject.activeInHierarchy;
            _parent?._children.Remove(this);
            _parent = newParent;
            _parent?._children.Add(this);
            if (worldPositionStays) {
                position = worldPosition;
                rotation = worldRotation;
                Vector3 parentScale = _parent == null ? Vector3.one : _parent.lossyScale;
                localScale = new Vector3(worldScale.x / parentScale.x, worldScale.y / parentScale.y, worldScale.z / parentScale.z);
            }
            if (wasActive != gameObject.activeInHierarchy) {
                Player.ActivationChanged(gameObject, !wasActive);
            }
        }

        /// <summary>Hands this transform's place in the hierarchy to the one that replaces it.</summary>
        internal void MoveTo(Transform other)
        {
            other.localPosition = localPosition;
            other.localRotation = localRotation;
            other.localScale = localScale;
            other._parent = _parent;
            if (_parent != null) {
                _parent._children[_parent._children.IndexOf(this)] = other;
            }
            foreach (Transform child in _children) {
                child._parent = other;
                other._children.Add(child);
            }
            _children.Clear();
            _parent = null;
        }

        public Vector3 lossyScale
        {
            get {
                Vector3 parentScale = _parent == null ? Vector3.one : _parent.lossyScale;
                return Vector3.Scale(parentScale, localScale);
            }
        }

        public Vector3 position
        {
            get { return _parent == null ? localPosition : _parent.TransformPoint(localPosition); }
            set { localPosition = _parent == null ? value : _parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
            set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Vector3 localEulerAngles
        {
            get { return localRotation.eulerAngles; }
            set { localRotation = Quaternion.Euler(value); }
        }

        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public Vector3 TransformPoint(Vector3 point)
        {
            Vector3 local = localRotation * Vector3.Scale(localScale, point) + localPosition;
            return _parent == null ? local : _parent.TransformPoint(local);
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 local = _parent == null ? point : _parent.InverseTransformPoint(point);
            Vector3 unrotated = Quaternion.Inverse(localRotation) * (local - localPosition);
            return new Vector3(unrotated.x / localScale.x, unrotated.y / localScale.y, unrotated.z / localScale.z);
        }

        public void Rotate(Vector3 eulers, Space relativeTo = Space.Self)
        {
            Quaternion turn = Quaternion.Euler(eulers);
            if (relativeTo == Space.Self) {
                localRotation = localRotation * turn;
            } else {
                rotation = turn * rotation;
            }
        }

        public void Rotate(Vector3 axis, float angle, Space relativeTo = Space.Self)
        {
            Quaternion turn = Quaternion.AngleAxis(angle, axis);
            if (relativeTo == Space.Self) {
                localRotation = localRotation * turn;
            } else {
                rotation = turn * rotation;
            }
        }

        public void LookAt(Transform target) { LookAt(target.position); }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 direction = worldPosition - position;
            if (direction != Vector3.zero) {
                rotation = Quaternion.LookRotation(direction, Vector3.up);
            }
        }
    }

    /// <summary>The transform of a user interface element; its position is in screen pixels.</summary>
    public sealed class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            // Anchors are not modelled: this is localPosition's x and y, whereas Unity measures
            // anchoredPosition from the anchor reference point.
            get { return localPosition; }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }

        [field: SerializeField]
        public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);

        [field: SerializeField]
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);

        /// <summary>
        /// The size is sizeDelta alone, as if the anchors met at one point; in Unity the rect also
        /// grows by the anchors' spread over the parent. With the defaults, pivot (0.5, 0.5) and
        /// size (100, 100) give x and y of -50.
        /// </summary>
        public Rect rect { get { return new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y); } }
    }
}
