/*
 * Exposes TimerManager to Lua through xLua. __Register looks up the ObjectTranslator for a Lua
 * state and fills the object tables with ten instance methods, two getters and one setter, then
 * fills the class table with a static accessor, a constructor and four fields. Each callback finds
 * the translator again for its state, takes the receiver from stack slot 1 and any argument from
 * slot 2, calls TimerManager and pushes at most one result. A C# exception is turned into a Lua
 * error. __Register has to run on a state before Lua code there can reach any of these members.
 */
namespace XLua.CSObjectWrap {
    using System;
    using XLua;
    
    
    public class TimerManagerWrap {
        
        private static LuaDLL.lua_CSFunction cachedCallback1;
        
        private static LuaDLL.lua_CSFunction cachedCallback2;
        
        private static LuaDLL.lua_CSFunction cachedCallback3;
        
        private static LuaDLL.lua_CSFunction cachedCallback4;
        
        private static LuaDLL.lua_CSFunction cachedCallback5;
        
        private static LuaDLL.lua_CSFunction cachedCallback6;
        
        private static LuaDLL.lua_CSFunction cachedCallback7;
        
        private static LuaDLL.lua_CSFunction cachedCallback8;
        
        private static LuaDLL.lua_CSFunction cachedCallback9;
        
        private static LuaDLL.lua_CSFunction cachedCallback10;
        
        private static LuaDLL.lua_CSFunction cachedCallback11;
        
        private static LuaDLL.lua_CSFunction cachedCallback12;
        
        private static LuaDLL.lua_CSFunction cachedCallback13;
        
        private static LuaDLL.lua_CSFunction cachedCallback14;
        
        private static LuaDLL.lua_CSFunction cachedCallback15;
        
        public TimerManagerWrap() {
        }
        
        /// <summary>
        /// Called once per Lua state. The Begin/End pairs bracket the registrations, so calls made
        /// between them refer to the tables they leave on the stack.
        /// </summary>
        public static void __Register(System.IntPtr L) {
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            // The counts given here (10 methods, 2 getters, 1 setter) match the RegisterFunc calls
            // below, so adding or removing a member means changing these numbers too.
            Utils.BeginObjectRegister(typeof(TimerManager), L, objectTranslator, 0, 10, 2, 1, (-1));
            // Index -3 is used for every instance method, -2 for each getter and -1 for the
            // setter, so each kind goes into its own table on the stack.
            Utils.RegisterFunc(L, (-3), "Add", _m_Add);
            Utils.RegisterFunc(L, (-3), "Clear", _m_Clear);
            Utils.RegisterFunc(L, (-3), "Contains", _m_Contains);
            Utils.RegisterFunc(L, (-3), "Remove", _m_Remove);
            Utils.RegisterFunc(L, (-3), "PauseAll", _m_PauseAll);
            Utils.RegisterFunc(L, (-3), "ResetAll", _m_ResetAll);
            Utils.RegisterFunc(L, (-3), "ResumeAll", _m_ResumeAll);
            Utils.RegisterFunc(L, (-3), "SetAllEnabled", _m_SetAllEnabled);
            Utils.RegisterFunc(L, (-3), "StartAll", _m_StartAll);
            Utils.RegisterFunc(L, (-3), "StopAll", _m_StopAll);
            Utils.RegisterFunc(L, (-2), "Count", _g_get_Count);
            // timerNum appears twice: here in the getter table and next in the setter table, which
            // makes it readable and writable from Lua. Count is registered only as a getter, so it
            // is read-only.
            Utils.RegisterFunc(L, (-2), "timerNum", _g_get_timerNum);
            Utils.RegisterFunc(L, (-1), "timerNum", _s_set_timerNum);
            // Passing nulls leaves the object metatable with no extra custom handlers beyond the
            // tables filled above.
            Utils.EndObjectRegister(typeof(TimerManager), L, objectTranslator, null, null, null, null, null);
            // The 4 declared here matches the four class-level entries that follow: getInstance,
            // the two string fields and UnderlyingSystemType. __CreateInstance becomes the
            // constructor.
            Utils.BeginClassRegister(typeof(TimerManager), L, __CreateInstance, 4, 0, 0);
            Utils.RegisterFunc(L, (-4), "getInstance", _m_getInstance_xlua_st_);
            // Registers a plain string value as a class field under this key. The same value is
            // also stored under the next key.
            Utils.RegisterObject(L, objectTranslator, (-4), "dajelkjelk1121", "w7CEuh0P5xltofGX");
            Utils.RegisterObject(L, objectTranslator, (-4), "sdfjljlr4r4", "w7CEuh0P5xltofGX");
            // Lets Lua code reach the System.Type of TimerManager from the class table.
            Utils.RegisterObject(L, objectTranslator, (-4), "UnderlyingSystemType", typeof(TimerManager));
            Utils.EndClassRegister(typeof(TimerManager), L, objectTranslator);
        }
        
        /// <summary>
        /// Constructor entry point. It succeeds only when the stack holds exactly one value. Any
        /// extra argument makes it skip construction and raise the invalid-arguments error at the
        /// end.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int __CreateInstance(System.IntPtr L) {
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            try {
                if ((LuaDLL.Lua.lua_gettop(L) == 1)) {
                    TimerManager obj = new TimerManager();
                    objectTranslator.Push(L, obj);
                    return 1;
                }
            }
            catch (System.Exception e) {
                // luaL_error raises a Lua error carrying the exception text. The return exists
                // only to satisfy the int signature of lua_CSFunction.
                return LuaDLL.Lua.luaL_error(L, ("c# exception:" + e));
            }
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to TimerManager constructor!");
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_getInstance_xlua_st_(System.IntPtr L) {
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            try {
                TimerManager o = TimerManager.getInstance();
                objectTranslator.Push(L, o);
                return 1;
            }
            catch (System.Exception e) {
                return LuaDLL.Lua.luaL_error(L, ("c# exception:" + e));
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_Add(System.IntPtr L) {
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            TimerManager obj = ((TimerManager)(objectTranslator.FastGetCSObj(L, 1)));
            try {
                Timer d;
                // GetObject converts slot 2 to a Timer. The cast then leaves obj.Add to handle
                // whatever that conversion produces.
                d = ((Timer)(objectTranslator.GetObject(L, 2, typeof(Timer))));
                obj.Add(d);
                return 0;
            }
            catch (System.Exception e) {
                return LuaDLL.Lua.luaL_error(L, ("c# exception:" + e));
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_Clear(System.IntPtr L) {
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            TimerManager obj = ((TimerManager)(objectTranslator.FastGetCSObj(L, 1)));
            try {
                obj.Clear();
                return 0;
            }
            catch (System.Exception e) {
                return LuaDLL.Lua.luaL_error(L, ("c# exception:" + e));
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_Contains(System.IntPtr L) {
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            TimerManager obj = ((TimerManager)(objectTranslator.FastGetCSObj(L, 1)));
            try {
                Timer d;
                d = ((Timer)(objectTranslator.GetObject(L, 2, typeof(Timer))));
                bool o = obj.Contains(d);
                LuaDLL.Lua.lua_pushboolean(L, o);
                return 1;
            }
            catch (System.Exception e) {
                return LuaDLL.Lua.luaL_error(L, ("c# exception:" + e));
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_Remove(System.IntPtr L) {
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            TimerManager obj = ((TimerManager)(objectTranslator.FastGetCSObj(L, 1)));
            try {
                Timer d;
                d = ((Timer)(objectTranslator.GetObject(L, 2, typeof(Timer))));
                bool o = obj.Remove(d);
                LuaDLL.Lua.lua_pushboolean(L, o);
                return 1;
            }
            catch (System.Exception e) {
                return LuaDLL.Lua.luaL_error(L, ("c# exception:" + e));
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_PauseAll(System.IntPtr L) {
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            TimerManager obj = ((TimerManager)(objectTranslator.FastGetCSObj(L, 1)));
            try {
                obj.PauseAll();
                return 0;
            }
            catch (System.Exception e) {
                return LuaDLL.Lua.luaL_error(L, ("c# exception:" + e));
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_ResetAll(System.IntPtr L) {
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            TimerManager obj = ((TimerManager)(objectTranslator.FastGetCSObj(L, 1)));
            try {
                obj.ResetAll();
                return 0;
            }
            catch (System.Exception e) {
                return LuaDLL.Lua.luaL_error(L, ("c# exception:" + e));
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_ResumeAll(System.IntPtr L) {
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            TimerManager obj = ((TimerManager)(objectTranslator.FastGetCSObj(L, 1)));
            try {
                obj.ResumeAll();
                return 0;
            }
            catch (System.Exception e) {
                return LuaDLL.Lua.luaL_error(L, ("c# exception:" + e));
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_SetAllEnabled(System.IntPtr L) {
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            TimerManager obj = ((TimerManager)(objectTranslator.FastGetCSObj(L, 1)));
            // The count is read before anything is pushed, so it reflects only what the caller
            // passed, receiver included.
            int paramCount = LuaDLL.Lua.lua_gettop(L);
            try {
                if (((paramCount == 2) 
                            && (LuaDLL.Lua.lua_type(L, 2) == LuaTypes.LUA_TBOOLEAN))) {
                    bool e = LuaDLL.Lua.lua_toboolean(L, 2);
                    obj.SetAllEnabled(e);
                    return 0;
                }
                else if ((paramCount == 1)) {
                    obj.SetAllEnabled(true);
                    return 0;
                }
            }
            catch (System.Exception e) {
                return LuaDLL.Lua.luaL_error(L, ("c# exception:" + e));
            }
            // Reached when neither branch matched, meaning the wrong count or a non-boolean second
            // argument. No exception is involved in this case.
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to TimerManager.SetAllEnabled!");
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_StartAll(System.IntPtr L) {
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            TimerManager obj = ((TimerManager)(objectTranslator.FastGetCSObj(L, 1)));
            try {
                obj.StartAll();
                return 0;
            }
            catch (System.Exception e) {
                return LuaDLL.Lua.luaL_error(L, ("c# exception:" + e));
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_StopAll(System.IntPtr L) {
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            TimerManager obj = ((TimerManager)(objectTranslator.FastGetCSObj(L, 1)));
            try {
                obj.StopAll();
                return 0;
            }
            catch (System.Exception e) {
                return LuaDLL.Lua.luaL_error(L, ("c# exception:" + e));
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _g_get_Count(System.IntPtr L) {
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            try {
                TimerManager obj = ((TimerManager)(objectTranslator.FastGetCSObj(L, 1)));
                LuaDLL.Lua.xlua_pushinteger(L, obj.Count);
            }
            catch (System.Exception e) {
                return LuaDLL.Lua.luaL_error(L, ("c# exception:" + e));
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _g_get_timerNum(System.IntPtr L) {
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            try {
                TimerManager obj = ((TimerManager)(objectTranslator.FastGetCSObj(L, 1)));
                LuaDLL.Lua.xlua_pushinteger(L, obj.timerNum);
            }
            catch (System.Exception e) {
                return LuaDLL.Lua.luaL_error(L, ("c# exception:" + e));
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _s_set_timerNum(System.IntPtr L) {
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            try {
                TimerManager obj = ((TimerManager)(objectTranslator.FastGetCSObj(L, 1)));
                obj.timerNum = LuaDLL.Lua.xlua_tointeger(L, 2);
            }
            catch (System.Exception e) {
                return LuaDLL.Lua.luaL_error(L, ("c# exception:" + e));
            }
            return 0;
        }
    }
}
