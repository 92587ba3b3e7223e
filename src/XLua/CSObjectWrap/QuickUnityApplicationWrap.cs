/*
 * Exposes QuickUnityApplication to Lua through xLua. __Register builds an empty instance metatable
 * and a class table holding a constructor, three fixed values and an appQuited getter. Lua calls
 * then reach __CreateInstance, which pushes a new object, or _g_get_appQuited, which pushes the
 * static flag as a boolean; both turn C# exceptions into Lua errors.
 */
using System;
using XLua;
using UnityEngine;
using AudioSystem;
using YooAsset;
using LuaAPI = XLua.LuaDLL.Lua;
namespace XLua.CSObjectWrap
{
    public class QuickUnityApplicationWrap 
    {
        static XLua.LuaDLL.lua_CSFunction cachedFunctionA;
        static XLua.LuaDLL.lua_CSFunction cachedFunctionB;
	    public static void __Register(System.IntPtr L)
	    {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    // Zero instance methods, getters and setters are declared, so nothing may be
		    // registered between this call and EndObjectRegister.
		    Utils.BeginObjectRegister(typeof(QuickUnityApplication), L, translator, 0, 0, 0, 0, -1);
		    Utils.EndObjectRegister(typeof(QuickUnityApplication), L, translator, null, null, null, null, null);

		    // The sizes give three class fields, one static getter and no setters, matching the
		    // registrations that follow.
		    Utils.BeginClassRegister(typeof(QuickUnityApplication), L, __CreateInstance, 3, 1, 0);
		    // Index -4 reaches the class table beneath the helper tables pushed by
		    // BeginClassRegister.
		    Utils.RegisterObject(L, translator, -4, "adjhwjqlkjl1k2", "PZ1rxukt7G17uGZN");
		    Utils.RegisterObject(L, translator, -4, "tjlkajdlkel", "PZ1rxukt7G17uGZN");
		    Utils.RegisterObject(L, translator, -4, "UnderlyingSystemType", typeof(QuickUnityApplication));
            // Index -2 is the static getter table, so Lua reads appQuited as a property rather
            // than calling it.
            Utils.RegisterFunc(L, -2, "appQuited", _g_get_appQuited);
            
			Utils.EndClassRegister(typeof(QuickUnityApplication), L, translator);
        }

        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                // Only a call with exactly one value on the Lua stack builds an object; any other
                // count falls through to the error below.
                if(LuaAPI.lua_gettop(L) == 1)
                {
					
                    QuickUnityApplication gen_ret = new QuickUnityApplication();
                    translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) 
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to QuickUnityApplication constructor!");
            
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_appQuited(System.IntPtr L)
        {
            try {
			    // The return value of 1 tells Lua that one result was pushed.
			    LuaAPI.lua_pushboolean(L, QuickUnityApplication.appQuited);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
    }
}
