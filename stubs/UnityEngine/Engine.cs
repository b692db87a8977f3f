// Stand-in for the Unity engine's player loop: object life cycle (Awake, OnEnable, Start, Update),
// coroutines, Invoke, Instantiate, Destroy, DontDestroyOnLoad, clicks and scene loading through the
// builders that the host (the console player) registers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour Owner;
        internal IEnumerator Routine;
        internal string MethodName;
        internal object Waiting;
        internal float WaitUntil;
        internal int SteppedFrame;
        internal bool Done;
    }

    public static class Engine
    {
        public const float FixedStep = 0.02f;
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(MonoBehaviour owner, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly List<(Object obj, float at)> destroys = new List<(Object, float)>();
        static readonly Dictionary<string, (int index, Action build)> builders = new Dictionary<string, (int, Action)>();
        static bool building;
        static GameObject clicked;
        static (string name, AsyncOperation op)? pendingLoad;
        internal static Scene activeScene;

        /// <summary>Registers the code that builds a scene, under its name and build index.</summary>
        public static void RegisterScene(string name, int buildIndex, Action build) => builders[name] = (buildIndex, build);

        /// <summary>Forgets every object, scene and static clock: a fresh start.</summary>
        public static void Reset()
        {
            objects.Clear(); coroutines.Clear(); invokes.Clear(); destroys.Clear(); builders.Clear();
            clicked = null; pendingLoad = null; activeScene = default;
            Time.time = Time.unscaledTime = 0; Time.timeScale = 1; Time.frameCount = 0;
            Input.mouseDown = false;
        }

        /// <summary>Loads a scene now: destroys what is not kept, then builds and wakes the new one.</summary>
        public static void LoadNow(string sceneName)
        {
            // A scene matches by its name or by its build index written as text, so a string of
            // digits loads by index here, unlike Unity, where a string passed to LoadScene is only
            // ever a scene name or path.
            var entry = builders.FirstOrDefault(b => b.Key == sceneName || b.Value.index.ToString() == sceneName);
            if (entry.Key == null) { Debug.LogError("Scene '" + sceneName + "' couldn't be loaded: it is not in the build"); return; }
            foreach (var go in objects.ToList().Where(g => g.transform.parent == null && !g.kept)) DestroyNow(go);
            coroutines.RemoveAll(c => c.Owner.destroyed);
            invokes.RemoveAll(i => i.owner.destroyed);
            Console.WriteLine("[scene] " + entry.Key);
            activeScene = new Scene { name = entry.Key, buildIndex = entry.Value.index };
            int first = objects.Count;
            building = true;
            try { entry.Value.build(); }
            finally { building = false; }
            foreach (var go in objects.Skip(first).ToList())
                if (go.inScene && go.transform.parent == null && go.activeInHierarchy) Wake(go);
        }

        internal static void RequestLoad(string sceneName, AsyncOperation op) => pendingLoad = (sceneName, op);

        /// <summary>A mouse click on this object, handled in the next frame.</summary>
        public static void Click(GameObject target) => clicked = target;

        public static IEnumerable<GameObject> Live() => objects.Where(g => !g.destroyed && g.inScene && g.activeInHierarchy);

        /// <summary>Marks an object and its children as an asset (a prefab): outside the scene.</summary>
        public static GameObject Prefab(GameObject go)
        {
            go.inScene = false;
            foreach (Transform child in go.transform) Prefab(child.gameObject);
            return go;
        }

        /// <summary>Runs one frame.</summary>
        public static void Frame()
        {
            Time.frameCount++;
            // Every frame lasts exactly FixedStep (0.02 s) of unscaled time, and deltaTime is that
            // times timeScale, whereas Unity measures the real duration of each frame.
            Time.unscaledDeltaTime = FixedStep;
            Time.deltaTime = FixedStep * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.unscaledTime += FixedStep;

            foreach (var mb in Behaviours().Where(b => !b.started).ToList())
                if (Runs(mb) && !mb.started) { mb.started = true; Call(mb, "Start", false); }

            // A click reaches the clicked object's behaviours whether or not it has a collider,
            // unlike Unity, which sends OnMouseDown only through a collider; the mouse position
            // becomes the object's world position, not screen pixels as in Unity.
            var target = clicked;
            clicked = null;
            Input.mouseDown = target != null;
            if (target != null)
            {
                Input.mousePosition = target.transform.position;
                if (!target.destroyed && target.activeInHierarchy)
                    foreach (var mb in target.components.OfType<MonoBehaviour>().ToList())
                        if (Runs(mb)) Call(mb, "OnMouseDown", false);
            }

            foreach (var mb in Behaviours().Where(b => b.started).ToList())
                if (Runs(mb)) Call(mb, "Update", false);

            foreach (var c in coroutines.ToList())
                if (!c.Done && Ready(c)) Step(c);
            coroutines.RemoveAll(c => c.Done);

            foreach (var inv in invokes.Where(i => i.at <= Time.time).ToList())
            {
                invokes.Remove(inv);
                if (!inv.owner.destroyed) Call(inv.owner, inv.method, false);
            }

            foreach (var d in destroys.Where(d => d.at <= Time.time).ToList())
            {
                destroys.Remove(d);
                DestroyNow(d.obj);
            }

            // A requested load runs at the end of the same frame, and its AsyncOperation jumps
            // straight to done with progress 1, with none of the partial progress Unity reports
            // during an asynchronous load.
            if (pendingLoad is var (name, op))
            {
                pendingLoad = null;
                LoadNow(name);
                op.isDone = true;
                op.progress = 1;
            }
            Input.mouseDown = false;
        }

        static IEnumerable<MonoBehaviour> Behaviours() => Live().SelectMany(g => g.components.OfType<MonoBehaviour>());
        static bool Runs(MonoBehaviour mb) => !mb.destroyed && mb.isEnabled && mb.gameObject.activeInHierarchy && mb.gameObject.inScene;

        // ---- life cycle ----

        internal static void Register(GameObject go) => objects.Add(go);

        internal static void Added(Component c)
        {
            if (!building && c is MonoBehaviour mb && c.gameObject.inScene && c.gameObject.activeInHierarchy) WakeOne(mb);
        }

        static void Wake(GameObject go)
        {
            foreach (var mb in go.components.OfType<MonoBehaviour>().ToList()) WakeOne(mb);
            foreach (var child in go.transform.children.ToList())
                if (child.gameObject.active) Wake(child.gameObject);
        }

        static void WakeOne(MonoBehaviour mb)
        {
            if (mb.destroyed || !mb.gameObject.activeInHierarchy) return;
            if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake", false); }
            if (mb.isEnabled && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable", false);
        }

        static void Sleep(GameObject go)
        {
            foreach (var mb in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (mb.awoken && mb.isEnabled) Call(mb, "OnDisable", false);
                coroutines.Where(c => c.Owner == (object)mb).ToList().ForEach(c => c.Done = true);
                invokes.RemoveAll(i => i.owner == (object)mb);
            }
            foreach (var child in go.transform.children.ToList())
                if (child.gameObject.active) Sleep(child.gameObject);
        }

        internal static void ActiveChanged(GameObject go, bool nowActive)
        {
            if (building || !go.inScene || go.destroyed) return;
            if (nowActive) Wake(go); else Sleep(go);
        }

        internal static void EnabledChanged(MonoBehaviour mb)
        {
            if (building || !mb.gameObject.inScene || !mb.gameObject.activeInHierarchy) return;
            if (mb.isEnabled) WakeOne(mb); else Call(mb, "OnDisable", false);
        }

        /// <summary>
        /// A child passed here keeps its whole root hierarchy, unlike Unity, which applies
        /// DontDestroyOnLoad only to root objects and warns otherwise.
        /// </summary>
        internal static void Keep(Object target)
        {
            var go = target is Component c ? c.gameObject : (GameObject)target;
            while (go.transform.parent != null) go = go.transform.parent.gameObject;
            go.kept = true;
        }

        internal static void ScheduleDestroy(Object obj, float t)
        {
            if (obj is null) return;
            destroys.Add((obj, Time.time + t));
        }

        /// <summary>
        /// Sends OnDisable but never OnDestroy, which Unity also calls on each destroyed behaviour
        /// that has been awake.
        /// </summary>
        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is Component comp)
            {
                if (comp is MonoBehaviour mb)
                {
                    if (mb.awoken && mb.isEnabled && comp.gameObject.activeInHierarchy) Call(mb, "OnDisable", false);
                    coroutines.Where(c => c.Owner == (object)mb).ToList().ForEach(c => c.Done = true);
                    invokes.RemoveAll(i => i.owner == (object)mb);
                }
                comp.destroyed = true;
                comp.gameObject.components.Remove(comp);
                return;
            }
            var go = (GameObject)obj;
            if (go.activeInHierarchy && go.inScene) Sleep(go);
            go.transform.parent?.children.Remove(go.transform);
            MarkDestroyed(go);
        }

        static void MarkDestroyed(GameObject go)
        {
            foreach (var child in go.transform.children) MarkDestroyed(child.gameObject);
            foreach (var c in go.components) c.destroyed = true;
            go.destroyed = true;
            objects.Remove(go);
        }

        // ---- messages ----

        /// <summary>Calls a method by name, of any visibility, with no arguments; exceptions are logged as Unity does.</summary>
        internal static object Call(MonoBehaviour mb, string method, bool required)
        {
            MethodInfo m = null;
            for (var t = mb.GetType(); m == null && t != null; t = t.BaseType)
                m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            if (m == null)
            {
                if (required) Debug.LogError("Method '" + method + "' not found on " + mb.GetType().Name);
                return null;
            }
            try
            {
                var result = m.Invoke(mb, null);
                if (!required && result is IEnumerator routine) StartCoroutine(mb, routine, method);
                return result;
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        // ---- coroutines and invokes ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { Owner = owner, Routine = routine, MethodName = methodName };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static bool Ready(Coroutine c)
        {
            if (c.Owner.destroyed || !c.Owner.gameObject.activeInHierarchy) { c.Done = true; return false; }
            if (c.SteppedFrame == Time.frameCount) return false;
            switch (c.Waiting)
            {
                case WaitForSecondsRealtime _: return Time.unscaledTime >= c.WaitUntil;
                case WaitForSeconds _: return Time.time >= c.WaitUntil;
                case Coroutine inner: return inner.Done;
                case AsyncOperation op: return op.isDone;
                default: return true;
            }
        }

        static void Step(Coroutine c)
        {
            bool more;
            c.SteppedFrame = Time.frameCount;
            try { more = c.Routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); more = false; }
            if (!more) { c.Done = true; return; }
            c.Waiting = c.Routine.Current;
            if (c.Waiting is WaitForSeconds w) c.WaitUntil = Time.time + w.seconds;
            if (c.Waiting is WaitForSecondsRealtime r) c.WaitUntil = Time.unscaledTime + r.seconds;
            if (c.Waiting is IEnumerator nested) c.Waiting = StartCoroutine(c.Owner, nested, null);
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (var c in coroutines.Where(c => c.Owner == (object)owner && which(c))) c.Done = true;
        }

        internal static void Invoke(MonoBehaviour owner, string method, float delay) => invokes.Add((owner, method, Time.time + delay));
        internal static void CancelInvoke(MonoBehaviour owner, string method) =>
            invokes.RemoveAll(i => i.owner == (object)owner && (method == null || i.method == method));

        // ---- Instantiate ----

        internal static T Clone<T>(T original) where T : Object
        {
            var source = original is Component c ? c.gameObject : original as GameObject;
            var map = new Dictionary<Object, Object>();
            bool wasBuilding = building;
            building = true;
            GameObject copy;
            try
            {
                copy = CloneTree(source, map);
                copy.name = source.name + "(Clone)";
                foreach (var pair in map.ToList())
                    if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
            }
            finally { building = wasBuilding; }
            if (!building && copy.activeInHierarchy) Wake(copy);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name) { active = source.active };
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localScale = source.transform.localScale;
            go.transform.localRotation = source.transform.localRotation;
            foreach (var comp in source.components.Where(x => !(x is Transform)))
            {
                var copy = go.AddComponent(comp.GetType());
                if (comp is Behaviour b) ((Behaviour)copy).isEnabled = b.isEnabled;
                map[comp] = copy;
            }
            foreach (var child in source.transform.children)
                CloneTree(child.gameObject, map).transform.SetParent(go.transform, false);
            return go;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (var t = from.GetType(); t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (Serialized(f, t)) f.SetValue(to, CopyValue(f.GetValue(from), map));
        }

        /// <summary>
        /// Any field declared by a type in the same assembly as Engine is copied whatever its
        /// visibility, whereas Unity's Instantiate copies only serialized fields, public or marked
        /// SerializeField, and leaves the rest as a fresh instance has them.
        /// </summary>
        static bool Serialized(FieldInfo f, Type owner) =>
            !f.IsDefined(typeof(NonSerializedAttribute)) && (owner.Assembly == typeof(Engine).Assembly || f.IsPublic || f.IsDefined(typeof(SerializeField)));

        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out var mapped) ? mapped : o;
                case Array a:
                    var arr = (Array)a.Clone();
                    for (int i = 0; i < arr.Length; i++) arr.SetValue(CopyValue(a.GetValue(i), map), i);
                    return arr;
                case IList list when value.GetType().IsGenericType:
                    var copy = (IList)Activator.CreateInstance(value.GetType());
                    foreach (var item in list) copy.Add(CopyValue(item, map));
                    return copy;
            }
            var type = value.GetType();
            if (type.IsClass && type.IsDefined(typeof(SerializableAttribute)) && type != typeof(string))
            {
                var copy = Activator.CreateInstance(type, true);
                foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (Serialized(f, type)) f.SetValue(copy, CopyValue(f.GetValue(value), map));
                return copy;
            }
            return value;
        }
    }
}
