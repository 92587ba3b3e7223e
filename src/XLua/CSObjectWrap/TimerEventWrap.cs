/*
 * Registers TimerEvent with a Lua state so scripts can construct it, read and write its timer
 * field, and reach its static members. __Register builds the instance table with one getter and
 * one setter, then the class table with ten TimerEvent statics plus UnderlyingSystemType, with
 * __CreateInstance as the constructor. The static callbacks are invoked from native Lua code; each
 * finds the translator for the given state, reads arguments from stack slots, and turns any C#
 * exception into a Lua error so it doesn't cross the native boundary.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;


namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public class TimerEventWrap 
    {
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // The 1, 1 counts match the single getter and setter registered below, so adding or
            // removing members means changing these sizes too.
            Utils.BeginObjectRegister(typeof(TimerEvent), L, translator, 0, 0, 1, 1, -1);
            
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "timer", _g_get_timer);
            
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "timer", _s_set_timer);
            
			Utils.EndObjectRegister(typeof(TimerEvent), L, translator, null, null,
			    null, null, null);

            // 11 is the class field count: the ten RegisterObject calls for TimerEvent statics at
            // lines below plus UnderlyingSystemType.
            Utils.BeginClassRegister(typeof(TimerEvent), L, __CreateInstance, 11, 0, 0);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "TimerStart", TimerEvent.TimerStart);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Timer", TimerEvent.Timer);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "TimerPause", TimerEvent.TimerPause);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "TimerResume", TimerEvent.TimerResume);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "TimerStop", TimerEvent.TimerStop);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "TimerReset", TimerEvent.TimerReset);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "TimerComplete", TimerEvent.TimerComplete);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_TimerDispose", TimerEvent._TimerDispose);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "asjdlkjllk21", TimerEvent.asjdlkjllk21);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "fsljflejl323", TimerEvent.fsljflejl323);
			
			
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(TimerEvent));
			
			
			Utils.EndClassRegister(typeof(TimerEvent), L, translator);
        }
		
		
		/// <summary>
		/// MonoPInvokeCallback lets AOT builds hand this static method to native Lua as a callback.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                // Arguments start at slot 2, so a count of 3 means name and timer; the name may be
                // nil or a string. This form is tried before the name-only one.
                if(__gen_param_count == 3 && (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING) && translator.Assignable<Timer>(L, 3))
                {
                    string _name = LuaAPI.lua_tostring(L, 2);
                    Timer _timer = (Timer)translator.GetObject(L, 3, typeof(Timer));
                    
                    var gen_ret = new TimerEvent(_name, _timer);
                    translator.Push(L, gen_ret);
                    return 1;
                }
                // Name-only form: one argument after slot 1 gives a count of 2.
                if(__gen_param_count == 2 && (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING))
                {
                    string _name = LuaAPI.lua_tostring(L, 2);
                    
                    var gen_ret = new TimerEvent(_name);
                    translator.Push(L, gen_ret);
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                // Exceptions thrown by either TimerEvent constructor reach Lua as an error
                // carrying the full exception text.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached for any other count or types, such as a number in the name slot or a
            // non-Timer third argument.
            return LuaAPI.luaL_error(L, "invalid arguments to TimerEvent constructor!");
            
        }
        
		
        
        
        
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_timer(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                // Slot 1 is the TimerEvent the field is read from.
                TimerEvent gen_to_be_invoked = (TimerEvent)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.timer);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // One return value: the timer just pushed.
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_timer(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                TimerEvent gen_to_be_invoked = (TimerEvent)translator.FastGetCSObj(L, 1);
                // Slot 2 holds the assigned value; if the translator yields an object that isn't a
                // Timer, the cast throws and the catch turns it into a Lua error.
                gen_to_be_invoked.timer = (Timer)translator.GetObject(L, 2, typeof(Timer));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // A setter pushes nothing, so it reports zero results.
            return 0;
        }
        
		
		
		
		
    }
}
