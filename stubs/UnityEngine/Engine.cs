// Plain stand-in of the game engine's player loop: the live objects, script messages, coroutines,
// delayed destroys and scene loading, on a simulated clock (frames of Host.FrameTime seconds, one
// physics step each; no wall-clock waits).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class WaitForFixedUpdate : YieldInstruction { }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    /// <summary>A download; nothing is fetched here, so it is done at once.</summary>
    public sealed class WWW : YieldInstruction { }

    internal class Scene
    {
        public string name;
        public Action build;
    }

    internal static class Engine
    {
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<GameObject> Assets = new List<GameObject>();
        internal static readonly List<Scene> Scenes = new List<Scene>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static readonly List<Behaviour> pendingStarts = new List<Behaviour>();
        static Scene pendingLoad;
        internal static bool loading;
        internal static int frame;
        internal static Action<string> LogSink = Console.WriteLine;
        internal static readonly List<string> Errors = new List<string>();

        internal static void Log(string message) { LogSink(message); }
        internal static void Error(Exception e)
        {
            if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            string text = e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace;
            Errors.Add(text);
            Console.Error.WriteLine(text);
        }

        // ---- script messages ----
        internal static MethodInfo Method(Type type, string name, int args)
        {
            var key = (type, name, args);
            if (methods.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args);
            }
            methods[key] = found;
            return found;
        }

        /// <summary>Calls a message method if the script has one; a returned enumerator runs as a
        /// coroutine; an exception is logged and the loop goes on, as the engine does.</summary>
        internal static object Call(Behaviour b, string name, params object[] args)
        {
            MethodInfo m = Method(b.GetType(), name, args.Length);
            if (m == null) return null;
            try
            {
                object result = m.Invoke(b, args);
                if (result is IEnumerator e && b is MonoBehaviour mb) StartCoroutine(mb, e, null);
                return result;
            }
            catch (Exception e) { Error(e); return null; }
        }

        internal static void Awaken(Component c)
        {
            if (!(c is Behaviour b) || b.awoken) return;
            b.awoken = true;
            Call(b, "Awake");
            if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Enable(b);
        }

        /// <summary>OnEnable, once until the next OnDisable, and a place in the queue of Starts
        /// if Start has not run.</summary>
        internal static void Enable(Behaviour b)
        {
            if (b.live) return;
            b.live = true;
            Call(b, "OnEnable");
            if (!b.started) pendingStarts.Add(b);
        }

        internal static void Disable(Behaviour b)
        {
            if (!b.live) return;
            b.live = false;
            Call(b, "OnDisable");
        }

        /// <summary>Runs the messages of a subtree that comes up (active) or goes down.</summary>
        internal static void Activate(GameObject go, bool active)
        {
            if (loading) return;
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is Behaviour b) || b.destroyed) continue;
                if (active)
                {
                    if (!go.activeInHierarchy) return;
                    if (!b.awoken) Awaken(b);
                    else if (b.enabled) Enable(b);
                }
                else
                {
                    Disable(b);
                    if (b is MonoBehaviour mb) StopCoroutines(mb, x => true);
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.activeSelf) Activate(child.gameObject, active);
            }
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (routine == null) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Error(new InvalidOperationException("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!"));
                return null;
            }
            Coroutine c = new Coroutine { owner = owner, methodName = name, routine = routine };
            c.stack.Push(routine);
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (Coroutine c in coroutines) if (c.owner == (object)owner && which(c)) c.done = true;
        }

        static void Advance(Coroutine c)
        {
            c.lastFrame = frame;
            while (!c.done)
            {
                IEnumerator top = c.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Error(e); c.done = true; return; }
                if (c.done) return;
                if (!moved)
                {
                    c.stack.Pop();
                    if (c.stack.Count == 0) c.done = true;
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator inner) { c.stack.Push(inner); continue; }
                c.waitingFor = y;
                if (y is WaitForSeconds w) c.resumeAt = Time.time + w.seconds;
                // Waits are served in the order they were yielded.
                coroutines.Remove(c);
                coroutines.Add(c);
                return;
            }
        }

        static void ResumeCoroutines(Func<Coroutine, bool> ready)
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.done) continue;
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { c.done = true; continue; }
                if (ready(c)) Advance(c);
            }
            coroutines.RemoveAll(c => c.done);
        }

        // ---- destroy ----
        internal static void ScheduleDestroy(Object obj, float delay)
        {
            destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            // A Transform skips both branches and is only marked destroyed here, while Unity
            // refuses to destroy a Transform, logs an error and leaves it in place.
            if (obj is GameObject go)
            {
                Activate(go, false);
                go.transform.SetParentRaw(null);
                DestroyTree(go);
            }
            else if (obj is Component c && !(c is Transform))
            {
                if (c is Behaviour b)
                {
                    Disable(b);
                    if (b.awoken) Call(b, "OnDestroy");
                    if (b is MonoBehaviour mb) StopCoroutines(mb, x => true);
                }
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
            else obj.destroyed = true;
        }

        static void DestroyTree(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c is Behaviour b && b.awoken) Call(b, "OnDestroy");
                if (c is MonoBehaviour mb) StopCoroutines(mb, x => true);
                c.destroyed = true;
            }
            go.destroyed = true;
            Objects.Remove(go);
            foreach (Transform child in go.transform.children.ToArray()) DestroyTree(child.gameObject);
        }

        // ---- scenes ----
        internal static Scene SceneByIndex(int index)
        {
            // A bad index throws here, while Unity's level loading logs an error and loads
            // nothing.
            if (index < 0 || index >= Scenes.Count) throw new ArgumentException("Scene " + index + " is not registered");
            return Scenes[index];
        }
        internal static Scene SceneByName(string name)
        {
            Scene s = Scenes.FirstOrDefault(x => x.name == name);
            // An unknown name throws here, while Unity's level loading logs an error and loads
            // nothing.
            if (s == null) throw new ArgumentException("Scene '" + name + "' is not registered");
            return s;
        }
        internal static void RequestLoad(Scene scene) { pendingLoad = scene; }

        /// <summary>Destroys the scene's objects, and the prefabs it brought.</summary>
        static void Unload()
        {
            foreach (GameObject go in Objects.Where(g => g.transform.parent == null).ToArray()) DestroyNow(go);
            foreach (GameObject go in Assets) DestroyTree(go);
            Assets.Clear();
        }

        internal static void LoadNow(Scene scene)
        {
            pendingLoad = null;
            Unload();
            coroutines.Clear();
            destroyQueue.Clear();
            Application.loadedLevelName = scene.name;
            loading = true;
            try { scene.build(); }
            finally { loading = false; }
            foreach (GameObject go in Objects.ToArray())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.components.ToArray()) if (!c.destroyed && go.activeInHierarchy) Awaken(c);
            }
        }

        // ---- one frame ----
        internal static void Step(float frameTime)
        {
            frame++;
            Time.deltaTime = frameTime * Time.timeScale;
            Time.now += (double)frameTime * Time.timeScale;
            Time.realNow += frameTime;

            RunStarts();
            foreach (Behaviour b in Behaviours())
            {
                if (b.started && b.isActiveAndEnabled) Call(b, "FixedUpdate");
            }
            ResumeCoroutines(c => c.waitingFor is WaitForFixedUpdate && c.lastFrame != frame);
            RunStarts();
            foreach (Behaviour b in Behaviours())
            {
                if (b.started && b.isActiveAndEnabled) Call(b, "Update");
            }
            ResumeCoroutines(c => c.lastFrame != frame && Ready(c.waitingFor, c.resumeAt));
            foreach (Behaviour b in Behaviours())
            {
                if (b.started && b.isActiveAndEnabled) Call(b, "OnGUI");
            }
            ResumeCoroutines(c => c.waitingFor is WaitForEndOfFrame);

            foreach (var d in destroyQueue.ToArray())
            {
                if (d.Value > Time.time) continue;
                destroyQueue.Remove(d);
                if (!d.Key.destroyed) DestroyNow(d.Key);
            }
            if (pendingLoad != null) LoadNow(pendingLoad);
        }

        /// <summary>Start runs once, before the first FixedUpdate or Update, in the order the
        /// scripts came up; a script that comes up during a Start joins the end of the queue.</summary>
        static void RunStarts()
        {
            for (int i = 0; i < pendingStarts.Count; i++)
            {
                Behaviour b = pendingStarts[i];
                if (b.started || !b.isActiveAndEnabled) continue;
                b.started = true;
                Call(b, "Start");
            }
            pendingStarts.Clear();
        }

        static bool Ready(object waitingFor, float resumeAt)
        {
            if (waitingFor is WaitForFixedUpdate || waitingFor is WaitForEndOfFrame) return false;
            if (waitingFor is WaitForSeconds) return Time.time >= resumeAt;
            if (waitingFor is Coroutine other) return other.done;
            return true;
        }

        static List<Behaviour> Behaviours()
        {
            List<Behaviour> list = new List<Behaviour>();
            foreach (GameObject go in Objects.ToArray())
                foreach (Component c in go.components) if (c is MonoBehaviour b) list.Add(b);
            return list;
        }

        internal static void Reset()
        {
            Unload();
            Objects.Clear();
            Scenes.Clear();
            coroutines.Clear();
            destroyQueue.Clear();
            pendingStarts.Clear();
            pendingLoad = null;
            Errors.Clear();
            frame = 0;
            Time.now = Time.realNow = 0;
            Time.deltaTime = Host.FrameTime;
            Time.timeScale = 1;
            Input.pressed.Clear();
            Input.pressedThisFrame.Clear();
            Input.axes.Clear();
            Input.acceleration = Vector3.zero;
            GUI.click = null;
            PlayerPrefs.values = null;
            // The platform and screen are fixed values here, an Android device of 720 by 1280 in
            // full screen, while the engine takes them from the device it runs on.
            Application.platform = RuntimePlatform.Android;
            Screen.SetResolution(720, 1280, true);
        }
    }
}
