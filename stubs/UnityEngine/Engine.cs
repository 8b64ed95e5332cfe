// The host side of the Unity engine stand-in: the one static world that Unity keeps, its frame
// loop (Start, mouse events, Update, coroutines, Invoke, OnGUI, end-of-frame destruction and
// scene loading) and what the player stand-in and the tests drive (scenes, frames, touches,
// pause). Not part of Unity's API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Scene builders by scene name; the player registers them.</summary>
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        /// <summary>Every line the game logged or the stand-ins reported, in order.</summary>
        public static readonly List<string> Lines = new List<string>();
        /// <summary>Exceptions thrown by script callbacks, logged and passed over as Unity does.</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();
        public static readonly List<string> OpenedUrls = new List<string>();
        public static readonly List<string> GuiDrawn = new List<string>();
        /// <summary>Where each line goes as it is made (the player prints them); null in tests.</summary>
        public static Action<string> Print;
        /// <summary>The preferences file; null keeps PlayerPrefs in memory.</summary>
        public static string PrefsFile;
        public static bool QuitRequested;

        internal static readonly Dictionary<string, GameObject> Prefabs = new Dictionary<string, GameObject>();
        internal static string pendingLevel;
        static readonly List<GameObject> world = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<MonoBehaviour> pendingAwake = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Tuple<Object, double>> destroyQueue = new List<Tuple<Object, double>>();
        static readonly List<Tuple<MonoBehaviour, string, double, int>> invokes = new List<Tuple<MonoBehaviour, string, double, int>>();
        static readonly Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();
        static int building, scenesLoaded;
        static double now;

        public static void Report(string line)
        {
            Lines.Add(line);
            Print?.Invoke(line);
        }

        /// <summary>A fresh engine: no objects, empty preferences in memory, time 0.</summary>
        public static void Reset()
        {
            foreach (GameObject go in world.Where(g => g.transform.parent == null).ToList()) DestroyNow(go);
            world.Clear(); behaviours.Clear(); pendingAwake.Clear(); coroutines.Clear();
            destroyQueue.Clear(); invokes.Clear(); Prefabs.Clear();
            Lines.Clear(); Exceptions.Clear(); OpenedUrls.Clear(); GuiDrawn.Clear();
            PrefsFile = null;
            PlayerPrefs.values.Clear();
            now = 0; Time.time = 0; Time.frameCount = 0;
            Application.loadedLevelName = "";
            pendingLevel = null;
            QuitRequested = false;
            Input.current = new Touch[0];
            Input.acceleration = Vector3.zero;
            AndroidDevice.Reset();
        }

        /// <summary>Reads the saved preferences from the file, which later changes are written to.</summary>
        public static void UsePrefsFile(string file)
        {
            PrefsFile = file;
            PlayerPrefs.Load(file);
        }

        /// <summary>The saved preferences, a line each.</summary>
        public static IEnumerable<string> Preferences()
        {
            return PlayerPrefs.values.OrderBy(kv => kv.Key, StringComparer.Ordinal)
                .Select(kv => kv.Key + " = " + System.Convert.ToString(kv.Value, CultureInfo.InvariantCulture) + " (" + kv.Value.GetType().Name + ")");
        }

        /// <summary>Loads a scene at once, as the player does at start.</summary>
        public static void LoadScene(string name)
        {
            foreach (GameObject go in world.Where(g => g.transform.parent == null && !g.kept).ToList()) DestroyNow(go);
            Application.loadedLevelName = name;
            scenesLoaded++;
            Report("scene " + name);
            Build(Scenes[name]);
        }

        /// <summary>Runs the builder as a scene's making: Awake waits until it is complete.</summary>
        public static void Build(Action builder)
        {
            building++;
            try { builder(); }
            finally { building--; }
            if (building == 0)
            {
                AwakePending();
                DestroyDue();
            }
        }

        /// <summary>Destroys what is due, as at the end of a frame (a scene's load ends one).</summary>
        static void DestroyDue()
        {
            foreach (var d in destroyQueue.ToList())
                if (now >= d.Item2 - 1e-6)
                {
                    destroyQueue.Remove(d);
                    DestroyNow(d.Item1);
                }
        }

        /// <summary>Takes a built object out of the world as a prefab for Resources.Load.</summary>
        public static void RegisterPrefab(string name, GameObject prefab)
        {
            foreach (GameObject go in Subtree(prefab))
            {
                go.isPrefab = true;
                world.Remove(go);
                foreach (Component c in go.components) { behaviours.Remove(c as MonoBehaviour); pendingAwake.Remove(c as MonoBehaviour); }
            }
            Prefabs[name] = prefab;
        }

        /// <summary>
        /// Sets a field as Unity's scene loader fills a serialized one, private fields of base
        /// classes included.
        /// </summary>
        public static void SetField(object target, string field, object value)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(field, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (f == null) continue;
                f.SetValue(target, f.FieldType.IsEnum && value is int ? Enum.ToObject(f.FieldType, value) : value);
                return;
            }
            throw new MissingFieldException(target.GetType().Name, field);
        }

        public static Vector3 Acceleration { set { Input.acceleration = value; } }

        /// <summary>One frame of 1/30 s with these touches down.</summary>
        public static void Frame(params Touch[] touches)
        {
            Time.frameCount++;
            now += Time.deltaTime;
            Time.time = (float)now;
            Input.current = touches ?? new Touch[0];

            foreach (MonoBehaviour mb in behaviours.ToList())
                if (Live(mb) && !mb.started && mb.awoken)
                {
                    mb.started = true;
                    Call(mb, "Start");
                }

            if (Input.current.Length > 0 && Input.current[0].phase == TouchPhase.Began && Camera.main != null)
            {
                RaycastHit hit;
                if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.current[0].position), out hit))
                    foreach (MonoBehaviour mb in hit.collider.gameObject.GetComponents<MonoBehaviour>())
                        if (mb.enabled) Call(mb, "OnMouseDown");
            }

            foreach (MonoBehaviour mb in behaviours.ToList())
                if (Live(mb) && mb.started) Call(mb, "Update");

            foreach (Coroutine c in coroutines.ToList())
                if (!c.done && Ready(c)) Step(c);

            foreach (var inv in invokes.ToList())
                if (Time.frameCount > inv.Item4 && now >= inv.Item3 - 1e-6)
                {
                    invokes.Remove(inv);
                    if (inv.Item1) Call(inv.Item1, inv.Item2);
                }

            GuiDrawn.Clear();
            foreach (MonoBehaviour mb in behaviours.ToList())
                if (Live(mb) && mb.started) Call(mb, "OnGUI");

            DestroyDue();
            if (pendingLevel != null)
            {
                string level = pendingLevel;
                pendingLevel = null;
                LoadScene(level);
            }
            Input.current = new Touch[0];
            Input.acceleration = Vector3.zero;
        }

        /// <summary>Runs frames for that much game time.</summary>
        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0; i--) Frame();
        }

        /// <summary>OnApplicationPause for every active behaviour, as when the app leaves or returns.</summary>
        public static void Pause(bool paused)
        {
            foreach (MonoBehaviour mb in behaviours.ToList())
                if (mb.awoken && !mb.destroyed && mb.gameObject.activeInHierarchy) Call(mb, "OnApplicationPause", paused);
        }

        /// <summary>The objects, those of the scene loaded last (kept or not) first when asked.</summary>
        public static IEnumerable<GameObject> Objects(bool sceneFirst)
        {
            if (!sceneFirst) return world.ToList();
            return world.OrderByDescending(g => g.scene).ToList();
        }

        // ---- what the engine types call ----

        static bool Live(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy; }

        internal static void Register(GameObject go)
        {
            go.scene = scenesLoaded;
            world.Add(go);
        }

        internal static void ComponentAdded(Component c)
        {
            var mb = c as MonoBehaviour;
            if (mb == null) return;
            Serialize(mb, 0);
            behaviours.Add(mb);
            if (building > 0) pendingAwake.Add(mb);
            else if (mb.gameObject.activeInHierarchy) Awaken(mb);
        }

        /// <summary>
        /// As Unity's serializer leaves them: serialized strings empty rather than null, arrays
        /// and lists empty, and serializable classes made.
        /// </summary>
        static void Serialize(object target, int depth)
        {
            if (depth > 4) return;
            for (Type t = target.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    // A public field marked NonSerialized is still filled here with an empty
                    // string, array or list or a made object, where Unity's serializer leaves such
                    // a field null.
                    if (f.GetValue(target) != null || f.IsInitOnly || (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false))) continue;
                    Type ft = f.FieldType;
                    if (ft == typeof(string)) f.SetValue(target, "");
                    else if (ft.IsArray) f.SetValue(target, Array.CreateInstance(ft.GetElementType(), 0));
                    else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(target, Activator.CreateInstance(ft));
                    else if (ft.IsClass && ft.IsSerializable && !typeof(Object).IsAssignableFrom(ft) && !typeof(Delegate).IsAssignableFrom(ft))
                    {
                        // A Dictionary or other .NET collection marked serializable is made empty
                        // here, where Unity's serializer does not serialize dictionaries and
                        // leaves such a field null.
                        object made = Activator.CreateInstance(ft, true);
                        Serialize(made, depth + 1);
                        f.SetValue(target, made);
                    }
                }
        }

        static void AwakePending()
        {
            List<MonoBehaviour> list = pendingAwake.ToList();
            pendingAwake.Clear();
            foreach (MonoBehaviour mb in list)
                if (!mb.destroyed && !mb.awoken && mb.gameObject.activeInHierarchy) Awaken(mb);
        }

        static void Awaken(MonoBehaviour mb)
        {
            mb.awoken = true;
            Call(mb, "Awake");
            if (Live(mb)) Call(mb, "OnEnable");
        }

        static IEnumerable<GameObject> Subtree(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.transform.children.ToList())
                foreach (GameObject g in Subtree(child.gameObject)) yield return g;
        }

        /// <summary>The objects whose activity follows this one's: its subtree, less inactive branches.</summary>
        static IEnumerable<GameObject> FollowingActivity(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.transform.children.ToList())
                if (child.gameObject.activeSelf)
                    foreach (GameObject g in FollowingActivity(child.gameObject)) yield return g;
        }

        internal static void ActivationChanged(GameObject go, bool active)
        {
            foreach (GameObject g in FollowingActivity(go).ToList())
                foreach (MonoBehaviour mb in g.GetComponents<MonoBehaviour>())
                {
                    if (active)
                    {
                        if (building > 0) { if (!mb.awoken && !pendingAwake.Contains(mb)) pendingAwake.Add(mb); }
                        else if (!mb.awoken) Awaken(mb);
                        else if (mb.enabled) Call(mb, "OnEnable");
                    }
                    else
                    {
                        if (mb.awoken && mb.enabled) Call(mb, "OnDisable");
                        StopCoroutines(mb, null);
                    }
                }
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            destroyQueue.Add(Tuple.Create(obj, now + delay));
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            var go = obj as GameObject;
            if (go == null)
            {
                var c = (Component)obj;
                // Destroying a Transform does nothing here, silently, where Unity logs an error
                // saying the Transform component can't be destroyed.
                if (c is Transform) return;
                Dispose(c);
                c.gameObject.components.Remove(c);
                return;
            }
            List<GameObject> all = Subtree(go).ToList();
            foreach (GameObject g in all)
                foreach (Component c in g.components.ToList()) Dispose(c);
            foreach (GameObject g in all)
            {
                g.destroyed = true;
                world.Remove(g);
            }
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
        }

        static void Dispose(Component c)
        {
            var mb = c as MonoBehaviour;
            if (mb != null && mb.awoken)
            {
                if (mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, "OnDisable");
                Call(mb, "OnDestroy");
            }
            c.destroyed = true;
            if ((object)mb == null) return;
            behaviours.Remove(mb);
            pendingAwake.Remove(mb);
            StopCoroutines(mb, null);
            invokes.RemoveAll(i => i.Item1 == (object)mb);
        }

        internal static GameObject Find(string path)
        {
            bool rooted = path.StartsWith("/");
            string[] parts = path.Trim('/').Split('/');
            foreach (GameObject go in Objects(true))
            {
                if (!go.activeInHierarchy || go.name != parts[parts.Length - 1]) continue;
                Transform t = go.transform;
                int i = parts.Length - 2;
                for (; i >= 0; i--)
                {
                    t = t.parent;
                    if (t == null || t.name != parts[i]) break;
                }
                if (i < 0 && (!rooted || t.parent == null)) return go;
            }
            return null;
        }

        internal static GameObject Clone(GameObject source, Transform parent)
        {
            building++;
            var copy = new GameObject(parent == null ? source.name + "(Clone)" : source.name)
            {
                tag = source.tag, activeSelfFlag = source.activeSelfFlag
            };
            Transform t = copy.transform, s = source.transform;
            t.localPosition = s.localPosition; t.localScale = s.localScale; t.rotation = s.rotation;
            if (parent != null) t.parent = parent;
            MethodInfo clone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
            foreach (Component c in source.components.Skip(1))
            {
                // MemberwiseClone copies each field as it stands, so references to objects inside
                // the source's hierarchy still point at the originals and arrays and lists are
                // shared. Unity's Instantiate copies serialized fields and points such references
                // at the matching copies.
                var cc = (Component)clone.Invoke(c, null);
                cc.owner = copy;
                if (cc is MonoBehaviour mb) { mb.awoken = false; mb.started = false; }
                copy.components.Add(cc);
                ComponentAdded(cc);
            }
            foreach (Transform child in s.children.ToList()) Clone(child.gameObject, t);
            t.localPosition = s.localPosition;
            building--;
            if (building == 0) AwakePending();
            return copy;
        }

        /// <summary>The size of what the object draws, times its scale in the world.</summary>
        internal static Vector3 DrawnSize(GameObject go)
        {
            foreach (Component c in go.components)
            {
                Vector3? size = c.destroyed ? null : c.MeshSize;
                if (size.HasValue) return Vector3.Scale(size.Value, go.transform.lossyScale);
            }
            return Vector3.zero;
        }

        // ---- messages, coroutines, Invoke ----

        internal static MethodInfo FindMethod(Type type, string name)
        {
            string key = type.FullName + "." + name;
            MethodInfo found;
            if (methodCache.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .Where(m => m.Name == name && m.GetParameters().Length <= 1)
                    .OrderBy(m => m.GetParameters().Length).FirstOrDefault();
            return methodCache[key] = found;
        }

        internal static object Convert(object value, Type type)
        {
            if (value == null) return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type.IsInstanceOfType(value)) return value;
            return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        /// <summary>Calls a script's callback, if it has one; an exception is logged and kept.</summary>
        internal static bool Call(MonoBehaviour mb, string name, params object[] args)
        {
            MethodInfo m = FindMethod(mb.GetType(), name);
            if (m == null) return false;
            Invoke(mb, m, args.Length > 0 ? args[0] : null);
            return true;
        }

        static void Invoke(MonoBehaviour mb, MethodInfo m, object value)
        {
            try
            {
                object[] args = m.GetParameters().Length == 0 ? new object[0] : new[] { Convert(value, m.GetParameters()[0].ParameterType) };
                object result = m.Invoke(mb, args);
                // Any callback that returns an IEnumerator is started as a coroutine here, Awake
                // and Update included, though Unity does not run those two as coroutines.
                if (result is IEnumerator routine) StartCoroutine(mb, routine, m.Name);
            }
            catch (TargetInvocationException e) { Thrown(e.InnerException); }
            catch (Exception e) when (e is InvalidCastException || e is FormatException || e is ArgumentException) { Thrown(e); }
        }

        internal static void Thrown(Exception e)
        {
            Exceptions.Add(e);
            string where = (e.StackTrace ?? "").Split('\n').FirstOrDefault()?.Trim();
            Report(e.GetType().Name + ": " + e.Message + (string.IsNullOrEmpty(where) ? "" : " (" + where + ")"));
        }

        internal static void SendMessage(GameObject go, string name, object value)
        {
            if (!go.activeInHierarchy) return;
            bool received = false;
            foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
            {
                MethodInfo m = FindMethod(mb.GetType(), name);
                if (m == null) continue;
                received = true;
                Invoke(mb, m, value);
            }
            if (!received) Debug.LogError("SendMessage " + name + " has no receiver!");
        }

        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string name)
        {
            if (routine == null) return null;
            if (!mb.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = mb, routine = routine, methodName = name };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Thrown(e); more = false; }
            if (c.done) return;
            if (!more)
            {
                c.done = true;
                coroutines.Remove(c);
                return;
            }
            c.waitFor = c.routine.Current;
            c.yieldFrame = Time.frameCount;
            var wait = c.waitFor as WaitForSeconds;
            c.resumeAt = wait == null ? 0 : (float)(now + wait.seconds);
        }

        static bool Ready(Coroutine c)
        {
            if (Time.frameCount <= c.yieldFrame) return false;
            if (c.waitFor is WaitForSeconds) return now >= c.resumeAt - 1e-4;
            if (c.waitFor is Coroutine inner) return inner.done;
            // Any other yielded object resumes on the first frame after the yield, after Update,
            // so a WaitForEndOfFrame, which Unity resumes at the end of the frame it was yielded
            // in, waits a frame longer here.
            return true;
        }

        internal static void StopCoroutines(MonoBehaviour mb, string name)
        {
            foreach (Coroutine c in coroutines.Where(c => c.owner == (object)mb && (name == null || c.methodName == name)).ToList())
            {
                c.done = true;
                coroutines.Remove(c);
            }
        }

        internal static void Invoke(MonoBehaviour mb, string name, float delay)
        {
            invokes.Add(Tuple.Create(mb, name, now + delay, Time.frameCount));
        }
    }
}
