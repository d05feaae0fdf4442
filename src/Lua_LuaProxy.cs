/*
 * Exposes the LuaProxy component to Lua scripts through SLua. Each static callback reads its
 * receiver and arguments from the Lua stack, acts on a LuaProxy, then pushes true as a success
 * flag followed by any result, and returns how many values it pushed. Exceptions are caught and
 * handed to error(l,e), whose result becomes the return value. reg ties the callbacks to member
 * names in the "LuaProxy" type table and must run before scripts touch the type. Delegate setters
 * take an operation code from checkDelegate: 0 assigns, 1 adds and 2 removes.
 */
using System;
using LuaInterface;
using SLua;

/// <summary>
/// Builds on LuaObject, which supplies the checkSelf, checkType, checkArray, pushValue, error and
/// addMember helpers used throughout.
/// </summary>
public class Lua_LuaProxy : LuaObject {
	[SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int RegistUIBind(IntPtr l) {
		try {
			// Stack slot 1 holds the receiver (the object before the colon in a Lua call), so real
			// arguments start at slot 2.
			LuaProxy self = (LuaProxy)checkSelf(l);
			SLua.LuaTable a1;
			// Reads the table argument at slot 2 and passes it straight to the component.
			checkType(l,2,out a1);
			self.RegistUIBind(a1);
			// RegistUIBind has no result, so only the success flag is pushed and the count is 1.
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int PlayPageAni(IntPtr l) {
		try {
			LuaProxy self = (LuaProxy)checkSelf(l);
			System.Int32 a1;
			checkType(l,2,out a1);
			// The call result is captured first so the flag can be pushed before it.
			var ret=self.PlayPageAni(a1);
			pushValue(l,true);
			pushValue(l,ret);
			// Two values: the flag, then the result. A Lua call local ok, r = p:PlayPageAni(3)
			// sees ok = true and r = whatever PlayPageAni(3) returned.
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int StopPageAni(IntPtr l) {
		try {
			LuaProxy self = (LuaProxy)checkSelf(l);
			self.StopPageAni();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_OnApplicationEvent(IntPtr l) {
		try {
			System.Action<System.Int32,System.String> v;
			// Op 0 means plain assignment, 1 means add a handler and 2 means remove one; any other
			// code leaves the delegate as it was but still reports success.
			int op=LuaDelegation.checkDelegate(l,2,out v);
			// OnApplicationEvent is static, so there is no checkSelf here and the handler is
			// shared by every LuaProxy rather than one instance. Unlike the instance setters
			// below, it uses the += and -= operators directly.
			if(op==0) LuaProxy.OnApplicationEvent=v;
			else if(op==1) LuaProxy.OnApplicationEvent+=v;
			else if(op==2) LuaProxy.OnApplicationEvent-=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_isPage(IntPtr l) {
		try {
			LuaProxy self=(LuaProxy)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.isPage);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_isPage(IntPtr l) {
		try {
			LuaProxy self=(LuaProxy)checkSelf(l);
			System.Boolean v;
			// Converts the Lua value at slot 2 to a bool; any exception raised by the conversion
			// is caught below and reported to Lua.
			checkType(l,2,out v);
			self.isPage=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_closeUpdate(IntPtr l) {
		try {
			LuaProxy self=(LuaProxy)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.closeUpdate);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_closeUpdate(IntPtr l) {
		try {
			LuaProxy self=(LuaProxy)checkSelf(l);
			System.Boolean v;
			checkType(l,2,out v);
			self.closeUpdate=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_closeLateUpdate(IntPtr l) {
		try {
			LuaProxy self=(LuaProxy)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.closeLateUpdate);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_closeLateUpdate(IntPtr l) {
		try {
			LuaProxy self=(LuaProxy)checkSelf(l);
			System.Boolean v;
			checkType(l,2,out v);
			self.closeLateUpdate=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_isAvoidClickTwice(IntPtr l) {
		try {
			LuaProxy self=(LuaProxy)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.isAvoidClickTwice);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_isAvoidClickTwice(IntPtr l) {
		try {
			LuaProxy self=(LuaProxy)checkSelf(l);
			System.Boolean v;
			checkType(l,2,out v);
			self.isAvoidClickTwice=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_avoidMillisecond(IntPtr l) {
		try {
			LuaProxy self=(LuaProxy)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.avoidMillisecond);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_avoidMillisecond(IntPtr l) {
		try {
			LuaProxy self=(LuaProxy)checkSelf(l);
			System.Int32 v;
			// The Lua number is converted to Int32 before it is stored, so a fractional value is
			// not kept as-is.
			checkType(l,2,out v);
			self.avoidMillisecond=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_fields(IntPtr l) {
		try {
			LuaProxy self=(LuaProxy)checkSelf(l);
			pushValue(l,true);
			// The cast makes the call bind to the pushValue overload that takes System.Array, so
			// Lua receives the array as a whole object.
			pushValue(l,(System.Array)self.fields);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_fields(IntPtr l) {
		try {
			LuaProxy self=(LuaProxy)checkSelf(l);
			LuaProxy.LuaField[] v;
			// checkArray builds a LuaField array from the Lua value, and the assignment replaces
			// the whole array rather than changing its elements.
			checkArray(l,2,out v);
			self.fields=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_Owner(IntPtr l) {
		try {
			LuaProxy self=(LuaProxy)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Owner);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_Owner(IntPtr l) {
		try {
			LuaProxy self=(LuaProxy)checkSelf(l);
			SLua.LuaTable v;
			checkType(l,2,out v);
			self.Owner=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_OnAwake(IntPtr l) {
		try {
			LuaProxy self=(LuaProxy)checkSelf(l);
			System.Action v;
			int op=LuaDelegation.checkDelegate(l,2,out v);
			// Op 0 drops every handler already attached, including ones added from C#. Combine
			// with a null delegate just yields v, and Remove of a handler that is absent leaves
			// the list unchanged. Removing the last handler sets the field to null.
			if(op==0) self.OnAwake=v;
			else if(op==1) self.OnAwake=(System.Action)Delegate.Combine(self.OnAwake,v);
			else if(op==2) self.OnAwake=(System.Action)Delegate.Remove(self.OnAwake,v);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_OnStart(IntPtr l) {
		try {
			LuaProxy self=(LuaProxy)checkSelf(l);
			System.Action v;
			int op=LuaDelegation.checkDelegate(l,2,out v);
			if(op==0) self.OnStart=v;
			else if(op==1) self.OnStart=(System.Action)Delegate.Combine(self.OnStart,v);
			else if(op==2) self.OnStart=(System.Action)Delegate.Remove(self.OnStart,v);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_OnEnabled(IntPtr l) {
		try {
			LuaProxy self=(LuaProxy)checkSelf(l);
			System.Action v;
			int op=LuaDelegation.checkDelegate(l,2,out v);
			if(op==0) self.OnEnabled=v;
			else if(op==1) self.OnEnabled=(System.Action)Delegate.Combine(self.OnEnabled,v);
			else if(op==2) self.OnEnabled=(System.Action)Delegate.Remove(self.OnEnabled,v);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_OnDisabled(IntPtr l) {
		try {
			LuaProxy self=(LuaProxy)checkSelf(l);
			System.Action v;
			int op=LuaDelegation.checkDelegate(l,2,out v);
			if(op==0) self.OnDisabled=v;
			else if(op==1) self.OnDisabled=(System.Action)Delegate.Combine(self.OnDisabled,v);
			else if(op==2) self.OnDisabled=(System.Action)Delegate.Remove(self.OnDisabled,v);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_OnDestroyed(IntPtr l) {
		try {
			LuaProxy self=(LuaProxy)checkSelf(l);
			System.Action v;
			int op=LuaDelegation.checkDelegate(l,2,out v);
			if(op==0) self.OnDestroyed=v;
			else if(op==1) self.OnDestroyed=(System.Action)Delegate.Combine(self.OnDestroyed,v);
			else if(op==2) self.OnDestroyed=(System.Action)Delegate.Remove(self.OnDestroyed,v);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_OnUpdate(IntPtr l) {
		try {
			LuaProxy self=(LuaProxy)checkSelf(l);
			System.Action v;
			int op=LuaDelegation.checkDelegate(l,2,out v);
			if(op==0) self.OnUpdate=v;
			else if(op==1) self.OnUpdate=(System.Action)Delegate.Combine(self.OnUpdate,v);
			else if(op==2) self.OnUpdate=(System.Action)Delegate.Remove(self.OnUpdate,v);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_OnLateUpdate(IntPtr l) {
		try {
			LuaProxy self=(LuaProxy)checkSelf(l);
			System.Action v;
			int op=LuaDelegation.checkDelegate(l,2,out v);
			if(op==0) self.OnLateUpdate=v;
			else if(op==1) self.OnLateUpdate=(System.Action)Delegate.Combine(self.OnLateUpdate,v);
			else if(op==2) self.OnLateUpdate=(System.Action)Delegate.Remove(self.OnLateUpdate,v);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[SluaMonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_OnEvented(IntPtr l) {
		try {
			LuaProxy self=(LuaProxy)checkSelf(l);
			System.Action<System.Int32,System.String> v;
			int op=LuaDelegation.checkDelegate(l,2,out v);
			if(op==0) self.OnEvented=v;
			else if(op==1) self.OnEvented=(System.Action<System.Int32,System.String>)Delegate.Combine(self.OnEvented,v);
			else if(op==2) self.OnEvented=(System.Action<System.Int32,System.String>)Delegate.Remove(self.OnEvented,v);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// Registers LuaProxy with a Lua state. Members must be added between getTypeTable and
	/// createTypeMetatable, because the metatable is built from the table filled in between.
	/// </summary>
	static public void reg(IntPtr l) {
		// Opens or creates the type table named "LuaProxy"; each following addMember call writes
		// into it.
		getTypeTable(l,"LuaProxy");
		// Plain methods are registered by delegate, so the Lua name comes from the callback method
		// itself.
		addMember(l,RegistUIBind);
		addMember(l,PlayPageAni);
		addMember(l,StopPageAni);
		// The getter is null, so scripts can only set this handler. The final flag is false here
		// and true for every other member, matching the one static member.
		addMember(l,"OnApplicationEvent",null,set_OnApplicationEvent,false);
		addMember(l,"isPage",get_isPage,set_isPage,true);
		addMember(l,"closeUpdate",get_closeUpdate,set_closeUpdate,true);
		addMember(l,"closeLateUpdate",get_closeLateUpdate,set_closeLateUpdate,true);
		addMember(l,"isAvoidClickTwice",get_isAvoidClickTwice,set_isAvoidClickTwice,true);
		addMember(l,"avoidMillisecond",get_avoidMillisecond,set_avoidMillisecond,true);
		addMember(l,"fields",get_fields,set_fields,true);
		addMember(l,"Owner",get_Owner,set_Owner,true);
		// Event-style members also have no getter, so Lua can assign or add handlers but never
		// read the current delegate back.
		addMember(l,"OnAwake",null,set_OnAwake,true);
		addMember(l,"OnStart",null,set_OnStart,true);
		addMember(l,"OnEnabled",null,set_OnEnabled,true);
		addMember(l,"OnDisabled",null,set_OnDisabled,true);
		addMember(l,"OnDestroyed",null,set_OnDestroyed,true);
		addMember(l,"OnUpdate",null,set_OnUpdate,true);
		addMember(l,"OnLateUpdate",null,set_OnLateUpdate,true);
		addMember(l,"OnEvented",null,set_OnEvented,true);
		// Finishes the type with MonoBehaviour named as its parent type. Members not listed above
		// are looked up through that parent's registration.
		createTypeMetatable(l,null, typeof(LuaProxy),typeof(UnityEngine.MonoBehaviour));
	}
}
