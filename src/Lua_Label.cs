/*
 * Lua bindings for Label's key and text properties. Each accessor takes the Label as the first Lua
 * argument, and reg builds the Lua type table that ties the names to these functions.
 */
using System;
using LuaInterface;
using SLua;

public class Lua_Label : LuaObject {

    [SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_key(IntPtr l) {
        try {
            Label self = (Label)checkSelf(l);
            // A leading true marks success, and the return value counts everything pushed: here
            // the flag and the key.
            pushValue(l, true);
            pushValue(l, self.key);
            return 2;
        } catch (Exception e) {
            return error(l, e);
        }
    }

    [SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_key(IntPtr l) {
        try {
            Label self = (Label)checkSelf(l);
            string value;
            // Index 1 holds the Label, so the new value is argument 2. Setting key does not change
            // text until the component is next enabled.
            checkType(l, 2, out value);
            self.key = value;
            pushValue(l, true);
            return 1;
        } catch (Exception e) {
            return error(l, e);
        }
    }

    [SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_text(IntPtr l) {
        try {
            Label self = (Label)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.text);
            return 2;
        } catch (Exception e) {
            return error(l, e);
        }
    }

    [SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_text(IntPtr l) {
        try {
            Label self = (Label)checkSelf(l);
            string value;
            checkType(l, 2, out value);
            self.text = value;
            pushValue(l, true);
            return 1;
        } catch (Exception e) {
            return error(l, e);
        }
    }

    public static void reg(IntPtr l) {
        getTypeTable(l, "Label");
        addMember(l, "key", get_key, set_key, true);
        addMember(l, "text", get_text, set_text, true);
        // No constructor is passed, unlike the plain C# types, and MonoBehaviour is named as the
        // parent type.
        createTypeMetatable(l, null, typeof(Label), typeof(UnityEngine.MonoBehaviour));
    }
}
