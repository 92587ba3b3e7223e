// Stand-in for xLua's runtime (not xLua's code), on NLua/KeraLua (Lua 5.4): the Lua environment,
// Lua references seen from C#, and Lua functions as C# delegates.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using KeraLua;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua
{
    public class LuaException : Exception
    {
        public LuaException(string message) : base(message) { }
    }

    public class LuaEnv : IDisposable
    {
        public delegate byte[] CustomLoader(ref string filepath);

        static readonly List<Action<LuaEnv, ObjectTranslator>> initers = new List<Action<LuaEnv, ObjectTranslator>>();
        readonly List<CustomLoader> loaders = new List<CustomLoader>();
        readonly ConcurrentQueue<int> released = new ConcurrentQueue<int>();
        internal readonly NLua.Lua lua;
        internal readonly KeraLua.Lua state;

        public IntPtr L;
        public ObjectTranslator translator;
        public int errorFuncRef;
        public LuaTable Global { get; private set; }

        /// <summary>Run by every LuaEnv made after this call, as part of its setup.</summary>
        public static void AddIniter(Action<LuaEnv, ObjectTranslator> initer) { initers.Add(initer); }

        public LuaEnv()
        {
            lua = new NLua.Lua();
            state = lua.State;
            state.Encoding = Encoding.UTF8;
            L = state.Handle;
            translator = new ObjectTranslator(this, lua);
            ObjectTranslatorPool.Instance.Add(L, translator);

            LuaAPI.lua_pushstdcallcfunction(L, ErrorFunc);
            errorFuncRef = state.Ref(LuaRegistry.Index);
            state.PushGlobalTable();
            Global = new LuaTable(state.Ref(LuaRegistry.Index), this);
            translator.Setup();
            LuaAPI.lua_pushstdcallcfunction(L, Searcher);
            DoString(Encoding.UTF8.GetBytes("table.insert(package.searchers, 2, ...)"), "searchers", null, 1);

            // The generated register (in Unity's Assembly-CSharp) adds its initer from its static
            // constructor: it runs first.
            try { System.Reflection.Assembly.Load("Assembly-CSharp"); } catch (System.IO.IOException) { }
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                var reg = asm.GetType("XLua.CSObjectWrap.XLua_Gen_Initer_Register__");
                if (reg != null) System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(reg.TypeHandle);
            }
            foreach (var initer in initers.ToArray()) initer(this, translator);
        }

        static int ErrorFunc(IntPtr L)
        {
            var s = LuaAPI.S(L);
            if (s.Type(1) != LuaType.String)
            {
                var o = ObjectTranslatorPool.Instance.Find(L).ToNet(L, 1);
                s.PushString(o is Exception e ? e.Message : Convert.ToString(o));
            }
            return 1;
        }

        int Searcher(IntPtr L)
        {
            var s = LuaAPI.S(L);
            string name = s.ToString(1, false);
            foreach (var loader in loaders)
            {
                string path = name;
                byte[] bytes = loader(ref path);
                if (bytes == null) continue;
                if (s.LoadBuffer(bytes, "@" + path) != LuaStatus.OK)
                    return LuaAPI.luaL_error(L, "error loading module " + name + " from CustomLoader, " + s.ToString(-1, false));
                s.PushString(path);
                return 2;
            }
            s.PushString("\n\tno such file '" + name + "' in CustomLoaders!");
            return 1;
        }

        public void AddLoader(CustomLoader loader) { loaders.Add(loader); }

        public object[] DoString(string chunk, string chunkName = "chunk", LuaTable env = null)
        {
            return DoString(Encoding.UTF8.GetBytes(chunk), chunkName, env);
        }

        public object[] DoString(byte[] chunk, string chunkName = "chunk", LuaTable env = null)
        {
            return DoString(chunk, chunkName, env, 0);
        }

        /// <summary>Loads and runs a chunk with nArgs arguments already on the stack.</summary>
        object[] DoString(byte[] chunk, string chunkName, LuaTable env, int nArgs)
        {
            int oldTop = state.GetTop() - nArgs;
            if (state.LoadBuffer(chunk, chunkName) != LuaStatus.OK) ThrowExceptionFromError(oldTop);
            if (env != null)
            {
                env.Push(L);
                state.SetUpValue(-2, 1);
            }
            state.Insert(oldTop + 1);
            LuaAPI.load_error_func(L, errorFuncRef);
            state.Insert(oldTop + 1);
            if (state.PCall(nArgs, -1, oldTop + 1) != LuaStatus.OK) ThrowExceptionFromError(oldTop);
            var results = new List<object>();
            for (int i = oldTop + 2; i <= state.GetTop(); i++) results.Add(translator.GetObject(L, i, typeof(object)));
            state.SetTop(oldTop);
            return results.ToArray();
        }

        public LuaTable NewTable()
        {
            state.NewTable();
            return new LuaTable(state.Ref(LuaRegistry.Index), this);
        }

        /// <summary>Frees the Lua references that C# let go of since the last tick.</summary>
        public void Tick()
        {
            while (released.TryDequeue(out int reference)) state.Unref(LuaRegistry.Index, reference);
        }

        internal void Release(int reference) { released.Enqueue(reference); }

        public void GC()
        {
            Tick();
            state.GarbageCollector(LuaGC.Collect, 0);
        }

        public void ThrowExceptionFromError(int oldTop)
        {
            string message = state.ToString(-1, false);
            if (message == null)
            {
                var o = translator.ToNet(L, -1);
                message = o is Exception e ? e.Message : Convert.ToString(o);
            }
            state.SetTop(oldTop);
            throw new LuaException(message);
        }

        /// <summary>
        /// Unlike xLua, whose Dispose throws while C# still holds delegates made from Lua
        /// functions, this stub removes the translator and disposes NLua's state without that
        /// check.
        /// </summary>
        public void Dispose()
        {
            ObjectTranslatorPool.Instance.Remove(L);
            lua.Dispose();
        }
    }

    /// <summary>A reference to a Lua value held from C#; NLua pushes it as that value.</summary>
    public abstract class LuaBase : IDisposable, NLua.ILuaGeneratedType
    {
        protected int luaReference;
        protected LuaEnv luaEnv;
        bool disposed;

        protected LuaBase(int reference, LuaEnv luaenv)
        {
            luaReference = reference;
            luaEnv = luaenv;
        }

        ~LuaBase() { if (!disposed) luaEnv.Release(luaReference); }

        internal void Push(IntPtr L) { LuaAPI.lua_getref(L, luaReference); }

        public NLua.LuaTable LuaInterfaceGetLuaTable()
        {
            Push(luaEnv.L);
            return new NLua.LuaTable(luaEnv.state.Ref(LuaRegistry.Index), luaEnv.lua);
        }

        public virtual void Dispose()
        {
            if (disposed) return;
            disposed = true;
            luaEnv.Release(luaReference);
            System.GC.SuppressFinalize(this);
        }
    }

    public class LuaTable : LuaBase
    {
        public LuaTable(int reference, LuaEnv luaenv) : base(reference, luaenv) { }

        /// <summary>table[key], metamethods included, as TValue (a Lua function as a delegate).</summary>
        public void Get<TKey, TValue>(TKey key, out TValue value)
        {
            var s = luaEnv.state;
            int oldTop = s.GetTop();
            Push(luaEnv.L);
            luaEnv.translator.Push(luaEnv.L, key);
            if (LuaAPI.xlua_pgettable(luaEnv.L, -2) != 0) luaEnv.ThrowExceptionFromError(oldTop);
            value = (TValue)luaEnv.translator.GetObject(luaEnv.L, -1, typeof(TValue));
            s.SetTop(oldTop);
        }

        public void Set<TKey, TValue>(TKey key, TValue value)
        {
            var s = luaEnv.state;
            int oldTop = s.GetTop();
            Push(luaEnv.L);
            luaEnv.translator.Push(luaEnv.L, key);
            luaEnv.translator.Push(luaEnv.L, value);
            s.SetTable(-3);
            s.SetTop(oldTop);
        }

        public void SetMetaTable(LuaTable metaTable)
        {
            Push(luaEnv.L);
            metaTable.Push(luaEnv.L);
            luaEnv.state.SetMetaTable(-2);
            luaEnv.state.Pop(1);
        }
    }

    /// <summary>A Lua function behind a C# delegate.</summary>
    class DelegateBridge : LuaBase
    {
        public DelegateBridge(int reference, LuaEnv luaenv) : base(reference, luaenv) { }

        public object Invoke(object[] args, Type returnType)
        {
            var s = luaEnv.state;
            IntPtr L = luaEnv.L;
            int oldTop = s.GetTop();
            int errFunc = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
            Push(L);
            foreach (var a in args) luaEnv.translator.Push(L, a);
            bool returns = returnType != typeof(void);
            if (s.PCall(args.Length, returns ? 1 : 0, errFunc) != LuaStatus.OK) luaEnv.ThrowExceptionFromError(oldTop);
            object result = returns ? luaEnv.translator.GetObject(L, errFunc + 1, returnType) : null;
            s.SetTop(oldTop);
            return result;
        }

        internal static Delegate Create(Type delegateType, int reference, LuaEnv env)
        {
            var bridge = new DelegateBridge(reference, env);
            var invoke = delegateType.GetMethod("Invoke");
            var ps = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
            Expression body = Expression.Call(Expression.Constant(bridge), typeof(DelegateBridge).GetMethod("Invoke"),
                Expression.NewArrayInit(typeof(object), ps.Select(p => Expression.Convert(p, typeof(object)))),
                Expression.Constant(invoke.ReturnType, typeof(Type)));
            if (invoke.ReturnType != typeof(void)) body = Expression.Convert(body, invoke.ReturnType);
            return Expression.Lambda(delegateType, body, ps).Compile();
        }
    }
}
