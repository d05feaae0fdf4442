/*
 * Exposes ImageCache to Lua through SLua wrappers that read the target object and a string key
 * from the Lua stack, call the cache method of the same name, and push true plus any result.
 * Images is an instance property with both a getter and a setter, while Instance is a static,
 * read-only property taken from ImageCache.Instance. reg puts all of these into the ImageCache
 * type table, with MonoBehaviour as the base type.
 */
using System;
using SLua;

public class Lua_ImageCache : LuaObject
{
    [LuaInterface.SluaMonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int Purge(IntPtr l)
    {
        try
        {
            ImageCache self = (ImageCache)checkSelf(l);
            self.Purge();
            pushValue(l, true);
            return 1;
        }
        catch (System.Exception e)
        {
            return error(l, e);
        }
    }

    [LuaInterface.SluaMonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int Get(IntPtr l)
    {
        try
        {
            ImageCache self = (ImageCache)checkSelf(l);
            System.String a1;
            checkType(l, 2, out a1);
            // The string key from slot 2 is passed on unchanged, and whatever Get returns is
            // pushed after the success flag, so Lua receives two values.
            var ret = self.Get(a1);
            pushValue(l, true);
            pushValue(l, ret);
            return 2;
        }
        catch (System.Exception e)
        {
            return error(l, e);
        }
    }

    [LuaInterface.SluaMonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int GetLazy(IntPtr l)
    {
        try
        {
            ImageCache self = (ImageCache)checkSelf(l);
            System.String a1;
            checkType(l, 2, out a1);
            var ret = self.GetLazy(a1);
            pushValue(l, true);
            pushValue(l, ret);
            return 2;
        }
        catch (System.Exception e)
        {
            return error(l, e);
        }
    }

    [LuaInterface.SluaMonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int SetLazy(IntPtr l)
    {
        try
        {
            ImageCache self = (ImageCache)checkSelf(l);
            System.String a1;
            checkType(l, 2, out a1);
            UnityEngine.Sprite a2;
            checkType(l, 3, out a2);
            // SetLazy takes a key in slot 2 and a Sprite in slot 3, and its result reaches Lua as
            // the second value after true.
            var ret = self.SetLazy(a1, a2);
            pushValue(l, true);
            pushValue(l, ret);
            return 2;
        }
        catch (System.Exception e)
        {
            return error(l, e);
        }
    }

    [LuaInterface.SluaMonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int get_Images(IntPtr l)
    {
        try
        {
            ImageCache self = (ImageCache)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.Images);
            return 2;
        }
        catch (System.Exception e)
        {
            return error(l, e);
        }
    }

    [LuaInterface.SluaMonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int set_Images(IntPtr l)
    {
        try
        {
            ImageCache self = (ImageCache)checkSelf(l);
            ImageKV[] v;
            // checkArray turns the Lua value in slot 2 into an ImageKV array that replaces Images
            // as a whole.
            checkArray(l, 2, out v);
            self.Images = v;
            pushValue(l, true);
            return 1;
        }
        catch (System.Exception e)
        {
            return error(l, e);
        }
    }

    [LuaInterface.SluaMonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int get_Instance(IntPtr l)
    {
        try
        {
            // Instance is static, so no self is read. The pushed value is whatever
            // ImageCache.Instance holds at the moment of the call.
            pushValue(l, true);
            pushValue(l, ImageCache.Instance);
            return 2;
        }
        catch (System.Exception e)
        {
            return error(l, e);
        }
    }

    public static void reg(IntPtr l)
    {
        getTypeTable(l, "ImageCache");
        addMember(l, Purge);
        addMember(l, Get);
        addMember(l, GetLazy);
        addMember(l, SetLazy);
        addMember(l, "Images", get_Images, set_Images, true);
        // A null setter together with false registers Instance as a static property with no
        // setter, so this binding offers no way to assign it from Lua.
        addMember(l, "Instance", get_Instance, null, false);
        LuaObject.createTypeMetatable(l, null, typeof(ImageCache),typeof(UnityEngine.MonoBehaviour));
    }
}
