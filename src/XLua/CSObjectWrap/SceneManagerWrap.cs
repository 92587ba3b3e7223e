/*
 * Exposes SceneManager to Lua through hand-registered callbacks rather than reflection: a
 * constructor, the instance methods LoadScene and onLoadScene, a read-write boolean turend, and
 * three class-level fields. __Register fills the instance table between BeginObjectRegister and
 * EndObjectRegister, then the class table between BeginClassRegister and EndClassRegister. Each
 * callback finds the ObjectTranslator for L, reads the target object from stack slot 1, converts
 * the remaining slots, and turns any C# exception into a Lua error through luaL_error.
 */
namespace XLua.CSObjectWrap
{
    using System;
    using XLua;
    using RealStatePtr = System.IntPtr;
    using LuaAPI = XLua.LuaDLL.Lua;
    public class SceneManagerWrap
    {
        public static void __Register(RealStatePtr L)
        {
	        ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // The counts 0, 2, 1, 1 match what follows: two methods, one getter and one setter.
            // Adding or removing a registration below means changing the matching count here.
            Utils.BeginObjectRegister(typeof(SceneManager), L, translator, 0, 2, 1, 1);
			
			
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "LoadScene", _m_LoadScene);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "onLoadScene", _m_onLoadScene);
			
			
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "turend", _g_get_turend);
            
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "turend", _s_set_turend);
            
			Utils.EndObjectRegister(typeof(SceneManager), L, translator, null, null,
			    null, null, null);

		    // The 3 matches the three RegisterObject calls below, and the zeros mean there are no
		    // static getters or setters. __CreateInstance is what runs when Lua calls the class as
		    // a constructor.
		    Utils.BeginClassRegister(typeof(SceneManager), L, __CreateInstance, 3, 0, 0);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "dsadjwjljl12121", "RPagYACZrrphS0sc");
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "sdjalejlje232qq", "RPagYACZrrphS0sc");
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(SceneManager));
            
			Utils.EndClassRegister(typeof(SceneManager), L, translator);
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
                // Exactly one stack value is required, which is the class table itself when Lua
                // writes SceneManager(). SceneManager(x) leaves a top of 2, skips construction and
                // ends in the invalid-arguments error.
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    
                    SceneManager gen_ret = new SceneManager();
					translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to SceneManager constructor!");
        }
        
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_LoadScene(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SceneManager gen_to_be_invoked = (SceneManager)translator.FastGetCSObj(L, 1);
		    try {
                
                {
                    // lua_tostring converts a number argument to its string form, so LoadScene(1)
                    // passes level as "1".
                    string level = LuaAPI.lua_tostring(L, 2);
                    System.Action<Event> beginFun = translator.GetDelegate<System.Action<Event>>(L, 3);
                    System.Action<Event> finishFun = translator.GetDelegate<System.Action<Event>>(L, 4);
                    
                    gen_to_be_invoked.LoadScene( level, beginFun, finishFun );
                    
                    
                    
                    // Nothing is pushed, so Lua receives no results from this call.
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_onLoadScene(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SceneManager gen_to_be_invoked = (SceneManager)translator.FastGetCSObj(L, 1);
		    try {
                
                {
                    string level = LuaAPI.lua_tostring(L, 2);
                    
                    gen_to_be_invoked.onLoadScene( level );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_turend(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                SceneManager gen_to_be_invoked = (SceneManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.turend);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // One result is returned, the boolean pushed inside the try.
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_turend(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                SceneManager gen_to_be_invoked = (SceneManager)translator.FastGetCSObj(L, 1);
                // lua_toboolean follows Lua truth: only nil and false give false, so assigning 0
                // to turend stores true.
                gen_to_be_invoked.turend = LuaAPI.lua_toboolean(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
    }
}
