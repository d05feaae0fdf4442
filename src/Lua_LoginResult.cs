/*
 * Lua bindings for LoginResult. Lua can create results through either the constructor or Create,
 * then read and write each of the six properties. Every function pushes true before any result and
 * returns the number of values pushed, and exceptions go to error. Setters take the object at
 * argument 1 and the new value at argument 2.
 */
using System;
using LuaInterface;
using SLua;

public class Lua_LoginResult : LuaObject {

    [SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int constructor(IntPtr l) {
        try {
            // A new result starts with both flags false and all four strings null until they are
            // set.
            LoginResult created = new LoginResult();
            pushValue(l, true);
            pushValue(l, (object)created);
            return 2;
        } catch (Exception e) {
            return error(l, e);
        }
    }

    [SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Create_s(IntPtr l) {
        try {
            // Create also just makes a fresh object, so it and the constructor give the same
            // default result.
            LoginResult created = LoginResult.Create();
            pushValue(l, true);
            pushValue(l, (object)created);
            return 2;
        } catch (Exception e) {
            return error(l, e);
        }
    }

    [SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_isSuc(IntPtr l) {
        try {
            LoginResult self = (LoginResult)checkSelf(l);
            pushValue(l, true);
            // Reads back false unless Lua or C# code has set it, since a bool defaults to false.
            pushValue(l, self.isSuc);
            return 2;
        } catch (Exception e) {
            return error(l, e);
        }
    }

    [SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_isSuc(IntPtr l) {
        try {
            LoginResult self = (LoginResult)checkSelf(l);
            bool value;
            // Setters push only the success flag and return 1, as there is no value to hand back.
            checkType(l, 2, out value);
            self.isSuc = value;
            pushValue(l, true);
            return 1;
        } catch (Exception e) {
            return error(l, e);
        }
    }

    [SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_isSwitchAccount(IntPtr l) {
        try {
            LoginResult self = (LoginResult)checkSelf(l);
            pushValue(l, true);
            // Read independently of isSuc; nothing here ties the two flags together.
            pushValue(l, self.isSwitchAccount);
            return 2;
        } catch (Exception e) {
            return error(l, e);
        }
    }

    [SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_isSwitchAccount(IntPtr l) {
        try {
            LoginResult self = (LoginResult)checkSelf(l);
            bool value;
            checkType(l, 2, out value);
            // Switching-account state can be set on a result whatever isSuc holds.
            self.isSwitchAccount = value;
            pushValue(l, true);
            return 1;
        } catch (Exception e) {
            return error(l, e);
        }
    }

    [SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_userID(IntPtr l) {
        try {
            LoginResult self = (LoginResult)checkSelf(l);
            pushValue(l, true);
            // userID, token, Channelid and Regionalid are null until assigned, so these getters
            // push null on a fresh result.
            pushValue(l, self.userID);
            return 2;
        } catch (Exception e) {
            return error(l, e);
        }
    }

    [SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_userID(IntPtr l) {
        try {
            LoginResult self = (LoginResult)checkSelf(l);
            string value;
            // The string is stored as given; no trimming or validation happens here.
            checkType(l, 2, out value);
            self.userID = value;
            pushValue(l, true);
            return 1;
        } catch (Exception e) {
            return error(l, e);
        }
    }

    [SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_token(IntPtr l) {
        try {
            LoginResult self = (LoginResult)checkSelf(l);
            pushValue(l, true);
            // The token is handed to Lua unchanged, like every other property here.
            pushValue(l, self.token);
            return 2;
        } catch (Exception e) {
            return error(l, e);
        }
    }

    [SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_token(IntPtr l) {
        try {
            LoginResult self = (LoginResult)checkSelf(l);
            string value;
            checkType(l, 2, out value);
            // Assigning a new token replaces the old string outright, and the old value is not
            // kept anywhere.
            self.token = value;
            pushValue(l, true);
            return 1;
        } catch (Exception e) {
            return error(l, e);
        }
    }

    [SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_Channelid(IntPtr l) {
        try {
            LoginResult self = (LoginResult)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.Channelid);
            return 2;
        } catch (Exception e) {
            return error(l, e);
        }
    }

    [SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_Channelid(IntPtr l) {
        try {
            LoginResult self = (LoginResult)checkSelf(l);
            string value;
            checkType(l, 2, out value);
            // Channelid and Regionalid keep their mixed case in the Lua names that reg registers.
            self.Channelid = value;
            pushValue(l, true);
            return 1;
        } catch (Exception e) {
            return error(l, e);
        }
    }

    [SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_Regionalid(IntPtr l) {
        try {
            LoginResult self = (LoginResult)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.Regionalid);
            return 2;
        } catch (Exception e) {
            return error(l, e);
        }
    }

    [SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_Regionalid(IntPtr l) {
        try {
            LoginResult self = (LoginResult)checkSelf(l);
            string value;
            checkType(l, 2, out value);
            self.Regionalid = value;
            pushValue(l, true);
            return 1;
        } catch (Exception e) {
            return error(l, e);
        }
    }

    public static void reg(IntPtr l) {
        getTypeTable(l, "LoginResult");
        // Create is registered as a static function alongside the properties.
        addMember(l, Create_s);
        // Each property is registered with both accessors, so all six can be read and written from
        // Lua.
        addMember(l, "isSuc", get_isSuc, set_isSuc, true);
        addMember(l, "isSwitchAccount", get_isSwitchAccount, set_isSwitchAccount, true);
        addMember(l, "userID", get_userID, set_userID, true);
        addMember(l, "token", get_token, set_token, true);
        addMember(l, "Channelid", get_Channelid, set_Channelid, true);
        addMember(l, "Regionalid", get_Regionalid, set_Regionalid, true);
        // Passing constructor lets Lua create LoginResult objects. No parent type follows because
        // LoginResult derives only from object.
        createTypeMetatable(l, constructor, typeof(LoginResult));
    }
}
