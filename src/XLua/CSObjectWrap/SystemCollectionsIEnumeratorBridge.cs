/*
 * Lets C# code drive a Lua table as a System.Collections.IEnumerator. MoveNext and Reset look up
 * the same-named function on the referenced table and call it with the table as its only argument,
 * the way Lua method calls pass self, while Current reads a plain field. Each member works on the
 * LuaEnv's shared stack and resets its top before returning, so calls can come in any order.
 */
using System;
using XLua;
using System.Collections.Generic;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua.CSObjectWrap
{
    public class SystemCollectionsIEnumeratorBridge : LuaBase, System.Collections.IEnumerator
    {
        public SystemCollectionsIEnumeratorBridge(int reference, LuaEnv luaenv) : base(reference, luaenv)
        {
        }

        public static LuaBase __Create(int reference, LuaEnv luaenv)
        {
            return new SystemCollectionsIEnumeratorBridge(reference, luaenv);
        }

        public bool MoveNext()
        {
        	IntPtr L = luaEnv.L;
            // errFunc is the stack index of the pushed error handler; everything below sits above
            // it, and errFunc - 1 is the top as it was on entry.
            int errFunc = LuaAPI.load_error_func(L, luaEnv.errorFuncRef); 
            LuaAPI.lua_getref(L, luaReference);
            LuaAPI.xlua_pushasciistring(L, "MoveNext");
            if (0 != LuaAPI.xlua_pgettable(L, -2))
            {
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            }
            if (!LuaAPI.lua_isfunction(L, -1))
            {
                LuaAPI.xlua_pushasciistring(L, "no such function MoveNext");
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            }
        	// The stack is now handler, table, function; copying the table up and removing the
        	// original leaves handler, function, table, which is the call MoveNext(self).
        	LuaAPI.lua_pushvalue(L, -2);
        	LuaAPI.lua_remove(L, -3);
        	int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
			// The single result lands just above the handler; Lua truthiness applies, so nil and
			// false give false and any other value gives true.
			var __gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
            // Drops the result and the handler together, back to the height on entry.
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        public void Reset()
        {
        	IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, luaEnv.errorFuncRef); 
            LuaAPI.lua_getref(L, luaReference);
            LuaAPI.xlua_pushasciistring(L, "Reset");
            if (0 != LuaAPI.xlua_pgettable(L, -2))
            {
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            }
            if (!LuaAPI.lua_isfunction(L, -1))
            {
                LuaAPI.xlua_pushasciistring(L, "no such function Reset");
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            }
        	LuaAPI.lua_pushvalue(L, -2);
        	LuaAPI.lua_remove(L, -3);
        	int __gen_error = LuaAPI.lua_pcall(L, 1, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaAPI.lua_settop(L, errFunc - 1);
        }
        
        public object Current
        {
            get
            {
            	IntPtr L = luaEnv.L;
                // No error handler is loaded here, so errFunc is just the entry top, and the error
                // path unwinds to it rather than to errFunc - 1.
                int errFunc = LuaAPI.lua_gettop(L);
                ObjectTranslator translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            LuaAPI.xlua_pushasciistring(L, "Current");
            if (0 != LuaAPI.xlua_pgettable(L, -2))
            {
                luaEnv.ThrowExceptionFromError(errFunc);
            }
            // Current is read as a field, not called, so a function stored there is converted as a
            // value rather than run.
            var __gen_ret = (System.Object)translator.GetObject(L, -1, typeof(System.Object));
                // Pops the value and the table.
                LuaAPI.lua_pop(L, 2);
            	return __gen_ret;
            }
        }
    }
}
