// Stand-in for the Unity host program: the scene, the frame loop, input, GUI passes, scene
// loading and Unity's serializer defaults. Tests and the example play Unity's part through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public const float Step = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly List<Event> mouseEvents = new List<Event>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<string, MethodInfo[]> methods = new Dictionary<string, MethodInfo[]>();
        static Vector2 mouse;
        static int frame;

        // The scene's objects; builders for Application.LoadLevel; what the last frame's repaint drew; the log.
        public static IEnumerable<GameObject> Objects { get { return objects; } }
        public static readonly Dictionary<int, Action> Scenes = new Dictionary<int, Action>();
        public static readonly List<Drawing> Drawn = new List<Drawing>();
        public static readonly List<string> Logs = new List<string>();

        public static void Press(KeyCode key) { held.Add(key); down.Add(key); }
        public static void Release(KeyCode key) { held.Remove(key); up.Add(key); }
        public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
        // A MouseMove only moves the pointer: a game gets no OnGUI pass for it.
        public static void Mouse(EventType type, int button, float x, float y, Vector2 delta = default(Vector2))
        {
            mouse = new Vector2(x, y);
            if (type != EventType.MouseMove) mouseEvents.Add(new Event { type = type, button = button, mousePosition = mouse, delta = delta });
        }

        public static void Frames(int count) { for (int i = 0; i < count; i++) Frame(); }
        public static void Frame()
        {
            frame++;
            Time.deltaTime = Step;
            Time.time = frame * Step;
            Run("Start", false);
            Run("FixedUpdate", true);
            Run("Update", true);
            foreach (Routine r in routines.ToList())
                if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
                else if (frame > r.frame && Time.time >= r.wakeAt) { routines.Remove(r); Resume(r); }
            foreach (Animation a in objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Animation>()).ToList()) a.Advance(Step);
            foreach (Event e in mouseEvents.Concat(new[] { new Event { type = EventType.Repaint, mousePosition = mouse } }).ToList()) {
                Event.current = e;
                Drawn.Clear();
                GUI.Reset();
                Run("OnGUI", true);
            }
            mouseEvents.Clear();
            foreach (KeyValuePair<Object, float> d in doomed.ToList())
                if (d.Value <= Time.time) { doomed.Remove(d); Remove(d.Key); }
            down.Clear();
            up.Clear();
        }

        // Calls the message on each enabled behaviour of an active object that has (or, for Start,
        // has not yet) started, checking each one at its turn.
        static void Run(string message, bool started)
        {
            foreach (MonoBehaviour b in objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.started == started).ToList())
                if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) {
                    b.started = true;
                    Call(b, message, null);
                }
        }

        // Calls the method of that name that takes no parameter or one that takes the value; an
        // exception is logged and the frame goes on, as in Unity.
        internal static bool Call(MonoBehaviour b, string name, object value)
        {
            if (b.destroyed) return false;
            string key = b.GetType().FullName + "." + name;
            MethodInfo[] found;
            if (!methods.TryGetValue(key, out found))
                methods[key] = found = b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .Where(m => m.Name == name && m.GetParameters().Length <= 1).OrderBy(m => m.GetParameters().Length).ToArray();
            MethodInfo method = found.FirstOrDefault(m => m.GetParameters().Length == 0 || (value == null ? !m.GetParameters()[0].ParameterType.IsValueType : m.GetParameters()[0].ParameterType.IsInstanceOfType(value)));
            if (method == null) return false;
            try { method.Invoke(b, method.GetParameters().Length == 0 ? null : new[] { value }); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
            return true;
        }

        // Awake, once, for the behaviours of an object that is (or has just become) active.
        internal static void Wake(GameObject o)
        {
            foreach (GameObject g in o.Family().Where(g => g.activeInHierarchy).ToList())
                foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList()) { b.awoken = true; Call(b, "Awake", null); }
        }

        class Routine { public MonoBehaviour owner; public IEnumerator body; public int frame; public float wakeAt; }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body) { Resume(new Routine { owner = owner, body = body }); }

        // Runs to the next yield: null waits a frame, WaitForSeconds waits its time.
        static void Resume(Routine r)
        {
            try { if (!r.body.MoveNext()) return; }
            catch (Exception e) { Debug.LogError(e); return; }
            WaitForSeconds wait = r.body.Current as WaitForSeconds;
            r.frame = frame;
            r.wakeAt = Time.time + (wait == null ? 0 : wait.seconds);
            routines.Add(r);
        }

        static void Remove(Object o)
        {
            GameObject g = o as GameObject;
            if (g == null) {
                o.destroyed = true;
                if (o is Component) ((Component)o).gameObject.components.Remove((Component)o);
                return;
            }
            foreach (GameObject f in g.Family().ToList()) {
                f.destroyed = true;
                f.components.ForEach(c => c.destroyed = true);
                objects.Remove(f);
            }
        }

        internal static void RemoveAll()
        {
            objects.ToList().ForEach(Remove);
            doomed.Clear();
            routines.Clear();
        }

        // What Unity's serializer gives a component loaded from a scene: null public fields of
        // string, array, List<T> or [Serializable] class type get an empty value, and so do null
        // elements of such arrays, down to Unity's depth limit.
        internal static void Serialize(object target, int depth)
        {
            if (depth > 7) return;
            foreach (FieldInfo f in target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public).Where(f => !f.IsNotSerialized)) {
                object value = f.GetValue(target) ?? Empty(f.FieldType);
                f.SetValue(target, value);
                if (value is Array && Serializable(f.FieldType.GetElementType()))
                    for (int i = 0; i < ((Array)value).Length; i++) ((Array)value).SetValue(((Array)value).GetValue(i) ?? Empty(f.FieldType.GetElementType()), i);
                if (value is IEnumerable && !(value is string)) { foreach (object e in (IEnumerable)value) if (e != null && Serializable(e.GetType())) Serialize(e, depth + 1); }
                else if (value != null && Serializable(f.FieldType)) Serialize(value, depth + 1);
            }
        }

        static bool Serializable(Type t)
        {
            return t.IsClass && t.IsSerializable && !typeof(Object).IsAssignableFrom(t) && !(t.Namespace ?? "").StartsWith("System") && !t.IsArray;
        }

        static object Empty(Type t)
        {
            if (t == typeof(string)) return "";
            if (t.IsArray) return Array.CreateInstance(t.GetElementType(), 0);
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(t);
            return Serializable(t) ? Activator.CreateInstance(t) : null;
        }

        // Everything back to an empty scene, between two runs.
        public static void Clear()
        {
            RemoveAll();
            Scenes.Clear();
            Drawn.Clear();
            Logs.Clear();
            held.Clear();
            down.Clear();
            up.Clear();
            axes.Clear();
            mouseEvents.Clear();
            PlayerPrefs.DeleteAll();
            Application.loadedLevel = 0;
            frame = 0;
            Time.time = Time.deltaTime = 0;
            Screen.width = 1024;
            Screen.height = 768;
            mouse = Vector2.zero;
            GUI.tooltip = "";
        }
    }
}
