// Stand-in for xLua's runtime (not xLua's code), on NLua/KeraLua (Lua 5.4): the C calls that the
// generated wraps use, each done with KeraLua, and the buffer packing of CopyByValue.
using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using KeraLua;

namespace XLua
{
    public enum LuaTypes
    {
        LUA_TNONE = -1, LUA_TNIL = 0, LUA_TBOOLEAN = 1, LUA_TLIGHTUSERDATA = 2, LUA_TNUMBER = 3,
        LUA_TSTRING = 4, LUA_TTABLE = 5, LUA_TFUNCTION = 6, LUA_TUSERDATA = 7, LUA_TTHREAD = 8
    }
}

namespace XLua.LuaDLL
{
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int lua_CSFunction(IntPtr L);

    public static unsafe class Lua
    {
        static readonly ConcurrentDictionary<lua_CSFunction, LuaFunction> alive = new ConcurrentDictionary<lua_CSFunction, LuaFunction>();

        internal static KeraLua.Lua S(IntPtr L) { return KeraLua.Lua.FromIntPtr(L); }

        /// <summary>Pushes a C# function as a Lua C function; the delegate is kept alive for the process.</summary>
        public static void lua_pushstdcallcfunction(IntPtr L, lua_CSFunction function)
        {
            S(L).PushCFunction(alive.GetOrAdd(function, f => (LuaFunction)Delegate.CreateDelegate(typeof(LuaFunction), f.Target, f.Method)));
        }

        public static int lua_gettop(IntPtr L) { return S(L).GetTop(); }
        public static void lua_settop(IntPtr L, int newTop) { S(L).SetTop(newTop); }
        public static void lua_pop(IntPtr L, int amount) { S(L).Pop(amount); }
        public static void lua_pushvalue(IntPtr L, int idx) { S(L).PushCopy(idx); }
        public static void lua_remove(IntPtr L, int idx) { S(L).Remove(idx); }
        public static LuaTypes lua_type(IntPtr L, int idx) { return (LuaTypes)(int)S(L).Type(idx); }
        public static bool lua_isnil(IntPtr L, int idx) { return S(L).IsNil(idx); }
        public static bool lua_isfunction(IntPtr L, int idx) { return S(L).IsFunction(idx); }
        public static bool lua_toboolean(IntPtr L, int idx) { return S(L).ToBoolean(idx); }
        public static void lua_pushboolean(IntPtr L, bool value) { S(L).PushBoolean(value); }
        public static int xlua_tointeger(IntPtr L, int idx) { return (int)S(L).ToInteger(idx); }
        public static void xlua_pushinteger(IntPtr L, int value) { S(L).PushInteger(value); }
        public static void xlua_pushasciistring(IntPtr L, string str) { S(L).PushString(str); }
        public static string lua_tostring(IntPtr L, int idx) { return S(L).ToString(idx, false); }
        public static void lua_getref(IntPtr L, int reference) { S(L).RawGetInteger(LuaRegistry.Index, reference); }

        /// <summary>Pushes the error handler kept at reference; returns its stack index.</summary>
        public static int load_error_func(IntPtr L, int reference)
        {
            lua_getref(L, reference);
            return S(L).GetTop();
        }

        public static int lua_pcall(IntPtr L, int nArgs, int nResults, int errfunc) { return (int)S(L).PCall(nArgs, nResults, errfunc); }

        /// <summary>t[k] with metamethods, in protected mode: the key on top is replaced by the value,
        /// or by the error message when the result is not 0.</summary>
        public static int xlua_pgettable(IntPtr L, int idx)
        {
            var s = S(L);
            idx = s.AbsIndex(idx);
            // Unlike xLua's C version, which pushes its own C function, this calls the function
            // stored in the registry under xlua_gettable, so that entry must exist before the
            // first call; with the stack ending key, f, t, the rotation gives f, t, key, so the
            // call is f(t, key) and its one result takes the key's place.
            s.GetField(LuaRegistry.Index, "xlua_gettable");
            s.PushCopy(idx);
            s.Rotate(-3, 2);
            return (int)s.PCall(2, 1, 0);
        }

        /// <summary>Raises a Lua error with the caller's position; it does not return.</summary>
        public static int luaL_error(IntPtr L, string message)
        {
            var s = S(L);
            s.Where(1);
            s.PushString(message);
            s.Concat(2);
            return s.Error();
        }

        /// <summary>
        /// These pack and unpack calls read and write at buff + offset with no length check and
        /// always return true; xLua's C versions return false when the field would run past the end
        /// of the struct's buffer.
        /// </summary>
        public static bool xlua_pack_int8_t(IntPtr buff, int offset, byte field) { *(byte*)(buff + offset) = field; return true; }
        public static bool xlua_unpack_int8_t(IntPtr buff, int offset, out byte field) { field = *(byte*)(buff + offset); return true; }
        public static bool xlua_pack_int16_t(IntPtr buff, int offset, short field) { *(short*)(buff + offset) = field; return true; }
        public static bool xlua_unpack_int16_t(IntPtr buff, int offset, out short field) { field = *(short*)(buff + offset); return true; }
        public static bool xlua_pack_int32_t(IntPtr buff, int offset, int field) { *(int*)(buff + offset) = field; return true; }
        public static bool xlua_unpack_int32_t(IntPtr buff, int offset, out int field) { field = *(int*)(buff + offset); return true; }
        public static bool xlua_pack_int64_t(IntPtr buff, int offset, long field) { *(long*)(buff + offset) = field; return true; }
        public static bool xlua_unpack_int64_t(IntPtr buff, int offset, out long field) { field = *(long*)(buff + offset); return true; }
        public static bool xlua_pack_float(IntPtr buff, int offset, float field) { *(float*)(buff + offset) = field; return true; }
        public static bool xlua_unpack_float(IntPtr buff, int offset, out float field) { field = *(float*)(buff + offset); return true; }
        public static bool xlua_pack_double(IntPtr buff, int offset, double field) { *(double*)(buff + offset) = field; return true; }
        public static bool xlua_unpack_double(IntPtr buff, int offset, out double field) { field = *(double*)(buff + offset); return true; }
        public static bool xlua_pack_decimal(IntPtr buff, int offset, ref decimal field) { *(decimal*)(buff + offset) = field; return true; }
        public static bool xlua_unpack_decimal(IntPtr buff, int offset, out decimal field) { field = *(decimal*)(buff + offset); return true; }

        public static bool xlua_pack_float2(IntPtr buff, int offset, float f1, float f2)
        {
            return xlua_pack_float(buff, offset, f1) && xlua_pack_float(buff, offset + 4, f2);
        }
        public static bool xlua_unpack_float2(IntPtr buff, int offset, out float f1, out float f2)
        {
            f2 = 0;
            return xlua_unpack_float(buff, offset, out f1) && xlua_unpack_float(buff, offset + 4, out f2);
        }
        public static bool xlua_pack_float3(IntPtr buff, int offset, float f1, float f2, float f3)
        {
            return xlua_pack_float2(buff, offset, f1, f2) && xlua_pack_float(buff, offset + 8, f3);
        }
        public static bool xlua_unpack_float3(IntPtr buff, int offset, out float f1, out float f2, out float f3)
        {
            f3 = 0;
            return xlua_unpack_float2(buff, offset, out f1, out f2) && xlua_unpack_float(buff, offset + 8, out f3);
        }
        public static bool xlua_pack_float4(IntPtr buff, int offset, float f1, float f2, float f3, float f4)
        {
            return xlua_pack_float3(buff, offset, f1, f2, f3) && xlua_pack_float(buff, offset + 12, f4);
        }
        public static bool xlua_unpack_float4(IntPtr buff, int offset, out float f1, out float f2, out float f3, out float f4)
        {
            f4 = 0;
            return xlua_unpack_float3(buff, offset, out f1, out f2, out f3) && xlua_unpack_float(buff, offset + 12, out f4);
        }
    }
}
