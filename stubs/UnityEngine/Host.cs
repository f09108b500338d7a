// Stand-in for the Unity engine, written for this project: the host's side of the engine.
// It keeps the world of objects, runs the frames (messages, coroutines, physics), builds the
// registered scenes, copies prefabs and destroys objects at the end of a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public sealed class Coroutine
    {
        internal MonoBehaviour _owner;
        internal readonly Stack<IEnumerator> _stack = new Stack<IEnumerator>();
        internal bool _done;
        internal int _yieldFrame;
        internal double _waitTime;
        internal Func<bool> _waitUntil;
        internal Coroutine _waitFor;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float _seconds;
        public WaitForSeconds(float seconds) { _seconds = seconds; }
    }

    public sealed class WaitUntil
    {
        internal readonly Func<bool> _predicate;
        public WaitUntil(Func<bool> predicate) { _predicate = predicate; }
    }

    public static class Host
    {
        public const float FrameTime = 1f / 60f;
        const float PhysicsStep = 0.02f;
        const BindingFlags AllInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        static readonly List<GameObject> _roots = new List<GameObject>();
        static readonly Dictionary<string, Action> _scenes = new Dictionary<string, Action>();
        static readonly List<Coroutine> _coroutines = new List<Coroutine>();
        static readonly List<GameObject> _destroyQueue = new List<GameObject>();
        static readonly Dictionary<(Type, string), MethodInfo> _messages = new Dictionary<(Type, string), MethodInfo>();
        static readonly MethodInfo _memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
        static int _building, _frame;
        static double _clock, _physicsClock;

        public static string SceneName { get; private set; }
        public static bool QuitRequested { get; internal set; }
        internal static string PendingScene;

        public static string PrefsPath { set => PlayerPrefs.Path = value; }
        public static void RegisterScene(string name, Action build) => _scenes[name] = build;
        public static void RegisterPrefab(string path, GameObject prefab) => Resources._prefabs[path] = prefab;

        // An object outside the scene: no Awake, no Update, only a source for Instantiate.
        public static GameObject NewPrefab(string name) => new GameObject(name, true);

        // Every object in the world in drawing order: the scene's roots, then the kept ones.
        public static List<GameObject> World()
        {
            var list = new List<GameObject>();
            foreach (var kept in new[] { false, true })
                foreach (var root in _roots)
                    if (root._kept == kept) Collect(root, list);
            return list;
        }

        static void Collect(GameObject go, List<GameObject> list)
        {
            list.Add(go);
            foreach (var child in go.transform._children) Collect(child.gameObject, list);
        }

        static IEnumerable<T> Active<T>() where T : Component
        {
            foreach (var go in World())
                if (go.activeInHierarchy)
                    foreach (var c in go.GetComponents<T>()) yield return c;
        }

        public static void Advance(float seconds)
        {
            double end = _clock + seconds - 1e-6;
            while (_clock < end && !QuitRequested) Frame(FrameTime);
        }

        public static void Frame(float dt)
        {
            _frame++;
            _clock += dt;
            Time.deltaTime = dt;
            Time.time = (float)_clock;
            while (_physicsClock + PhysicsStep <= _clock)
            {
                _physicsClock += PhysicsStep;
                foreach (var rb in Active<Rigidbody2D>()) rb.Step(PhysicsStep);
            }
            RunStarts();
            foreach (var mb in Active<MonoBehaviour>())
                if (!mb._destroyed && mb._started && mb.enabled && mb.gameObject.activeInHierarchy) Send(mb, "Update");
            foreach (var co in _coroutines.ToArray())
            {
                if (co._done || co._yieldFrame >= _frame || _clock < co._waitTime) continue;
                if (co._waitFor != null && !co._waitFor._done) continue;
                if (co._waitUntil != null && !Call(co._waitUntil)) continue;
                Step(co);
            }
            _coroutines.RemoveAll(co => co._done);
            EndOfFrame();
        }

        static void EndOfFrame()
        {
            foreach (var go in _destroyQueue.ToArray()) DestroyNow(go);
            _destroyQueue.Clear();
            if (PendingScene != null)
            {
                var name = PendingScene;
                PendingScene = null;
                if (!_scenes.TryGetValue(name, out var build))
                {
                    Debug.LogError("Scene '" + name + "' is not registered");
                }
                else
                {
                    foreach (var root in _roots.ToArray())
                        if (!root._kept) DestroyNow(root);
                    SceneName = name;
                    _building++;
                    try { build(); }
                    finally { _building--; }
                    foreach (var root in _roots.ToArray()) AwakeTree(root);
                }
            }
            RunStarts();
        }

        // Destroys every object, kept ones too, and forgets scenes, prefabs and time: a new world for a test.
        public static void Reset()
        {
            foreach (var root in _roots.ToArray()) DestroyNow(root);
            _roots.Clear();
            _coroutines.Clear();
            _destroyQueue.Clear();
            _scenes.Clear();
            Resources._prefabs.Clear();
            Resources.UnloadUnusedAssets();
            PendingScene = SceneName = null;
            QuitRequested = false;
            _clock = _physicsClock = 0;
            Time.time = 0f;
        }

        static void RunStarts()
        {
            foreach (var mb in Active<MonoBehaviour>())
            {
                if (mb._destroyed || mb._started || !mb._awoken || !mb.enabled || !mb.gameObject.activeInHierarchy) continue;
                mb._started = true;
                Send(mb, "Start");
            }
        }

        // Calls a message method found by name, private ones and those of base classes included.
        static void Send(Component c, string message)
        {
            var key = (c.GetType(), message);
            if (!_messages.TryGetValue(key, out var method))
            {
                for (var t = c.GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    method = t.GetMethod(message, AllInstance, null, Type.EmptyTypes, null);
                _messages[key] = method;
            }
            if (method == null) return;
            try { method.Invoke(c, null); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
        }

        static bool Call(Func<bool> predicate)
        {
            try { return predicate(); }
            catch (Exception e) { Debug.LogError(e); return false; }
        }

        internal static void AddRoot(GameObject go)
        {
            if (!_roots.Contains(go)) _roots.Add(go);
        }

        internal static void RemoveRoot(GameObject go) => _roots.Remove(go);

        internal static void MarkPrefab(GameObject go, bool prefab = true)
        {
            go._prefab = prefab;
            foreach (var child in go.transform._children) MarkPrefab(child.gameObject, prefab);
        }

        internal static void ComponentAdded(Component c)
        {
            var go = c.gameObject;
            // As the engine's serializer leaves them, a script's serialized lists and arrays start empty, not null.
            for (var t = c.GetType(); c is MonoBehaviour && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var f in t.GetFields(AllInstance))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && f.GetValue(c) == null
                        && (f.FieldType.IsArray || f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)))
                        f.SetValue(c, f.FieldType.IsArray ? Array.CreateInstance(f.FieldType.GetElementType(), 0) : Activator.CreateInstance(f.FieldType));
            if (c is MonoBehaviour mb && _building == 0 && !go._prefab && go.activeInHierarchy) Awake(mb);
        }

        internal static void ActiveChanged(GameObject go, bool active)
        {
            if (!active) Disable(go);
            else if (_building == 0) AwakeTree(go);
        }

        static void Awake(MonoBehaviour mb)
        {
            if (mb._awoken) return;
            mb._awoken = true;
            Send(mb, "Awake");
        }

        static void AwakeTree(GameObject go)
        {
            if (go._destroyed || !go.activeInHierarchy) return;
            foreach (var mb in go.GetComponents<MonoBehaviour>()) Awake(mb);
            foreach (var child in go.transform._children.ToArray()) AwakeTree(child.gameObject);
        }

        // The object and its active children leave the hierarchy: coroutines end, OnDisable.
        static void Disable(GameObject go)
        {
            foreach (var mb in go.GetComponents<MonoBehaviour>())
            {
                StopCoroutines(mb);
                if (mb._awoken && mb.enabled) Send(mb, "OnDisable");
            }
            foreach (var child in go.transform._children.ToArray())
                if (child.gameObject.activeSelf) Disable(child.gameObject);
        }

        internal static void QueueDestroy(Object obj)
        {
            var go = (GameObject)obj;
            if (!_destroyQueue.Contains(go)) _destroyQueue.Add(go);
        }

        static void DestroyNow(GameObject go)
        {
            if (go._destroyed) return;
            if (go.activeInHierarchy) Disable(go);
            DestroyTree(go);
            var parent = go.transform.parent;
            if (parent != null) parent._children.Remove(go.transform);
            else _roots.Remove(go);
        }

        static void DestroyTree(GameObject go)
        {
            go._destroyed = true;
            foreach (var c in go._components)
            {
                c._destroyed = true;
                if (c is MonoBehaviour mb)
                {
                    StopCoroutines(mb);
                    if (mb._awoken) Send(mb, "OnDestroy");
                }
            }
            foreach (var child in go.transform._children) DestroyTree(child.gameObject);
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { _owner = owner };
            co._stack.Push(routine);
            _coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (var co in _coroutines)
                if (ReferenceEquals(co._owner, owner)) co._done = true;
        }

        // Runs the coroutine to its next yield; a nested IEnumerator runs as a child of it.
        static void Step(Coroutine co)
        {
            while (!co._done)
            {
                var top = co._stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e)
                {
                    Debug.LogError(e);
                    co._done = true;
                    return;
                }
                if (co._done) return;
                if (!moved)
                {
                    co._stack.Pop();
                    co._done = co._stack.Count == 0;
                    continue;
                }
                var current = top.Current;
                if (current is IEnumerator child)
                {
                    co._stack.Push(child);
                    continue;
                }
                co._yieldFrame = _frame;
                co._waitTime = current is WaitForSeconds w ? _clock + w._seconds - 1e-6 : 0;
                co._waitUntil = (current as WaitUntil)?._predicate;
                co._waitFor = current as Coroutine;
                return;
            }
        }

        // ---- Instantiate ----

        // A fresh copy of the original under parent: its own objects and components, the field values
        // of the original, references inside it pointing into the copy; Awake once it is complete.
        internal static GameObject Clone(GameObject original, Transform parent)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<(Component, Component)>();
            var root = CloneTree(original, map, pairs);
            root.name = original.name + "(Clone)";
            foreach (var (src, dst) in pairs)
            {
                for (var t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(AllInstance)) f.SetValue(dst, Copy(f.GetValue(src), map));
                if (src is Behaviour b) ((Behaviour)dst).enabled = b.enabled;
            }
            MarkPrefab(root, false);
            root.transform.SetParent(parent);
            if (_building == 0) AwakeTree(root);
            return root;
        }

        static GameObject CloneTree(GameObject src, Dictionary<object, object> map, List<(Component, Component)> pairs)
        {
            var go = new GameObject(src.name, true);
            go.SetActive(src.activeSelf);
            map[src] = go;
            map[src.transform] = go.transform;
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localRotation = src.transform.localRotation;
            go.transform.localScale = src.transform.localScale;
            foreach (var c in src._components)
            {
                if (c is Transform) continue;
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy._gameObject = go;
                go._components.Add(copy);
                map[c] = copy;
                pairs.Add((c, copy));
            }
            foreach (var child in src.transform._children)
                CloneTree(child.gameObject, map, pairs).transform.SetParent(go.transform);
            return go;
        }

        static object Copy(object value, Dictionary<object, object> map)
        {
            if (value == null || value is string || value is ValueType) return value;
            if (map.TryGetValue(value, out var mapped)) return mapped;
            if (value is Object) return value;
            if (value is Delegate d)
            {
                Delegate result = null;
                foreach (var call in d.GetInvocationList())
                {
                    var target = Copy(call.Target, map);
                    result = Delegate.Combine(result, target == call.Target ? call : Delegate.CreateDelegate(d.GetType(), target, call.Method));
                }
                return result;
            }
            if (value is Array array)
            {
                var arrayCopy = (Array)array.Clone();
                map[value] = arrayCopy;
                for (int i = 0; i < array.Length; i++) arrayCopy.SetValue(Copy(array.GetValue(i), map), i);
                return arrayCopy;
            }
            var type = value.GetType();
            bool plain = type.Assembly != typeof(object).Assembly || type.Namespace == "System.Collections.Generic"
                || type.IsDefined(typeof(CompilerGeneratedAttribute));
            if (!plain) return value;
            var clone = _memberwiseClone.Invoke(value, null);
            map[value] = clone;
            for (var t = type; t != null && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(AllInstance)) f.SetValue(clone, Copy(f.GetValue(value), map));
            return clone;
        }
    }
}
