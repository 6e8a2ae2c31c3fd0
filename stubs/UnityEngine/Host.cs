// The host's side of the engine stand-in: what the engine's player and the device would do for
// the example and the tests (register and load scenes, run frames, set input, deliver physics
// trigger events). Nothing in src/ calls it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Host
    {
        public const float FrameTime = 0.02f;

        /// <summary>Forgets every object and scene and points the data folder at dataPath.</summary>
        public static void Reset(string dataPath)
        {
            Engine.Reset();
            Application.persistentDataPath = dataPath;
            System.IO.Directory.CreateDirectory(dataPath);
        }

        /// <summary>The scene's index is the order of registration, as in the build settings.</summary>
        public static void RegisterScene(string name, Action build)
        {
            Engine.Scenes.Add(new Scene { name = name, build = build });
        }

        public static void LoadScene(int index) { Engine.LoadNow(Engine.SceneByIndex(index)); }
        public static void LoadScene(string name) { Engine.LoadNow(Engine.SceneByName(name)); }

        public static void Step(int frames = 1)
        {
            for (int i = 0; i < frames; i++)
            {
                Input.pressedThisFrame.UnionWith(Input.pressed);
                Input.pressed.Clear();
                Engine.Step(FrameTime);
                Input.pressedThisFrame.Clear();
                GUI.click = null;
            }
        }

        /// <summary>Runs frames for that many unscaled seconds.</summary>
        public static void Run(float seconds) { Step((int)Math.Ceiling(seconds / FrameTime - 1e-4)); }

        public static void PressKey(KeyCode key) { Input.pressed.Add(key); }
        public static void SetAxis(string axisName, float value) { Input.axes[axisName] = value; }
        public static void SetAcceleration(Vector3 value) { Input.acceleration = value; }
        public static RuntimePlatform Platform { get { return Application.platform; } set { Application.platform = value; } }
        /// <summary>A click at a screen point, seen by the next frame's OnGUI.</summary>
        public static void Click(float x, float y) { GUI.click = new Vector2(x, y); }
        public static void Seed(int seed) { Random.source = new System.Random(seed); }

        /// <summary>Physics: the collider of other meets target's trigger; kind is Enter, Stay or
        /// Exit. Both sides get the message, disabled scripts too; a disabled collider gets none.</summary>
        public static void Trigger(GameObject target, string kind, Collider other)
        {
            Collider own = target.collider;
            if (own == null || !own.enabled || !target.activeInHierarchy) return;
            if (other == null || !other.enabled || !other.gameObject.activeInHierarchy) return;
            foreach (Component c in target.components.ToArray()) if (c is MonoBehaviour mb) Engine.Call(mb, "OnTrigger" + kind, other);
            foreach (Component c in other.gameObject.components.ToArray()) if (c is MonoBehaviour mb) Engine.Call(mb, "OnTrigger" + kind, own);
        }

        /// <summary>Takes a built object out of the scene as an asset to clone, like a prefab:
        /// it gets no messages and is not found, and its clones come up active.</summary>
        public static GameObject Prefab(GameObject go)
        {
            go.asset = true;
            Engine.Objects.Remove(go);
            if (go.transform.parent == null) Engine.Assets.Add(go);
            foreach (Transform child in go.transform.children) Prefab(child.gameObject);
            return go;
        }

        public static IList<Component> ComponentsOf(GameObject go) { return go.components.AsReadOnly(); }

        public static IList<GameObject> Objects { get { return Engine.Objects.AsReadOnly(); } }
        public static List<string> Errors { get { return Engine.Errors; } }
        public static Action<string> Log { set { Engine.LogSink = value; } }
    }
}
