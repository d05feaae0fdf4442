/*
 * Exposes HomeAvatar, a MonoBehaviour, to Lua scripts through SLua. Each static function here is a
 * Lua-callable entry that reads the target object and its arguments off the Lua stack, forwards
 * them to the matching HomeAvatar method or field, and pushes a success flag followed by any
 * result. The reg function ties them together: it opens the HomeAvatar type table, adds each
 * method and property accessor, and builds the metatable with MonoBehaviour as the base type. The
 * wrappers keep no state of their own; all state lives on the HomeAvatar instance passed as the
 * first Lua argument.
 */
using System;
using SLua;

public class Lua_HomeAvatar : LuaObject
{
    /// <summary>
    /// The attribute marks the function as a native Lua callback so it can be handed to the Lua
    /// runtime as a LuaCSFunction. Every wrapper below carries it and has the same shape: try, read
    /// the arguments, call, push the results, then return the count of pushed values.
    /// </summary>
    [LuaInterface.SluaMonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int Init(IntPtr l)
    {
        try
        {
            // Stack slot 1 holds the object that a Lua call such as avatar:Init(...) is made on.
            // checkSelf fetches it, and the cast throws if it is not a HomeAvatar, which the catch
            // turns into a Lua error.
            HomeAvatar self = (HomeAvatar)checkSelf(l);
            System.Int32 a1;
            // Arguments start at slot 2 because slot 1 is self; checkType reads and converts the
            // Lua value and raises on a type mismatch.
            checkType(l, 2, out a1);
            System.Action<System.Int32> a2;
            // The three callbacks in slots 3 to 5 are Lua functions wrapped into C# delegates by
            // checkDelegate, so HomeAvatar can later call back into Lua through them.
            LuaDelegation.checkDelegate(l, 3, out a2);
            System.Action a3;
            LuaDelegation.checkDelegate(l, 4, out a3);
            System.Action a4;
            LuaDelegation.checkDelegate(l, 5, out a4);
            self.Init(a1, a2, a3, a4);
            // Methods with no result push only true and report one returned value, so a Lua caller
            // sees true on success.
            pushValue(l, true);
            return 1;
        }
        catch (System.Exception e)
        {
            // Any exception from the argument checks or from HomeAvatar itself is handed to error,
            // and its return value becomes the number of values returned to Lua, so the exception
            // does not propagate out of the callback.
            return error(l, e);
        }
    }

    [LuaInterface.SluaMonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int SetUI(IntPtr l)
    {
        try
        {
            HomeAvatar self = (HomeAvatar)checkSelf(l);
            UnityEngine.Transform trans;
            // Slot 2 must hold a Unity Transform; a value of another type fails in checkType
            // before SetUI runs.
            checkType(l, 2, out trans);
            self.SetUI(trans);
            pushValue(l, true);
            return 1;
        }
        catch (System.Exception e)
        {
            return error(l, e);
        }
    }

    [LuaInterface.SluaMonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int Spawn(IntPtr l)
    {
        try
        {
            HomeAvatar self = (HomeAvatar)checkSelf(l);
            MapManager a1;
            // Spawn reads three arguments in fixed order: a MapManager in slot 2 and two Vector3
            // values in slots 3 and 4. Because both vectors share a type, swapping them in Lua
            // raises no error here.
            checkType(l, 2, out a1);
            UnityEngine.Vector3 a2;
            checkType(l, 3, out a2);
            UnityEngine.Vector3 a3;
            checkType(l, 4, out a3);
            self.Spawn(a1, a2, a3);
            pushValue(l, true);
            return 1;
        }
        catch (System.Exception e)
        {
            return error(l, e);
        }
    }

    [LuaInterface.SluaMonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int EnableAI(IntPtr l)
    {
        try
        {
            HomeAvatar self = (HomeAvatar)checkSelf(l);
            // Nothing beyond self is read from the stack, so any extra values the Lua caller
            // passes are left unread.
            self.EnableAI();
            pushValue(l, true);
            return 1;
        }
        catch (System.Exception e)
        {
            return error(l, e);
        }
    }

    [LuaInterface.SluaMonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int OnEnable(IntPtr l)
    {
        try
        {
            HomeAvatar self = (HomeAvatar)checkSelf(l);
            // OnEnable is called here as an ordinary method, which lets Lua run it directly rather
            // than only through Unity's enable callback.
            self.OnEnable();
            pushValue(l, true);
            return 1;
        }
        catch (System.Exception e)
        {
            return error(l, e);
        }
    }

    [LuaInterface.SluaMonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int StartMove(IntPtr l)
    {
        try
        {
            HomeAvatar self = (HomeAvatar)checkSelf(l);
            self.StartMove();
            pushValue(l, true);
            return 1;
        }
        catch (System.Exception e)
        {
            return error(l, e);
        }
    }

    [LuaInterface.SluaMonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int StopMove(IntPtr l)
    {
        try
        {
            HomeAvatar self = (HomeAvatar)checkSelf(l);
            self.StopMove();
            pushValue(l, true);
            return 1;
        }
        catch (System.Exception e)
        {
            return error(l, e);
        }
    }

    [LuaInterface.SluaMonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int StartEvent(IntPtr l)
    {
        try
        {
            HomeAvatar self = (HomeAvatar)checkSelf(l);
            self.StartEvent();
            pushValue(l, true);
            return 1;
        }
        catch (System.Exception e)
        {
            return error(l, e);
        }
    }

    [LuaInterface.SluaMonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int StopEvent(IntPtr l)
    {
        try
        {
            HomeAvatar self = (HomeAvatar)checkSelf(l);
            self.StopEvent();
            pushValue(l, true);
            return 1;
        }
        catch (System.Exception e)
        {
            return error(l, e);
        }
    }

    [LuaInterface.SluaMonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int get_animator(IntPtr l)
    {
        try
        {
            HomeAvatar self = (HomeAvatar)checkSelf(l);
            // Getters push true first and then the value, and return 2, so the Lua side receives
            // the success flag followed by the field value; every accessor keeps this order.
            pushValue(l, true);
            pushValue(l, self.animator);
            return 2;
        }
        catch (System.Exception e)
        {
            return error(l, e);
        }
    }

    [LuaInterface.SluaMonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int set_animator(IntPtr l)
    {
        try
        {
            HomeAvatar self = (HomeAvatar)checkSelf(l);
            UnityEngine.Animator v;
            // Setters read the new value from slot 2, assign it to the field, and return only the
            // success flag.
            checkType(l, 2, out v);
            self.animator = v;
            pushValue(l, true);
            return 1;
        }
        catch (System.Exception e)
        {
            return error(l, e);
        }
    }

    [LuaInterface.SluaMonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int get_dir(IntPtr l)
    {
        try
        {
            HomeAvatar self = (HomeAvatar)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.dir);
            return 2;
        }
        catch (System.Exception e)
        {
            return error(l, e);
        }
    }

    [LuaInterface.SluaMonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int set_dir(IntPtr l)
    {
        try
        {
            HomeAvatar self = (HomeAvatar)checkSelf(l);
            System.Int32 v;
            checkType(l, 2, out v);
            self.dir = v;
            pushValue(l, true);
            return 1;
        }
        catch (System.Exception e)
        {
            return error(l, e);
        }
    }

    [LuaInterface.SluaMonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int get_evtDistance(IntPtr l)
    {
        try
        {
            HomeAvatar self = (HomeAvatar)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.evtDistance);
            return 2;
        }
        catch (System.Exception e)
        {
            return error(l, e);
        }
    }

    [LuaInterface.SluaMonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int set_evtDistance(IntPtr l)
    {
        try
        {
            HomeAvatar self = (HomeAvatar)checkSelf(l);
            System.Single[] v;
            // evtDistance is a float array, so checkArray is used in place of checkType to turn
            // the Lua value in slot 2 into a Single[] that then replaces the field as a whole.
            checkArray(l, 2, out v);
            self.evtDistance = v;
            pushValue(l, true);
            return 1;
        }
        catch (System.Exception e)
        {
            return error(l, e);
        }
    }

    [LuaInterface.SluaMonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int get_evtDisIdx(IntPtr l)
    {
        try
        {
            HomeAvatar self = (HomeAvatar)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.evtDisIdx);
            return 2;
        }
        catch (System.Exception e)
        {
            return error(l, e);
        }
    }

    [LuaInterface.SluaMonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int set_evtDisIdx(IntPtr l)
    {
        try
        {
            HomeAvatar self = (HomeAvatar)checkSelf(l);
            System.Int32 v;
            checkType(l, 2, out v);
            // The index is stored exactly as given. Nothing here checks it against the length of
            // evtDistance, so keeping it in range is left to the caller.
            self.evtDisIdx = v;
            pushValue(l, true);
            return 1;
        }
        catch (System.Exception e)
        {
            return error(l, e);
        }
    }

    [LuaInterface.SluaMonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int get_ModelAngle(IntPtr l)
    {
        try
        {
            HomeAvatar self = (HomeAvatar)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.ModelAngle);
            return 2;
        }
        catch (System.Exception e)
        {
            return error(l, e);
        }
    }

    [LuaInterface.SluaMonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int set_ModelAngle(IntPtr l)
    {
        try
        {
            HomeAvatar self = (HomeAvatar)checkSelf(l);
            System.Single v;
            // Lua numbers are converted to Single here, so values with more precision than a float
            // holds are rounded on assignment.
            checkType(l, 2, out v);
            self.ModelAngle = v;
            pushValue(l, true);
            return 1;
        }
        catch (System.Exception e)
        {
            return error(l, e);
        }
    }

    [LuaInterface.SluaMonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int get_EvtDuration(IntPtr l)
    {
        try
        {
            HomeAvatar self = (HomeAvatar)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.EvtDuration);
            return 2;
        }
        catch (System.Exception e)
        {
            return error(l, e);
        }
    }

    [LuaInterface.SluaMonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int set_EvtDuration(IntPtr l)
    {
        try
        {
            HomeAvatar self = (HomeAvatar)checkSelf(l);
            System.Single v;
            checkType(l, 2, out v);
            self.EvtDuration = v;
            pushValue(l, true);
            return 1;
        }
        catch (System.Exception e)
        {
            return error(l, e);
        }
    }

    [LuaInterface.SluaMonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int get_Speed(IntPtr l)
    {
        try
        {
            HomeAvatar self = (HomeAvatar)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.Speed);
            return 2;
        }
        catch (System.Exception e)
        {
            return error(l, e);
        }
    }

    [LuaInterface.SluaMonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int set_Speed(IntPtr l)
    {
        try
        {
            HomeAvatar self = (HomeAvatar)checkSelf(l);
            System.Single v;
            checkType(l, 2, out v);
            self.Speed = v;
            pushValue(l, true);
            return 1;
        }
        catch (System.Exception e)
        {
            return error(l, e);
        }
    }

    [LuaInterface.SluaMonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int get_UIOffsetY(IntPtr l)
    {
        try
        {
            HomeAvatar self = (HomeAvatar)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.UIOffsetY);
            return 2;
        }
        catch (System.Exception e)
        {
            return error(l, e);
        }
    }

    [LuaInterface.SluaMonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int set_UIOffsetY(IntPtr l)
    {
        try
        {
            HomeAvatar self = (HomeAvatar)checkSelf(l);
            System.Single v;
            checkType(l, 2, out v);
            self.UIOffsetY = v;
            pushValue(l, true);
            return 1;
        }
        catch (System.Exception e)
        {
            return error(l, e);
        }
    }

    /// <summary>
    /// Builds the Lua type table for HomeAvatar. getTypeTable opens the table first, each addMember
    /// adds to it, and createTypeMetatable finishes it, so that last call must stay at the end.
    /// </summary>
    public static void reg(IntPtr l)
    {
        getTypeTable(l, "HomeAvatar");
        // Methods are registered by delegate, so each Lua name is taken from the method's name;
        // for example, avatar:StartMove() reaches the StartMove wrapper above.
        addMember(l, Init);
        addMember(l, SetUI);
        addMember(l, Spawn);
        addMember(l, EnableAI);
        addMember(l, OnEnable);
        addMember(l, StartMove);
        addMember(l, StopMove);
        addMember(l, StartEvent);
        addMember(l, StopEvent);
        // Each property pairs a getter and a setter under the given Lua name. The final true
        // registers it on instances, so Lua reads it as avatar.dir rather than from the type
        // table.
        addMember(l, "animator", get_animator, set_animator, true);
        addMember(l, "dir", get_dir, set_dir, true);
        addMember(l, "evtDistance", get_evtDistance, set_evtDistance, true);
        addMember(l, "evtDisIdx", get_evtDisIdx, set_evtDisIdx, true);
        addMember(l, "ModelAngle", get_ModelAngle, set_ModelAngle, true);
        addMember(l, "EvtDuration", get_EvtDuration, set_EvtDuration, true);
        addMember(l, "Speed", get_Speed, set_Speed, true);
        addMember(l, "UIOffsetY", get_UIOffsetY, set_UIOffsetY, true);
        // MonoBehaviour is passed as the base type, so members not listed here are looked up
        // through the MonoBehaviour binding's metatable.
        LuaObject.createTypeMetatable(l, null, typeof(HomeAvatar),typeof(UnityEngine.MonoBehaviour));
    }
}
