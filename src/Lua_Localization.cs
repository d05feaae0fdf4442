/*
 * Lua bindings for Localization. Lua can build new instances, reach the shared Instance, call Init
 * and Get, and read or replace the word dictionary directly.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using SLua;

public class Lua_Localization : LuaObject {

    [SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int constructor(IntPtr l) {
        try {
            // This object is separate from Localization.Instance. Its dictionary stays null until
            // Init runs on it, and calling Get before then throws, which is reported through
            // error.
            Localization created = new Localization();
            pushValue(l, true);
            pushValue(l, (object)created);
            return 2;
        } catch (Exception e) {
            return error(l, e);
        }
    }

    [SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Init(IntPtr l) {
        try {
            Localization self = (Localization)checkSelf(l);
            self.Init();
            pushValue(l, true);
            return 1;
        } catch (Exception e) {
            return error(l, e);
        }
    }

    [SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Get(IntPtr l) {
        try {
            Localization self = (Localization)checkSelf(l);
            string key;
            checkType(l, 2, out key);
            // A missing key comes back as the key itself, with an error logged, rather than as
            // nil.
            string result = self.Get(key);
            pushValue(l, true);
            pushValue(l, result);
            return 2;
        } catch (Exception e) {
            return error(l, e);
        }
    }

    [SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get__wordDict(IntPtr l) {
        try {
            Localization self = (Localization)checkSelf(l);
            pushValue(l, true);
            // Returns the dictionary that Get reads from; before Init has run it is null.
            pushValue(l, (object)self._wordDict);
            return 2;
        } catch (Exception e) {
            return error(l, e);
        }
    }

    [SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set__wordDict(IntPtr l) {
        try {
            Localization self = (Localization)checkSelf(l);
            Dictionary<string, string> words;
            // Replacing the dictionary bypasses Init and the language choice, so Get then reads
            // only from the supplied words.
            checkType<Dictionary<string, string>>(l, 2, out words);
            self._wordDict = words;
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
            pushValue(l, (object)Localization.Instance);
            return 2;
        } catch (Exception e) {
            return error(l, e);
        }
    }

    public static void reg(IntPtr l) {
        getTypeTable(l, "Localization");
        addMember(l, Init);
        addMember(l, Get);
        addMember(l, "_wordDict", get__wordDict, set__wordDict, true);
        addMember(l, "Instance", get_Instance, null, false);
        // Passing constructor lets Lua create Localization objects. No parent type is given
        // because Localization is not a Unity component.
        createTypeMetatable(l, constructor, typeof(Localization));
    }
}
