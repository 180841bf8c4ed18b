// Stand-in for Unity's engine: the player loop that the real engine runs natively.
// Engine is the stand-in's own host API (not Unity API): Reset, Frame/Frames, Roots, Quit and a few
// settable inputs. Internally it keeps the scene objects, delivers the script messages found by
// reflection (Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, OnDisable, OnDestroy,
// OnApplicationQuit), runs coroutines and Invoke calls, clones hierarchies for Instantiate, and
// destroys objects at the end of the frame. Time is simulated: no wall clock anywhere.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        // One frame of simulated time, in seconds.
        public const float FrameSeconds = 1f / 30f;

        // Called by GameObject.GetComponent when it finds no component assignable to the asked type:
        // a concrete type returned here (assignable to the asked type) is added instead. May be null.
        // Kept across Reset.
        public static Func<GameObject, Type, Type> ViewResolver;

        // The last URL passed to Application.OpenURL.
        public static string LastOpenedURL;

        // What Application.internetReachability reports.
        public static NetworkReachability InternetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

        // What Input.mousePosition reports.
        public static Vector3 MousePosition;

        // Errors, exceptions and failed asserts logged since Reset.
        public static int ErrorCount;

        // Set by Application.Quit: the game asked the player to exit.
        public static bool QuitRequested;

        private static int nextInstanceId;
        private static readonly List<GameObject> gameObjects = new List<GameObject>();
        private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        private static readonly List<PendingDestroy> destroyQueue = new List<PendingDestroy>();
        private static readonly Dictionary<(Type, string, int), MethodInfo> methodCache = new Dictionary<(Type, string, int), MethodInfo>();
        private static bool gameObjectsDirty;

        private sealed class InvokeEntry
        {
            public MonoBehaviour owner;
            public string methodName;
            public double due;
            public float rate;
            public bool cancelled;
        }

        private struct PendingDestroy
        {
            public Object target;
            public double due; // < 0: end of this frame
        }

        // ================= host API =================

        // Destroys every object and resets time, input, paths and all engine state, so a run can
        // start afresh in-process.
        public static void Reset(string streamingAssetsPath, string persistentDataPath)
        {
            foreach (GameObject go in gameObjects.ToArray())
            {
                if (!go.destroyed && ReferenceEquals(go.transformComponent.parentRef, null))
                    DestroyGameObject(go);
            }
            foreach (GameObject go in gameObjects.ToArray())
            {
                if (!go.destroyed)
                    DestroyGameObject(go);
            }
            gameObjects.Clear();
            behaviours.Clear();
            coroutines.Clear();
            invokes.Clear();
            destroyQueue.Clear();
            gameObjectsDirty = false;
            nextInstanceId = 0;
            LastOpenedURL = null;
            InternetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            MousePosition = Vector3.zero;
            ErrorCount = 0;
            QuitRequested = false;
            Time.Reset();
            Random.Reset();
            Input.Reset();
            Screen.Reset();
            Camera.ResetMain();
            Application.Reset(streamingAssetsPath, persistentDataPath);
            PlayerPrefs.Reset();
            Resources.Reset();
        }

        // Runs one frame: time advances, then pending Starts, FixedUpdate, Update, due Invokes,
        // coroutines, LateUpdate and the end-of-frame destroys.
        public static void Frame()
        {
            // Every frame advances time by exactly FrameSeconds, where Unity's frame time follows
            // the wall clock.
            Time.Advance(FrameSeconds);
            Input.BeginFrame();
            RunStarts();
            // FixedUpdate runs exactly once per frame here, where Unity runs it zero or more times
            // per frame at a fixed timestep.
            RunMessage("FixedUpdate");
            RunMessage("Update");
            RunInvokes();
            RunCoroutines();
            RunMessage("LateUpdate");
            RunDestroys();
        }

        public static void Frames(int n)
        {
            for (int i = 0; i < n; i++)
                Frame();
        }

        // The live root objects of the scene, in creation order.
        public static IReadOnlyList<GameObject> Roots
        {
            get
            {
                List<GameObject> roots = new List<GameObject>();
                foreach (GameObject go in gameObjects)
                {
                    if (!go.destroyed && !go.isAsset && ReferenceEquals(go.transformComponent.parentRef, null))
                        roots.Add(go);
                }
                return roots;
            }
        }

        // Sends OnApplicationQuit to every live script, as the player does when it exits.
        public static void Quit()
        {
            foreach (MonoBehaviour b in behaviours.ToArray())
            {
                if (!b.destroyed && IsInScene(b.gameObjectRef))
                    CallMessage(b, "OnApplicationQuit");
            }
        }

        // Makes Input.GetKeyDown/GetKey report the key during the next frame and GetKeyUp the one after.
        public static void PressKey(KeyCode key)
        {
            Input.Press(key);
        }

        // ================= logging =================

        internal static void Log(LogType type, string text, string stackTrace)
        {
            string line;
            switch (type)
            {
                case LogType.Warning:
                    line = "Warning: " + text;
                    break;
                case LogType.Error:
                case LogType.Assert:
                    line = "Error: " + text;
                    ErrorCount++;
                    break;
                case LogType.Exception:
                    line = "Exception: " + (string.IsNullOrEmpty(stackTrace) ? text : stackTrace);
                    ErrorCount++;
                    break;
                default:
                    line = text;
                    break;
            }
            Console.Out.WriteLine(line);
            Application.RaiseLog(text, stackTrace, type);
        }

        // ================= objects =================

        internal static int NextInstanceId()
        {
            return ++nextInstanceId;
        }

        internal static void RegisterGameObject(GameObject go)
        {
            gameObjects.Add(go);
        }

        internal static bool IsInScene(GameObject go)
        {
            return !ReferenceEquals(go, null) && !go.destroyed && !go.transformComponent.root.gameObjectRef.isAsset;
        }

        internal static IEnumerable<GameObject> LiveGameObjects()
        {
            foreach (GameObject go in gameObjects.ToArray())
            {
                if (IsInScene(go))
                    yield return go;
            }
        }

        internal static List<Object> FindLiveObjects(Type type)
        {
            List<Object> result = new List<Object>();
            foreach (GameObject go in LiveGameObjects())
            {
                if (!go.activeInHierarchy)
                    continue;
                if (type.IsInstanceOfType(go))
                    result.Add(go);
                foreach (Component c in go.components)
                {
                    if (!c.destroyed && type.IsInstanceOfType(c))
                        result.Add(c);
                }
            }
            return result;
        }

        internal static GameObject FindGameObject(string name)
        {
            if (string.IsNullOrEmpty(name))
                return null;
            if (name.IndexOf('/') < 0)
            {
                foreach (GameObject go in gameObjects)
                {
                    if (!go.destroyed && go.name == name && go.activeInHierarchy)
                        return go;
                }
                return null;
            }
            bool rooted = name[0] == '/';
            string[] parts = name.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0)
                return null;
            foreach (GameObject go in gameObjects)
            {
                if (go.destroyed || go.name != parts[parts.Length - 1] || !go.activeInHierarchy)
                    continue;
                Transform t = go.transformComponent;
                bool match = true;
                for (int i = parts.Length - 1; i >= 0; i--)
                {
                    if (ReferenceEquals(t, null) || t.gameObjectRef.name != parts[i])
                    {
                        match = false;
                        break;
                    }
                    t = t.parentRef;
                }
                if (match && (!rooted || ReferenceEquals(t, null)))
                    return go;
            }
            return null;
        }

        internal static void ComponentAdded(Component c)
        {
            if (c is MonoBehaviour mb)
                behaviours.Add(mb);
            if (c.gameObjectRef.activeState)
                Awaken(c);
        }

        private static bool IsEnabled(Component c)
        {
            return !(c is Behaviour b) || b.enabled;
        }

        // Awake once, then OnEnable if enabled, for a component of an object active in the scene.
        private static void Awaken(Component c)
        {
            if (!c.awoken)
            {
                c.awoken = true;
                CallMessage(c, "Awake");
            }
            if (!c.destroyed && c.gameObjectRef.activeState && IsEnabled(c) && !c.enabledState)
            {
                c.enabledState = true;
                CallMessage(c, "OnEnable");
            }
        }

        // Brings OnEnable/OnDisable (and Awake) up to date after the object's activeInHierarchy may
        // have changed, for it and its children.
        internal static void RefreshActive(GameObject go)
        {
            if (ReferenceEquals(go, null) || go.destroyed)
                return;
            bool now = go.activeInHierarchy;
            if (now == go.activeState)
                return;
            go.activeState = now;
            if (now)
            {
                foreach (Component c in go.components.ToArray())
                {
                    if (!c.destroyed && go.activeState)
                        Awaken(c);
                }
            }
            else
            {
                foreach (Component c in go.components.ToArray())
                {
                    if (!c.destroyed && c.enabledState)
                    {
                        c.enabledState = false;
                        CallMessage(c, "OnDisable");
                    }
                }
                StopCoroutinesOf(go);
            }
            foreach (Transform child in go.transformComponent.children.ToArray())
                RefreshActive(child.gameObjectRef);
        }

        internal static void RefreshEnabled(Behaviour b)
        {
            if (b.destroyed || ReferenceEquals(b.gameObjectRef, null) || !b.gameObjectRef.activeState || !b.awoken)
                return;
            if (b.enabled && !b.enabledState)
            {
                b.enabledState = true;
                CallMessage(b, "OnEnable");
            }
            else if (!b.enabled && b.enabledState)
            {
                b.enabledState = false;
                CallMessage(b, "OnDisable");
            }
        }

        // ================= destroy =================

        internal static void ScheduleDestroy(Object obj, float t)
        {
            destroyQueue.Add(new PendingDestroy { target = obj, due = t > 0f ? Time.timeExact + t : -1.0 });
        }

        internal static void DestroyNow(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.destroyed)
                return;
            if (obj is GameObject go)
                DestroyGameObject(go);
            else if (obj is Transform)
                Debug.LogError("Destroying the Transform component is not allowed; destroy the GameObject instead.");
            else if (obj is Component c)
                DestroyComponent(c);
            else
                obj.destroyed = true;
        }

        private static void DestroyComponent(Component c)
        {
            if (c.enabledState)
            {
                c.enabledState = false;
                CallMessage(c, "OnDisable");
            }
            if (c.awoken)
                CallMessage(c, "OnDestroy");
            ForgetComponent(c);
            c.gameObjectRef.components.Remove(c);
            if (c is MonoBehaviour mb)
                behaviours.Remove(mb);
        }

        private static void ForgetComponent(Component c)
        {
            c.destroyed = true;
            if (c is MonoBehaviour mb)
            {
                foreach (Coroutine co in coroutines)
                {
                    if (ReferenceEquals(co.owner, mb))
                        co.done = true;
                }
                foreach (InvokeEntry e in invokes)
                {
                    if (ReferenceEquals(e.owner, mb))
                        e.cancelled = true;
                }
            }
        }

        private static void CollectTree(GameObject go, List<GameObject> list)
        {
            list.Add(go);
            foreach (Transform child in go.transformComponent.children)
                CollectTree(child.gameObjectRef, list);
        }

        private static void DestroyGameObject(GameObject go)
        {
            if (go.destroyed)
                return;
            List<GameObject> tree = new List<GameObject>();
            CollectTree(go, tree);
            foreach (GameObject g in tree)
            {
                if (!g.activeState)
                    continue;
                g.activeState = false;
                foreach (Component c in g.components.ToArray())
                {
                    if (!c.destroyed && c.enabledState)
                    {
                        c.enabledState = false;
                        CallMessage(c, "OnDisable");
                    }
                }
            }
            foreach (GameObject g in tree)
            {
                foreach (Component c in g.components.ToArray())
                {
                    if (!c.destroyed && c.awoken)
                        CallMessage(c, "OnDestroy");
                }
            }
            foreach (GameObject g in tree)
            {
                foreach (Component c in g.components)
                    ForgetComponent(c);
                g.destroyed = true;
            }
            Transform parent = go.transformComponent.parentRef;
            if (!ReferenceEquals(parent, null))
                parent.children.Remove(go.transformComponent);
            go.transformComponent.parentRef = null;
            gameObjectsDirty = true;
            behaviours.RemoveAll(b => b.destroyed);
        }

        private static void RunDestroys()
        {
            for (int guard = 0; guard < 100; guard++)
            {
                List<Object> ready = new List<Object>();
                for (int i = 0; i < destroyQueue.Count; )
                {
                    PendingDestroy p = destroyQueue[i];
                    if (p.due < 0 || Time.timeExact + 1e-6 >= p.due)
                    {
                        ready.Add(p.target);
                        destroyQueue.RemoveAt(i);
                    }
                    else
                    {
                        i++;
                    }
                }
                if (ready.Count == 0)
                    break;
                foreach (Object o in ready)
                    DestroyNow(o);
            }
            if (gameObjectsDirty)
            {
                gameObjects.RemoveAll(g => g.destroyed);
                gameObjectsDirty = false;
            }
        }

        // Scene loading: scenes are not written, so loading one only clears the old scene.
        internal static void LoadScene(string name, bool additive)
        {
            if (!additive)
            {
                foreach (GameObject root in Roots)
                {
                    if (!root.dontDestroyOnLoad)
                        ScheduleDestroy(root, 0f);
                }
                Time.levelLoadTime = Time.timeExact;
            }
        }

        // ================= messages =================

        private static readonly HashSet<Type> engineBaseTypes = new HashSet<Type>
        {
            typeof(object), typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour)
        };

        // An instance method of the type or its bases (public or not) with that name and parameter count.
        internal static MethodInfo FindMethod(Type type, string name, int paramCount)
        {
            var key = (type, name, paramCount);
            if (methodCache.TryGetValue(key, out MethodInfo cached))
                return cached;
            MethodInfo found = null;
            for (Type t = type; t != null && !engineBaseTypes.Contains(t); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length == paramCount)
                    {
                        found = m;
                        break;
                    }
                }
                if (found != null)
                    break;
            }
            methodCache[key] = found;
            return found;
        }

        private static object Call(MethodInfo m, object target, object[] args)
        {
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
                return null;
            }
        }

        internal static object CallMessage(Component c, string name)
        {
            MethodInfo m = FindMethod(c.GetType(), name, 0);
            return m == null ? null : Call(m, c, null);
        }

        internal static object CallObjectMessage(Object target, string name)
        {
            MethodInfo m = FindMethod(target.GetType(), name, 0);
            return m == null ? null : Call(m, target, null);
        }

        // Calls a method by name with no argument (or with value, when withArg and the method takes one).
        internal static object InvokeByName(MonoBehaviour target, string name, object value, bool withArg)
        {
            Type type = target.GetType();
            MethodInfo m1 = withArg ? FindMethod(type, name, 1) : null;
            if (m1 != null)
                return Call(m1, target, new[] { ArgFor(m1, value) });
            MethodInfo m0 = FindMethod(type, name, 0);
            if (m0 != null)
                return Call(m0, target, null);
            Debug.LogError("Trying to Invoke method: " + type.Name + "." + name + " couldn't be called.");
            return null;
        }

        private static object ArgFor(MethodInfo m, object value)
        {
            Type p = m.GetParameters()[0].ParameterType;
            if (value == null && p.IsValueType)
                return Activator.CreateInstance(p);
            return value;
        }

        // SendMessage to every script on the object (none when it is inactive); true if any had the method.
        internal static bool SendMessageTo(GameObject go, string name, object value)
        {
            bool received = false;
            if (!go.activeInHierarchy)
                return false;
            foreach (Component c in go.components.ToArray())
            {
                if (c.destroyed || !(c is MonoBehaviour))
                    continue;
                Type type = c.GetType();
                MethodInfo m0 = FindMethod(type, name, 0);
                MethodInfo m1 = FindMethod(type, name, 1);
                MethodInfo m;
                if (value != null)
                    m = m1 != null && m1.GetParameters()[0].ParameterType.IsInstanceOfType(value) ? m1 : m0;
                else
                    m = m0 ?? m1;
                if (m == null)
                    continue;
                received = true;
                Call(m, c, m.GetParameters().Length == 0 ? null : new[] { ArgFor(m, value) });
            }
            return received;
        }

        private static void RunStarts()
        {
            for (int guard = 0; guard < 100; guard++)
            {
                bool any = false;
                foreach (MonoBehaviour b in behaviours.ToArray())
                {
                    if (b.destroyed || b.started || !b.enabledState)
                        continue;
                    b.started = true;
                    any = true;
                    object r = CallMessage(b, "Start");
                    if (r is IEnumerator routine && !b.destroyed)
                        StartCoroutine(b, routine, "Start");
                }
                if (!any)
                    break;
            }
        }

        private static void RunMessage(string name)
        {
            foreach (MonoBehaviour b in behaviours.ToArray())
            {
                if (b.destroyed || !b.started || !b.enabledState)
                    continue;
                MethodInfo m = FindMethod(b.GetType(), name, 0);
                if (m != null)
                    Call(m, b, null);
            }
        }

        // ================= invoke =================

        internal static void AddInvoke(MonoBehaviour owner, string name, float time, float rate)
        {
            if (owner.destroyed)
                return;
            if (rate == 0f || (rate > 0f && rate < 0.00001f))
            {
                Debug.LogError("Invoke repeat rate has to be larger than 0.00001F");
                return;
            }
            invokes.Add(new InvokeEntry { owner = owner, methodName = name, due = Time.timeExact + Math.Max(0f, time), rate = rate });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string name)
        {
            foreach (InvokeEntry e in invokes)
            {
                if (ReferenceEquals(e.owner, owner) && (name == null || e.methodName == name))
                    e.cancelled = true;
            }
        }

        internal static bool IsInvoking(MonoBehaviour owner, string name)
        {
            foreach (InvokeEntry e in invokes)
            {
                if (!e.cancelled && ReferenceEquals(e.owner, owner) && (name == null || e.methodName == name))
                    return true;
            }
            return false;
        }

        private static void RunInvokes()
        {
            foreach (InvokeEntry e in invokes.ToArray())
            {
                if (e.cancelled || e.owner.destroyed)
                {
                    e.cancelled = true;
                    continue;
                }
                if (Time.timeExact + 1e-6 < e.due)
                    continue;
                if (e.rate > 0f)
                    e.due += e.rate;
                else
                    e.cancelled = true;
                InvokeByName(e.owner, e.methodName, null, false);
            }
            invokes.RemoveAll(e => e.cancelled);
        }

        // ================= coroutines =================

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null)
            {
                Debug.LogError("StartCoroutine: routine is null");
                return null;
            }
            if (owner.destroyed || !owner.gameObjectRef.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine { owner = owner, root = routine, methodName = methodName };
            co.stack.Push(routine);
            coroutines.Add(co);
            Step(co);
            return co;
        }

        // Runs the coroutine until its next real wait (nested enumerators run inline).
        private static void Step(Coroutine co)
        {
            while (!co.done)
            {
                IEnumerator top = co.stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    co.done = true;
                    return;
                }
                if (co.done)
                    return;
                if (!moved)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0)
                    {
                        co.done = true;
                        return;
                    }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested)
                {
                    co.stack.Push(nested);
                    continue;
                }
                co.waitingOn = y;
                co.yieldFrame = Time.frameCount;
                if (y is WaitForSeconds w)
                    co.resumeTime = Time.timeExact + w.seconds;
                return;
            }
        }

        private static bool IsReady(Coroutine co)
        {
            if (Time.frameCount <= co.yieldFrame)
                return false;
            switch (co.waitingOn)
            {
                case WaitForSeconds _:
                    return Time.timeExact + 1e-6 >= co.resumeTime;
                case Coroutine other:
                    return other.done;
                case AsyncOperation op:
                    return op.isDone;
                case WWW www:
                    return www.isDone;
                // Any other yielded value resumes at the coroutine step of the next frame, before
                // LateUpdate. Unity resumes some yield instructions at other points of the frame,
                // such as WaitForEndOfFrame at the end of the same frame.
                default:
                    return true;
            }
        }

        private static void RunCoroutines()
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (!co.done && IsReady(co))
                    Step(co);
            }
            coroutines.RemoveAll(c => c.done);
        }

        internal static void StopCoroutines(MonoBehaviour owner, IEnumerator routine, Coroutine coroutine, string methodName)
        {
            foreach (Coroutine co in coroutines)
            {
                if (!ReferenceEquals(co.owner, owner))
                    continue;
                if ((routine != null && ReferenceEquals(co.root, routine))
                    || (coroutine != null && ReferenceEquals(co, coroutine))
                    || (methodName != null && co.methodName == methodName))
                    co.done = true;
            }
        }

        internal static void StopAllCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine co in coroutines)
            {
                if (ReferenceEquals(co.owner, owner))
                    co.done = true;
            }
        }

        private static void StopCoroutinesOf(GameObject go)
        {
            foreach (Coroutine co in coroutines)
            {
                if (ReferenceEquals(co.owner.gameObjectRef, go))
                    co.done = true;
            }
        }

        // ================= instantiate =================

        internal static Object CloneObject(Object original, Transform parent, bool worldPositionStays)
        {
            if (ReferenceEquals(original, null) || original.destroyed)
                throw new ArgumentException("The Object you want to instantiate is null.");
            if (original is GameObject go)
                return CloneGameObject(go, parent, worldPositionStays, null);
            if (original is Component comp)
            {
                Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
                CloneGameObject(comp.gameObjectRef, parent, worldPositionStays, map);
                return (Object)map[comp];
            }
            Object copy = original.CloneShallow();
            RemapFields(copy, new Dictionary<object, object>(ReferenceEqualityComparer.Instance), new Dictionary<object, object>(ReferenceEqualityComparer.Instance));
            copy.name = original.name + "(Clone)";
            return copy;
        }

        internal static Object CloneObjectAt(Object original, Vector3 position, Quaternion rotation, Transform parent)
        {
            Object clone = CloneObject(original, parent, true);
            Transform t = clone is GameObject g ? g.transformComponent : (clone as Component)?.transform;
            if (!ReferenceEquals(t, null))
            {
                t.position = position;
                t.rotation = rotation;
            }
            return clone;
        }

        private static GameObject CloneGameObject(GameObject src, Transform parent, bool worldPositionStays, Dictionary<object, object> map)
        {
            map = map ?? new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            List<GameObject> made = new List<GameObject>();
            GameObject root = CloneTree(src, map, made);
            root.name = src.name + "(Clone)";
            Dictionary<object, object> seen = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            foreach (GameObject g in made)
            {
                foreach (Component c in g.components)
                    RemapFields(c, map, seen);
            }
            foreach (GameObject g in made)
            {
                gameObjects.Add(g);
                foreach (Component c in g.components)
                {
                    if (c is MonoBehaviour mb)
                        behaviours.Add(mb);
                }
            }
            Transform rt = root.transformComponent;
            Transform st = src.transformComponent;
            if (ReferenceEquals(parent, null) || worldPositionStays)
            {
                rt.localPosition = st.position;
                rt.localRotation = st.rotation;
            }
            if (!ReferenceEquals(parent, null))
                rt.SetParent(parent, worldPositionStays);
            RefreshActive(root);
            return root;
        }

        private static GameObject CloneTree(GameObject src, Dictionary<object, object> map, List<GameObject> made)
        {
            GameObject g = new GameObject(src.name, 0);
            g.activeSelfFlag = src.activeSelfFlag;
            g.tag = src.tag;
            g.layer = src.layer;
            map[src] = g;
            made.Add(g);
            foreach (Component c in src.components)
            {
                if (c.destroyed)
                    continue;
                Component cc = (Component)c.CloneShallow();
                cc.gameObjectRef = g;
                cc.awoken = false;
                cc.enabledState = false;
                cc.started = false;
                if (cc is Transform t)
                {
                    t.ResetHierarchyForClone();
                    g.transformComponent = t;
                }
                g.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in src.transformComponent.children)
            {
                GameObject cg = CloneTree(child.gameObjectRef, map, made);
                cg.transformComponent.parentRef = g.transformComponent;
                g.transformComponent.children.Add(cg.transformComponent);
            }
            return g;
        }

        private static readonly HashSet<Type> engineOwnedTypes = new HashSet<Type>
        {
            typeof(object), typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(Transform), typeof(GameObject)
        };

        private static readonly MethodInfo memberwiseClone =
            typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        // Points the clone's references into the cloned hierarchy, copies its collections and
        // serializable plain objects, and drops delegates (Unity does not carry them over).
        private static void RemapFields(object target, Dictionary<object, object> map, Dictionary<object, object> seen)
        {
            // Every instance field is remapped here, public or private and serialized or not,
            // where Unity's Instantiate carries over only serialized fields.
            for (Type t = target.GetType(); t != null && !engineOwnedTypes.Contains(t); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    Type ft = f.FieldType;
                    if (ft.IsValueType || ft == typeof(string))
                        continue;
                    object value = f.GetValue(target);
                    object mapped = RemapValue(value, map, seen);
                    if (!ReferenceEquals(value, mapped))
                        f.SetValue(target, mapped);
                }
            }
        }

        private static object RemapValue(object value, Dictionary<object, object> map, Dictionary<object, object> seen)
        {
            if (value == null)
                return null;
            if (value is Object o)
                return map.TryGetValue(o, out object clone) ? clone : value;
            if (value is Delegate)
                return null;
            Type t = value.GetType();
            if (t.IsValueType || value is string || value is Type)
                return value;
            if (seen.TryGetValue(value, out object done))
                return done;
            if (t.IsArray)
            {
                Array src = (Array)value;
                Array copy = (Array)src.Clone();
                seen[value] = copy;
                Type et = t.GetElementType();
                if (src.Rank == 1 && !et.IsValueType && et != typeof(string))
                {
                    for (int i = 0; i < src.Length; i++)
                        copy.SetValue(RemapValue(src.GetValue(i), map, seen), i);
                }
                return copy;
            }
            if (t.IsGenericType)
            {
                Type def = t.GetGenericTypeDefinition();
                if (def == typeof(List<>))
                {
                    IList copy = (IList)Activator.CreateInstance(t);
                    seen[value] = copy;
                    foreach (object item in (IList)value)
                        copy.Add(RemapValue(item, map, seen));
                    return copy;
                }
                // Dictionaries and hash sets are copied with their contents here. Unity does not
                // serialize them, so a Unity clone holds only what its field initializers create.
                if (def == typeof(Dictionary<,>))
                {
                    IDictionary copy = (IDictionary)Activator.CreateInstance(t);
                    seen[value] = copy;
                    foreach (DictionaryEntry e in (IDictionary)value)
                        copy[RemapValue(e.Key, map, seen)] = RemapValue(e.Value, map, seen);
                    return copy;
                }
                if (def == typeof(HashSet<>))
                {
                    object copy = Activator.CreateInstance(t);
                    seen[value] = copy;
                    MethodInfo add = t.GetMethod("Add");
                    foreach (object item in (IEnumerable)value)
                        add.Invoke(copy, new[] { RemapValue(item, map, seen) });
                    return copy;
                }
            }
            if (t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly && !(t.Namespace ?? "").StartsWith("System"))
            {
                object copy = memberwiseClone.Invoke(value, null);
                seen[value] = copy;
                RemapFields(copy, map, seen);
                return copy;
            }
            return value;
        }
    }
}
