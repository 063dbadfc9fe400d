// Stand-in for the Unity player loop: the scene's objects, the script messages (Awake, OnEnable,
// Start, Update, FixedUpdate, OnDisable, OnDestroy, OnApplicationFocus, OnApplicationQuit),
// Invoke and coroutines, deferred Destroy and scene loads. Nothing here runs by itself: the
// console player steps the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    internal static class Host
    {
        /// <summary>
        /// Every frame moves Time forward by exactly this step, while Unity's deltaTime follows the
        /// real length of each frame.
        /// </summary>
        internal const float FrameTime = 1f / 60f;
        internal const float FixedStep = 0.02f;

        internal static TextWriter Output = Console.Out;
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> Scripts = new List<MonoBehaviour>();
        internal static readonly Dictionary<string, (int index, Action build)> Scenes = new Dictionary<string, (int, Action)>();
        internal static string SceneName = "";
        internal static int SceneIndex;
        internal static int frameCount;
        internal static int loadedAtFrame = -1;
        internal static readonly List<Action> Callbacks = new List<Action>();

        static int prefabDepth;
        internal static int blanksPlaced;
        static int loadDepth;
        static readonly List<Behaviour> pendingWake = new List<Behaviour>();
        static readonly List<Object> destroyQueue = new List<Object>();
        static readonly List<Invocation> invocations = new List<Invocation>();
        static readonly List<Routine> routines = new List<Routine>();
        static string pendingScene;
        static float fixedTime;

        static readonly HashSet<Type> placeholderTypes = new HashSet<Type>
        {
            typeof(UI.Text), typeof(UI.Image), typeof(UI.RawImage), typeof(UI.Button), typeof(UI.Toggle), typeof(UI.Slider),
            typeof(UI.ScrollRect), typeof(AudioSource), typeof(Animation), typeof(Animator), typeof(Canvas), typeof(Renderer)
        };

        class Invocation
        {
            internal MonoBehaviour target;
            internal string method;
            internal float due;
            internal float repeat;
        }

        class Routine
        {
            internal MonoBehaviour owner;
            internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
            internal float resumeAt;
            internal bool endOfFrame;
        }

        /// <summary>Puts the whole world back to an empty, unloaded state (a fresh start of the player).</summary>
        internal static void Reset()
        {
            foreach (GameObject go in Objects.ToArray())
                if (go.transform.parent == null) DestroyNow(go);
            Objects.Clear();
            Scripts.Clear();
            Scenes.Clear();
            Callbacks.Clear();
            pendingWake.Clear();
            destroyQueue.Clear();
            invocations.Clear();
            routines.Clear();
            pendingScene = null;
            SceneName = "";
            prefabDepth = loadDepth = blanksPlaced = 0;
            frameCount = 0;
            loadedAtFrame = -1;
            fixedTime = 0f;
            Time.timeValue = 0f;
            Input.Reset();
        }

        internal static bool IsPlaceholderType(Type type)
        {
            return placeholderTypes.Contains(type);
        }

        /// <summary>
        /// Blank placeholder objects stand apart: each new one gets its own spot, 200 pixels from
        /// the others, filling columns of eight from the top of the screen down.
        /// </summary>
        internal static void PlaceBlank(GameObject blank)
        {
            int spot = blanksPlaced++;
            blank.transform.position = new Vector3(100f + 200f * (spot / 8), 1500f - 200f * (spot % 8), 0f);
        }

        // ---------- objects ----------

        internal static void Register(GameObject go)
        {
            if (prefabDepth > 0) return;
            go.inScene = true;
            Objects.Add(go);
        }

        /// <summary>Builds objects that are not in the scene (prefab assets), then hands them back.</summary>
        internal static T BuildPrefab<T>(Func<T> build)
        {
            prefabDepth++;
            try { return build(); }
            finally { prefabDepth--; }
        }

        /// <summary>Creates objects with their lifecycle held back until the block ends, as a scene load does.</summary>
        internal static void Load(Action build)
        {
            loadDepth++;
            try { build(); }
            finally
            {
                loadDepth--;
                if (loadDepth == 0) WakePending();
            }
        }

        static void WakePending()
        {
            List<Behaviour> wake = new List<Behaviour>(pendingWake);
            pendingWake.Clear();
            foreach (Behaviour b in wake) Refresh(b);
        }

        internal static void Attach(Component c)
        {
            if (c is MonoBehaviour mb && c.owner.inScene && !Scripts.Contains(mb)) Scripts.Add(mb);
            if (c is Behaviour b && c.owner.inScene)
            {
                if (loadDepth > 0) pendingWake.Add(b);
                else Refresh(b);
            }
        }

        internal static void ParentChanged(GameObject go)
        {
            Transform parent = go.transform.parent;
            bool shouldBeInScene = parent == null ? go.inScene : parent.gameObject.inScene;
            if (shouldBeInScene && !go.inScene) EnterScene(go);
            else Refresh(go);
        }

        static void EnterScene(GameObject go)
        {
            go.inScene = true;
            if (!Objects.Contains(go)) Objects.Add(go);
            foreach (Component c in go.components) Attach(c);
            foreach (Transform child in go.transform.children) EnterScene(child.gameObject);
        }

        internal static void ActiveChanged(GameObject go, bool active)
        {
            Refresh(go);
        }

        static void Refresh(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
                if (c is Behaviour b) Refresh(b);
            foreach (Transform child in go.transform.children.ToArray()) Refresh(child.gameObject);
        }

        /// <summary>Brings a behaviour's messages in line with its object's active state and its enabled flag.</summary>
        internal static void Refresh(Behaviour b)
        {
            GameObject go = b.owner;
            if (go == null || !go.inScene || b.destroyed || loadDepth > 0 && pendingWake.Contains(b)) return;
            bool active = go.activeInHierarchy;
            if (active && !b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
                if (b.destroyed || go.destroyed) return;
            }
            bool live = active && b.enabledState;
            if (live == b.live) return;
            b.live = live;
            Send(b, live ? "OnEnable" : "OnDisable");
            // This stops a script's coroutines whenever it stops being live, including when only
            // its enabled flag is cleared. Unity stops coroutines when the object is deactivated
            // or the script is destroyed, but not when the script is merely disabled.
            if (!live && b is MonoBehaviour mb) StopRoutines(mb);
        }

        internal static GameObject Find(string name)
        {
            foreach (GameObject go in Objects)
                if (!go.destroyed && go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        internal static GameObject Clone(GameObject source, Vector3 position, Quaternion rotation)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            List<(Component from, Component to)> pairs = new List<(Component, Component)>();
            loadDepth++;
            GameObject copy;
            try
            {
                copy = CopyTree(source, null, map, pairs);
                copy.name = source.name + "(Clone)";
                foreach ((Component from, Component to) in pairs) CopyFields(from, to, map);
                copy.transform.position = position;
                copy.transform.rotation = rotation;
            }
            finally { loadDepth--; }
            if (loadDepth == 0) WakePending();
            return copy;
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
        {
            GameObject go = new GameObject(source.name);
            go.activeSelfState = source.activeSelfState;
            Transform t = go.transform;
            Transform s = source.transform;
            t.localPositionValue = s.localPositionValue;
            t.localRotationValue = s.localRotationValue;
            t.localScaleValue = s.localScaleValue;
            if (parent != null)
            {
                t.parentTransform = parent;
                parent.children.Add(t);
            }
            map[source] = go;
            map[s] = t;
            for (int i = 1; i < source.components.Count; i++)
            {
                Component from = source.components[i];
                Component to = (Component)Activator.CreateInstance(from.GetType(), true);
                to.owner = go;
                go.components.Add(to);
                map[from] = to;
                pairs.Add((from, to));
            }
            foreach (Transform child in s.children) CopyTree(child.gameObject, t, map, pairs);
            foreach (Component c in go.components) if (c is Behaviour) Attach(c);
            return go;
        }

        /// <summary>Engine components copy their whole state; scripts copy their public fields, as the engine serialises them.</summary>
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            bool engine = from.GetType().Assembly == typeof(Host).Assembly;
            for (Type type = from.GetType(); type != typeof(Component) && type != null; type = type.BaseType)
            {
                // Scripts copy only public fields here. Unity also copies private fields marked
                // with SerializeField.
                BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly | (engine ? BindingFlags.NonPublic : 0);
                foreach (FieldInfo f in type.GetFields(flags))
                {
                    if (f.IsInitOnly || f.Name == "owner" || f.Name == "awoken" || f.Name == "started" || f.Name == "live") continue;
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
            if (value is Array array)
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            // Lists and other reference values that are not arrays are handed back as they are, so
            // the clone shares them with the source. Unity's Instantiate gives the clone its own
            // copy of each serialized list.
            return value;
        }

        internal static void QueueDestroy(Object obj)
        {
            if (!(obj is null) && !destroyQueue.Contains(obj)) destroyQueue.Add(obj);
        }

        /// <summary>
        /// A Transform passed here falls to the last branch: it is only flagged destroyed and its
        /// object stays. Unity refuses to destroy a Transform and logs an error instead.
        /// </summary>
        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                foreach (Component c in go.components.ToArray()) DestroyComponent(c);
                go.destroyed = true;
                go.transform.destroyed = true;
                go.transform.parentTransform?.children.Remove(go.transform);
                Objects.Remove(go);
            }
            else if (obj is Component c && !(c is Transform))
            {
                DestroyComponent(c);
                c.owner.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c is Behaviour b && b.live)
            {
                b.live = false;
                Send(b, "OnDisable");
            }
            if (c is Behaviour awake && awake.awoken) Send(awake, "OnDestroy");
            c.destroyed = true;
            if (c is MonoBehaviour mb)
            {
                Scripts.Remove(mb);
                StopRoutines(mb);
                invocations.RemoveAll(i => i.target == mb);
            }
        }

        // ---------- messages ----------

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        static MethodInfo Find(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && found == null) found = m;
            methods[(type, name)] = found;
            return found;
        }

        internal static void Send(Component target, string message, params object[] args)
        {
            MethodInfo m = Find(target.GetType(), message);
            if (m == null) return;
            try
            {
                m.Invoke(target, m.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException ?? e);
            }
        }

        internal static void Report(Exception e)
        {
            Output.WriteLine(e.GetType().Name + ": " + e.Message + Environment.NewLine + e.StackTrace);
        }

        /// <summary>Sends a message to every live script, in the order they were created.</summary>
        internal static void Broadcast(string message, params object[] args)
        {
            foreach (MonoBehaviour mb in Scripts.ToArray())
                if (mb.live && !mb.destroyed) Send(mb, message, args);
        }

        // ---------- frames ----------

        internal static void Step()
        {
            frameCount++;
            Time.deltaTimeValue = FrameTime;
            Time.timeValue += FrameTime;

            foreach (MonoBehaviour mb in Scripts.ToArray()) StartIfDue(mb);

            List<Action> callbacks = new List<Action>(Callbacks);
            Callbacks.Clear();
            foreach (Action callback in callbacks)
            {
                try { callback(); }
                catch (Exception e) { Report(e); }
            }

            Microphone.Record(FrameTime);
            Audio.Advance(FrameTime);

            fixedTime += FrameTime;
            while (fixedTime >= FixedStep)
            {
                fixedTime -= FixedStep;
                // Time.deltaTime keeps FrameTime during these FixedUpdate calls. Unity reports the
                // fixed step as deltaTime inside FixedUpdate.
                foreach (MonoBehaviour mb in Scripts.ToArray())
                    if (mb.live && mb.started && !mb.destroyed) Send(mb, "FixedUpdate");
            }

            foreach (MonoBehaviour mb in Scripts.ToArray())
            {
                StartIfDue(mb);
                if (mb.live && mb.started && !mb.destroyed) Send(mb, "Update");
            }

            RunInvocations();
            RunRoutines(false);
            RunRoutines(true);

            foreach (Object obj in destroyQueue.ToArray()) DestroyNow(obj);
            destroyQueue.Clear();

            if (pendingScene != null)
            {
                string scene = pendingScene;
                pendingScene = null;
                LoadSceneNow(scene);
            }

            Input.EndFrame();
        }

        static void StartIfDue(MonoBehaviour mb)
        {
            if (mb.live && !mb.started && !mb.destroyed)
            {
                mb.started = true;
                Send(mb, "Start");
            }
        }

        // ---------- scenes ----------

        internal static void RequestScene(string name)
        {
            pendingScene = name;
        }

        internal static void LoadSceneNow(string name)
        {
            if (!Scenes.TryGetValue(name, out (int index, Action build) scene))
            {
                Report(new InvalidOperationException("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings"));
                return;
            }
            foreach (GameObject go in Objects.ToArray())
                if (go.transform.parent == null && !go.keptAcrossLoads) DestroyNow(go);
            SceneName = name;
            SceneIndex = scene.index;
            loadedAtFrame = frameCount;
            Load(scene.build);
        }

        // ---------- Invoke ----------

        internal static void AddInvoke(MonoBehaviour target, string method, float time, float repeat)
        {
            invocations.Add(new Invocation { target = target, method = method, due = Time.timeValue + time, repeat = repeat });
        }

        internal static void CancelInvoke(MonoBehaviour target, string method)
        {
            invocations.RemoveAll(i => i.target == target && i.method == method);
        }

        internal static bool IsInvoking(MonoBehaviour target, string method)
        {
            return invocations.Exists(i => i.target == target && i.method == method);
        }

        static void RunInvocations()
        {
            foreach (Invocation i in invocations.ToArray())
            {
                if (i.due > Time.timeValue + 1E-4f || !invocations.Contains(i)) continue;
                if (i.target.destroyed)
                {
                    invocations.Remove(i);
                    continue;
                }
                if (i.repeat < 0f) invocations.Remove(i);
                else i.due += Math.Max(i.repeat, FrameTime);
                Send(i.target, i.method);
            }
        }

        // ---------- coroutines ----------

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Routine r = new Routine { owner = owner };
            r.stack.Push(routine);
            routines.Add(r);
            Advance(r);
            // The returned Coroutine holds nothing, so a routine that yields it falls to the
            // one-frame wait in Advance. Unity instead waits until that started coroutine has
            // finished.
            return new Coroutine();
        }

        static void StopRoutines(MonoBehaviour owner)
        {
            routines.RemoveAll(r => r.owner == owner);
        }

        static void RunRoutines(bool endOfFrame)
        {
            foreach (Routine r in routines.ToArray())
            {
                if (!routines.Contains(r) || r.endOfFrame != endOfFrame || r.resumeAt > Time.timeValue + 1E-4f) continue;
                Advance(r);
            }
        }

        static void Advance(Routine r)
        {
            r.endOfFrame = false;
            r.resumeAt = 0f;
            while (r.stack.Count > 0)
            {
                IEnumerator top = r.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e)
                {
                    Report(e);
                    routines.Remove(r);
                    return;
                }
                if (!more)
                {
                    r.stack.Pop();
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator nested)
                {
                    r.stack.Push(nested);
                    continue;
                }
                if (current is WaitForSeconds wait) r.resumeAt = Time.timeValue + wait.seconds;
                else if (current is WaitForEndOfFrame) r.endOfFrame = true;
                else r.resumeAt = Time.timeValue + FrameTime / 2;
                return;
            }
            routines.Remove(r);
        }
    }
}
