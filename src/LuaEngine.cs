using System;
using SLua;
using UnityEngine;

/// <summary>
/// Owns the game's one LuaState: registers every built Lua_* binding, runs the main script and
/// reports Lua errors through Debug.LogError.
/// </summary>
public class LuaEngine
{
    public static LuaEngine Instance { get; private set; }

    public LuaState LuaState { get; private set; }

    static readonly Action<IntPtr>[] bindings =
    {
        Lua_Label.reg,
        Lua_Localization.reg,
        Lua_LoginResult.reg,
        Lua_LocalMsg.reg,
        Lua_FrameAnimation.reg,
        Lua_ImageCache.reg,
        Lua_InputFieldUtils.reg,
        Lua_Gradient.reg,
        Lua_LuaProxy.reg,
        Lua_Drarario_Constant.reg,
        Lua_Drarario_DownLoadErrCode.reg,
        Lua_Drarario_DownloadManager.reg,
        Lua_GooGameUtil.reg,
        Lua_HomeAvatar.reg,
    };

    public LuaEngine()
    {
        Instance = this;
        LuaState = new LuaState();
        foreach (var reg in bindings)
        {
            reg(LuaState.L);
        }
    }

    /// <summary>Runs the main script; no script leaves the bindings ready for later calls.</summary>
    public void Start(string mainScript)
    {
        if (string.IsNullOrEmpty(mainScript))
        {
            return;
        }
        try
        {
            LuaState.doFile(mainScript);
        }
        catch (Exception e)
        {
            Debug.LogError(e.Message);
        }
    }
}
