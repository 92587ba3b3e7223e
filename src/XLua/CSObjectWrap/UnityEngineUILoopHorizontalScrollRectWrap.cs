/*
 * Exposes LoopHorizontalScrollRect to Lua through xLua. __Register fills the object metatable with
 * three instance methods and the class table with three fields, and names __CreateInstance as the
 * constructor. Each method wrapper takes the target component from Lua stack slot 1, converts the
 * remaining slots to C# values, calls the matching component method and pushes nothing back. Any
 * C# exception thrown inside a wrapper's try block reaches Lua as an error carrying the exception
 * text.
 */
using System;
using UnityEngine;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaTable = XLua.LuaTable;

namespace XLua.CSObjectWrap
{
    public class UnityEngineUILoopHorizontalScrollRectWrap
	{
		public static void __Register(RealStatePtr L)
		{
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // Opens instance-side registration. The 3 is the number of methods added by the three
            // RegisterFunc calls below, so the count and the calls must change together.
            Utils.BeginObjectRegister(typeof(UnityEngine.UI.LoopHorizontalScrollRect), L, translator, 0, 3, 0, 0, -1);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "clearRootObj", _m_clearRootObj);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "setTotalCount", _m_setTotalCount);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "setScrollLoadPreBack", _m_setScrollLoadPreBack);
			
			
			// Closes instance registration without passing any extra handlers.
			Utils.EndObjectRegister(typeof(UnityEngine.UI.LoopHorizontalScrollRect), L, translator, null, null, null, null, null);

			// Class-side registration with __CreateInstance as the constructor. The 3 matches the
			// three RegisterObject calls that follow.
			Utils.BeginClassRegister(typeof(UnityEngine.UI.LoopHorizontalScrollRect), L, __CreateInstance, 3, 0, 0);
			// This field and the next hold the same string, and Lua reads both as plain values on
			// the class table.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "qwlrwjqlka","YpcVRUNSdFWsGBCg");
			
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "fdgjrhhjg","YpcVRUNSdFWsGBCg");
			
			
			// Lets Lua code read the System.Type of the component from the class table.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(UnityEngine.UI.LoopHorizontalScrollRect));
			
			Utils.EndClassRegister(typeof(UnityEngine.UI.LoopHorizontalScrollRect), L, translator);
		}
		
		
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
			try {
				// Only a call with exactly one stack value is accepted. An extra argument skips
				// this branch and ends in the invalid-arguments error below.
				if(LuaAPI.lua_gettop(L) == 1)
				{
					
					UnityEngine.UI.LoopHorizontalScrollRect gen_ret = new UnityEngine.UI.LoopHorizontalScrollRect();
					// Pushes the new object to Lua, and the 1 returned tells Lua that one result
					// is on the stack.
					translator.Push(L, gen_ret);
				    
					return 1;
				}
				
			}
			catch(System.Exception gen_e) {
				// Any exception from the construction or the push becomes a Lua error whose
				// message includes the full exception text.
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return LuaAPI.luaL_error(L, "invalid arguments to UnityEngine.UI.LoopHorizontalScrollRect constructor!");
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_clearRootObj(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // Slot 1 holds the object the method was called on with colon syntax, for example
            // obj:clearRootObj(path).
            UnityEngine.UI.LoopHorizontalScrollRect gen_to_be_invoked = (UnityEngine.UI.LoopHorizontalScrollRect)translator.FastGetCSObj(L, 1);
            try {
            
            
                {
                    // Argument 2 is read as a string with no type check and passed on unchanged.
                    string path = LuaAPI.lua_tostring(L, 2);
                    
                    gen_to_be_invoked.clearRootObj( path );
                    
                    
                    
                    // The call has no result for Lua, so no values are pushed and 0 is returned.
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
            UnityEngine.UI.LoopHorizontalScrollRect gen_to_be_invoked = (UnityEngine.UI.LoopHorizontalScrollRect)translator.FastGetCSObj(L, 1);
            try {
            
            
                {
                    // Slot 2 is converted to an int here with no range or type check.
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
            UnityEngine.UI.LoopHorizontalScrollRect gen_to_be_invoked = (UnityEngine.UI.LoopHorizontalScrollRect)translator.FastGetCSObj(L, 1);
            try {
            
            
                {
                    // The Lua functions in slots 2 and 3 are wrapped as delegates. The first takes
                    // no arguments and returns a GameObject, and the second receives an int and a
                    // LuaTable.
                    System.Func<UnityEngine.GameObject> _onCreatObj = translator.GetDelegate<System.Func<UnityEngine.GameObject>>(L, 2);
                    System.Action<int, LuaTable> _fill = translator.GetDelegate<System.Action<int, LuaTable>>(L, 3);
                    
                    // Both delegates go to the component in a single call, and this wrapper keeps
                    // no reference to either of them.
                    gen_to_be_invoked.setScrollLoadPreBack( _onCreatObj, _fill );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		
		
		
		
    }
}
