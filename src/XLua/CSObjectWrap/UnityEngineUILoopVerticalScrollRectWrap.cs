/*
 * Binds LoopVerticalScrollRect into Lua for xLua. __Register puts four instance methods on the
 * object metatable and three fields on the class table, and makes __CreateInstance the constructor
 * used when Lua calls the class. Every method wrapper follows the same path: fetch the component
 * from stack slot 1, convert the later slots, invoke the component method and return no values.
 * setItemTypeStart is the one method here that the horizontal wrapper lacks. An exception thrown
 * inside a wrapper's try block is reported to Lua as an error string.
 */
using System;
using UnityEngine;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaTable = XLua.LuaTable;

namespace XLua.CSObjectWrap
{
    public class UnityEngineUILoopVerticalScrollRectWrap
	{
		public static void __Register(RealStatePtr L)
		{
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // The 4 is the method count and must equal the number of RegisterFunc calls below.
            // Adding a wrapper means raising it.
            Utils.BeginObjectRegister(typeof(UnityEngine.UI.LoopVerticalScrollRect), L, translator, 0, 4, 0, 0, -1);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "setItemTypeStart", _m_setItemTypeStart);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "clearRootObj", _m_clearRootObj);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "setTotalCount", _m_setTotalCount);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "setScrollLoadPreBack", _m_setScrollLoadPreBack);
			
			
			
			// Ends instance registration, and no custom handlers are supplied.
			Utils.EndObjectRegister(typeof(UnityEngine.UI.LoopVerticalScrollRect), L, translator, null, null, null, null, null);

			// Starts class registration. The 3 counts the RegisterObject calls up to
			// EndClassRegister.
			Utils.BeginClassRegister(typeof(UnityEngine.UI.LoopVerticalScrollRect), L, __CreateInstance, 3, 0, 0);
			// This field and the one after it are set to the same string constant.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "fjrjlrjlw","46qld5cadCifvdrA");
			
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "fgljrlnvln","46qld5cadCifvdrA");
			
			
			// Gives Lua access to the component's System.Type through the class table.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(UnityEngine.UI.LoopVerticalScrollRect));
			
			Utils.EndClassRegister(typeof(UnityEngine.UI.LoopVerticalScrollRect), L, translator);
		}
		
		
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
			try {
				// The constructor accepts only a single stack value. Passing any argument falls
				// through to the invalid-arguments error.
				if(LuaAPI.lua_gettop(L) == 1)
				{
					
					UnityEngine.UI.LoopVerticalScrollRect gen_ret = new UnityEngine.UI.LoopVerticalScrollRect();
					// One value, the new instance, is left on the Lua stack, which is why 1 is
					// returned.
					translator.Push(L, gen_ret);
				    
					return 1;
				}
				
			}
			catch(System.Exception gen_e) {
				// Converts a C# exception into a Lua error, with the exception's full text
				// appended to the prefix.
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            // Reached only when the argument count check fails and no exception was thrown.
            return LuaAPI.luaL_error(L, "invalid arguments to UnityEngine.UI.LoopVerticalScrollRect constructor!");
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_setItemTypeStart(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // Lua's colon call syntax places the receiver in slot 1, for example
            // list:setItemTypeStart(n).
            UnityEngine.UI.LoopVerticalScrollRect gen_to_be_invoked = (UnityEngine.UI.LoopVerticalScrollRect)translator.FastGetCSObj(L, 1);
            try {
            
            
                {
                    // Slot 2 is converted to an int with no check that it holds a number.
                    int gen_itemTypeStart = LuaAPI.xlua_tointeger(L, 2);
                    
                    // The value is passed straight to the component, and nothing is returned to
                    // Lua.
                    gen_to_be_invoked.setItemTypeStart( gen_itemTypeStart );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_clearRootObj(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UnityEngine.UI.LoopVerticalScrollRect gen_to_be_invoked = (UnityEngine.UI.LoopVerticalScrollRect)translator.FastGetCSObj(L, 1);
            try {
            
            
                {
                    // The path string from slot 2 is forwarded without validation.
                    string path = LuaAPI.lua_tostring(L, 2);
                    
                    gen_to_be_invoked.clearRootObj( path );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_setTotalCount(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UnityEngine.UI.LoopVerticalScrollRect gen_to_be_invoked = (UnityEngine.UI.LoopVerticalScrollRect)translator.FastGetCSObj(L, 1);
            try {
            
            
                {
                    // The total count is taken from slot 2 as an int, with no range check in this
                    // wrapper.
                    int gen_total = LuaAPI.xlua_tointeger(L, 2);
                    
                    gen_to_be_invoked.setTotalCount( gen_total );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_setScrollLoadPreBack(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UnityEngine.UI.LoopVerticalScrollRect gen_to_be_invoked = (UnityEngine.UI.LoopVerticalScrollRect)translator.FastGetCSObj(L, 1);
            try {
            
            
                {
                    // Slot 2 must hold a function usable as Func<GameObject>, and slot 3 one
                    // usable as Action<int, LuaTable>. Each is wrapped as a C# delegate.
                    System.Func<UnityEngine.GameObject> _onCreatObj = translator.GetDelegate<System.Func<UnityEngine.GameObject>>(L, 2);
                    System.Action<int, LuaTable> _fill = translator.GetDelegate<System.Action<int, LuaTable>>(L, 3);
                    
                    // Both delegates are handed to the component together in one call.
                    gen_to_be_invoked.setScrollLoadPreBack( _onCreatObj, _fill );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                // A failure inside the delegate conversion or the component call arrives here and
                // is raised in Lua as an error.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		
		
		
		
    }
}
