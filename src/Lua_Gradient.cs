/*
 * Exposes the Gradient mesh effect to Lua through SLua. Every wrapper reads the Gradient receiver
 * from stack slot 1 and any argument from slot 2, then performs one call or one field access. It
 * pushes true before any result, so Lua can tell success apart from the error path. Colors are
 * offered in two ways: topColor and bottomColor take Color32 values but return Color, while
 * TopColor and BottomColor read and write Color directly. reg registers every member as an
 * instance member with both a getter and a setter, and gives Lua a constructor with BaseMeshEffect
 * as the base type.
 */
using System;
using LuaInterface;
using SLua;

public class Lua_Gradient : SLua.LuaObject
{
    [SluaMonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static public int constructor(IntPtr l)
    {
        try
        {
            // The Gradient is created with new. The cast makes pushValue use its
            // UnityEngine.Object overload.
            var ret=new Gradient();
            pushValue(l,true);
            pushValue(l,(UnityEngine.Object)ret);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [SluaMonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static public int ModifyMesh(IntPtr l)
    {
        try
        {
            Gradient self=(Gradient)checkSelf(l);
            UnityEngine.UI.VertexHelper a1;
            // The VertexHelper is taken from slot 2, because slot 1 holds the Gradient itself.
            checkType(l,2,out a1);
            self.ModifyMesh(a1);
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [SluaMonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static public int ModifyVertices(IntPtr l)
    {
        try
        {
            Gradient self=(Gradient)checkSelf(l);
            System.Collections.Generic.List<UnityEngine.UIVertex> a1;
            // The Lua value at slot 2 is converted into a List<UIVertex> before ModifyVertices
            // runs on it.
            checkType(l,2,out a1);
            self.ModifyVertices(a1);
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [SluaMonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static public int get_topColor(IntPtr l)
    {
        try
        {
            Gradient self=(Gradient)checkSelf(l);
            pushValue(l,true);
            // The stored Color32 is converted to Color before pushing, so byte channels come back
            // as floats from 0 to 1. For example, a channel of 255 reads as 1 and a channel of 128
            // reads as about 0.502.
            pushValue(l,(UnityEngine.Color)self.topColor);
            return 2;
        }
        catch(Exception e)
        {
            return error(l,e);
        }
    }
    [SluaMonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static public int set_topColor(IntPtr l)
    {
        try
        {
            Gradient self=(Gradient)checkSelf(l);
            UnityEngine.Color32 v;
            // The getter and setter types differ: this reads a Color32 through checkValueType,
            // while get_topColor hands back a Color.
            checkValueType(l,2,out v);
            self.topColor=v;
            pushValue(l,true);
            return 1;
        }
        catch(Exception e)
        {
            return error(l,e);
        }
    }
    [SluaMonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static public int get_bottomColor(IntPtr l)
    {
        try
        {
            Gradient self=(Gradient)checkSelf(l);
            pushValue(l,true);
            // The same Color32 to Color conversion as get_topColor applies here, so byte channels
            // are returned scaled to the 0 to 1 range.
            pushValue(l,(UnityEngine.Color)self.bottomColor);
            return 2;
        }
        catch(Exception e)
        {
            return error(l,e);
        }
    }
    [SluaMonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static public int set_bottomColor(IntPtr l)
    {
        try
        {
            Gradient self=(Gradient)checkSelf(l);
            UnityEngine.Color32 v;
            checkValueType(l,2,out v);
            self.bottomColor=v;
            pushValue(l,true);
            return 1;
        }
        catch(Exception e)
        {
            return error(l,e);
        }
    }
    [SluaMonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static public int get__beHoriz(IntPtr l)
    {
        try
        {
            Gradient self=(Gradient)checkSelf(l);
            pushValue(l,true);
            pushValue(l,self._beHoriz);
            return 2;
        }
        catch(Exception e)
        {
            return error(l,e);
        }
    }
    [SluaMonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static public int set__beHoriz(IntPtr l)
    {
        try
        {
            Gradient self=(Gradient)checkSelf(l);
            System.Boolean v;
            // The flag is read as a boolean from slot 2 and written straight into the public
            // field.
            checkType(l,2,out v);
            self._beHoriz=v;
            pushValue(l,true);
            return 1;
        }
        catch(Exception e)
        {
            return error(l,e);
        }
    }
    [SluaMonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static public int get_TopColor(IntPtr l)
    {
        try
        {
            Gradient self=(Gradient)checkSelf(l);
            pushValue(l,true);
            pushValue(l,self.TopColor);
            return 2;
        }
        catch(Exception e)
        {
            return error(l,e);
        }
    }
    [SluaMonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static public int set_TopColor(IntPtr l)
    {
        try
        {
            Gradient self=(Gradient)checkSelf(l);
            UnityEngine.Color v;
            // Unlike set_topColor, this reads a Color with checkType rather than a Color32 with
            // checkValueType.
            checkType(l,2,out v);
            self.TopColor=v;
            pushValue(l,true);
            return 1;
        }
        catch(Exception e)
        {
            return error(l,e);
        }
    }
    [SluaMonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static public int get_BottomColor(IntPtr l)
    {
        try
        {
            Gradient self=(Gradient)checkSelf(l);
            pushValue(l,true);
            pushValue(l,self.BottomColor);
            return 2;
        }
        catch(Exception e)
        {
            return error(l,e);
        }
    }
    [SluaMonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static public int set_BottomColor(IntPtr l)
    {
        try
        {
            Gradient self=(Gradient)checkSelf(l);
            UnityEngine.Color v;
            checkType(l,2,out v);
            self.BottomColor=v;
            pushValue(l,true);
            return 1;
        }
        catch(Exception e)
        {
            return error(l,e);
        }
    }
    static public void reg(IntPtr l)
    {
        getTypeTable(l,"Gradient");
        addMember(l,ModifyMesh);
        addMember(l,ModifyVertices);
        // The true flag registers these as instance members, and each one has a setter, so Lua can
        // both read and assign them on a Gradient object.
        addMember(l,"topColor",get_topColor,set_topColor,true);
        addMember(l,"bottomColor",get_bottomColor,set_bottomColor,true);
        addMember(l,"_beHoriz",get__beHoriz,set__beHoriz,true);
        addMember(l,"TopColor",get_TopColor,set_TopColor,true);
        addMember(l,"BottomColor",get_BottomColor,set_BottomColor,true);
        // Supplying constructor lets Lua create a Gradient by calling the type. BaseMeshEffect is
        // named as the base type for inherited members.
        createTypeMetatable(l,constructor, typeof(Gradient),typeof(UnityEngine.UI.BaseMeshEffect));
    }
}
