// The host's scenes, built in code as the plainest set of objects, tags and Inspector references
// that the scripts of each scene look up or are handed (blank placeholders: no art, no layout).
// Scene 0 is the splash, scene 1 "StartMenu", then one "City-NN" scene per level the menu offers.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static partial class Scenes
{
    public const string City = "City";
    public static readonly string[] Levels = { "01", "02", "03" };

    /// <summary>Registers the scenes on a fresh engine whose data folder is dataPath, and loads
    /// scene 0.</summary>
    public static void Start(string dataPath)
    {
        // The scripts print and parse numbers with the current culture, also into SQL.
        CultureInfo.CurrentCulture = CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        Host.Reset(dataPath);
        Host.RegisterScene("Splash", Splash);
        Host.RegisterScene("StartMenu", Menu);
        foreach (string level in Levels) Host.RegisterScene(City + "-" + level, Level);
        Host.LoadScene(0);
    }

    static void Splash()
    {
        GameObject loadPage = Obj("LoadPage", null, false);
        Obj("Splash").AddComponent<splashScript>().LoadPage = loadPage;
    }

    // ---- building blocks ----

    public static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        GameObject go = new GameObject(name);
        go.tag = tag;
        if (parent != null)
        {
            go.transform.parent = parent.transform;
            go.transform.localPosition = Vector3.zero;
        }
        go.SetActive(active);
        return go;
    }

    public static T Add<T>(this GameObject go, Action<T> set = null) where T : Component
    {
        T c = go.AddComponent<T>();
        if (set != null) set(c);
        return c;
    }

    static GameObject At(this GameObject go, float x, float y, float z)
    {
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    static UILabel Label(string name, GameObject parent, string text = "")
    {
        return Obj(name, parent).Add<UILabel>(l => l.text = text);
    }

    /// <summary>A tappable object: a sprite with a collider, and the button's click wired to
    /// click where the scene wires one.</summary>
    static GameObject Button(string name, GameObject parent, bool active = true, Action click = null)
    {
        GameObject go = Obj(name, parent, active);
        go.Add<UISprite>();
        go.Add<Collider>();
        if (click != null) go.Add<UIButton>(u => u.onClick = click);
        return go;
    }

    static AudioSource Sound(string name, GameObject parent, float length = 1f, bool loop = false)
    {
        return Obj(name, parent).Add<AudioSource>(a => { a.clip = new AudioClip { name = name, length = length }; a.loop = loop; });
    }

    static AnimationClip Clip(string name, float length) { return new AnimationClip { name = name, length = length }; }

    /// <summary>Tweens sit still until a script plays them.</summary>
    static T Tween<T>(this GameObject go, float duration = 0.5f) where T : UITweener
    {
        return go.Add<T>(t => { t.enabled = false; t.duration = duration; });
    }

    static GameObject[] Many(int count, Func<int, GameObject> make)
    {
        GameObject[] all = new GameObject[count];
        for (int i = 0; i < count; i++) all[i] = make(i);
        return all;
    }
}
