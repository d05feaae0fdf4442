/*
 * Lets Lua scripts drive the Drarario.DownloadManager component: queue and remove download tasks
 * with Lua callbacks, run its Init and DealQueueTask steps, and tune four static settings.
 * Instance wrappers find the manager at Lua stack slot 1 through checkSelf and read their
 * arguments from slot 2 onward. The static getters and setters touch the class fields directly, so
 * a value changed from Lua is shared by every manager and by C#. reg must run before scripts use
 * the type; it builds the type table and links it to UnityEngine.MonoBehaviour.
 */
using System;
using SLua;
using LuaInterface;

/// <summary>
/// Exposes Drarario.DownloadManager to Lua. Lua reaches it through the static Instance property, since
/// no constructor is registered.
/// </summary>
public class Lua_Drarario_DownloadManager : LuaObject
{
    /// <summary>
    /// Delegates cached on the first reg call and reused on later ones, which also keeps each one
    /// referenced while native Lua may call it.
    /// </summary>
    static LuaCSFunction m_Init;
    static LuaCSFunction m_AddDownloadTask;
    static LuaCSFunction m_RemoveDownloadTask;
    static LuaCSFunction m_DealQueueTask;
    static LuaCSFunction m_get_maxDownloader;
    static LuaCSFunction m_set_maxDownloader;
    static LuaCSFunction m_get_connectTimeOut;
    static LuaCSFunction m_set_connectTimeOut;
    static LuaCSFunction m_get_timeOut;
    static LuaCSFunction m_set_timeOut;
    static LuaCSFunction m_get_minSizeToSave;
    static LuaCSFunction m_set_minSizeToSave;
    static LuaCSFunction m_get_Instance;

    [SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Init(IntPtr l)
    {
        try
        {
            // checkSelf reads the receiver at slot 1, so Lua must call with the colon form, as in
            // mgr:Init(); a receiver of another type makes the cast fail, and the catch reports
            // it.
            Drarario.DownloadManager self = (Drarario.DownloadManager)checkSelf(l);
            self.Init();
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int AddDownloadTask(IntPtr l)
    {
        try
        {
            Drarario.DownloadManager self = (Drarario.DownloadManager)checkSelf(l);
            System.String a1;
            // Three strings follow the receiver in slots 2 to 4 and are passed to AddDownloadTask
            // in that order.
            checkType(l, 2, out a1);
            System.String a2;
            checkType(l, 3, out a2);
            System.String a3;
            checkType(l, 4, out a3);
            System.Action<Drarario.DownloadTask, System.Int32, System.Int32> a4;
            // checkDelegate turns the Lua value at slot 5 into a C# Action that takes a
            // DownloadTask and two Int32 values.
            LuaDelegation.checkDelegate(l, 5, out a4);
            System.Action<Drarario.DownloadTask, Drarario.DownloadResponse> a5;
            // Slot 6 becomes the second callback, which takes the task and a DownloadResponse.
            LuaDelegation.checkDelegate(l, 6, out a5);
            // The Int32 result goes back to Lua after the flag; RemoveDownloadTask below also
            // takes an Int32, from slot 2.
            System.Int32 ret = self.AddDownloadTask(a1, a2, a3, a4, a5);
            pushValue(l, true);
            pushValue(l, ret);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int RemoveDownloadTask(IntPtr l)
    {
        try
        {
            Drarario.DownloadManager self = (Drarario.DownloadManager)checkSelf(l);
            System.Int32 a1;
            checkType(l, 2, out a1);
            self.RemoveDownloadTask(a1);
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int DealQueueTask(IntPtr l)
    {
        try
        {
            Drarario.DownloadManager self = (Drarario.DownloadManager)checkSelf(l);
            // Nothing besides the receiver is read, and only the flag comes back.
            self.DealQueueTask();
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_maxDownloader(IntPtr l)
    {
        try
        {
            pushValue(l, true);
            // maxDownloader is static, so no receiver is read and every caller sees the same
            // value.
            pushValue(l, Drarario.DownloadManager.maxDownloader);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_maxDownloader(IntPtr l)
    {
        try
        {
            System.Int32 v;
            // Slot 2 holds the new value, as in every setter in this class.
            checkType(l, 2, out v);
            Drarario.DownloadManager.maxDownloader = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_connectTimeOut(IntPtr l)
    {
        try
        {
            pushValue(l, true);
            pushValue(l, Drarario.DownloadManager.connectTimeOut);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_connectTimeOut(IntPtr l)
    {
        try
        {
            System.Single v;
            // The field is a Single, so the Lua number is narrowed to float precision when stored.
            checkType(l, 2, out v);
            Drarario.DownloadManager.connectTimeOut = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_timeOut(IntPtr l)
    {
        try
        {
            pushValue(l, true);
            pushValue(l, Drarario.DownloadManager.timeOut);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_timeOut(IntPtr l)
    {
        try
        {
            System.Single v;
            // Also a Single, so it is narrowed the same way as connectTimeOut.
            checkType(l, 2, out v);
            Drarario.DownloadManager.timeOut = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_minSizeToSave(IntPtr l)
    {
        try
        {
            pushValue(l, true);
            pushValue(l, Drarario.DownloadManager.minSizeToSave);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_minSizeToSave(IntPtr l)
    {
        try
        {
            System.Int32 v;
            // An Int32, read from slot 2 like the other settings.
            checkType(l, 2, out v);
            Drarario.DownloadManager.minSizeToSave = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_Instance(IntPtr l)
    {
        try
        {
            pushValue(l, true);
            // Instance is read on each call, so Lua gets the current object rather than one
            // captured when reg ran.
            pushValue(l, Drarario.DownloadManager.Instance);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Builds the Lua type table for "Drarario.DownloadManager". It registers the four instance
    /// methods, four static read-write settings and the read-only Instance.
    /// </summary>
    public static void reg(IntPtr l)
    {
        getTypeTable(l, "Drarario.DownloadManager");
        if (m_Init == null)
        {
            m_Init = new LuaCSFunction(Init);
        }
        // Init, AddDownloadTask, RemoveDownloadTask and DealQueueTask all use checkSelf, so Lua
        // calls them on the object returned by Instance.
        addMember(l, m_Init);
        if (m_AddDownloadTask == null)
        {
            m_AddDownloadTask = new LuaCSFunction(AddDownloadTask);
        }
        addMember(l, m_AddDownloadTask);
        if (m_RemoveDownloadTask == null)
        {
            m_RemoveDownloadTask = new LuaCSFunction(RemoveDownloadTask);
        }
        addMember(l, m_RemoveDownloadTask);
        if (m_DealQueueTask == null)
        {
            m_DealQueueTask = new LuaCSFunction(DealQueueTask);
        }
        addMember(l, m_DealQueueTask);
        if (m_get_maxDownloader == null)
        {
            m_get_maxDownloader = new LuaCSFunction(get_maxDownloader);
        }
        if (m_set_maxDownloader == null)
        {
            m_set_maxDownloader = new LuaCSFunction(set_maxDownloader);
        }
        // The final false registers maxDownloader as a static property, matching the static field
        // its wrappers use.
        addMember(l, "maxDownloader", m_get_maxDownloader, m_set_maxDownloader, false);
        if (m_get_connectTimeOut == null)
        {
            m_get_connectTimeOut = new LuaCSFunction(get_connectTimeOut);
        }
        if (m_set_connectTimeOut == null)
        {
            m_set_connectTimeOut = new LuaCSFunction(set_connectTimeOut);
        }
        addMember(l, "connectTimeOut", m_get_connectTimeOut, m_set_connectTimeOut, false);
        if (m_get_timeOut == null)
        {
            m_get_timeOut = new LuaCSFunction(get_timeOut);
        }
        if (m_set_timeOut == null)
        {
            m_set_timeOut = new LuaCSFunction(set_timeOut);
        }
        addMember(l, "timeOut", m_get_timeOut, m_set_timeOut, false);
        if (m_get_minSizeToSave == null)
        {
            m_get_minSizeToSave = new LuaCSFunction(get_minSizeToSave);
        }
        if (m_set_minSizeToSave == null)
        {
            m_set_minSizeToSave = new LuaCSFunction(set_minSizeToSave);
        }
        addMember(l, "minSizeToSave", m_get_minSizeToSave, m_set_minSizeToSave, false);
        if (m_get_Instance == null)
        {
            m_get_Instance = new LuaCSFunction(get_Instance);
        }
        // No setter: Lua can read Instance but cannot replace it.
        addMember(l, "Instance", m_get_Instance, null, false);
        // Naming UnityEngine.MonoBehaviour as the parent type lets member lookups that miss this
        // table continue to that base class's registered members.
        createTypeMetatable(l, null, typeof(Drarario.DownloadManager), typeof(UnityEngine.MonoBehaviour));
    }
}
