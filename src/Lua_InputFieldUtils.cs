/*
 * Exposes InputFieldUtils to Lua through SLua with a single GetLength wrapper, which returns true
 * followed by the integer from the object's GetLength. The wrapper is registered in a type table
 * that uses MonoBehaviour as its base type.
 */
using System;
using SLua;

public class Lua_InputFieldUtils : LuaObject
{
    [LuaInterface.SluaMonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int GetLength(IntPtr l)
    {
        try
        {
            InputFieldUtils self = (InputFieldUtils)checkSelf(l);
            System.Int32 o = self.GetLength();
            pushValue(l, true);
            pushValue(l, o);
            return 2;
        }
        catch (System.Exception e)
        {
            return error(l, e);
        }
    }

    public static void reg(IntPtr l)
    {
        getTypeTable(l, "InputFieldUtils");
        addMember(l, GetLength);
        LuaObject.createTypeMetatable(l, null, typeof(InputFieldUtils),typeof(UnityEngine.MonoBehaviour));
    }
}
