using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>One image of the cache: a key and its sprite.</summary>
[Serializable]
public class ImageKV
{
    public string key;
    public Sprite value;
}

/// <summary>
/// The game's sprites by key: Images, set up with the scene, and a lazy cache that the game fills
/// as it goes (SetLazy) and empties with Purge.
/// </summary>
[SLua.CustomLuaClass]
public class ImageCache : MonoBehaviour
{
    public static ImageCache Instance { get; private set; }

    public ImageKV[] Images = new ImageKV[0];

    private readonly Dictionary<string, Sprite> lazy = new Dictionary<string, Sprite>();

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>The sprite of the key in Images; null when there is none.</summary>
    public Sprite Get(string key)
    {
        ImageKV kv = Array.Find(Images, i => i.key == key);
        return kv == null ? null : kv.value;
    }

    /// <summary>The sprite kept under the key in the lazy cache; null when there is none.</summary>
    public Sprite GetLazy(string key)
    {
        Sprite sprite;
        return lazy.TryGetValue(key, out sprite) ? sprite : null;
    }

    /// <summary>Keeps the sprite under the key in the lazy cache and returns it.</summary>
    public Sprite SetLazy(string key, Sprite sprite)
    {
        lazy[key] = sprite;
        return sprite;
    }

    public void Purge()
    {
        lazy.Clear();
    }
}
