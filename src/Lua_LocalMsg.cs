/*
 * Lua bindings for LocalMsg's static members. One entry point picks between the two
 * NotificationMessage overloads by argument types. CleanNotification and the Instance getter pass
 * straight through.
 */
using System;
using LuaInterface;
using SLua;

public class Lua_LocalMsg : LuaObject {

    [SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int NotificationMessage_s(IntPtr l) {
        try {
            int argc = LuaDLL.lua_gettop(l);
            // Arguments start at index 1 because these are static calls. The DateTime form is
            // tried first, and a call whose second argument is an int falls to the next test.
            if (matchType(l, argc, 1, typeof(string), typeof(DateTime), typeof(bool))) {
                string content;
                checkType(l, 1, out content);
                DateTime time;
                checkValueType(l, 2, out time);
                bool repeat;
                checkType(l, 3, out repeat);
                LocalMsg.NotificationMessage(content, time, repeat);
                pushValue(l, true);
                return 1;
            }
            if (matchType(l, argc, 1, typeof(string), typeof(int), typeof(bool))) {
                string content;
                checkType(l, 1, out content);
                int dayTime;
                checkType(l, 2, out dayTime);
                bool repeat;
                checkType(l, 3, out repeat);
                LocalMsg.NotificationMessage(content, dayTime, repeat);
                pushValue(l, true);
                return 1;
            }
            // When neither signature fits, false and a message are returned instead of raising an
            // error.
            pushValue(l, false);
            LuaDLL.lua_pushstring(l, "No matched override function to call");
            return 2;
        } catch (Exception e) {
            return error(l, e);
        }
    }

    [SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int CleanNotification_s(IntPtr l) {
        try {
            LocalMsg.CleanNotification();
            pushValue(l, true);
            return 1;
        } catch (Exception e) {
            return error(l, e);
        }
    }

    [SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_Instance(IntPtr l) {
        try {
            pushValue(l, true);
            // Instance stays null until some LocalMsg's Start has run, so an early read here gets
            // no object.
            pushValue(l, (UnityEngine.Object)LocalMsg.Instance);
            return 2;
        } catch (Exception e) {
            return error(l, e);
        }
    }

    public static void reg(IntPtr l) {
        getTypeTable(l, "LocalMsg");
        addMember(l, NotificationMessage_s);
        addMember(l, CleanNotification_s);
        // Instance is registered with no setter, so Lua cannot assign it. Its flag is false, where
        // the per-object properties elsewhere pass true.
        addMember(l, "Instance", get_Instance, null, false);
        createTypeMetatable(l, null, typeof(LocalMsg), typeof(UnityEngine.MonoBehaviour));
    }
}
