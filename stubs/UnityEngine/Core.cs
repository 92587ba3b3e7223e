// Stand-in for the Unity engine (not Unity's code): a plain engine with no renderer. Objects,
// components and their messages, coroutines and the frame loop that the host and tests step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    /// <summary>
    /// Mimics Unity's object model without a renderer or native engine. Objects, components,
    /// messages found by reflection, coroutines and asynchronous operations advance only when
    /// Player.Frame is called. That method runs Start, FixedUpdate, Update, coroutines, LateUpdate,
    /// operation ticks, end-of-frame coroutines and pending destroys, in that order. A destroyed
    /// Object compares equal to null as in Unity, through the destroyed flag that Player sets when
    /// it removes objects. Player.Reset clears the static state between tests.
    /// </summary>
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        public int GetInstanceID() { return RuntimeHelpers.GetHashCode(this); }
        internal Object CloneRaw() { var o = (Object)MemberwiseClone(); o.destroyed = false; return o; }

        static bool IsAlive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            if (!IsAlive(a) || !IsAlive(b)) return !IsAlive(a) && !IsAlive(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return IsAlive(o); }
        public override bool Equals(object o) { return o is Object u ? this == u : o == null && !IsAlive(this); }
        public override int GetHashCode() { return GetInstanceID(); }
        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        public static void Destroy(Object obj) { if (IsAlive(obj)) Player.pendingDestroy.Add(obj); }
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.keep = true;
        }

        public static Object Instantiate(Object original) { return Instantiate<Object>(original); }
        public static T Instantiate<T>(T original) where T : Object
        {
            if (original is GameObject go) return go.Clone(null) as T;
            if (original is Component c) return c.gameObject.Clone(null).GetComponent(c.GetType()) as T;
            return (T)original.CloneRaw();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf_ = true, inScene, keep;
        public Transform transform { get; private set; }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true, typeof(Transform)) { }
        internal GameObject(string name, bool inScene, Type transformType)
        {
            this.name = name;
            this.inScene = inScene;
            transform = (Transform)Activator.CreateInstance(transformType, true);
            transform.Attach(this);
            components.Add(transform);
            if (inScene) Player.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf_ && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (activeSelf_ == value) return;
            bool was = activeInHierarchy;
            activeSelf_ = value;
            if (was != activeInHierarchy) Player.ActiveChanged(this, value);
        }

        public Component AddComponent(Type type)
        {
            if (type == typeof(RectTransform) && !(transform is RectTransform))
            {
                var rt = new RectTransform();
                rt.Attach(this);
                rt.CopyFrom(transform);
                components[0] = transform = rt;
                return rt;
            }
            var c = Player.Create(type);
            c.Attach(this);
            components.Add(c);
            if (inScene) Player.Awaken(c);
            return c;
        }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            foreach (var c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            return null;
        }
        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        /// <summary>
        /// Passes true, so inactive children are searched too, where Unity's
        /// GetComponentInChildren&lt;T&gt;() without an argument skips inactive ones.
        /// </summary>
        public T GetComponentInChildren<T>() { var a = GetComponentsInChildren<T>(true); return a.Length > 0 ? a[0] : default(T); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            Collect(list, includeInactive);
            return list.ToArray();
        }
        void Collect<T>(List<T> list, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) return;
            foreach (var c in components) if (c is T t && !c.destroyed) list.Add(t);
            foreach (var child in transform.children) child.gameObject.Collect(list, includeInactive);
        }

        public void SendMessage(string methodName, object value = null)
        {
            if (!Player.Send(this, methodName, value))
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name)
        {
            // Compares the whole name only, where Unity treats a name containing '/' as a path
            // through the hierarchy.
            foreach (var go in Player.objects.ToArray())
                if (go.name == name && !go.destroyed && go.activeInHierarchy) return go;
            return null;
        }

        internal GameObject Clone(Transform parent)
        {
            // The copy keeps the original's name, where Unity's Instantiate appends "(Clone)".
            var copy = new GameObject(name, true, transform.GetType());
            copy.activeSelf_ = activeSelf_;
            copy.transform.CopyFrom(transform);
            if (parent != null) copy.transform.SetParent(parent, false);
            foreach (var c in components)
            {
                if (c is Transform) continue;
                var nc = (Component)c.CloneRaw();
                nc.awoken = nc.started = nc.enabledNotified = false;
                nc.Attach(copy);
                copy.components.Add(nc);
            }
            foreach (var child in transform.children) child.gameObject.Clone(copy.transform);
            if (parent == null) Player.AwakenTree(copy);
            return copy;
        }
    }

    public class Component : Object
    {
        internal bool awoken, started, enabledNotified;
        public GameObject gameObject { get; private set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject != null ? gameObject.name : base.name; } set { if (gameObject != null) gameObject.name = value; else base.name = value; } }
        internal void Attach(GameObject go) { gameObject = go; }

        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
        public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parent_;
        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;

        public Transform parent { get { return parent_; } set { SetParent(value); } }
        public Transform root { get { return parent_ == null ? this : parent_.root; } }
        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

        public Vector3 position
        {
            // World position is the sum of the local positions up the parent chain, ignoring the
            // parents' scale and rotation, which Unity applies.
            get { return parent_ == null ? localPosition : parent_.position + localPosition; }
            set { localPosition = parent_ == null ? value : value - parent_.position; }
        }

        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            var world = position;
            bool was = gameObject.activeInHierarchy;
            if (parent_ != null) parent_.children.Remove(this);
            parent_ = p;
            if (p != null) p.children.Add(this);
            if (worldPositionStays) position = world;
            if (was != gameObject.activeInHierarchy) Player.ActiveChanged(gameObject, !was);
        }

        public Transform Find(string n)
        {
            Transform t = this;
            foreach (var part in n.Split('/'))
            {
                t = t.children.Find(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }

        internal virtual void CopyFrom(Transform other)
        {
            localPosition = other.localPosition;
            localScale = other.localScale;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }

        /// <summary>Corners around the position, pivot in the middle: bottom-left, top-left, top-right, bottom-right.</summary>
        public void GetWorldCorners(Vector3[] fourCornersArray)
        {
            // Ignores anchors, the pivot property, scale and rotation, all of which Unity's
            // corners follow.
            Vector3 p = position;
            float w = sizeDelta.x / 2, h = sizeDelta.y / 2;
            fourCornersArray[0] = new Vector3(p.x - w, p.y - h, p.z);
            fourCornersArray[1] = new Vector3(p.x - w, p.y + h, p.z);
            fourCornersArray[2] = new Vector3(p.x + w, p.y + h, p.z);
            fourCornersArray[3] = new Vector3(p.x + w, p.y - h, p.z);
        }

        internal override void CopyFrom(Transform other)
        {
            base.CopyFrom(other);
            if (other is RectTransform r) sizeDelta = r.sizeDelta;
        }
    }

    public class Behaviour : Component
    {
        bool enabled_ = true;
        public bool enabled
        {
            get { return enabled_; }
            set
            {
                if (enabled_ == value) return;
                enabled_ = value;
                if (awoken && gameObject.activeInHierarchy) Player.SetEnabled(this, value);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // On an inactive object the coroutine is marked done at its first Step without running
            // and without any message, where Unity logs an error and does not start it.
            var co = new Coroutine(this, routine);
            Player.coroutines.Add(co);
            co.Step();
            return co;
        }
    }

    public class YieldInstruction { }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        readonly IEnumerator routine;
        internal bool done, atEndOfFrame;
        Func<bool> waiting;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; }

        /// <summary>Resumes the routine when what it waits for is over; runs it to its next yield.</summary>
        internal void Step()
        {
            if (done) return;
            if (owner == null || !owner.gameObject.activeInHierarchy) { done = true; return; }
            if (waiting != null && waiting()) return;
            waiting = null;
            atEndOfFrame = false;
            if (!routine.MoveNext()) { done = true; return; }
            object y = routine.Current;
            if (y is WaitForEndOfFrame) atEndOfFrame = true;
            else if (y is WaitForSeconds ws) { float until = Time.time + ws.seconds; waiting = () => Time.time < until; }
            else if (y is Coroutine co) waiting = () => !co.done;
            else if (y is AsyncOperation op) waiting = () => !op.isDone;
            else if (y is CustomYieldInstruction cy) waiting = () => cy.keepWaiting;
            else if (y is IEnumerator nested) { var inner = owner.StartCoroutine(nested); waiting = () => !inner.done; }
            else { int frame = Time.frameCount; waiting = () => Time.frameCount == frame; }
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal readonly int startFrame = Time.frameCount;
        public AsyncOperation() { Player.operations.Add(this); }
        public bool isDone { get; protected set; }
        public float progress { get; protected set; }
        public bool allowSceneActivation { get; set; } = true;
        public int priority { get; set; }
        internal virtual void Tick() { }
        internal void Finish() { progress = 1; isDone = true; }
    }

    /// <summary>The frame loop: the host and the tests call Frame() once per frame.</summary>
    public static class Player
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<AsyncOperation> operations = new List<AsyncOperation>();
        internal static readonly HashSet<Object> pendingDestroy = new HashSet<Object>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static readonly System.Collections.Concurrent.ConcurrentQueue<(string, string, string)> sendQueue = new System.Collections.Concurrent.ConcurrentQueue<(string, string, string)>();
        static readonly List<(string, string, string)> dueMessages = new List<(string, string, string)>();
        internal static bool quitRequested;

        /// <summary>True once Application.Quit has run: the host stops its loop.</summary>
        public static bool QuitRequested { get { return quitRequested; } }

        /// <summary>Removes every object and restarts the clock, as a fresh player would be.</summary>
        public static void Reset()
        {
            foreach (var go in objects.ToArray()) Remove(go, false);
            objects.Clear(); coroutines.Clear(); operations.Clear(); pendingDestroy.Clear(); dueMessages.Clear();
            while (sendQueue.TryDequeue(out _)) { }
            Input.Clear();
            Time.Reset();
            AssetBundle.UnloadAll();
            SceneManagement.SceneManager.Reset();
            quitRequested = false;
        }

        /// <summary>Android's UnityPlayer.UnitySendMessage: delivered with SendMessage on the next frame.</summary>
        public static void UnitySendMessage(string gameObject, string methodName, string message)
        {
            sendQueue.Enqueue((gameObject, methodName, message));
        }

        public static void Frame()
        {
            Time.Advance();
            Input.BeginFrame();
            foreach (var (goName, method, msg) in dueMessages)
            {
                var go = GameObject.Find(goName);
                if (go != null) go.SendMessage(method, msg);
                else Debug.LogError("SendMessage: object " + goName + " not found!");
            }
            dueMessages.Clear();
            while (sendQueue.TryDequeue(out var m)) dueMessages.Add(m);

            foreach (var c in Live()) if (!c.started) { c.started = true; Call(c, "Start"); }
            // FixedUpdate runs once per frame, where Unity runs it zero or more times a frame to
            // keep a fixed timestep.
            foreach (var c in Live()) if (c.started) Call(c, "FixedUpdate");
            foreach (var c in Live()) if (c.started) Call(c, "Update");
            foreach (var co in coroutines.ToArray()) if (!co.atEndOfFrame) co.Step();
            foreach (var c in Live()) if (c.started) Call(c, "LateUpdate");
            foreach (var op in operations.ToArray()) if (op.startFrame < Time.frameCount) op.Tick();
            operations.RemoveAll(op => op.isDone);
            foreach (var co in coroutines.ToArray()) if (co.atEndOfFrame) co.Step();
            coroutines.RemoveAll(co => co.done);
            FlushDestroy();
            Input.EndFrame();
        }

        static List<MonoBehaviour> Live()
        {
            var list = new List<MonoBehaviour>();
            foreach (var go in objects.ToArray())
            {
                if (go.destroyed || !go.activeInHierarchy) continue;
                foreach (var c in go.components.ToArray())
                    if (c is MonoBehaviour b && b.enabled && b.awoken && !b.destroyed) list.Add(b);
            }
            return list;
        }

        internal static void FlushDestroy()
        {
            while (pendingDestroy.Count > 0)
            {
                var batch = new List<Object>(pendingDestroy);
                pendingDestroy.Clear();
                foreach (var o in batch)
                {
                    if (o.destroyed) continue;
                    if (o is GameObject go) Remove(go, true);
                    else if (o is Component c) RemoveComponent(c, true);
                    else o.destroyed = true;
                }
            }
        }

        static void Remove(GameObject go, bool notify)
        {
            foreach (var child in go.transform.children.ToArray()) Remove(child.gameObject, notify);
            foreach (var c in go.components.ToArray()) RemoveComponent(c, notify);
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            objects.Remove(go);
            go.destroyed = true;
        }

        static void RemoveComponent(Component c, bool notify)
        {
            if (notify && c.awoken)
            {
                if (c.enabledNotified) { c.enabledNotified = false; Call(c, "OnDisable"); }
                Call(c, "OnDestroy");
            }
            c.gameObject.components.Remove(c);
            c.destroyed = true;
        }

        /// <summary>Destroys every object that DontDestroyOnLoad did not keep (a scene switch).</summary>
        internal static void UnloadScene()
        {
            foreach (var go in objects.ToArray())
                if (!go.destroyed && go.transform.parent == null && !go.keep) Remove(go, true);
        }

        /// <summary>A component without a parameterless constructor is still made: the nearest base
        /// class's parameterless constructor initializes it.</summary>
        internal static Component Create(Type type)
        {
            const BindingFlags any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            if (type.GetConstructor(any, null, Type.EmptyTypes, null) != null) return (Component)Activator.CreateInstance(type, true);
            var c = RuntimeHelpers.GetUninitializedObject(type);
            var t = type.BaseType;
            while (t.GetConstructor(any, null, Type.EmptyTypes, null) == null) t = t.BaseType;
            t.GetConstructor(any, null, Type.EmptyTypes, null).Invoke(c, null);
            return (Component)c;
        }

        internal static void Awaken(Component c)
        {
            if (c.awoken || !c.gameObject.activeInHierarchy) return;
            c.awoken = true;
            Call(c, "Awake");
            if (c is Behaviour b && b.enabled && !c.destroyed) SetEnabled(b, true);
        }

        internal static void AwakenTree(GameObject go)
        {
            foreach (var c in go.components.ToArray()) Awaken(c);
            foreach (var child in go.transform.children.ToArray()) AwakenTree(child.gameObject);
        }

        internal static void SetEnabled(Behaviour b, bool value)
        {
            if (b.enabledNotified == value) return;
            b.enabledNotified = value;
            Call(b, value ? "OnEnable" : "OnDisable");
        }

        internal static void ActiveChanged(GameObject go, bool active)
        {
            if (!go.inScene) return;
            if (active) { AwakenTree(go); Enable(go, true); }
            else Enable(go, false);
        }

        static void Enable(GameObject go, bool value)
        {
            if (value != go.activeInHierarchy) return;
            foreach (var c in go.components.ToArray())
                if (c is Behaviour b && c.awoken && b.enabled) SetEnabled(b, value);
            foreach (var child in go.transform.children.ToArray()) Enable(child.gameObject, value);
        }

        /// <summary>Sends a message to every live component of every object (focus, quit).</summary>
        public static void Broadcast(string methodName, object value = null)
        {
            foreach (var go in objects.ToArray()) if (!go.destroyed) Send(go, methodName, value);
        }

        internal static bool Send(GameObject go, string methodName, object value)
        {
            bool found = false;
            foreach (var c in go.components.ToArray())
                if (c is MonoBehaviour && !c.destroyed && Find(c.GetType(), methodName) != null) { found = true; Call(c, methodName, value); }
            return found;
        }

        static MethodInfo Find(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var m)) return m;
            for (var t = type; t != null && m == null; t = t.BaseType)
                foreach (var mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (mi.Name == name && mi.GetParameters().Length <= 1 && !mi.IsGenericMethod) { m = mi; break; }
            return methods[(type, name)] = m;
        }

        internal static void Call(Component c, string name, object value = null)
        {
            var m = Find(c.GetType(), name);
            if (m == null) return;
            try
            {
                m.Invoke(c, m.GetParameters().Length == 1 ? new[] { value } : null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }
    }
}
