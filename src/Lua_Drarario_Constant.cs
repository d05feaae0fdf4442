/*
 * Lets Lua scripts call the static methods of Drarario.Constant and read or change its static
 * fields, through thin wrappers that SLua invokes with a raw Lua state pointer. Each wrapper reads
 * any arguments off the Lua stack with checkType, calls straight into Drarario.Constant and pushes
 * the outcome back. reg must run on a Lua state before scripts use the type. It fills the
 * "Drarario.Constant" type table with these wrappers and caches their delegates in the static
 * fields, which later reg calls reuse. Apart from those cached delegates nothing is stored here;
 * every value read or written lives in Drarario.Constant itself, so C# code and Lua scripts see
 * the same state.
 */
using System;
using SLua;
using LuaInterface;

/// <summary>
/// Exposes Drarario.Constant to Lua. Each wrapper pushes true first to mark success, then its results,
/// and returns the count including that flag. On an exception, error(l, e) reports it to Lua
/// instead of letting it escape into the native Lua runtime.
/// </summary>
public class Lua_Drarario_Constant : LuaObject
{
    /// <summary>
    /// One cached delegate per wrapper, filled on demand by reg. Holding them in static fields
    /// keeps each delegate reachable while the native Lua state may still call its function
    /// pointer, and lets a second reg call reuse the same objects instead of creating new ones.
    /// </summary>
    static LuaCSFunction m_SetAssetUrl_s;
    static LuaCSFunction m_CanUpdate_s;
    static LuaCSFunction m_IsUseOBB_s;
    static LuaCSFunction m_GetMillisecondsSince1970_s;
    static LuaCSFunction m_IsNeedAdTracking_s;
    static LuaCSFunction m_GetChannel_s;
    static LuaCSFunction m_GetStore_s;
    static LuaCSFunction m_GetEnv_s;
    static LuaCSFunction m_GetTalkingDataBIID_s;
    static LuaCSFunction m_GetTalkingDataAdTrackingID_s;
    static LuaCSFunction m_get_ASSET_SERVER_ROOT;
    static LuaCSFunction m_set_ASSET_SERVER_ROOT;
    static LuaCSFunction m_get_SERVER_ROOT;
    static LuaCSFunction m_set_SERVER_ROOT;
    static LuaCSFunction m_get_CHAT_SERVER;
    static LuaCSFunction m_set_CHAT_SERVER;
    static LuaCSFunction m_get_SupportedLanguages;
    static LuaCSFunction m_get_LuaVersion;
    static LuaCSFunction m_set_LuaVersion;
    static LuaCSFunction m_get_IsDev;
    static LuaCSFunction m_get_IsMutiLanguage;
    static LuaCSFunction m_get_Locale;
    static LuaCSFunction m_set_Locale;
    static LuaCSFunction m_constructor;

    /// <summary>
    /// Lua can construct Drarario.Constant. The wrapper returns 2 values: the success flag and the new
    /// object.
    /// </summary>
    [SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int constructor(IntPtr l)
    {
        // Any exception thrown by the Drarario.Constant constructor lands in the catch below, so
        // Lua receives an error instead of a partly built object.
        try
        {
            Drarario.Constant o = new Drarario.Constant();
            pushValue(l, true);
            pushValue(l, o);
            return 2;
        }
        catch (Exception e)
        {
            // error(l, e) supplies the return count itself, so no count is pushed here.
            return error(l, e);
        }
    }
    [SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int SetAssetUrl_s(IntPtr l)
    {
        try
        {
            // A static call has no receiver, so the URL is the first Lua argument, at stack slot
            // 1; any exception checkType raises while reading it goes to the catch.
            System.String a1;
            checkType(l, 1, out a1);
            Drarario.Constant.SetAssetUrl(a1);
            // Only the success flag is pushed and the count is 1, because no result of SetAssetUrl
            // is handed back to Lua.
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int CanUpdate_s(IntPtr l)
    {
        try
        {
            // CanUpdate takes no arguments, so nothing is read from the stack; its Boolean reaches
            // Lua as a boolean after the flag.
            System.Boolean v = Drarario.Constant.CanUpdate();
            pushValue(l, true);
            pushValue(l, v);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int IsUseOBB_s(IntPtr l)
    {
        try
        {
            // Same shape as CanUpdate_s: no stack reads, a flag and one Boolean.
            System.Boolean v = Drarario.Constant.IsUseOBB();
            pushValue(l, true);
            pushValue(l, v);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int GetMillisecondsSince1970_s(IntPtr l)
    {
        try
        {
            // Kept as a Double, so whole milliseconds stay exact up to 2^53, roughly 285,000 years
            // of milliseconds, before rounding could creep in.
            System.Double v = Drarario.Constant.GetMillisecondsSince1970();
            pushValue(l, true);
            pushValue(l, v);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int IsNeedAdTracking_s(IntPtr l)
    {
        try
        {
            // No arguments and a Boolean result, exactly as in CanUpdate_s.
            System.Boolean v = Drarario.Constant.IsNeedAdTracking();
            pushValue(l, true);
            pushValue(l, v);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int GetChannel_s(IntPtr l)
    {
        try
        {
            // The string getters from here on share one pattern: no arguments, then the flag and
            // the value that Drarario.Constant returns.
            System.String v = Drarario.Constant.GetChannel();
            pushValue(l, true);
            pushValue(l, v);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int GetStore_s(IntPtr l)
    {
        try
        {
            // Same pattern as GetChannel_s, with GetStore as the source.
            System.String v = Drarario.Constant.GetStore();
            pushValue(l, true);
            pushValue(l, v);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int GetEnv_s(IntPtr l)
    {
        try
        {
            // Same pattern as GetChannel_s, with GetEnv as the source.
            System.String v = Drarario.Constant.GetEnv();
            pushValue(l, true);
            pushValue(l, v);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int GetTalkingDataBIID_s(IntPtr l)
    {
        try
        {
            // Same pattern as GetChannel_s, with GetTalkingDataBIID as the source.
            System.String v = Drarario.Constant.GetTalkingDataBIID();
            pushValue(l, true);
            pushValue(l, v);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int GetTalkingDataAdTrackingID_s(IntPtr l)
    {
        try
        {
            // Same pattern as GetChannel_s, with GetTalkingDataAdTrackingID as the source.
            System.String v = Drarario.Constant.GetTalkingDataAdTrackingID();
            pushValue(l, true);
            pushValue(l, v);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_ASSET_SERVER_ROOT(IntPtr l)
    {
        try
        {
            // The static field is read at call time, so Lua always sees the latest value,
            // including any write made through the setter below or from C#.
            pushValue(l, true);
            pushValue(l, Drarario.Constant.ASSET_SERVER_ROOT);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_ASSET_SERVER_ROOT(IntPtr l)
    {
        try
        {
            // The new value is taken from stack slot 2; slot 1 is never read, so whatever SLua
            // places there when a script assigns the field is ignored.
            System.String v;
            checkType(l, 2, out v);
            // This assignment changes the one static value that both C# and Lua read, so every
            // later reader sees it at once.
            Drarario.Constant.ASSET_SERVER_ROOT = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_SERVER_ROOT(IntPtr l)
    {
        try
        {
            // Read live on each call, like ASSET_SERVER_ROOT.
            pushValue(l, true);
            pushValue(l, Drarario.Constant.SERVER_ROOT);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_SERVER_ROOT(IntPtr l)
    {
        try
        {
            // Same slot-2 rule as set_ASSET_SERVER_ROOT.
            System.String v;
            checkType(l, 2, out v);
            Drarario.Constant.SERVER_ROOT = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_CHAT_SERVER(IntPtr l)
    {
        try
        {
            // Read live on each call, like ASSET_SERVER_ROOT.
            pushValue(l, true);
            pushValue(l, Drarario.Constant.CHAT_SERVER);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_CHAT_SERVER(IntPtr l)
    {
        try
        {
            // Same slot-2 rule as set_ASSET_SERVER_ROOT.
            System.String v;
            checkType(l, 2, out v);
            Drarario.Constant.CHAT_SERVER = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_SupportedLanguages(IntPtr l)
    {
        try
        {
            pushValue(l, true);
            // The pushValue overload is chosen from the field's compile-time type, so a change to
            // that type changes what Lua receives.
            pushValue(l, Drarario.Constant.SupportedLanguages);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_LuaVersion(IntPtr l)
    {
        try
        {
            // LuaVersion is both readable and writable from Lua, so scripts can change the value
            // that C# code later reads from Drarario.Constant.LuaVersion.
            pushValue(l, true);
            pushValue(l, Drarario.Constant.LuaVersion);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_LuaVersion(IntPtr l)
    {
        try
        {
            // Same slot-2 rule as the other setters.
            System.String v;
            checkType(l, 2, out v);
            Drarario.Constant.LuaVersion = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_IsDev(IntPtr l)
    {
        try
        {
            // Read-only from Lua; reg gives it no setter.
            pushValue(l, true);
            pushValue(l, Drarario.Constant.IsDev);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_IsMutiLanguage(IntPtr l)
    {
        try
        {
            // Read-only from Lua, like IsDev.
            pushValue(l, true);
            pushValue(l, Drarario.Constant.IsMutiLanguage);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_Locale(IntPtr l)
    {
        try
        {
            // Read live on each call, so a Locale set from Lua or C# shows up here at once.
            pushValue(l, true);
            pushValue(l, Drarario.Constant.Locale);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_Locale(IntPtr l)
    {
        try
        {
            // Slot 2 holds the new locale string, as in the other setters.
            System.String v;
            checkType(l, 2, out v);
            Drarario.Constant.Locale = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Builds the Lua type table for "Drarario.Constant". Every member must be added between
    /// getTypeTable and createTypeMetatable, because those two bracket the table being filled.
    /// </summary>
    public static void reg(IntPtr l)
    {
        // The string is the name under which Lua scripts look up this type.
        getTypeTable(l, "Drarario.Constant");
        // Each delegate is built only on the first reg call; later calls find the field already
        // set and reuse it.
        if (m_SetAssetUrl_s == null)
        {
            m_SetAssetUrl_s = new LuaCSFunction(SetAssetUrl_s);
        }
        // Methods are added with no name string, unlike the properties below, so the name Lua sees
        // comes from the delegate itself; keep wrapper names in step with what scripts call.
        addMember(l, m_SetAssetUrl_s);
        if (m_CanUpdate_s == null)
        {
            m_CanUpdate_s = new LuaCSFunction(CanUpdate_s);
        }
        addMember(l, m_CanUpdate_s);
        if (m_IsUseOBB_s == null)
        {
            m_IsUseOBB_s = new LuaCSFunction(IsUseOBB_s);
        }
        addMember(l, m_IsUseOBB_s);
        if (m_GetMillisecondsSince1970_s == null)
        {
            m_GetMillisecondsSince1970_s = new LuaCSFunction(GetMillisecondsSince1970_s);
        }
        addMember(l, m_GetMillisecondsSince1970_s);
        if (m_IsNeedAdTracking_s == null)
        {
            m_IsNeedAdTracking_s = new LuaCSFunction(IsNeedAdTracking_s);
        }
        addMember(l, m_IsNeedAdTracking_s);
        if (m_GetChannel_s == null)
        {
            m_GetChannel_s = new LuaCSFunction(GetChannel_s);
        }
        addMember(l, m_GetChannel_s);
        if (m_GetStore_s == null)
        {
            m_GetStore_s = new LuaCSFunction(GetStore_s);
        }
        addMember(l, m_GetStore_s);
        if (m_GetEnv_s == null)
        {
            m_GetEnv_s = new LuaCSFunction(GetEnv_s);
        }
        addMember(l, m_GetEnv_s);
        if (m_GetTalkingDataBIID_s == null)
        {
            m_GetTalkingDataBIID_s = new LuaCSFunction(GetTalkingDataBIID_s);
        }
        addMember(l, m_GetTalkingDataBIID_s);
        if (m_GetTalkingDataAdTrackingID_s == null)
        {
            m_GetTalkingDataAdTrackingID_s = new LuaCSFunction(GetTalkingDataAdTrackingID_s);
        }
        addMember(l, m_GetTalkingDataAdTrackingID_s);
        // A property needs both delegates ready before the single addMember call that pairs them
        // under one name.
        if (m_get_ASSET_SERVER_ROOT == null)
        {
            m_get_ASSET_SERVER_ROOT = new LuaCSFunction(get_ASSET_SERVER_ROOT);
        }
        if (m_set_ASSET_SERVER_ROOT == null)
        {
            m_set_ASSET_SERVER_ROOT = new LuaCSFunction(set_ASSET_SERVER_ROOT);
        }
        // The final false registers ASSET_SERVER_ROOT as a static property, matching the static
        // field that its two wrappers touch.
        addMember(l, "ASSET_SERVER_ROOT", m_get_ASSET_SERVER_ROOT, m_set_ASSET_SERVER_ROOT, false);
        if (m_get_SERVER_ROOT == null)
        {
            m_get_SERVER_ROOT = new LuaCSFunction(get_SERVER_ROOT);
        }
        if (m_set_SERVER_ROOT == null)
        {
            m_set_SERVER_ROOT = new LuaCSFunction(set_SERVER_ROOT);
        }
        addMember(l, "SERVER_ROOT", m_get_SERVER_ROOT, m_set_SERVER_ROOT, false);
        if (m_get_CHAT_SERVER == null)
        {
            m_get_CHAT_SERVER = new LuaCSFunction(get_CHAT_SERVER);
        }
        if (m_set_CHAT_SERVER == null)
        {
            m_set_CHAT_SERVER = new LuaCSFunction(set_CHAT_SERVER);
        }
        addMember(l, "CHAT_SERVER", m_get_CHAT_SERVER, m_set_CHAT_SERVER, false);
        if (m_get_SupportedLanguages == null)
        {
            m_get_SupportedLanguages = new LuaCSFunction(get_SupportedLanguages);
        }
        // Passing null as the setter leaves SupportedLanguages readable but not assignable from
        // Lua.
        addMember(l, "SupportedLanguages", m_get_SupportedLanguages, null, false);
        if (m_get_LuaVersion == null)
        {
            m_get_LuaVersion = new LuaCSFunction(get_LuaVersion);
        }
        if (m_set_LuaVersion == null)
        {
            m_set_LuaVersion = new LuaCSFunction(set_LuaVersion);
        }
        addMember(l, "LuaVersion", m_get_LuaVersion, m_set_LuaVersion, false);
        if (m_get_IsDev == null)
        {
            m_get_IsDev = new LuaCSFunction(get_IsDev);
        }
        // IsDev gets no setter either, so scripts cannot switch it.
        addMember(l, "IsDev", m_get_IsDev, null, false);
        if (m_get_IsMutiLanguage == null)
        {
            m_get_IsMutiLanguage = new LuaCSFunction(get_IsMutiLanguage);
        }
        // Read-only from Lua, like IsDev.
        addMember(l, "IsMutiLanguage", m_get_IsMutiLanguage, null, false);
        if (m_get_Locale == null)
        {
            m_get_Locale = new LuaCSFunction(get_Locale);
        }
        if (m_set_Locale == null)
        {
            m_set_Locale = new LuaCSFunction(set_Locale);
        }
        // Locale gets both a getter and a setter, so scripts may change it.
        addMember(l, "Locale", m_get_Locale, m_set_Locale, false);
        // Cached like the others; it is the only delegate here not handed to addMember.
        if (m_constructor == null)
        {
            m_constructor = new LuaCSFunction(constructor);
        }
        // Passing m_constructor lets Lua scripts create Drarario.Constant instances. The constructor
        // is needed only for that, since all exposed members are static.
        createTypeMetatable(l, m_constructor, typeof(Drarario.Constant));
    }
}
