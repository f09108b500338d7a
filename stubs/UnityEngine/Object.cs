// Stand-in for the Unity engine, written for this project: objects, components and transforms.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool _destroyed;

        // A destroyed object compares equal to null, as in Unity.
        static bool IsNull(Object o) => o is null || o._destroyed;

        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            // A component passed as original reaches Host.Clone as null through the as GameObject
            // cast, whereas Unity also clones a component's GameObject and returns the copy's
            // matching component.
            return (T)(Object)Host.Clone(original as GameObject, parent);
        }

        public static void Destroy(Object obj) => Host.QueueDestroy(obj);

        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            // The whole hierarchy above the given object is walked and its root is marked kept, so
            // a child takes its entire tree along; Unity accepts only root GameObjects or
            // components on them and warns otherwise.
            var root = go.transform;
            while (root.parent != null) root = root.parent;
            root.gameObject._kept = true;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> _components = new List<Component>();
        internal bool _prefab;
        internal bool _kept;
        bool _activeSelf = true;

        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name) : this(name, false) { }

        internal GameObject(string name, bool prefab)
        {
            this.name = name;
            _prefab = prefab;
            transform = new Transform();
            transform._gameObject = this;
            _components.Add(transform);
            if (!prefab) Host.AddRoot(this);
        }

        public bool activeSelf => _activeSelf;
        public bool activeInHierarchy => _activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (value == _activeSelf) return;
            bool was = activeInHierarchy;
            _activeSelf = value;
            if (!_prefab && !_destroyed && was != activeInHierarchy) Host.ActiveChanged(this, !was);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        internal Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c._gameObject = this;
            _components.Add(c);
            Host.ComponentAdded(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (var c in _components) if (c is T t) return t;
            return default;
        }

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (var c in _components) if (c is T t) list.Add(t);
            return list.ToArray();
        }
    }

    public class Component : Object
    {
        internal GameObject _gameObject;
        public GameObject gameObject => _gameObject;
        public Transform transform => _gameObject.transform;
        public T GetComponent<T>() => _gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool _awoken, _started;

        public Coroutine StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);
        public void StopAllCoroutines() => Host.StopCoroutines(this);
    }

    public class Transform : Component, IEnumerable
    {
        Transform _parent;
        internal readonly List<Transform> _children = new List<Transform>();

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent => _parent;

        public void SetParent(Transform newParent)
        {
            var go = gameObject;
            if (_parent != null) _parent._children.Remove(this);
            else Host.RemoveRoot(go);
            // Local position, rotation and scale stay as they were, so the world pose follows the
            // new parent, unlike Unity's SetParent, which by default keeps the world pose.
            _parent = newParent;
            if (newParent != null)
            {
                newParent._children.Add(this);
                if (newParent.gameObject._prefab) Host.MarkPrefab(go);
            }
            else if (!go._prefab) Host.AddRoot(go);
        }

        public int childCount => _children.Count;
        public Transform GetChild(int index) => _children[index];
        public IEnumerator GetEnumerator() => _children.ToArray().GetEnumerator();

        public void SetAsLastSibling()
        {
            if (_parent == null) return;
            _parent._children.Remove(this);
            _parent._children.Add(this);
        }

        public Quaternion rotation
        {
            get => _parent == null ? localRotation : _parent.rotation * localRotation;
            set => localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value;
        }

        public Vector3 position
        {
            // Parents' localScale is left out here, while Unity's world position is also scaled by
            // them.
            get => _parent == null ? localPosition : _parent.position + _parent.rotation * localPosition;
            set => localPosition = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * (value - _parent.position);
        }

        public Vector3 forward => rotation * new Vector3(0f, 0f, 1f);
        public Vector3 eulerAngles => rotation.eulerAngles;

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            var q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }
    }
}
