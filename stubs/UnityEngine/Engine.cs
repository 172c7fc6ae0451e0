// Stand-in for the Unity player loop: scenes the host registers, the object lifecycle, frames on a
// simulated clock, coroutines, invokes and destroys. The host program and tests drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        private sealed class InvokeEntry
        {
            public MonoBehaviour owner;
            public string method;
            public float at;
            public float rate;
            public bool cancelled;
        }

        private const BindingFlags AllInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        private static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        private static readonly Dictionary<Type, int> executionOrder = new Dictionary<Type, int>();
        private static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<Component> components = new List<Component>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        private static readonly List<KeyValuePair<Object, float>> pendingDestroys = new List<KeyValuePair<Object, float>>();
        private static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        private static readonly Dictionary<(Type, string), MethodInfo> messageCache = new Dictionary<(Type, string), MethodInfo>();
        private static Component[] sorted;
        private static int creationCounter;
        private static int quiet;
        private static float fixedAccumulator;

        public static TextWriter Output { get; set; } = Console.Out;
        public static List<Exception> Exceptions { get; } = new List<Exception>();
        public static RuntimePlatform Platform { get; set; } = RuntimePlatform.LinuxPlayer;
        public static SystemLanguage Language { get; set; } = SystemLanguage.English;
        public static string DataPath { get; set; } = Path.GetFullPath("save");
        public static string OperatingSystem { get; set; } = "Linux 6.1 64bit";
        public static int ScreenWidth { get; set; } = 1280;
        public static int ScreenHeight { get; set; } = 720;
        public static bool QuitRequested { get; internal set; }
        internal static Scene ActiveScene { get; private set; }

        public static void Print(string line)
        {
            Output.WriteLine(line);
        }

        internal static void ReportException(Exception e)
        {
            Exceptions.Add(e);
            Print("[Exception] " + e);
        }

        // Forgets every object, scene, clock, input and setting, as a fresh start of the player.
        public static void Reset()
        {
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
                foreach (Component c in go.components)
                {
                    c.destroyed = true;
                }
            }
            objects.Clear();
            components.Clear();
            coroutines.Clear();
            invokes.Clear();
            pendingDestroys.Clear();
            loads.Clear();
            builders.Clear();
            executionOrder.Clear();
            sorted = null;
            quiet = 0;
            fixedAccumulator = 0f;
            Time.Reset();
            Input.Reset();
            Application.targetFrameRate = -1;
            Platform = RuntimePlatform.LinuxPlayer;
            Language = SystemLanguage.English;
            DataPath = Path.GetFullPath("save");
            OperatingSystem = "Linux 6.1 64bit";
            ScreenWidth = 1280;
            ScreenHeight = 720;
            QuitRequested = false;
            ActiveScene = default(Scene);
            SceneManager.Reset();
            PlayerPrefs.Forget();
            Random.InitState(0);
            Exceptions.Clear();
            ServiceStandIns.Reset();
            Physics.Reset();
        }

        public static void RegisterScene(string name, Action build)
        {
            builders[name] = build;
        }

        public static void SetExecutionOrder(Type type, int order)
        {
            executionOrder[type] = order;
            sorted = null;
        }

        public static void LoadScene(string name)
        {
            // The scene is swapped during this call; Unity's synchronous LoadScene finishes the
            // load in the next frame.
            LoadSceneNow(name);
        }

        // A template outside the scene: it gets no messages and no Find sees it; clones are live.
        public static GameObject CreatePrefab(string name)
        {
            quiet++;
            try
            {
                GameObject go = new GameObject(name);
                go.isPrefab = true;
                return go;
            }
            finally
            {
                quiet--;
            }
        }

        public static void Run(float seconds)
        {
            float end = Time.unscaledTime + seconds;
            while (Time.unscaledTime < end - 0.0001f && !QuitRequested)
            {
                Frame();
            }
        }

        public static void Frame()
        {
            // Each frame advances by a fixed 1/targetFrameRate seconds, or 1/60 when no rate is
            // set, whatever real time passed; in Unity deltaTime is measured from the real frame
            // and targetFrameRate only paces it. With a rate of 30, each frame adds 0.0333 s of
            // unscaled time and 0.0333 × timeScale of game time.
            float dt = 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60);
            Time.unscaledTime += dt;
            Time.frameDelta = dt * Time.timeScale;
            Time.frameTime += Time.frameDelta;
            Time.frameCount++;
            Input.BeginFrame();

            foreach (Component c in Sorted())
            {
                if (!c.started && c.awoken && c is MonoBehaviour mb && mb.isActiveAndEnabled)
                {
                    c.started = true;
                    Call(c, "Start", null);
                }
            }

            fixedAccumulator += Time.frameDelta;
            while (Time.fixedDeltaTime > 0f && fixedAccumulator >= Time.fixedDeltaTime - 0.00001f)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                Time.fixedTime += Time.fixedDeltaTime;
                Time.inFixedStep = true;
                try
                {
                    Broadcast("FixedUpdate");
                    Physics.Simulate(Time.fixedDeltaTime);
                    ResumeCoroutines(c => c.WaitsForFixedStep);
                }
                finally
                {
                    Time.inFixedStep = false;
                }
            }

            Broadcast("Update");
            ResumeCoroutines(c => c.Ready());
            RunInvokes();
            Broadcast("LateUpdate");
            // Nothing is rendered, so coroutines waiting for WaitForEndOfFrame resume right after
            // LateUpdate, before pending destroys and scene loads; in Unity they resume after the
            // frame has been rendered.
            ResumeCoroutines(c => c.WaitsForEndOfFrame);
            RunDestroys();
            RunLoads();
            Input.EndFrame();
        }

        /// <summary>
        /// Only OnApplicationQuit is sent; on quit Unity goes on to send OnDisable and OnDestroy to
        /// the live objects.
        /// </summary>
        public static void Quit()
        {
            foreach (Component c in Sorted())
            {
                if (c.awoken && !c.destroyed)
                {
                    Call(c, "OnApplicationQuit", null);
                }
            }
        }

        public static void SetMousePosition(Vector3 screenPoint)
        {
            Input.mousePosition = screenPoint;
        }

        public static void SetMouseButton(int button, bool held)
        {
            Input.SetMouseButton(button, held);
        }

        public static void PressKey(KeyCode key)
        {
            Input.PressKey(key);
        }

        public static void SetTouch(int fingerId, Vector2 position)
        {
            Input.SetTouch(fingerId, position);
        }

        public static void ReleaseTouch(int fingerId)
        {
            Input.ReleaseTouch(fingerId);
        }

        internal static IReadOnlyList<GameObject> SceneObjects()
        {
            return objects;
        }

        internal static void Register(GameObject go)
        {
            go.creationIndex = ++creationCounter;
            objects.Add(go);
        }

        internal static void Attach(GameObject go, Component c)
        {
            c.owner = go;
            c.creationIndex = ++creationCounter;
            go.components.Add(c);
            components.Add(c);
            sorted = null;
        }

        private static Component[] Sorted()
        {
            if (sorted == null)
            {
                // Components with the same execution order run in creation order here; Unity
                // guarantees no order among them.
                sorted = components.OrderBy(c => executionOrder.TryGetValue(c.GetType(), out int o) ? o : 0).ThenBy(c => c.creationIndex).ToArray();
            }
            return sorted;
        }

        internal static Component AddComponent(GameObject go, Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes<RequireComponent>(true))
            {
                foreach (Type t in required.types)
                {
                    if (go.GetComponent(t) == null)
                    {
                        AddComponent(go, t);
                    }
                }
            }
            Component c = (Component)Activator.CreateInstance(type, true);
            Attach(go, c);
            FillSerializedFields(c, 0);
            if (quiet == 0 && go.activeInHierarchy)
            {
                Wake(c);
            }
            return c;
        }

        // As a scene leaves them: null serialized strings, arrays, lists and [Serializable] classes get empty instances.
        private static void FillSerializedFields(object target, int depth)
        {
            // Classes nested more than five levels below the component keep their null fields
            // here, while Unity's serializer goes down to a depth of 10.
            if (depth > 5)
            {
                return;
            }
            for (Type t = target.GetType(); t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(AllInstance))
                {
                    if (!IsSerialized(f) || f.GetValue(target) != null)
                    {
                        continue;
                    }
                    object value = EmptyValue(f.FieldType, depth);
                    if (value != null)
                    {
                        f.SetValue(target, value);
                    }
                }
            }
        }

        private static object EmptyValue(Type type, int depth)
        {
            if (type == typeof(string))
            {
                return string.Empty;
            }
            if (type.IsArray)
            {
                return Array.CreateInstance(type.GetElementType(), 0);
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                return Activator.CreateInstance(type);
            }
            if (type.IsClass && !type.IsAbstract && type.IsSerializable && !typeof(Object).IsAssignableFrom(type) && !typeof(Delegate).IsAssignableFrom(type))
            {
                object value = type.GetConstructor(AllInstance & ~BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null) != null
                    ? Activator.CreateInstance(type, true)
                    : RuntimeHelpers.GetUninitializedObject(type);
                FillSerializedFields(value, depth + 1);
                return value;
            }
            return null;
        }

        private static bool IsSerialized(FieldInfo f)
        {
            return !f.IsNotSerialized && !f.IsStatic && (f.IsPublic || f.IsDefined(typeof(SerializeField)));
        }

        private static void Wake(Component c)
        {
            if (c.destroyed)
            {
                return;
            }
            if (!c.awoken)
            {
                c.awoken = true;
                Call(c, "Awake", null);
            }
            if (c is Behaviour b && b.enabled && !c.destroyed && c.gameObject.activeInHierarchy)
            {
                Call(c, "OnEnable", null);
            }
        }

        private static IEnumerable<GameObject> Subtree(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.transform)
            {
                foreach (GameObject g in Subtree(child.gameObject))
                {
                    yield return g;
                }
            }
        }

        internal static void ActivationChanged(GameObject go, bool before)
        {
            if (quiet > 0 || go.destroyed || before == go.activeInHierarchy)
            {
                return;
            }
            if (!before)
            {
                foreach (GameObject g in Subtree(go).ToArray())
                {
                    foreach (Component c in g.components.ToArray())
                    {
                        if (g.activeInHierarchy)
                        {
                            Wake(c);
                        }
                    }
                }
                return;
            }
            foreach (GameObject g in Subtree(go).Where(g => g == go || g.activeSelf).ToArray())
            {
                foreach (Component c in g.components.ToArray())
                {
                    Disable(c);
                }
            }
        }

        private static void Disable(Component c)
        {
            if (c.awoken && c is Behaviour b && b.enabled)
            {
                Call(c, "OnDisable", null);
            }
            if (c is MonoBehaviour mb)
            {
                StopCoroutines(mb, co => true);
            }
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (quiet > 0 || !b.awoken || b.destroyed || !b.gameObject.activeInHierarchy)
            {
                return;
            }
            Call(b, b.enabled ? "OnEnable" : "OnDisable", null);
        }

        private static MethodInfo FindMessage(Type type, string name)
        {
            MethodInfo found;
            if (messageCache.TryGetValue((type, name), out found))
            {
                return found;
            }
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
            {
                found = t.GetMethods(AllInstance).FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsAbstract);
            }
            messageCache[(type, name)] = found;
            return found;
        }

        // Calls a message method by name; true when the component has one.
        private static bool Call(Component c, string name, object arg)
        {
            MethodInfo m = FindMessage(c.GetType(), name);
            if (m == null)
            {
                return false;
            }
            try
            {
                object result = m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg });
                // Any message that returns IEnumerator, Update or Awake included, starts a
                // coroutine here; Unity accepts coroutine messages such as Start but reports an
                // error for Awake or Update.
                if (result is IEnumerator routine && c is MonoBehaviour mb)
                {
                    StartCoroutine(mb, routine);
                }
            }
            catch (TargetInvocationException e)
            {
                ReportException(e.InnerException);
            }
            return true;
        }

        internal static bool SendMessageTo(Component c, string name, object arg)
        {
            return Call(c, name, arg);
        }

        private static void Broadcast(string name)
        {
            foreach (Component c in Sorted())
            {
                if (c.started && !c.destroyed && c is MonoBehaviour mb && mb.isActiveAndEnabled)
                {
                    Call(c, name, null);
                }
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine(owner, routine);
            coroutines.Add(co);
            co.Advance();
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (Coroutine co in coroutines)
            {
                if (ReferenceEquals(co.owner, owner) && which(co))
                {
                    co.Stop();
                }
            }
        }

        private static void ResumeCoroutines(Func<Coroutine, bool> ready)
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (!co.done && ready(co))
                {
                    co.Advance();
                }
            }
            coroutines.RemoveAll(co => co.done);
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate)
        {
            invokes.Add(new InvokeEntry { owner = owner, method = method, at = Time.time + time, rate = rate });
        }

        internal static void CancelInvokes(MonoBehaviour owner, string method)
        {
            foreach (InvokeEntry e in invokes)
            {
                if (ReferenceEquals(e.owner, owner) && (method == null || e.method == method))
                {
                    e.cancelled = true;
                }
            }
        }

        private static void RunInvokes()
        {
            foreach (InvokeEntry e in invokes.Where(e => !e.cancelled && e.at <= Time.time).OrderBy(e => e.at).ToArray())
            {
                if (e.cancelled)
                {
                    continue;
                }
                if (e.owner.destroyed)
                {
                    e.cancelled = true;
                    continue;
                }
                if (e.rate > 0f)
                {
                    e.at += e.rate;
                }
                else
                {
                    e.cancelled = true;
                }
                if (!Call(e.owner, e.method, null))
                {
                    Debug.LogError("Trying to Invoke method: " + e.owner.GetType().Name + "." + e.method + " couldn't be called.");
                }
            }
            invokes.RemoveAll(e => e.cancelled);
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            if (!(obj is null) && !obj.destroyed)
            {
                pendingDestroys.Add(new KeyValuePair<Object, float>(obj, delay > 0f ? Time.time + delay : float.NegativeInfinity));
            }
        }

        private static void RunDestroys()
        {
            KeyValuePair<Object, float>[] due = pendingDestroys.Where(p => p.Value <= Time.time).ToArray();
            pendingDestroys.RemoveAll(p => p.Value <= Time.time);
            foreach (KeyValuePair<Object, float> p in due)
            {
                DestroyNow(p.Key);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj is null || obj.destroyed)
            {
                return;
            }
            if (obj is GameObject go)
            {
                GameObject[] tree = Subtree(go).ToArray();
                if (go.activeInHierarchy)
                {
                    foreach (GameObject g in tree.Where(g => g.activeInHierarchy))
                    {
                        foreach (Component c in g.components.ToArray())
                        {
                            Disable(c);
                        }
                    }
                }
                foreach (GameObject g in tree)
                {
                    foreach (Component c in g.components.ToArray())
                    {
                        Forget(c);
                    }
                    g.destroyed = true;
                    objects.Remove(g);
                }
                go.transform.DetachQuietly();
            }
            else if (obj is Component c && !(c is Transform))
            {
                if (c.gameObject.activeInHierarchy)
                {
                    Disable(c);
                }
                Forget(c);
                c.gameObject.components.Remove(c);
            }
        }

        private static void Forget(Component c)
        {
            if (c.awoken)
            {
                Call(c, "OnDestroy", null);
            }
            c.destroyed = true;
            components.Remove(c);
            sorted = null;
            if (c is MonoBehaviour mb)
            {
                StopCoroutines(mb, co => true);
                CancelInvokes(mb, null);
            }
        }

        internal static AsyncOperation RequestLoad(string name)
        {
            AsyncOperation op = new AsyncOperation { sceneName = name };
            loads.Add(op);
            return op;
        }

        // Held loads stop at 0.9 until allowSceneActivation; then the scene is swapped at the end of the frame.
        private static void RunLoads()
        {
            foreach (AsyncOperation op in loads.ToArray())
            {
                if (op.progress < 0.9f)
                {
                    // Progress rises by 0.3 a frame and is held at 0.9, so a new load reads 0.3,
                    // 0.6 and 0.9 after three frames and, if activation is allowed, swaps the
                    // scene and becomes done in the fourth; Unity's progress follows real loading
                    // work, not a fixed step.
                    op.progress = Mathf.Min(0.9f, op.progress + 0.3f);
                }
                else if (op.allowSceneActivation)
                {
                    loads.Remove(op);
                    LoadSceneNow(op.sceneName);
                    op.progress = 1f;
                    op.isDone = true;
                }
            }
        }

        private static void LoadSceneNow(string name)
        {
            Action build;
            if (!builders.TryGetValue(name, out build))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            foreach (GameObject go in objects.Where(g => g.transform.parent is null).ToArray())
            {
                DestroyNow(go);
            }
            quiet++;
            try
            {
                build();
            }
            finally
            {
                quiet--;
            }
            ActiveScene = new Scene { name = name };
            foreach (Component c in Sorted())
            {
                if (!c.awoken && !c.destroyed && c.gameObject.activeInHierarchy)
                {
                    Wake(c);
                }
            }
            SceneManager.RaiseLoaded(ActiveScene);
        }

        internal static Object Clone(Object original, Transform parent)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject clone;
            quiet++;
            try
            {
                clone = CloneTree(source, map);
                clone.name = source.name + "(Clone)";
                foreach (KeyValuePair<Object, Object> pair in map.ToArray())
                {
                    if (pair.Key is Component from)
                    {
                        CopyFields(from, pair.Value, map);
                    }
                }
                clone.transform.position = source.transform.position;
                clone.transform.rotation = source.transform.rotation;
                clone.transform.localScale = source.transform.localScale;
                if (!(parent is null))
                {
                    clone.transform.SetParent(parent, false);
                }
            }
            finally
            {
                quiet--;
            }
            if (quiet == 0 && clone.activeInHierarchy)
            {
                ActivationChanged(clone, false);
            }
            return original is GameObject ? clone : map[original];
        }

        private static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name);
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.activeFlag = source.activeFlag;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components)
            {
                if (!(c is Transform))
                {
                    Component made = (Component)Activator.CreateInstance(c.GetType(), true);
                    Attach(copy, made);
                    map[c] = made;
                }
            }
            foreach (Transform child in source.transform)
            {
                GameObject childCopy = CloneTree(child.gameObject, map);
                childCopy.transform.SetParent(copy.transform, false);
            }
            return copy;
        }

        // Serialized fields are copied; references inside the cloned hierarchy point at the clone.
        private static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                bool engineType = t.Assembly == typeof(Engine).Assembly;
                foreach (FieldInfo f in t.GetFields(AllInstance))
                {
                    if (!f.IsNotSerialized && (engineType || IsSerialized(f)))
                    {
                        f.SetValue(to, CopyValue(f.GetValue(from), map));
                    }
                }
            }
        }

        private static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            if (value == null || value is string || value.GetType().IsValueType || value is Delegate)
            {
                return value;
            }
            if (value is Object o)
            {
                Object mapped;
                return map.TryGetValue(o, out mapped) ? mapped : o;
            }
            Type type = value.GetType();
            if (value is Array array)
            {
                Array copy = Array.CreateInstance(type.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    copy.SetValue(CopyValue(array.GetValue(i), map), i);
                }
                return copy;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList copy = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)value)
                {
                    copy.Add(CopyValue(item, map));
                }
                return copy;
            }
            if (type.Namespace == "UnityEngine.Events")
            {
                // A UnityEngine.Events value becomes a new empty instance, so its serialized
                // listeners are not carried to the clone; Unity's Instantiate copies them.
                return Activator.CreateInstance(type, true);
            }
            if (type.IsSerializable && type.Assembly != typeof(Engine).Assembly)
            {
                object copy = RuntimeHelpers.GetUninitializedObject(type);
                CopyFields(value, copy, map);
                return copy;
            }
            return value;
        }
    }
}
