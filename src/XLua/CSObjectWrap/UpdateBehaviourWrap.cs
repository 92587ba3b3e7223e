/*
 * Exposes UpdateBehaviour to Lua through xLua. __Register builds an instance metatable with no
 * members, then a class table holding three static fields, with __CreateInstance as its
 * constructor, which pushes a new UpdateBehaviour onto the Lua stack.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;


namespace XLua.CSObjectWrap
{
    public class UpdateBehaviourWrap
    {
		private static XLua.LuaDLL.lua_CSFunction Cid = null;
        public UpdateBehaviourWrap()
        {
		}
		
		public static void __Register(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Utils.BeginObjectRegister(typeof(UpdateBehaviour), L, translator, 0, 0, 0, 0, -1);
            
			Utils.EndObjectRegister(typeof(UpdateBehaviour), L, translator, null, null, 
			    null, null, null);

            // The 3 sizes the class table for the three fields registered below.
            Utils.BeginClassRegister(typeof(UpdateBehaviour), L, __CreateInstance, 3, 0, 0);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "asdlwjqlwjlk121", "sM2rjYXBHXDSDBOy");
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "aflkjeljl13131", "sM2rjYXBHXDSDBOy121");
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(UpdateBehaviour));
			
            Utils.EndClassRegister(typeof(UpdateBehaviour), L, translator);
        }


		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
            try {
				// Lua's call metamethod passes the class table as the first argument, so a stack
				// height of one means no constructor arguments; any other count falls through to
				// the error below.
				if(LuaAPI.lua_gettop(L) == 1)
				{
					UpdateBehaviour gen_ret = new UpdateBehaviour();
					translator.Push(L, gen_ret);
                    
					return 1;
				}
			} catch(System.Exception gen_e) {
                // Reports C# exceptions as Lua errors instead of letting them escape into native
                // code.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return LuaAPI.luaL_error(L, "invalid arguments to UpdateBehaviour constructor!");
            
        }
    }
}
