// Part of the Unity player stand-in: the few helpers the scene builders make their objects with.
using System;
using System.Linq;
using UnityEngine;

static class Kit
{
    /// <summary>An empty object at a world position, under a parent when one is given.</summary>
    public static GameObject Obj(string name, float x, float y, float z = 0, GameObject parent = null)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    /// <summary>A sprite showing that art; tappable when it has a collider.</summary>
    public static tk2dSprite Sprite(string name, string art, float x, float y, float z = 0, GameObject parent = null)
    {
        var sprite = Obj(name, x, y, z, parent).AddComponent<tk2dSprite>();
        sprite.SetSprite(art);
        return sprite;
    }

    /// <summary>A sprite with a collider: something to tap.</summary>
    public static tk2dSprite Button(string name, string art, float x, float y, float z = 0, GameObject parent = null)
    {
        tk2dSprite sprite = Sprite(name, art, x, y, z, parent);
        sprite.gameObject.AddComponent<BoxCollider>();
        return sprite;
    }

    /// <summary>A tappable area of that size with no art of its own.</summary>
    public static GameObject Area(string name, float x, float y, float width, float height, float z = 0, GameObject parent = null)
    {
        GameObject go = Obj(name, x, y, z, parent);
        go.AddComponent<BoxCollider>().size = new Vector3(width, height, 0);
        return go;
    }

    public static T Add<T>(this GameObject go) where T : Component { return go.AddComponent<T>(); }

    public static T Add<T>(this Component c) where T : Component { return c.gameObject.AddComponent<T>(); }

    /// <summary>Sets serialized fields by name, as the scene file would.</summary>
    public static T With<T>(this T target, params object[] namesAndValues)
    {
        for (int i = 0; i < namesAndValues.Length; i += 2)
            Engine.SetField(target, (string)namesAndValues[i], namesAndValues[i + 1]);
        return target;
    }

    public static T Get<T>(this GameObject go) { return go.GetComponent<T>(); }

    public static void Hide(this Component c) { c.gameObject.SetActive(false); }

    public static void Hide(this GameObject go) { go.SetActive(false); }

    public static void Off(this Component c)
    {
        if (c.renderer != null) c.renderer.enabled = false;
        if (c.collider != null) c.collider.enabled = false;
    }
}
