using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Unity's part of loading a scene: the objects a scene file would hold, with their components,
/// field values, links and start states, built in code. Art is blank sprites.
/// </summary>
public static partial class Scenes
{
    public static readonly string[] Names = { "Menu", "Game", "Lobby", "Match" };

    public static void Build(int index)
    {
        Console.WriteLine($"-- scene {index} ({(index >= 0 && index < Names.Length ? Names[index] : "none")}) --");
        switch (index)
        {
            case 0: BuildMenu(); break;
            case 1: BuildGame(); break;
            case 2: BuildLobby(); break;
            case 3: BuildMatch(); break;
        }
    }

    static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = null, float x = 0, float y = 0, float z = 0)
    {
        var go = new GameObject(name);
        Place(go, parent, active, tag, x, y, z);
        return go;
    }

    /// <summary>A UI object: a RectTransform whose position is in screen pixels.</summary>
    static GameObject Ui(string name, GameObject parent, bool active = true, float x = 0, float y = 0)
    {
        var go = new GameObject(name, typeof(RectTransform));
        Place(go, parent, active, null, x, y, 0);
        return go;
    }

    static void Place(GameObject go, GameObject parent, bool active, string tag, float x, float y, float z)
    {
        if (parent != null) go.transform.SetParent(parent.transform, false);
        go.transform.localPosition = new Vector3(x, y, z);
        if (tag != null) go.tag = tag;
        go.SetActive(active);
    }

    static Text Label(string name, GameObject parent, string text = "", bool active = true)
    {
        Text label = Ui(name, parent, active).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static GameObject Prefab(string name, string tag = null)
    {
        GameObject go = Engine.Prefab(name);
        if (tag != null) go.tag = tag;
        return go;
    }

    static T Add<T>(GameObject go, Action<T> setup = null) where T : Component
    {
        T component = go.AddComponent<T>();
        setup?.Invoke(component);
        return component;
    }

    static BoxCollider Box(GameObject go, float width, float height)
    {
        return Add<BoxCollider>(go, b => b.size = new Vector3(width, height, 1));
    }

    static Sprite Blank(string name) => new Sprite(name);

    /// <summary>What every plane has: its sprite, a body, a box and a sound source.</summary>
    static void PlaneBody(GameObject plane, string sprite, float width, float height)
    {
        Add<SpriteRenderer>(plane, r => r.sprite = Blank(sprite));
        Add<Rigidbody>(plane);
        Box(plane, width, height);
        Add<AudioSource>(plane);
    }

    /// <summary>A field the editor fills in but scripts keep private ([SerializeField]).</summary>
    static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }

    /// <summary>An edge arrow for the canvas.</summary>
    static GameObject ArrowPrefab(string name)
    {
        GameObject arrow = Engine.Prefab(name, typeof(RectTransform));
        Add<Image>(arrow, i => i.sprite = Blank(name));
        return arrow;
    }

    static GameObject Explosion(string name, float lifetime)
    {
        GameObject explosion = Prefab(name);
        Add<SpriteRenderer>(explosion, r => r.sprite = Blank(name));
        Add<DestroyByTime>(explosion, d => d.lifetime = lifetime);
        return explosion;
    }
}
