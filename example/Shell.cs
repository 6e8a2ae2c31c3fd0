// The device's input, one command a line, as README.md lists them. Each input command is followed
// by one frame; `wait` runs the loop.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Splits one command line into words, dispatches it to the host's input calls and steps one frame
/// after each input command. Expected failures are reported as "? message" instead of stopping the
/// loop.
/// </summary>
public class Shell
{
    readonly TextWriter output;

    public Shell(TextWriter output) { this.output = output; }

    /// <summary>Runs one command; false on quit.</summary>
    public bool Run(string line)
    {
        // A null separator splits on any whitespace, and empty entries are dropped. For example, "
        // tap   PlayButton " becomes ["tap", "PlayButton"].
        string[] w = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        // Blank lines and lines starting with "#" are skipped without stepping a frame.
        if (w.Length == 0 || w[0].StartsWith("#")) return true;
        try
        {
            switch (w[0])
            {
                // Returning false ends Program's read loop.
                case "quit": return false;
                // wait and show return before the single Host.Step(1) below, so they add no extra
                // frame.
                case "wait": Host.Run(Number(w[1])); return true;
                case "show": Show(w.Length > 1 ? Find(w[1]) : null); return true;
                case "call": Call(Find(w[1]), w[2], w.Skip(3).ToArray()); break;
                case "tap": Tap(Find(w[1])); break;
                // Enum.Parse is called with ignoreCase true, so "left" and "Left" both parse.
                case "swipe": EasyTouch.Swipe((EasyTouch.SwipeType)Enum.Parse(typeof(EasyTouch.SwipeType), w[1], true)); break;
                // Any word other than "in" means a pinch out.
                case "pinch": EasyTouch.Pinch(w[1] == "in", Number(w[2])); break;
                case "touch": EasyTouch.Touch(Find(w[1])); break;
                case "joy": Find(w[1]).GetComponent<EasyJoystick>().On_Manual(new Vector2(Number(w[2]), Number(w[3]))); break;
                case "tilt": Host.SetAcceleration(new Vector3(Number(w[1]), Number(w[2]), 0)); break;
                case "key": Host.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true)); break;
                case "platform": Host.Platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), w[1], true); break;
                case "axis": Host.SetAxis("Horizontal", Number(w[1])); Host.SetAxis("Vertical", Number(w[2])); break;
                case "click": Host.Click(Number(w[1]), Number(w[2])); break;
                case "button": EasyButton.Release(w[1]); break;
                case "drag": Find(w[1]).GetComponent<UIProgressBar>().Drag(Number(w[2])); break;
                // The text is rebuilt with single spaces, so repeated spaces in the typed text
                // collapse.
                case "type": Find(w[1]).GetComponent<UIInput>().Type(string.Join(" ", w.Skip(2))); break;
                case "enter": case "stay": case "exit": Trigger(w); break;
                // Unknown commands are reported without stepping a frame.
                default: output.WriteLine("unknown command: " + w[0]); return true;
            }
            // Reached only when the command did not throw, so a failed command steps no frame.
            Host.Step(1);
        }
        catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException || e is FormatException || e is InvalidOperationException)
        {
            output.WriteLine("? " + e.Message);
        }
        return true;
    }

    /// <summary>
    /// Parsing uses the invariant culture, so "0.5" parses and "0,5" throws FormatException.
    /// </summary>
    static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    /// <summary>A scene object by name, an active one first.</summary>
    public static GameObject Find(string name)
    {
        // When several objects share a name, an active one wins. OrderBy is stable, so among
        // equally active objects Host.Objects' order decides.
        GameObject go = Host.Objects.Where(g => g.name == name).OrderBy(g => g.activeInHierarchy ? 0 : 1).FirstOrDefault();
        if (go == null) throw new ArgumentException("no object named " + name);
        return go;
    }

    /// <summary>What a wired button, slider or animation event invokes: Component.Method on the
    /// object (GameObject.SetActive too), the arguments parsed to the method's parameters.</summary>
    void Call(GameObject go, string target, string[] args)
    {
        string[] p = target.Split('.');
        // "GameObject" targets the object itself. Any other type name is tried as-is in the Game
        // assembly, then under UnityEngine. A target without a dot throws
        // IndexOutOfRangeException.
        object obj = p[0] == "GameObject" ? (object)go : go.GetComponent(Type.GetType(p[0] + ", Game") ?? Type.GetType("UnityEngine." + p[0] + ", Game"));
        if (obj == null) throw new ArgumentException(go.name + " has no " + p[0]);
        // The method is matched only by name and number of parameters, including non-public
        // instance methods.
        MethodInfo m = obj.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            .FirstOrDefault(x => x.Name == p[1] && x.GetParameters().Length == args.Length);
        if (m == null) throw new ArgumentException(p[0] + " has no " + p[1] + " with " + args.Length + " arguments");
        object[] values = m.GetParameters().Select((q, i) => Argument(args[i], q.ParameterType)).ToArray();
        object result = m.Invoke(obj, values);
        // An IEnumerator result is started as a coroutine on the component. Void methods return
        // null and print nothing; any other result is printed.
        if (result is IEnumerator routine) ((MonoBehaviour)obj).StartCoroutine(routine);
        if (result != null && !(result is IEnumerator)) output.WriteLine(result);
    }

    /// <summary>A number, flag or text; an object, its transform or its component by name.</summary>
    static object Argument(string arg, Type type)
    {
        // Object-typed parameters take object names. Anything else goes through
        // Convert.ChangeType, so "true" becomes a bool and "3" an int.
        if (type == typeof(GameObject)) return Find(arg);
        if (type == typeof(Transform)) return Find(arg).transform;
        if (typeof(Component).IsAssignableFrom(type)) return Find(arg).GetComponent(type);
        return Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
    }

    /// <summary>The UI's tap: OnClick to the object, when it is active and its collider on.</summary>
    static void Tap(GameObject go)
    {
        // The tap is ignored when the object is inactive or its collider is disabled. An object
        // with no collider still gets OnClick.
        if (!go.activeInHierarchy || (go.collider != null && !go.collider.enabled)) { return; }
        go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>A collider tagged TAG (default Player) meets OBJ's trigger.</summary>
    static void Trigger(string[] w)
    {
        string tag = w.Length > 2 ? w[2] : "Player";
        GameObject other = GameObject.FindGameObjectWithTag(tag);
        if (other == null || other.collider == null) throw new ArgumentException("no active collider tagged " + tag);
        // The command name is capitalised, so "enter" becomes "Enter".
        string kind = char.ToUpper(w[0][0]) + w[0].Substring(1);
        Host.Trigger(Find(w[1]), kind, other.collider);
    }

    void Show(GameObject go)
    {
        output.WriteLine(string.Format(CultureInfo.InvariantCulture, "[{0}] time {1:F2} timeScale {2} quality {3}",
            Application.loadedLevelName, Time.time, Time.timeScale, QualitySettings.GetQualityLevel()));
        if (go == null)
        {
            // Without a name, prints the text of every active label and text mesh.
            foreach (GameObject g in Host.Objects.Where(g => g.activeInHierarchy))
            {
                UILabel label = g.GetComponent<UILabel>();
                if (label != null) output.WriteLine(g.name + ": " + label.text);
                TextMesh mesh = g.GetComponent<TextMesh>();
                if (mesh != null) output.WriteLine(g.name + ": " + mesh.text);
            }
            return;
        }
        output.WriteLine(string.Format("{0} active {1} position {2} local {3} rotation {4} scale {5}", go.name, go.activeInHierarchy,
            go.transform.position, go.transform.localPosition, go.transform.rotation.eulerAngles, go.transform.localScale));
        foreach (Component c in Host.ComponentsOf(go).Where(c => !(c is Transform)))
        {
            var values = c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)
                .Where(f => f.FieldType.IsPrimitive || f.FieldType == typeof(string) || f.FieldType.IsEnum || f.FieldType.Namespace == "UnityEngine" && f.FieldType.IsValueType)
                .Select(f => f.Name + "=" + f.GetValue(c));
            // Properties come first in the output, because the field list is concatenated after
            // them.
            values = c.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public)
                .Where(q => q.DeclaringType != typeof(Component) && q.DeclaringType != typeof(UnityEngine.Object) && q.GetIndexParameters().Length == 0 && (q.PropertyType.IsPrimitive || q.PropertyType == typeof(string)))
                .Select(q => q.Name + "=" + q.GetValue(c)).Concat(values);
            output.WriteLine("  " + c.GetType().Name + ": " + string.Join(" ", values));
        }
    }
}
