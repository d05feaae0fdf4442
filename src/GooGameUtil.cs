using System;
using Drarario;
using GameServices;
using UnityEngine;

/// <summary>
/// The game-services sign-in and achievements; Lua reaches it through Instance.
/// </summary>
[SLua.CustomLuaClass]
public class GooGameUtil : MonoBehaviour
{
    public static GooGameUtil Instance { get; private set; }

    public static readonly string Ach_10 = Constant.Setting("Ach_10");
    public static readonly string Ach_20 = Constant.Setting("Ach_20");
    public static readonly string Ach_30 = Constant.Setting("Ach_30");
    public static readonly string Ach_40 = Constant.Setting("Ach_40");
    public static readonly string Ach_50 = Constant.Setting("Ach_50");

    GamesClient client;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>Sets up the game-services sign-in; a Login before it fails.</summary>
    public void Init()
    {
        client = new GamesClient();
    }

    /// <summary>Signs the player in; cb gets true when signed in, false when not.</summary>
    public void Login(Action<bool> cb)
    {
        if (client == null)
        {
            cb(false);
            return;
        }
        client.SignIn(cb);
    }

    public void Logout()
    {
        client?.SignOut();
    }

    public string GetToken()
    {
        return client?.Token;
    }

    public string GetUserName()
    {
        return client?.UserName;
    }

    /// <summary>Unlocks each of Ach_10 to Ach_50 whose number n has reached.</summary>
    public static void UpdateAchievement(int n)
    {
        string[] ids = { Ach_10, Ach_20, Ach_30, Ach_40, Ach_50 };
        for (int i = 0; i < ids.Length && n >= (i + 1) * 10; i++)
        {
            Instance.client?.UnlockAchievement(ids[i]);
        }
    }
}
