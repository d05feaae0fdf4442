/*
 * Exposes GooGameUtil to Lua scripts through SLua. Each static wrapper takes the Lua state
 * pointer, reads the target object or its arguments off the Lua stack, calls the matching
 * GooGameUtil member, then pushes a success flag followed by any result. reg ties the wrappers
 * together: it adds every one of them to the GooGameUtil type table and builds the metatable with
 * MonoBehaviour as the base type. Instance wrappers expect the object at stack slot 1, so Lua
 * calls them with colon syntax. The static achievement call and the read-only Ach_ and Instance
 * properties need no object.
 */
using System;
using LuaInterface;
using SLua;

public class Lua_GooGameUtil : SLua.LuaObject
{
    [SluaMonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static public int Init(IntPtr l)
    {
        try
        {
            // checkSelf reads the receiver from stack slot 1. A missing or wrong-typed receiver
            // ends in the catch block rather than reaching self.Init.
            GooGameUtil self = (GooGameUtil)checkSelf(l);
            self.Init();
            // The leading true is the success flag that every wrapper here pushes first. The
            // returned count is the number of values pushed, so 1 means Lua gets only the flag.
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            // error hands the exception back to Lua as the failure result, so it does not escape
            // this native callback.
            return error(l, e);
        }
    }
    [SluaMonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static public int Login(IntPtr l)
    {
        try
        {
            GooGameUtil self=(GooGameUtil)checkSelf(l);
            System.Action<System.Boolean> a1;
            // The Lua function at argument slot 2 is converted into an Action<bool> and passed to
            // Login as its callback.
            LuaDelegation.checkDelegate(l, 2, out a1);
            self.Login(a1);
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [SluaMonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static public int Logout(IntPtr l)
    {
        try
        {
            GooGameUtil self=(GooGameUtil)checkSelf(l);
            self.Logout();
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [SluaMonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static public int GetToken(IntPtr l)
    {
        try
        {
            GooGameUtil self=(GooGameUtil)checkSelf(l);
            var ret=self.GetToken();
            pushValue(l,true);
            // Two values go back to Lua: the success flag and the token. The return count of 2
            // must match these pushes.
            pushValue(l,ret);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [SluaMonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static public int GetUserName(IntPtr l)
    {
        try
        {
            GooGameUtil self=(GooGameUtil)checkSelf(l);
            var ret=self.GetUserName();
            pushValue(l,true);
            pushValue(l,ret);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [SluaMonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static public int UpdateAchievement_s(IntPtr l)
    {
        try
        {
            System.Int32 a1;
            // Because this wrapper is static there is no receiver, so the achievement number sits
            // at slot 1 instead of 2. For example, GooGameUtil.UpdateAchievement(3) in Lua reads 3
            // here.
            checkType(l,1,out a1);
            GooGameUtil.UpdateAchievement(a1);
            pushValue(l, true);
            return 1;
        }
        catch(Exception e)
        {
            return error(l, e);
        }
    }
    [SluaMonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static public int get_Ach_10(IntPtr l)
    {
        try
        {
            pushValue(l,true);
            pushValue(l,GooGameUtil.Ach_10);
            return 2;
        }
        catch(Exception e)
        {
            return error(l,e);
        }
    }
    [SluaMonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static public int get_Ach_20(IntPtr l)
    {
        try
        {
            pushValue(l,true);
            pushValue(l,GooGameUtil.Ach_20);
            return 2;
        }
        catch(Exception e)
        {
            return error(l,e);
        }
    }
    [SluaMonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static public int get_Ach_30(IntPtr l)
    {
        try
        {
            pushValue(l,true);
            pushValue(l,GooGameUtil.Ach_30);
            return 2;
        }
        catch(Exception e)
        {
            return error(l,e);
        }
    }
    [SluaMonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static public int get_Ach_40(IntPtr l)
    {
        try
        {
            pushValue(l,true);
            pushValue(l,GooGameUtil.Ach_40);
            return 2;
        }
        catch(Exception e)
        {
            return error(l,e);
        }
    }
    [SluaMonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static public int get_Ach_50(IntPtr l)
    {
        try
        {
            pushValue(l,true);
            pushValue(l,GooGameUtil.Ach_50);
            return 2;
        }
        catch(Exception e)
        {
            return error(l,e);
        }
    }
    [SluaMonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static public int get_Instance(IntPtr l)
    {
        try
        {
            pushValue(l,true);
            // The cast makes overload resolution pick the UnityEngine.Object form of pushValue for
            // the singleton.
            pushValue(l,(UnityEngine.Object)GooGameUtil.Instance);
            return 2;
        }
        catch(Exception e)
        {
            return error(l,e);
        }
    }
    static public void reg(IntPtr l)
    {
        getTypeTable(l,"GooGameUtil");
        addMember(l,Init);
        addMember(l,Login);
        addMember(l,Logout);
        addMember(l,GetToken);
        addMember(l,GetUserName);
        addMember(l,UpdateAchievement_s);
        // Each of these has a null setter and false as the last flag, so Ach_10 to Ach_50 and
        // Instance are static and read-only from Lua.
        addMember(l,"Ach_10",get_Ach_10,null,false);
        addMember(l,"Ach_20",get_Ach_20,null,false);
        addMember(l,"Ach_30",get_Ach_30,null,false);
        addMember(l,"Ach_40",get_Ach_40,null,false);
        addMember(l,"Ach_50",get_Ach_50,null,false);
        addMember(l,"Instance",get_Instance,null,false);
        // Passing null for the constructor gives Lua no way to create a GooGameUtil by calling the
        // type.
        createTypeMetatable(l,null, typeof(GooGameUtil),typeof(UnityEngine.MonoBehaviour));
    }
}
