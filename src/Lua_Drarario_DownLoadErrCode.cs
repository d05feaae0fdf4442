/*
 * Registers Drarario.DownLoadErrCode's six values, -1 included, as a Lua table under that name.
 */
using System;
using SLua;
using LuaInterface;

public class Lua_Drarario_DownLoadErrCode : LuaObject
{
    public static void reg(IntPtr l)
    {
        getEnumTable(l, "Drarario.DownLoadErrCode");
        addMember(l, 0, "Success");
        addMember(l, 1, "Error");
        addMember(l, 2, "ConnectTimeOut");
        addMember(l, 3, "TimeOut");
        addMember(l, 4, "Abort");
        addMember(l, -1, "Unknow");
        // Pops the table getEnumTable left.
        LuaDLL.lua_pop(l, 1);
    }
}
