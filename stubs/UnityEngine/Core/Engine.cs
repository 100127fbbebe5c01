// Host side of the engine stand-in (not part of Unity): steps frames, resets the engine and the game's statics
// between runs, sets serialized fields by name, and holds the scene's objects, Invoke calls and coroutines.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        class Pending
        {
            public MonoBehaviour owner;
            public string method;
            public float due;
        }

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Pending> invokes = new List<Pending>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static readonly Dictionary<FieldInfo, object> initialStatics = new Dictionary<FieldInfo, object>();
        static readonly HashSet<FieldInfo> emptyAtStart = new HashSet<FieldInfo>();
        static readonly HashSet<Assembly> snapshotted = new HashSet<Assembly>();
        static Scene? sceneToLoad;

        /// <summary>The scenes of the build, by build index.</summary>
        public static readonly List<string> buildScenes = new List<string>();

        /// <summary>Runs one frame of dt seconds (unscaled).</summary>
        public static void Frame(float dt = 1 / 60f)
        {
            Time.unscaledDeltaTime = dt;
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.frameCount++;

            StartNew();
            // Unity's player loop also runs FixedUpdate on a fixed timestep, but a frame here
            // calls no FixedUpdate at all.
            foreach (MonoBehaviour mb in Running())
                Call(mb, "Update");
            RunInvokes();
            StepCoroutines(false);
            foreach (Component c in AllComponents().Where(IsTicking).ToList())
                ((IEngineTick)c).EngineTick(Time.deltaTime, dt);
            foreach (MonoBehaviour mb in Running())
                Call(mb, "LateUpdate");
            Render();
            StepCoroutines(true);
            Input.EndFrame();
            if (sceneToLoad.HasValue)
                LoadNow();
            // Unity destroys objects after the Update loop and before rendering, but here due
            // destroys run last, after the render callbacks and end-of-frame coroutines, so those
            // still see the objects.
            RunDestroys();
        }

        public static void Frames(int count, float dt = 1 / 60f)
        {
            for (int i = 0; i < count; i++)
                Frame(dt);
        }

        /// <summary>Runs frames of dt until the given seconds of unscaled time have passed.</summary>
        public static void RunFor(float seconds, float dt = 1 / 60f)
        {
            Frames((int)System.Math.Ceiling(seconds / dt - 0.001f), dt);
        }

        /// <summary>A fresh engine, as at the start of play: no objects, time 0, prefs empty, the game's statics
        /// back to their first values (Unity reloads the scripts' domain on entering play mode).</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
                foreach (Component c in go.components)
                    c.destroyed = true;
            }
            objects.Clear();
            invokes.Clear();
            coroutines.Clear();
            destroys.Clear();
            sceneToLoad = null;
            buildScenes.Clear();
            foreach (Assembly assembly in System.AppDomain.CurrentDomain.GetAssemblies())
            {
                if (assembly == typeof(Engine).Assembly || assembly.GetReferencedAssemblies().Any(a => a.Name == typeof(Engine).Assembly.GetName().Name))
                    Snapshot(assembly);
            }
            foreach (var pair in initialStatics)
                Restore(pair.Key, pair.Value);
        }

        static void Snapshot(Assembly assembly)
        {
            if (!snapshotted.Add(assembly))
                return;
            foreach (System.Type type in assembly.GetTypes())
            {
                if (type == typeof(Engine) || type.ContainsGenericParameters)
                    continue;
                foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (field.IsLiteral)
                        continue;
                    // The snapshot is taken the first time Reset sees the assembly, so a static
                    // changed before then counts as its first value, unlike a domain reload, which
                    // reruns the initializers.
                    object value = field.GetValue(null);
                    initialStatics[field] = value;
                    if (value != null && value.GetType().GetMethod("Clear", System.Type.EmptyTypes) != null
                        && value.GetType().GetProperty("Count")?.GetValue(value) is int count && count == 0)
                        emptyAtStart.Add(field);
                }
            }
        }

        static void Restore(FieldInfo field, object initial)
        {
            // A domain reload would rebuild every static, but a readonly field here keeps its
            // current object, which is only cleared if it was an empty collection when
            // snapshotted.
            if (emptyAtStart.Contains(field) && ReferenceEquals(field.GetValue(null), initial))
                initial.GetType().GetMethod("Clear", System.Type.EmptyTypes).Invoke(initial, null);
            else if (!field.IsInitOnly)
                field.SetValue(null, initial);
        }

        /// <summary>Sets a serialized field (or property) by name, as Unity's deserializer does.</summary>
        public static T Set<T>(T target, string field, object value)
        {
            // Unity's deserializer writes only serialized fields, but this writes any instance
            // field of that name, private or not, or else any writable property, nearest declaring
            // type first.
            for (System.Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo info = type.GetField(field, AnyInstance | BindingFlags.DeclaredOnly);
                if (info != null)
                {
                    info.SetValue(target, value);
                    return target;
                }
                PropertyInfo property = type.GetProperty(field, AnyInstance | BindingFlags.DeclaredOnly);
                if (property != null && property.CanWrite)
                {
                    property.SetValue(target, value);
                    return target;
                }
            }
            throw new System.MissingFieldException(target.GetType().Name, field);
        }

        /// <summary>Marks a prefab: an asset outside the scene, copied by Instantiate, never woken or found.</summary>
        public static GameObject Asset(GameObject prefab)
        {
            prefab.isAsset = true;
            return prefab;
        }

        internal static void Register(GameObject go)
        {
            objects.Add(go);
        }

        internal static IEnumerable<GameObject> LiveObjects()
        {
            return objects.Where(go => !go.destroyed && !go.transform.root.gameObject.isAsset).ToList();
        }

        static IEnumerable<Component> AllComponents()
        {
            return LiveObjects().SelectMany(go => go.components).ToList();
        }

        static bool IsTicking(Component c)
        {
            return c is IEngineTick && !c.destroyed && c.gameObject.activeInHierarchy && (!(c is Behaviour b) || b.enabled);
        }

        static List<MonoBehaviour> Running()
        {
            return AllComponents().OfType<MonoBehaviour>().Where(mb => mb.started && IsRunning(mb)).ToList();
        }

        static bool IsRunning(MonoBehaviour mb)
        {
            return !mb.destroyed && mb.awoken && mb.enabled && mb.gameObject.activeInHierarchy;
        }

        static void StartNew()
        {
            List<MonoBehaviour> fresh;
            while ((fresh = AllComponents().OfType<MonoBehaviour>().Where(mb => !mb.started && IsRunning(mb)).ToList()).Count > 0)
            {
                foreach (MonoBehaviour mb in fresh)
                {
                    if (mb.started || !IsRunning(mb))
                        continue;
                    mb.started = true;
                    Call(mb, "Start");
                }
            }
        }

        // ---- Unity messages ----

        static MethodInfo Find(System.Type type, string name, bool withArgument)
        {
            string key = type.FullName + "." + name + (withArgument ? "(1)" : "()");
            if (methods.TryGetValue(key, out MethodInfo found))
                return found;
            for (System.Type t = type; t != null && found == null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(AnyInstance | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && m.GetParameters().Length == (withArgument ? 1 : 0))
                        found = m;
                }
            }
            if (found == null && withArgument)
                found = Find(type, name, false);
            return methods[key] = found;
        }

        internal static bool Call(Component target, string name, object argument = null, bool withArgument = false)
        {
            MethodInfo method = Find(target.GetType(), name, withArgument);
            if (method == null)
                return false;
            try
            {
                method.Invoke(target, method.GetParameters().Length == 1 ? new[] { argument } : null);
            }
            catch (TargetInvocationException e)
            {
                // Unity logs an exception thrown by a script callback and goes on with the frame,
                // but here it is rethrown with its stack and leaves Frame, skipping the rest of
                // that frame.
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            return true;
        }

        internal static void Send(GameObject go, string name, object argument, bool withArgument)
        {
            bool received = false;
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
                received |= Call(mb, name, argument, withArgument);
            if (!received)
                Debug.LogError("SendMessage " + name + " has no receiver!");
        }

        internal static void Broadcast(string name)
        {
            foreach (MonoBehaviour mb in AllComponents().OfType<MonoBehaviour>().Where(IsRunning))
                Call(mb, name);
        }

        // ---- activation ----

        internal static void Wake(Component c)
        {
            if (!(c is Behaviour b) || b.awoken || c.destroyed)
                return;
            b.awoken = true;
            if (b is MonoBehaviour mb)
                Call(mb, "Awake");
            if (b.enabled && b.gameObject.activeInHierarchy && !b.enableNotified)
                NotifyEnable(b);
        }

        internal static void NotifyEnable(Behaviour b)
        {
            b.enableNotified = true;
            if (b is MonoBehaviour mb)
                Call(mb, "OnEnable");
        }

        internal static void NotifyDisable(Behaviour b)
        {
            if (!b.enableNotified)
                return;
            b.enableNotified = false;
            if (b is MonoBehaviour mb)
                Call(mb, "OnDisable");
        }

        /// <summary>The object and its descendants with their activeInHierarchy, before a change.</summary>
        internal static List<KeyValuePair<GameObject, bool>> ActiveStates(GameObject go)
        {
            var states = new List<KeyValuePair<GameObject, bool>>();
            foreach (Transform t in go.GetComponentsInChildren<Transform>(true))
                states.Add(new KeyValuePair<GameObject, bool>(t.gameObject, t.gameObject.activeInHierarchy));
            return states;
        }

        /// <summary>Wakes and enables what became active, disables what became inactive.</summary>
        internal static void ApplyActivation(List<KeyValuePair<GameObject, bool>> before)
        {
            foreach (var state in before)
            {
                GameObject go = state.Key;
                bool now = go.activeInHierarchy;
                if (now == state.Value)
                    continue;
                foreach (Behaviour b in go.components.OfType<Behaviour>().ToList())
                {
                    if (now && go.activeInHierarchy)
                    {
                        if (!b.awoken)
                            Wake(b);
                        else if (b.enabled && !b.enableNotified)
                            NotifyEnable(b);
                    }
                    else if (!now)
                    {
                        if (b.enabled)
                            NotifyDisable(b);
                        coroutines.RemoveAll(co => co.owner == b);
                    }
                }
            }
        }

        // ---- Invoke and coroutines ----

        internal static void AddInvoke(MonoBehaviour owner, string method, float time)
        {
            invokes.Add(new Pending { owner = owner, method = method, due = Time.time + time });
        }

        internal static void CancelInvokes(MonoBehaviour owner, string method)
        {
            invokes.RemoveAll(p => p.owner == owner && (method == null || p.method == method));
        }

        static void RunInvokes()
        {
            foreach (Pending due in invokes.Where(p => p.due <= Time.time).OrderBy(p => p.due).ToList())
            {
                if (!invokes.Remove(due) || due.owner.destroyed)
                    continue;
                Call(due.owner, due.method);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine(owner, routine) { startFrame = Time.frameCount };
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        static void StepCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in coroutines.ToList())
            {
                if (co.owner.destroyed)
                {
                    coroutines.Remove(co);
                    continue;
                }
                object wait = co.waitingFor;
                bool ready = endOfFrame
                    ? wait is WaitForEndOfFrame
                    : wait is WaitForSeconds ? Time.time >= co.resumeAt
                    : wait is Coroutine inner ? inner.done
                    : !(wait is WaitForEndOfFrame) && co.startFrame != Time.frameCount;
                if (ready)
                    Advance(co);
            }
        }

        static void Advance(Coroutine co)
        {
            co.startFrame = -1;
            while (co.stack.Count > 0)
            {
                IEnumerator top = co.stack.Peek();
                if (!top.MoveNext())
                {
                    co.stack.Pop();
                    continue;
                }
                object yielded = top.Current;
                if (yielded is IEnumerator nested)
                {
                    co.stack.Push(nested);
                    continue;
                }
                co.waitingFor = yielded;
                if (yielded is WaitForSeconds seconds)
                    co.resumeAt = Time.time + seconds.seconds;
                co.startFrame = Time.frameCount;
                return;
            }
            co.done = true;
            coroutines.Remove(co);
        }

        // ---- rendering callbacks ----

        static void Render()
        {
            foreach (Camera camera in Object.FindObjectsOfType<Camera>().Where(c => c.enabled))
            {
                foreach (MonoBehaviour mb in camera.GetComponents<MonoBehaviour>().Where(IsRunning))
                    Call(mb, "OnPreRender");
                // Unity renders between OnPreRender and OnPostRender, but nothing is drawn here,
                // so the two passes run back to back.
                foreach (MonoBehaviour mb in camera.GetComponents<MonoBehaviour>().Where(IsRunning))
                    Call(mb, "OnPostRender");
            }
            // Unity calls OnWillRenderObject once for each camera that sees the renderer, but here
            // it is called once per frame for each renderer whose isVisible is true.
            foreach (Renderer renderer in Object.FindObjectsOfType<Renderer>().Where(r => r.isVisible))
            {
                foreach (MonoBehaviour mb in renderer.GetComponents<MonoBehaviour>().Where(IsRunning))
                    Call(mb, "OnWillRenderObject");
            }
        }

        // ---- destroying ----

        internal static void ScheduleDestroy(Object obj, float t)
        {
            destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }

        static void RunDestroys()
        {
            foreach (var pair in destroys.Where(p => p.Value <= Time.time).ToList())
            {
                destroys.Remove(pair);
                DestroyNow(pair.Key);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed)
                return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToList())
                    DestroyNow(child.gameObject);
                foreach (Component c in go.components.ToList())
                    DestroyComponent(c);
                go.transform.parent?.children.Remove(go.transform);
                go.destroyed = true;
                objects.Remove(go);
            }
            else if (obj is Component c && !(c is Transform))
            {
                DestroyComponent(c);
                c.gameObject.components.Remove(c);
            }
            else
            {
                // A Transform lands here too: Unity refuses to destroy one and logs an error, but
                // the stub flags it destroyed and leaves it on its object.
                obj.destroyed = true;
            }
        }

        static void DestroyComponent(Component c)
        {
            if (c is Behaviour b && b.enabled && c.gameObject.activeInHierarchy)
                NotifyDisable(b);
            if (c is MonoBehaviour mb && mb.awoken)
                Call(mb, "OnDestroy");
            c.destroyed = true;
            invokes.RemoveAll(p => p.owner == c);
            coroutines.RemoveAll(co => co.owner == c);
        }

        // ---- scenes ----

        internal static void RequestLoad(Scene scene)
        {
            sceneToLoad = scene;
        }

        static void LoadNow()
        {
            Scene scene = sceneToLoad.Value;
            sceneToLoad = null;
            foreach (GameObject root in LiveObjects().Where(go => go.transform.parent == null && !go.dontDestroyOnLoad))
                DestroyNow(root);
            SceneManager.Activate(scene);
        }

        // ---- Instantiate ----

        internal static Object Clone(Object original, Transform parent, bool placed, Vector3 position, Quaternion rotation)
        {
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null)
            {
                var copy = (Object)System.Activator.CreateInstance(original.GetType(), true);
                // Unity's Instantiate copies only the serialized fields of a non-scene object such
                // as a ScriptableObject, but here every declared field is copied.
                CopyFields(original, copy, new Dictionary<Object, Object>(), true);
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<Object, Object>();
            GameObject root = CopyHierarchy(source, map);
            root.name = source.name + "(Clone)";
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)).ToList())
            {
                CopyFields(pair.Key, pair.Value, map, IsEngineType(pair.Key.GetType()));
                ((Component)pair.Value).OnCloned();
            }
            var before = ActiveStates(root);
            if (parent != null)
                root.transform.SetParent(parent, placed);
            if (placed)
            {
                root.transform.position = position;
                root.transform.rotation = rotation;
            }
            foreach (var state in before)
            {
                if (state.Key.activeInHierarchy)
                {
                    foreach (Component c in state.Key.components.ToList())
                        Wake(c);
                }
            }
            return original is GameObject ? root : map[original];
        }

        static GameObject CopyHierarchy(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : new System.Type[0]);
            copy.SetActive(false);
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components.Skip(1))
            {
                var component = (Component)System.Activator.CreateInstance(c.GetType(), true);
                component.Attach(copy);
                copy.components.Add(component);
                if (c is Behaviour b)
                    ((Behaviour)component).isEnabled = b.isEnabled;
                map[c] = component;
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject childCopy = CopyHierarchy(child.gameObject, map);
                childCopy.transform.SetParent(copy.transform, false);
            }
            copy.SetActiveQuiet(source.activeSelf);
            return copy;
        }

        /// <summary>Unity's serializer leaves no serialized array, list or string of a script null.</summary>
        internal static void InitSerialized(Component c)
        {
            for (System.Type type = c.GetType(); !IsEngineType(type); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(AnyInstance | BindingFlags.DeclaredOnly))
                {
                    System.Type t = field.FieldType;
                    if (field.GetValue(c) != null || !IsSerialized(field))
                        continue;
                    // Unity's serializer also fills a null field of a [Serializable] class type
                    // with a new instance, but here only arrays, strings and List<> fields are
                    // filled.
                    if (t.IsArray)
                        field.SetValue(c, System.Array.CreateInstance(t.GetElementType(), 0));
                    else if (t == typeof(string) || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)))
                        field.SetValue(c, t == typeof(string) ? "" : System.Activator.CreateInstance(t));
                }
            }
        }

        static bool IsSerialized(FieldInfo field)
        {
            // Unity also skips readonly fields and fields of types it cannot serialize, such as a
            // Dictionary, but this test passes them, so CopyFields copies them.
            return (field.IsPublic || field.IsDefined(typeof(SerializeField), false)) && !field.IsNotSerialized;
        }

        static bool IsEngineType(System.Type type)
        {
            string ns = type.Namespace ?? "";
            return ns.StartsWith("UnityEngine") || ns.StartsWith("TMPro");
        }

        static void CopyFields(Object from, Object to, Dictionary<Object, Object> map, bool allFields)
        {
            for (System.Type type = from.GetType(); type != typeof(Object) && type != typeof(Component) && type != typeof(Behaviour) && type != typeof(MonoBehaviour); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(AnyInstance | BindingFlags.DeclaredOnly))
                {
                    if (!allFields && !IsSerialized(field))
                        continue;
                    // Unity deep-copies serialized lists and [Serializable] class instances and
                    // remaps references inside them, but here only arrays of Objects are copied
                    // and remapped, so other reference-typed fields stay shared with the original.
                    field.SetValue(to, Remap(field.GetValue(from), map));
                }
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o && map.TryGetValue(o, out Object mapped))
                return mapped;
            if (value is System.Array array && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
            {
                var copy = (System.Array)array.Clone();
                for (int i = 0; i < copy.Length; i++)
                    copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            return value;
        }
    }
}
