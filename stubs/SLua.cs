// Stand-in for SLua (namespaces SLua and LuaInterface): the binding layer that the game's Lua_*
// files are written against, over the real Lua 5.4 of KeraLua. Each C# callback pushes a success
// flag first; a Lua-side wrapper raises the error that follows a false flag and hands on the rest.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.InteropServices;
using KeraLua;

namespace LuaInterface
{
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int LuaCSFunction(IntPtr luaState);

    [AttributeUsage(AttributeTargets.Method)]
    public class SluaMonoPInvokeCallbackAttribute : Attribute
    {
        public SluaMonoPInvokeCallbackAttribute(Type type) { }
    }

    /// <summary>The raw Lua C API calls that the bindings use.</summary>
    public static class LuaDLL
    {
        public static int lua_gettop(IntPtr l) => Lua.FromIntPtr(l).GetTop();
        public static void lua_pop(IntPtr l, int n) => Lua.FromIntPtr(l).Pop(n);
        public static void lua_pushstring(IntPtr l, string s) => Lua.FromIntPtr(l).PushString(s);
    }
}

namespace SLua
{
    using LuaInterface;

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Interface)]
    public class CustomLuaClass : Attribute { }

    [AttributeUsage(AttributeTargets.All)]
    public class DoNotToLua : Attribute { }

    public class LuaException : Exception
    {
        public LuaException(string message) : base(message) { }
    }

    /// <summary>One Lua VM. The last one made is LuaState.main, which delegates made from Lua call back into.</summary>
    public class LuaState : IDisposable
    {
        const string Boot = @"
local gc, member = ...
local classes = {}
local function check(ok, ...)
  if not ok then error((...), 2) end
  return ...
end
local function wrap(f) return function(...) return check(f(...)) end end
local function find(c, kind, k)
  while c do
    local v = c[kind][k]
    if v ~= nil then return v end
    c = classes[c.parent]
  end
end
local function define(key, parent, tt, ctor, methods, getters, setters, smethods, sgetters, ssetters)
  local c = { methods = {}, getters = getters, setters = setters, parent = parent }
  for k, f in pairs(methods) do c.methods[k] = wrap(f) end
  for k, f in pairs(smethods) do rawset(tt, k, wrap(f)) end
  classes[key] = c
  c.meta = {
    __name = key, __gc = gc,
    __index = function(o, k)
      local m = find(c, 'methods', k)
      if m then return m end
      local g = find(c, 'getters', k)
      if g then return check(g(o)) end
      if key == 'System.Object' then return check(member(o, k)) end
      error('field or property ' .. tostring(k) .. ' does not exist in ' .. key, 2)
    end,
    __newindex = function(o, k, v)
      local s = find(c, 'setters', k)
      if not s then error('field or property ' .. tostring(k) .. ' cannot be set in ' .. key, 2) end
      check(s(o, v))
    end,
    __tostring = function() return key end,
  }
  setmetatable(tt, {
    __index = function(t, k) local g = sgetters[k]; if g then return check(g(t)) end end,
    __newindex = function(t, k, v) local s = ssetters[k]; if s then check(s(t, v)) elseif not sgetters[k] then rawset(t, k, v)
      else error('field or property ' .. tostring(k) .. ' cannot be set in ' .. key, 2) end end,
    __call = ctor and function(...) return check(ctor(...)) end or nil,
  })
  return c.meta
end
return define
";
        public static LuaState main { get; private set; }

        internal readonly Lua lua;
        public IntPtr L => lua.Handle;
        internal readonly Dictionary<int, object> objects = new Dictionary<int, object>();
        internal readonly Dictionary<object, int> ids = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
        internal readonly Dictionary<Type, int> metatables = new Dictionary<Type, int>();
        internal readonly Dictionary<(IntPtr, Type), Delegate> delegates = new Dictionary<(IntPtr, Type), Delegate>();
        internal int cacheRef, defineRef;
        internal static int nextId;
        static readonly List<LuaCSFunction> functions = new List<LuaCSFunction>();
        static readonly KeraLua.LuaFunction dispatcher = Dispatch, collector = Collect, printer = Print, reflector = Member;

        public LuaState()
        {
            lua = new Lua { Encoding = System.Text.Encoding.UTF8 };
            main = this;
            lua.NewTable();
            lua.NewTable();
            lua.PushString("v");
            lua.SetField(-2, "__mode");
            lua.SetMetaTable(-2);
            cacheRef = lua.Ref(LuaRegistry.Index);
            lua.PushCFunction(printer);
            lua.SetGlobal("print");
            if (lua.LoadString(Boot, "slua") != LuaStatus.OK) throw new LuaException(lua.ToString(-1));
            lua.PushCFunction(collector);
            lua.PushCFunction(reflector);
            lua.Call(2, 1);
            defineRef = lua.Ref(LuaRegistry.Index);
            LuaObject.getTypeTable(L, "System.Object");
            LuaObject.createTypeMetatable(L, null, typeof(object));
        }

        public object doString(string chunk, string chunkName = "chunk")
        {
            if (lua.LoadString(chunk, chunkName) != LuaStatus.OK)
            {
                var message = lua.ToString(-1);
                lua.Pop(1);
                throw new LuaException(message);
            }
            return LuaObject.Call(lua, 0).FirstOrDefault();
        }

        public object doFile(string path) => doString(System.IO.File.ReadAllText(path), "@" + path);

        public void Dispose()
        {
            if (main == this) main = null;
            lua.Dispose();
        }

        /// <summary>
        /// In this stub the pointer is ignored, so every state, thread or coroutine resolves to
        /// main; SLua instead looks the LuaState up by its pointer.
        /// </summary>
        internal static LuaState Of(IntPtr l) => main;

        /// <summary>Pushes a C# callback as a Lua function: its upvalue is its index in the list.</summary>
        internal void PushFunction(Lua l, LuaCSFunction f)
        {
            functions.Add(f);
            l.PushInteger(functions.Count - 1);
            l.PushCClosure(dispatcher, 1);
        }

        static int Dispatch(IntPtr l)
        {
            var lua = Lua.FromIntPtr(l);
            var f = functions[(int)lua.ToInteger(Lua.UpValueIndex(1))];
            try { return f(l); }
            catch (Exception e) { return LuaObject.error(l, e); }
        }

        static int Collect(IntPtr l)
        {
            var s = main;
            Lua lua;
            try { lua = Lua.FromIntPtr(l); }
            catch (NullReferenceException) { return 0; } // an old state closed by its finalizer: none of main's objects
            int id = Marshal.ReadInt32(lua.ToUserData(1));
            if (s != null && s.objects.Remove(id, out var o) && s.ids.TryGetValue(o, out var current) && current == id) s.ids.Remove(o);
            return 0;
        }

        /// <summary>An object of a type with no binding carries its public fields and properties.</summary>
        static int Member(IntPtr l)
        {
            var lua = Lua.FromIntPtr(l);
            var o = LuaObject.ToObject(lua, 1, typeof(object));
            var name = lua.ToString(2, false);
            var field = o.GetType().GetField(name);
            var property = field == null ? o.GetType().GetProperty(name) : null;
            if (field == null && property == null) return LuaObject.error(l, new LuaException("field or property " + name + " does not exist in " + o.GetType().Name));
            LuaObject.pushValue(l, true);
            LuaObject.pushValue(l, field != null ? field.GetValue(o) : property.GetValue(o));
            return 2;
        }

        static int Print(IntPtr l)
        {
            var lua = Lua.FromIntPtr(l);
            var parts = new List<string>();
            for (int i = 1; i <= lua.GetTop(); i++) parts.Add(lua.ToString(i, true));
            UnityEngine.Debug.Log(string.Join("\t", parts));
            return 0;
        }
    }

    /// <summary>A Lua table held from C#: indexer and foreach over its pairs.</summary>
    public class LuaTable : IEnumerable<LuaTable.TablePair>
    {
        public struct TablePair
        {
            public object key;
            public object value;
        }

        /// <summary>
        /// In this stub the registry reference is never released, and the same holds for
        /// LuaFunction; in SLua both types are disposable and free their reference when disposed.
        /// </summary>
        readonly int reference;
        readonly Lua owner;

        public LuaTable(LuaState state)
        {
            owner = state.lua;
            owner.NewTable();
            reference = owner.Ref(LuaRegistry.Index);
        }

        internal LuaTable(Lua l, int index)
        {
            owner = l.MainThread;
            l.PushCopy(index);
            reference = l.Ref(LuaRegistry.Index);
        }

        internal void Push(Lua l) => l.RawGetInteger(LuaRegistry.Index, reference);

        public object this[object key]
        {
            get
            {
                var l = owner;
                Push(l);
                LuaObject.Push(l, key);
                l.RawGet(-2);
                var v = LuaObject.ToObject(l, -1, typeof(object));
                l.Pop(2);
                return v;
            }
            set
            {
                var l = owner;
                Push(l);
                LuaObject.Push(l, key);
                LuaObject.Push(l, value);
                l.RawSet(-3);
                l.Pop(1);
            }
        }

        public IEnumerator<TablePair> GetEnumerator()
        {
            var l = owner;
            var pairs = new List<TablePair>();
            Push(l);
            l.PushNil();
            while (l.Next(-2))
            {
                pairs.Add(new TablePair { key = LuaObject.ToObject(l, -2, typeof(object)), value = LuaObject.ToObject(l, -1, typeof(object)) });
                l.Pop(1);
            }
            l.Pop(1);
            return pairs.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>A Lua function held from C#; call runs it protected and throws LuaException on error.</summary>
    public class LuaFunction
    {
        readonly int reference;
        readonly Lua owner;

        internal LuaFunction(Lua l, int index)
        {
            owner = l.MainThread;
            l.PushCopy(index);
            reference = l.Ref(LuaRegistry.Index);
        }

        internal void Push(Lua l) => l.RawGetInteger(LuaRegistry.Index, reference);

        public object call(params object[] args)
        {
            var l = owner;
            Push(l);
            foreach (var a in args) LuaObject.Push(l, a);
            return LuaObject.Call(l, args.Length).FirstOrDefault();
        }
    }

    public static class LuaDelegation
    {
        /// <summary>
        /// A Lua function becomes a delegate of type T (op 0, assign); {"+=", f} adds (op 1) and
        /// {"-=", f} removes (op 2). The same function gives the same delegate, so a removal finds it.
        /// </summary>
        public static int checkDelegate<T>(IntPtr ptr, int p, out T ua) where T : Delegate
        {
            var l = Lua.FromIntPtr(ptr);
            int op = 0;
            p = l.AbsIndex(p);
            if (l.Type(p) == LuaType.Table)
            {
                l.RawGetInteger(p, 1);
                op = l.ToString(-1, false) == "+=" ? 1 : l.ToString(-1, false) == "-=" ? 2 : throw new LuaException("expect {\"+=\", f} or {\"-=\", f}");
                l.RawGetInteger(p, 2);
                ua = (T)LuaObject.ToObject(l, -1, typeof(T));
                l.Pop(2);
            }
            else ua = (T)LuaObject.ToObject(l, p, typeof(T));
            return op;
        }
    }

    public class LuaObject
    {
        class Binding
        {
            public string path;
            public readonly Dictionary<string, LuaCSFunction> methods = new Dictionary<string, LuaCSFunction>(), smethods = new Dictionary<string, LuaCSFunction>();
            public readonly Dictionary<string, LuaCSFunction> getters = new Dictionary<string, LuaCSFunction>(), setters = new Dictionary<string, LuaCSFunction>();
            public readonly Dictionary<string, LuaCSFunction> sgetters = new Dictionary<string, LuaCSFunction>(), ssetters = new Dictionary<string, LuaCSFunction>();
        }

        static Binding building;

        /// <summary>Makes (or finds) the global table at the dotted path and leaves it on the stack.</summary>
        static void PushPath(Lua l, string path)
        {
            l.PushGlobalTable();
            foreach (var part in path.Split('.'))
            {
                if (l.GetField(-1, part) != LuaType.Table)
                {
                    l.Pop(1);
                    l.NewTable();
                    l.PushCopy(-1);
                    l.SetField(-3, part);
                }
                l.Remove(-2);
            }
        }

        public static void getTypeTable(IntPtr l, string t) => building = new Binding { path = t };

        public static void getEnumTable(IntPtr l, string t) => PushPath(Lua.FromIntPtr(l), t);

        public static void addMember(IntPtr l, int v, string name)
        {
            var lua = Lua.FromIntPtr(l);
            lua.PushInteger(v);
            lua.SetField(-2, name);
        }

        /// <summary>A method under its own name; a name ending in _s is a static member of the type table.</summary>
        public static void addMember(IntPtr l, LuaCSFunction func)
        {
            var name = func.Method.Name;
            if (name.EndsWith("_s")) building.smethods[name.Substring(0, name.Length - 2)] = func;
            else building.methods[name] = func;
        }

        public static void addMember(IntPtr l, string name, LuaCSFunction get, LuaCSFunction set, bool instance)
        {
            if (get != null) (instance ? building.getters : building.sgetters)[name] = get;
            if (set != null) (instance ? building.setters : building.ssetters)[name] = set;
        }

        public static void createTypeMetatable(IntPtr l, LuaCSFunction con, Type self) => createTypeMetatable(l, con, self, null);

        /// <summary>Finishes the type begun by getTypeTable: the type table, its constructor and the instance metatable.</summary>
        public static void createTypeMetatable(IntPtr ptr, LuaCSFunction con, Type self, Type parent)
        {
            var b = building;
            var state = LuaState.Of(ptr);
            var l = Lua.FromIntPtr(ptr);
            l.RawGetInteger(LuaRegistry.Index, state.defineRef);
            l.PushString(self.FullName);
            if (parent != null) l.PushString(parent.FullName); else l.PushNil();
            PushPath(l, b.path);
            if (con != null) state.PushFunction(l, con); else l.PushNil();
            foreach (var set in new[] { b.methods, b.getters, b.setters, b.smethods, b.sgetters, b.ssetters })
            {
                l.NewTable();
                foreach (var kv in set)
                {
                    state.PushFunction(l, kv.Value);
                    l.SetField(-2, kv.Key);
                }
            }
            l.Call(10, 1);
            state.metatables[self] = l.Ref(LuaRegistry.Index);
        }

        public static object checkSelf(IntPtr l)
        {
            var o = ToObject(Lua.FromIntPtr(l), 1, typeof(object));
            return o ?? throw new LuaException("arg 1 expect self, but get null");
        }

        public static bool checkType<T>(IntPtr l, int p, out T v)
        {
            v = (T)ToObject(Lua.FromIntPtr(l), p, typeof(T));
            return true;
        }

        public static bool checkValueType<T>(IntPtr l, int p, out T v) where T : struct => checkType(l, p, out v);

        public static bool checkArray<T>(IntPtr l, int p, out T[] v) => checkType(l, p, out v);

        public static bool matchType(IntPtr ptr, int total, int from, params Type[] t)
        {
            var l = Lua.FromIntPtr(ptr);
            if (total - from + 1 != t.Length) return false;
            for (int i = 0; i < t.Length; i++)
                if (!Matches(l, from + i, t[i])) return false;
            return true;
        }

        static bool Matches(Lua l, int p, Type t)
        {
            switch (l.Type(p))
            {
                case LuaType.Nil: return !t.IsValueType;
                case LuaType.Number: return t.IsPrimitive && t != typeof(bool) || t.IsEnum || t == typeof(object);
                case LuaType.String: return t == typeof(string) || t == typeof(object);
                case LuaType.Boolean: return t == typeof(bool) || t == typeof(object);
                case LuaType.Function: return typeof(Delegate).IsAssignableFrom(t) || t == typeof(LuaFunction) || t == typeof(object);
                case LuaType.Table: return t == typeof(LuaTable) || t.IsArray || typeof(IList).IsAssignableFrom(t) || typeof(IDictionary).IsAssignableFrom(t) || IsValueTable(t) || t == typeof(object);
                default: return t.IsInstanceOfType(ToObject(l, p, typeof(object)));
            }
        }

        static bool IsValueTable(Type t) => t == typeof(UnityEngine.Vector2) || t == typeof(UnityEngine.Vector3) || t == typeof(UnityEngine.Color) || t == typeof(UnityEngine.Color32);

        public static void pushValue(IntPtr l, object o) => Push(Lua.FromIntPtr(l), o);

        public static int error(IntPtr l, Exception e)
        {
            var lua = Lua.FromIntPtr(l);
            lua.PushBoolean(false);
            lua.PushString(e.Message);
            return 2;
        }

        internal static object[] Call(Lua l, int nargs)
        {
            int top = l.GetTop() - nargs - 1;
            if (l.PCall(nargs, -1, 0) != LuaStatus.OK)
            {
                var message = l.ToString(-1, false);
                l.SetTop(top);
                throw new LuaException(message);
            }
            var results = new object[l.GetTop() - top];
            for (int i = 0; i < results.Length; i++) results[i] = ToObject(l, top + 1 + i, typeof(object));
            l.SetTop(top);
            return results;
        }

        static float Field(Lua l, int p, string name)
        {
            l.GetField(p, name);
            var v = (float)l.ToNumber(-1);
            l.Pop(1);
            return v;
        }

        /// <summary>The Lua value at p as an object of type t; throws LuaException where it cannot be one.</summary>
        internal static object ToObject(Lua l, int p, Type t)
        {
            p = l.AbsIndex(p);
            var type = l.Type(p);
            if (t.IsByRef) t = t.GetElementType();
            var under = Nullable.GetUnderlyingType(t) ?? t;
            switch (type)
            {
                case LuaType.None:
                case LuaType.Nil:
                    return t.IsValueType && under == t ? Activator.CreateInstance(t) : null;
                case LuaType.Boolean when t == typeof(bool) || t == typeof(object):
                    return l.ToBoolean(p);
                case LuaType.Number when t == typeof(object):
                    return l.IsInteger(p) ? (object)l.ToInteger(p) : l.ToNumber(p);
                case LuaType.Number when under.IsEnum:
                    return Enum.ToObject(under, l.ToInteger(p));
                case LuaType.Number when under.IsPrimitive && under != typeof(bool):
                    return System.Convert.ChangeType(l.ToNumber(p), under);
                case LuaType.Number when t == typeof(string):
                case LuaType.String when t == typeof(string) || t == typeof(object):
                    return l.ToString(p, false);
                case LuaType.Function when t == typeof(LuaFunction) || t == typeof(object):
                    return new LuaFunction(l, p);
                case LuaType.Function when typeof(Delegate).IsAssignableFrom(t):
                    return MakeDelegate(l, p, t);
                case LuaType.Table:
                    return FromTable(l, p, t);
                case LuaType.UserData:
                    var o = LuaState.main.objects[Marshal.ReadInt32(l.ToUserData(p))];
                    if (t.IsInstanceOfType(o)) return o;
                    break;
            }
            throw new LuaException($"expect {t.Name}, got {l.TypeName(p)}");
        }

        static object FromTable(Lua l, int p, Type t)
        {
            if (t == typeof(LuaTable) || t == typeof(object)) return new LuaTable(l, p);
            if (t == typeof(UnityEngine.Vector2)) return new UnityEngine.Vector2(Field(l, p, "x"), Field(l, p, "y"));
            if (t == typeof(UnityEngine.Vector3)) return new UnityEngine.Vector3(Field(l, p, "x"), Field(l, p, "y"), Field(l, p, "z"));
            if (t == typeof(UnityEngine.Color)) return new UnityEngine.Color(Field(l, p, "r"), Field(l, p, "g"), Field(l, p, "b"), Field(l, p, "a"));
            if (t == typeof(UnityEngine.Color32)) return new UnityEngine.Color32((byte)Field(l, p, "r"), (byte)Field(l, p, "g"), (byte)Field(l, p, "b"), (byte)Field(l, p, "a"));
            if (typeof(IDictionary).IsAssignableFrom(t) && t.IsGenericType)
            {
                var args = t.GetGenericArguments();
                var dict = (IDictionary)Activator.CreateInstance(t);
                l.PushNil();
                while (l.Next(p))
                {
                    dict[ToObject(l, -2, args[0])] = ToObject(l, -1, args[1]);
                    l.Pop(1);
                }
                return dict;
            }
            var element = t.IsArray ? t.GetElementType() : t.IsGenericType && typeof(IList).IsAssignableFrom(t) ? t.GetGenericArguments()[0] : null;
            if (element == null) throw new LuaException($"expect {t.Name}, got table");
            var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(element));
            int n = (int)l.RawLen(p);
            for (int i = 1; i <= n; i++)
            {
                l.RawGetInteger(p, i);
                list.Add(ToObject(l, -1, element));
                l.Pop(1);
            }
            if (!t.IsArray) return list;
            var array = Array.CreateInstance(element, n);
            list.CopyTo(array, 0);
            return array;
        }

        /// <summary>A delegate of type t that calls the Lua function; one per function and type.</summary>
        static Delegate MakeDelegate(Lua l, int p, Type t)
        {
            var state = LuaState.main;
            var key = (l.ToPointer(p), t);
            if (state.delegates.TryGetValue(key, out var d)) return d;
            var fn = new LuaFunction(l, p);
            var invoke = t.GetMethod("Invoke");
            var parameters = invoke.GetParameters().Select(x => Expression.Parameter(x.ParameterType, x.Name)).ToArray();
            Expression body = Expression.Call(Expression.Constant(fn), typeof(LuaFunction).GetMethod("call"),
                Expression.NewArrayInit(typeof(object), parameters.Select(x => Expression.Convert(x, typeof(object)))));
            if (invoke.ReturnType != typeof(void))
                body = Expression.Convert(Expression.Call(typeof(LuaObject).GetMethod(nameof(ConvertResult), System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static), body, Expression.Constant(invoke.ReturnType)), invoke.ReturnType);
            return state.delegates[key] = Expression.Lambda(t, body, parameters).Compile();
        }

        static object ConvertResult(object value, Type t)
        {
            if (value == null || t.IsInstanceOfType(value)) return value ?? (t.IsValueType ? Activator.CreateInstance(t) : null);
            return t.IsEnum ? Enum.ToObject(t, value) : System.Convert.ChangeType(value, t);
        }

        internal static void Push(Lua l, object o)
        {
            switch (o)
            {
                case null: l.PushNil(); return;
                case bool b: l.PushBoolean(b); return;
                case string s: l.PushString(s); return;
                case Enum e: l.PushInteger(System.Convert.ToInt64(e)); return;
                case float or double or decimal: l.PushNumber(System.Convert.ToDouble(o)); return;
                case IConvertible c when o.GetType().IsPrimitive: l.PushInteger(c.ToInt64(null)); return;
                case LuaTable t: t.Push(l); return;
                case LuaFunction f: f.Push(l); return;
                case UnityEngine.Vector2 v: PushFields(l, ("x", v.x), ("y", v.y)); return;
                case UnityEngine.Vector3 v: PushFields(l, ("x", v.x), ("y", v.y), ("z", v.z)); return;
                case UnityEngine.Color c: PushFields(l, ("r", c.r), ("g", c.g), ("b", c.b), ("a", c.a)); return;
                case UnityEngine.Color32 c: PushFields(l, ("r", c.r), ("g", c.g), ("b", c.b), ("a", c.a)); return;
                case IDictionary dict:
                    l.NewTable();
                    foreach (DictionaryEntry kv in dict)
                    {
                        Push(l, kv.Key);
                        Push(l, kv.Value);
                        l.RawSet(-3);
                    }
                    return;
                case IList list:
                    l.NewTable();
                    for (int i = 0; i < list.Count; i++)
                    {
                        Push(l, list[i]);
                        l.RawSetInteger(-2, i + 1);
                    }
                    return;
            }
            PushObject(l, o);
        }

        static void PushFields(Lua l, params (string name, double value)[] fields)
        {
            l.NewTable();
            foreach (var f in fields)
            {
                l.PushNumber(f.value);
                l.SetField(-2, f.name);
            }
        }

        /// <summary>A C# object as userdata holding its id, one userdata per object, with its type's metatable.</summary>
        static void PushObject(Lua l, object o)
        {
            var s = LuaState.main;
            l.RawGetInteger(LuaRegistry.Index, s.cacheRef);
            if (s.ids.TryGetValue(o, out var id) && l.RawGetInteger(-1, id) == LuaType.UserData)
            {
                l.Remove(-2);
                return;
            }
            l.Pop(s.ids.ContainsKey(o) ? 1 : 0);
            id = ++LuaState.nextId;
            s.objects[id] = o;
            s.ids[o] = id;
            Marshal.WriteInt32(l.NewUserData(sizeof(int)), id);
            var t = o.GetType();
            while (!s.metatables.ContainsKey(t)) t = t.BaseType ?? typeof(object);
            l.RawGetInteger(LuaRegistry.Index, s.metatables[t]);
            l.SetMetaTable(-2);
            l.PushCopy(-1);
            l.RawSetInteger(-3, id);
            l.Remove(-2);
        }
    }
}
