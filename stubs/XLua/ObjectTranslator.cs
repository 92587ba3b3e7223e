// Stand-in for xLua's runtime (not xLua's code), on NLua/KeraLua (Lua 5.4): moving values between
// Lua and C#, the registration calls of the generated wraps, and the reflection path (NLua) for
// members that no wrap names. Lua reaches C# types as CS.Namespace.Type and typeof(CS.X).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using KeraLua;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua
{
    public class ObjectTranslatorPool
    {
        public static readonly ObjectTranslatorPool Instance = new ObjectTranslatorPool();
        readonly Dictionary<IntPtr, ObjectTranslator> translators = new Dictionary<IntPtr, ObjectTranslator>();

        public void Add(IntPtr L, ObjectTranslator translator) { lock (translators) translators[L] = translator; }
        public void Remove(IntPtr L) { lock (translators) translators.Remove(L); }

        /// <summary>The translator of L's environment; a coroutine's state finds its main state's.</summary>
        public ObjectTranslator Find(IntPtr L)
        {
            lock (translators) return translators[LuaAPI.S(L).MainThread.Handle];
        }
    }

    public class ObjectTranslator
    {
        // NLua's per-type metatables get the wraps of the object's type on first sight (__xlua); what
        // NLua hands back (members, results, constructed objects) is seen here, so a setter that a
        // wrap names serves even the first assignment.
        const string Setup_ = @"
local nlua_index, wrapinfo, import = ...
debug.getregistry().xlua_gettable = function(t, k) return t[k] end
local function seen(v)
  local mt = getmetatable(v)
  if type(mt) == 'table' and rawget(mt, 'cache') and rawget(mt, '__xlua') == nil then wrapinfo(v) end
end
local function check(...)
  for i = 1, select('#', ...) do
    local v = select(i, ...)
    if type(v) == 'userdata' then seen(v) end
  end
  return ...
end
local wrapped = setmetatable({}, {__mode = 'k'})
local function fix(v)
  local mt = getmetatable(v)
  if type(v) == 'userdata' and not (type(mt) == 'table' and rawget(mt, '__call') and not rawget(mt, 'cache')) then seen(v)
  elseif type(v) == 'function' or type(v) == 'userdata' then
    local w = wrapped[v]
    if not w then w = function(...) return check(v(...)) end wrapped[v] = w end
    return w
  end
  return v
end
debug.getregistry().luaNet_indexfunction = function(o, k)
  local mt = getmetatable(o)
  local w = rawget(mt, '__xlua')
  if w == nil then wrapinfo(o) w = rawget(mt, '__xlua') end
  if w then
    local m = w[1][k]
    if m ~= nil then return m end
    local g = w[2][k]
    if g ~= nil then return g(o) end
  end
  return fix(nlua_index(o, k))
end
local function setter(setters, fallback)
  return function(o, k, v)
    local s = setters[k]
    if s then s(o, v) else fallback(o, k, v) end
  end
end
local classes = {}
local function classmeta(cls, meta, getters, setters, proxy, name, base)
  classes[cls] = {getters, base}
  meta.__index = function(t, k)
    local g = getters[k]
    if g then return g() end
    local b = base
    while b do
      local v = rawget(b, k)
      if v ~= nil then return v end
      g = classes[b][1][k]
      if g then return g() end
      b = classes[b][2]
    end
    if type(k) == 'string' then
      local nested = import(name .. '+' .. k)
      if nested then rawset(t, k, nested) return nested end
    end
    return fix(proxy[k])
  end
  meta.__newindex = function(t, k, v)
    local s = setters[k]
    if s then s(v) else proxy[k] = v end
  end
  if meta.__call == nil then meta.__call = function(t, ...) return check(proxy(...)) end end
  setmetatable(cls, meta)
end
local function ns(path)
  return setmetatable({}, {__index = function(t, k)
    if type(k) ~= 'string' then return nil end
    local full = path and (path .. '.' .. k) or k
    local v = import(full) or ns(full)
    rawset(t, k, v)
    return v
  end, __call = function(t, ...)
    local args = {...}
    for i, a in ipairs(args) do args[i] = a.UnderlyingSystemType end
    return import(path, table.unpack(args))
  end})
end
CS = ns(nil)
typeof = function(cls) return cls.UnderlyingSystemType end
return setter, classmeta, seen
";
        readonly LuaEnv env;
        readonly NLua.Lua lua;
        readonly KeraLua.Lua main;
        readonly Dictionary<Type, Action<IntPtr>> delayWrap = new Dictionary<Type, Action<IntPtr>>();
        readonly Dictionary<Type, Func<int, LuaEnv, LuaBase>> bridges = new Dictionary<Type, Func<int, LuaEnv, LuaBase>>();
        readonly HashSet<Type> loaded = new HashSet<Type>();
        internal readonly Dictionary<Type, int[]> objectWraps = new Dictionary<Type, int[]>();
        internal readonly Dictionary<Type, int> classTables = new Dictionary<Type, int>();
        static readonly Dictionary<Type, MethodInfo> unpackers = new Dictionary<Type, MethodInfo>();
        int setterRef, classMetaRef, seenRef;

        internal ObjectTranslator(LuaEnv env, NLua.Lua lua)
        {
            this.env = env;
            this.lua = lua;
            main = lua.State;
        }

        internal void Setup()
        {
            main.LoadString(Setup_, "xlua");
            main.GetField(LuaRegistry.Index, "luaNet_indexfunction");
            LuaAPI.lua_pushstdcallcfunction(env.L, WrapInfo);
            LuaAPI.lua_pushstdcallcfunction(env.L, ImportType);
            if (main.PCall(3, 3, 0) != LuaStatus.OK) throw new LuaException(main.ToString(-1, false));
            seenRef = main.Ref(LuaRegistry.Index);
            classMetaRef = main.Ref(LuaRegistry.Index);
            setterRef = main.Ref(LuaRegistry.Index);
        }

        public void DelayWrapLoader(Type type, Action<IntPtr> loader) { delayWrap[type] = loader; }
        public void AddInterfaceBridgeCreator(Type type, Func<int, LuaEnv, LuaBase> creator) { bridges[type] = creator; }

        /// <summary>Runs the type's wrap (or the reflection path) once, in the main state.</summary>
        internal void LoadWrap(Type type)
        {
            if (!loaded.Add(type)) return;
            int top = main.GetTop();
            if (delayWrap.TryGetValue(type, out var loader)) loader(env.L);
            else Utils.ReflectionWrap(env.L, type, false);
            main.SetTop(top);
        }

        static Type FindType(string name)
        {
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                var t = asm.GetType(name);
                if (t != null) return t;
            }
            return null;
        }

        int ImportType(IntPtr L)
        {
            try
            {
                var s = LuaAPI.S(L);
                var type = FindType(s.ToString(1, false) + (s.GetTop() > 1 ? "`" + (s.GetTop() - 1) : ""));
                if (type != null && type.IsGenericTypeDefinition)
                    type = type.MakeGenericType(Enumerable.Range(2, s.GetTop() - 1).Select(i => (Type)ToNet(L, i)).ToArray());
                if (type == null) { LuaAPI.S(L).PushNil(); return 1; }
                LoadWrap(type);
                LuaAPI.lua_getref(L, classTables[type]);
                return 1;
            }
            catch (Exception e) { return LuaAPI.luaL_error(L, "c# exception:" + e); }
        }

        /// <summary>Gathers the wraps of an object's type and its bases into its metatable's __xlua
        /// (methods, getters); setters go into its __newindex before NLua's own.</summary>
        int WrapInfo(IntPtr L)
        {
            try
            {
                var s = LuaAPI.S(L);
                var chain = new List<int[]>();
                for (var t = ToNet(L, 1)?.GetType(); t != null; t = t.BaseType)
                {
                    LoadWrap(t);
                    if (objectWraps.TryGetValue(t, out var w)) chain.Add(w);
                }
                s.GetMetaTable(1);
                s.PushString("__xlua");
                if (chain.Count == 0) s.PushBoolean(false);
                else
                {
                    s.CreateTable(2, 0);
                    for (int part = 0; part < 3; part++)
                    {
                        s.NewTable();
                        for (int i = chain.Count - 1; i >= 0; i--)
                        {
                            s.RawGetInteger(LuaRegistry.Index, chain[i][part]);
                            s.PushNil();
                            while (s.Next(-2)) { s.PushCopy(-2); s.Insert(-2); s.RawSet(-5); }
                            s.Pop(1);
                        }
                        if (part < 2) s.RawSetInteger(-2, part + 1);
                        else
                        {
                            s.RawGetInteger(LuaRegistry.Index, setterRef);
                            s.Insert(-2);
                            s.PushString("__newindex");
                            s.RawGet(-6);
                            s.Call(2, 1);
                            s.PushString("__newindex");
                            s.Insert(-2);
                            s.RawSet(-5);
                        }
                    }
                }
                s.RawSet(-3);
                return 0;
            }
            catch (Exception e) { return LuaAPI.luaL_error(L, "c# exception:" + e); }
        }

        /// <summary>The C# object (or NLua's view of the value) at idx.</summary>
        internal object ToNet(IntPtr L, int idx)
        {
            var s = LuaAPI.S(L);
            s.PushCopy(idx);
            if (s.Handle != main.Handle) s.XMove(main, 1);
            return lua.Pop();
        }

        public void Push(IntPtr L, object o)
        {
            var s = LuaAPI.S(L);
            if (o is LuaBase lb) { lb.Push(L); return; }
            if (o is LuaDLL.lua_CSFunction f) { LuaAPI.lua_pushstdcallcfunction(L, f); return; }
            lua.Push(o);
            if (s.Handle != main.Handle) main.XMove(s, 1);
            if (s.Type(-1) == LuaType.UserData)
            {
                // The same first sight as for what NLua hands back (seen, in Setup_).
                s.RawGetInteger(LuaRegistry.Index, seenRef);
                s.PushCopy(-2);
                if (s.PCall(1, 0, 0) != LuaStatus.OK) s.Pop(1);
            }
        }

        public void PushAny(IntPtr L, object o) { Push(L, o); }
        public object FastGetCSObj(IntPtr L, int index) { return ToNet(L, index); }
        public void Get<T>(IntPtr L, int index, out T v) { v = (T)GetObject(L, index, typeof(T)); }
        public bool Assignable<T>(IntPtr L, int index) { return Assignable(L, index, typeof(T)); }

        public T GetDelegate<T>(IntPtr L, int index) where T : class
        {
            return GetObject(L, index, typeof(T)) as T;
        }

        int Ref(IntPtr L, int idx)
        {
            var s = LuaAPI.S(L);
            s.PushCopy(idx);
            if (s.Handle != main.Handle) s.XMove(main, 1);
            return main.Ref(LuaRegistry.Index);
        }

        static MethodInfo Unpacker(Type type)
        {
            lock (unpackers)
            {
                if (unpackers.TryGetValue(type, out var m)) return m;
                var cbv = FindType("XLua.CopyByValue");
                m = cbv?.GetMethods().FirstOrDefault(x => x.Name == "UnPack" && x.GetParameters().Length == 4
                    && x.GetParameters()[0].ParameterType == typeof(ObjectTranslator) && x.GetParameters()[3].ParameterType == type.MakeByRefType());
                return unpackers[type] = m;
            }
        }

        public object GetObject(IntPtr L, int index, Type type)
        {
            var s = LuaAPI.S(L);
            index = s.AbsIndex(index);
            var lt = s.Type(index);
            if (lt == LuaType.Nil || lt == LuaType.None) return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (lt == LuaType.Table)
            {
                if (type.IsAssignableFrom(typeof(LuaTable))) return new LuaTable(Ref(L, index), env);
                if (bridges.TryGetValue(type, out var creator)) return creator(Ref(L, index), env);
                var unpack = type.IsValueType ? Unpacker(type) : null;
                if (unpack != null)
                {
                    var args = new object[] { this, L, index, null };
                    unpack.Invoke(null, args);
                    return args[3];
                }
            }
            if (lt == LuaType.Function && typeof(Delegate).IsAssignableFrom(type)) return DelegateBridge.Create(type, Ref(L, index), env);
            object v = ToNet(L, index);
            if (v == null || type.IsInstanceOfType(v)) return v;
            if (type.IsEnum) return Enum.ToObject(type, Convert.ToInt64(v));
            if (v is IConvertible && typeof(IConvertible).IsAssignableFrom(type)) return Convert.ChangeType(v, type);
            throw new InvalidCastException("can not assign " + v.GetType() + " to " + type);
        }

        internal bool Assignable(IntPtr L, int index, Type type)
        {
            var s = LuaAPI.S(L);
            switch (s.Type(index))
            {
                case LuaType.Nil: return !type.IsValueType;
                case LuaType.Number: return type == typeof(object) || type.IsEnum || (type.IsPrimitive && type != typeof(bool)) || type == typeof(decimal);
                case LuaType.String: return type.IsAssignableFrom(typeof(string));
                case LuaType.Boolean: return type.IsAssignableFrom(typeof(bool));
                case LuaType.Function: return typeof(Delegate).IsAssignableFrom(type) || type == typeof(object);
                case LuaType.Table: return type == typeof(object) || TableConverts(type);
                default: return type.IsInstanceOfType(ToNet(L, index));
            }
        }

        /// <summary>What a Lua table converts to here and not through NLua: xLua's LuaTable, an
        /// interface that has a bridge, a struct that CopyByValue unpacks.</summary>
        internal bool TableConverts(Type type)
        {
            return type != typeof(object) && (type.IsAssignableFrom(typeof(LuaTable)) || bridges.ContainsKey(type) || (type.IsValueType && Unpacker(type) != null));
        }

        internal void ClassMeta(IntPtr L, Type type)
        {
            // Stack: class table, its metatable, static getters, static setters. The base type's
            // class table comes before NLua's, as xLua's class tables fall back to their base's.
            if (type.BaseType != null) LoadWrap(type.BaseType);
            var s = LuaAPI.S(L);
            s.RawGetInteger(LuaRegistry.Index, classMetaRef);
            s.Insert(-5);
            s.GetGlobal("luanet");
            s.GetField(-1, "load_assembly");
            s.PushString(type.Assembly.GetName().Name);
            s.Call(1, 0);
            s.GetField(-1, "import_type");
            s.PushString(type.FullName);
            s.Call(1, 1);
            s.Remove(-2);
            s.PushString(type.FullName);
            s.PushCopy(-6);
            classTables[type] = s.Ref(LuaRegistry.Index);
            if (type.BaseType != null && classTables.TryGetValue(type.BaseType, out int baseTable)) s.RawGetInteger(LuaRegistry.Index, baseTable);
            else s.PushNil();
            s.Call(7, 0);
        }
    }

    public static class TypeExtensions
    {
        public static bool IsEnum(this Type type) { return type.IsEnum; }
        public static bool IsPrimitive(this Type type) { return type.IsPrimitive; }
        public static bool IsValueType(this Type type) { return type.IsValueType; }
    }

    public static class Utils
    {
        public const int OBJ_META_IDX = -4;
        public const int METHOD_IDX = -3;
        public const int GETTER_IDX = -2;
        public const int SETTER_IDX = -1;
        public const int CLS_IDX = -4;
        public const int CLS_META_IDX = -3;
        public const int CLS_GETTER_IDX = -2;
        public const int CLS_SETTER_IDX = -1;

        /// <summary>Pushes the four tables of a type's instance side: metatable, methods, getters, setters.</summary>
        public static void BeginObjectRegister(Type type, IntPtr L, ObjectTranslator translator, int meta_count, int method_count,
            int getter_count, int setter_count, int type_id = -1)
        {
            // xLua gets or makes the type's registered metatable here (by type, or by type_id when
            // type is null). This stub makes a fresh table and uses neither argument, nor the
            // translator.
            var s = LuaAPI.S(L);
            s.CreateTable(0, meta_count);
            s.CreateTable(0, method_count);
            s.CreateTable(0, getter_count);
            s.CreateTable(0, setter_count);
        }

        public static void EndObjectRegister(Type type, IntPtr L, ObjectTranslator translator, LuaDLL.lua_CSFunction csIndexer,
            LuaDLL.lua_CSFunction csNewIndexer, Type base_type, LuaDLL.lua_CSFunction arrayIndexer, LuaDLL.lua_CSFunction arrayNewIndexer)
        {
            // xLua builds the object metatable's __index and __newindex from these tables, the two
            // indexers, the array indexers and base_type. This stub ignores those five arguments
            // and drops the metatable. It keeps only registry references to the methods, getters
            // and setters, which WrapInfo merges later.
            var s = LuaAPI.S(L);
            int setters = s.Ref(LuaRegistry.Index), getters = s.Ref(LuaRegistry.Index), methods = s.Ref(LuaRegistry.Index);
            s.Pop(1);
            translator.objectWraps[type] = new[] { methods, getters, setters };
        }

        /// <summary>Pushes the class table, its metatable (its __call the creator), static getters and setters.</summary>
        public static void BeginClassRegister(Type type, IntPtr L, LuaDLL.lua_CSFunction creator, int class_field_count,
            int static_getter_count, int static_setter_count)
        {
            // xLua also sets UnderlyingSystemType on the class table and places the table under CS
            // by the type's name in this call. This stub does neither: name lookup goes through
            // ImportType and ClassMeta, and ReflectionWrap sets UnderlyingSystemType itself.
            var s = LuaAPI.S(L);
            s.CreateTable(0, class_field_count);
            s.NewTable();
            if (creator != null)
            {
                s.PushString("__call");
                LuaAPI.lua_pushstdcallcfunction(L, creator);
                s.RawSet(-3);
            }
            s.CreateTable(0, static_getter_count);
            s.CreateTable(0, static_setter_count);
        }

        public static void EndClassRegister(Type type, IntPtr L, ObjectTranslator translator)
        {
            translator.ClassMeta(L, type);
        }

        public static void RegisterFunc(IntPtr L, int idx, string name, LuaDLL.lua_CSFunction func)
        {
            var s = LuaAPI.S(L);
            s.PushString(name);
            LuaAPI.lua_pushstdcallcfunction(L, func);
            s.RawSet(idx - 2);
        }

        public static void RegisterObject(IntPtr L, ObjectTranslator translator, int idx, string name, object obj)
        {
            var s = LuaAPI.S(L);
            s.PushString(name);
            translator.PushAny(L, obj);
            s.RawSet(idx - 2);
        }

        /// <summary>Pushes t[field] of the table at idx; true when it is not nil.</summary>
        public static bool LoadField(IntPtr L, int idx, string field_name)
        {
            return LuaAPI.S(L).GetField(idx, field_name) != LuaType.Nil;
        }

        /// <summary>The reflection path: NLua serves the type's members. What NLua cannot convert from
        /// a Lua table, the translator converts (TableConverts): the methods that take such a value, and
        /// the properties and fields of such a type, are registered here.</summary>
        public static void ReflectionWrap(IntPtr L, Type type, bool privateAccessible)
        {
            // privateAccessible is not used, and only public members are gathered, whereas xLua's
            // reflection wrap also takes non-public members when it is true.
            var translator = ObjectTranslatorPool.Instance.Find(L);
            const BindingFlags all = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy;
            var groups = type.GetMethods(all).Where(m => !m.IsGenericMethodDefinition).GroupBy(m => (m.Name, m.IsStatic))
                .Where(g => g.Any(m => m.GetParameters().Any(p => translator.TableConverts(p.ParameterType)))).ToList();
            var setters = type.GetProperties(all).Where(p => p.GetSetMethod() != null && p.GetIndexParameters().Length == 0)
                .Select(p => (p.Name, Type: p.PropertyType, p.GetSetMethod().IsStatic, Set: (Action<object, object>)p.SetValue))
                .Concat(type.GetFields(all).Where(f => !f.IsInitOnly && !f.IsLiteral)
                .Select(f => (f.Name, Type: f.FieldType, f.IsStatic, Set: (Action<object, object>)f.SetValue)))
                .Where(m => translator.TableConverts(m.Type)).ToList();
            BeginObjectRegister(type, L, translator, 0, 0, 0, 0);
            foreach (var g in groups.Where(g => !g.Key.IsStatic)) RegisterFunc(L, METHOD_IDX, g.Key.Name, Caller(g.ToArray(), 2));
            foreach (var m in setters.Where(m => !m.IsStatic)) RegisterFunc(L, SETTER_IDX, m.Name, Setter(m.Type, m.Set, 2));
            EndObjectRegister(type, L, translator, null, null, null, null, null);
            BeginClassRegister(type, L, null, 0, 0, 0);
            foreach (var g in groups.Where(g => g.Key.IsStatic)) RegisterFunc(L, CLS_IDX, g.Key.Name, Caller(g.ToArray(), 1));
            foreach (var m in setters.Where(m => m.IsStatic)) RegisterFunc(L, CLS_SETTER_IDX, m.Name, Setter(m.Type, m.Set, 1));
            RegisterObject(L, translator, CLS_IDX, "UnderlyingSystemType", type);
            EndClassRegister(type, L, translator);
        }

        /// <summary>A setter of the reflection path: the value at its index (the object at 1 when it is 2).</summary>
        static LuaDLL.lua_CSFunction Setter(Type type, Action<object, object> set, int value)
        {
            return L =>
            {
                var translator = ObjectTranslatorPool.Instance.Find(L);
                try
                {
                    set(value == 2 ? translator.FastGetCSObj(L, 1) : null, translator.GetObject(L, value, type));
                    return 0;
                }
                catch (TargetInvocationException e) { return LuaAPI.luaL_error(L, "c# exception:" + e.InnerException); }
                catch (Exception e) { return LuaAPI.luaL_error(L, "c# exception:" + e); }
            };
        }

        static LuaDLL.lua_CSFunction Caller(MethodInfo[] overloads, int first)
        {
            return L =>
            {
                var translator = ObjectTranslatorPool.Instance.Find(L);
                int count = LuaAPI.lua_gettop(L) - first + 1;
                try
                {
                    foreach (var m in overloads)
                    {
                        // An overload is taken only when the Lua argument count equals its
                        // parameter count. Params arrays and optional parameters therefore never
                        // match here, unlike xLua's reflection overload resolution.
                        var ps = m.GetParameters();
                        if (ps.Length != count || !ps.Select((p, i) => translator.Assignable(L, first + i, p.ParameterType)).All(ok => ok)) continue;
                        var args = ps.Select((p, i) => translator.GetObject(L, first + i, p.ParameterType)).ToArray();
                        var result = m.Invoke(m.IsStatic ? null : translator.FastGetCSObj(L, 1), args);
                        if (m.ReturnType == typeof(void)) return 0;
                        translator.Push(L, result);
                        return 1;
                    }
                }
                catch (TargetInvocationException e) { return LuaAPI.luaL_error(L, "c# exception:" + e.InnerException); }
                catch (Exception e) { return LuaAPI.luaL_error(L, "c# exception:" + e); }
                return LuaAPI.luaL_error(L, "invalid arguments to " + overloads[0].Name);
            };
        }
    }
}
