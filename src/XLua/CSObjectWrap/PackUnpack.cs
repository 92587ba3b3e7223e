/*
 * Copies a set of value types between Lua and native memory without boxing them. Each type has up
 * to three routines: an UnPack that reads a Lua table at a stack index field by field, and a
 * Pack/UnPack pair that writes or reads the type at a byte offset in a raw buffer. Composite types
 * delegate to the overloads for their fields, so Ray goes down to Vector3, then to the native
 * float3 call, with overload resolution picking the next step. Buffer routines stop and return
 * false at the first field call that fails. The table routines require the Lua stack to end where
 * it began.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using XLua;
using System.Runtime.CompilerServices;
using DG.Tweening;
namespace XLua
{
    /// <summary>
    /// Holds every conversion as a static overload, so a caller only picks the overload by the
    /// static type of the value it has. Byte offsets inside each Pack and UnPack are fixed
    /// constants, so a new field or a reordered field needs every offset after it recomputed in
    /// both directions.
    /// </summary>
    public static class CopyByValue
    {
        /// <summary>
        /// Reads a Lua table at stack index idx into a Pedding. Only the key "c" is consulted. If
        /// the table lacks it, c keeps the zero from the fresh struct.
        /// </summary>
        public static void UnPack(ObjectTranslator translator, System.IntPtr L, int idx, out XLuaTest.Pedding val)
        {
            // Starting from a new struct means any field missing from the table reads as zero
            // rather than failing the call.
            val = new XLuaTest.Pedding();
            // oldTop is the stack height before any field is loaded, so the value LoadField pushes
            // always sits at oldTop + 1, whatever idx is.
            int oldTop = XLua.LuaDLL.Lua.lua_gettop(L);
            // LoadField pushes the table's value for the key and reports whether it was usable.
            // The read happens only on true.
            if (Utils.LoadField(L, idx, "c"))
            {
                byte c__gen_field_name_gen;
                // Get converts the Lua value at oldTop + 1 to a byte using its own rules. The
                // result goes through a local before being stored.
                translator.Get(L, oldTop + 1, out c__gen_field_name_gen);
                val.c = c__gen_field_name_gen;
            }
            // The pop sits outside the if, so it runs whether or not the field was found. It
            // returns the stack to oldTop before the next field or the return.
            XLua.LuaDLL.Lua.lua_pop(L, 1);
        }

        /// <summary>
        /// Packs a Pedding at offset with no added displacement, because its only field c is
        /// written first. The byte overload below stores it.
        /// </summary>
        public static bool Pack(System.IntPtr buff, int offset, XLuaTest.Pedding field)
        {
            if (!CopyByValue.Pack(buff, offset, field.c)) return false;
            return true;
        }

        /// <summary>
        /// Reads a Pedding back from the buffer. The result is false if the byte read fails.
        /// </summary>
        public static bool UnPack(System.IntPtr buff, int offset, out XLuaTest.Pedding field)
        {
            // An out parameter must be assigned before any return, so field is defaulted first. A
            // failed read then still hands back a zeroed struct.
            field = default(XLuaTest.Pedding);
            if (!CopyByValue.UnPack(buff, offset, out field.c)) return false;
            return true;
        }
        /// <summary>
        /// Reads a Lua table into MyStruct through four keys, a, b, c and e, in that order. Each
        /// key is loaded, converted if present, and popped before the next, so a table like {a=1,
        /// e=…} leaves b and c at zero.
        /// </summary>
        public static void UnPack(ObjectTranslator translator, System.IntPtr L, int idx, out XLuaTest.MyStruct val)
        {
            val = new XLuaTest.MyStruct();
            int oldTop = XLua.LuaDLL.Lua.lua_gettop(L);
            if (Utils.LoadField(L, idx, "a"))
            {
                int a__gen_field_name_gen;
                translator.Get(L, oldTop + 1, out a__gen_field_name_gen);
                val.a = a__gen_field_name_gen;
            }
            XLua.LuaDLL.Lua.lua_pop(L, 1);
            if (Utils.LoadField(L, idx, "b"))
            {
                int b__gen_field_name_gen;
                translator.Get(L, oldTop + 1, out b__gen_field_name_gen);
                val.b = b__gen_field_name_gen;
            }
            XLua.LuaDLL.Lua.lua_pop(L, 1);
            // c is written straight into val through Get's out parameter, with no local. The Get
            // overload for c's field type decides the conversion.
            if (Utils.LoadField(L, idx, "c"))
            {
                translator.Get(L, oldTop + 1, out val.c);
            }
            XLua.LuaDLL.Lua.lua_pop(L, 1);
            // e follows the same direct out pattern as c.
            if (Utils.LoadField(L, idx, "e"))
            {
                translator.Get(L, oldTop + 1, out val.e);
            }
            XLua.LuaDLL.Lua.lua_pop(L, 1);
        }

        /// <summary>
        /// Lays MyStruct out at fixed offsets: a at 0 and b at 4, one int each. c starts at 8, and
        /// e starts at 24. The 16 bytes from 8 up to 24 are the room given to c, whose width is
        /// decided by the Pack overload chosen for its type.
        /// </summary>
        public static bool Pack(System.IntPtr buff, int offset, XLuaTest.MyStruct field)
        {
            if (!CopyByValue.Pack(buff, offset + 0, field.a)) return false;
            if (!CopyByValue.Pack(buff, offset + 4, field.b)) return false;
            if (!CopyByValue.Pack(buff, offset + 8, field.c)) return false;
            // e lands at offset + 24. With offset 100, for example, the four writes go to 100,
            // 104, 108 and 124.
            if (!CopyByValue.Pack(buff, offset + 24, field.e)) return false;
            return true;
        }

        /// <summary>
        /// Mirrors the Pack above with the same offsets. Any change to one side must be made on the
        /// other or fields will be read from the wrong bytes.
        /// </summary>
        public static bool UnPack(System.IntPtr buff, int offset, out XLuaTest.MyStruct field)
        {
            // Defaulted first so the out parameter is set even if the first read fails. Fields
            // read before a later failure stay filled in, so callers should trust the bool and not
            // the partly filled value.
            field = default(XLuaTest.MyStruct);
            if (!CopyByValue.UnPack(buff, offset + 0, out field.a)) return false;
            if (!CopyByValue.UnPack(buff, offset + 4, out field.b)) return false;
            if (!CopyByValue.UnPack(buff, offset + 8, out field.c)) return false;
            if (!CopyByValue.UnPack(buff, offset + 24, out field.e)) return false;
            return true;
        }
        /// <summary>
        /// Reads keys "x" and "y" of a Lua table into a PushAsTableStruct. A missing key leaves
        /// that member at zero.
        /// </summary>
        public static void UnPack(ObjectTranslator translator, System.IntPtr L, int idx, out PushAsTableStruct val)
        {
            val = new PushAsTableStruct();
            int oldTop = XLua.LuaDLL.Lua.lua_gettop(L);
            if (Utils.LoadField(L, idx, "x"))
            {
                int x__gen_field_name_gen;
                translator.Get(L, oldTop + 1, out x__gen_field_name_gen);
                val.x = x__gen_field_name_gen;
            }
            XLua.LuaDLL.Lua.lua_pop(L, 1);
            if (Utils.LoadField(L, idx, "y"))
            {
                int y__gen_field_name_gen;
                translator.Get(L, oldTop + 1, out y__gen_field_name_gen);
                val.y = y__gen_field_name_gen;
            }
            XLua.LuaDLL.Lua.lua_pop(L, 1);
        }

        /// <summary>
        /// Two ints placed back to back: x at offset and y at offset + 4.
        /// </summary>
        public static bool Pack(System.IntPtr buff, int offset, PushAsTableStruct field)
        {
            if (!CopyByValue.Pack(buff, offset + 0, field.x)) return false;
            if (!CopyByValue.Pack(buff, offset + 4, field.y)) return false;
            return true;
        }

        /// <summary>
        /// Reads x then y from the same offsets Pack uses. It stops at the first failure.
        /// </summary>
        public static bool UnPack(System.IntPtr buff, int offset, out PushAsTableStruct field)
        {
            field = default(PushAsTableStruct);
            if (!CopyByValue.UnPack(buff, offset + 0, out field.x)) return false;
            if (!CopyByValue.UnPack(buff, offset + 4, out field.y)) return false;
            return true;
        }
        /// <summary>
        /// Builds a Vector2 from a Lua table's "x" and "y" keys. For example {x=3} yields (3, 0),
        /// because the struct starts zeroed and y is skipped.
        /// </summary>
        public static void UnPack(ObjectTranslator translator, System.IntPtr L, int idx, out UnityEngine.Vector2 val)
        {
            val = new UnityEngine.Vector2();
            int oldTop = XLua.LuaDLL.Lua.lua_gettop(L);
            if (Utils.LoadField(L, idx, "x"))
            {
                float x__gen_field_name_gen;
                translator.Get(L, oldTop + 1, out x__gen_field_name_gen);
                val.x = x__gen_field_name_gen;
            }
            XLua.LuaDLL.Lua.lua_pop(L, 1);
            if (Utils.LoadField(L, idx, "y"))
            {
                float y__gen_field_name_gen;
                translator.Get(L, oldTop + 1, out y__gen_field_name_gen);
                val.y = y__gen_field_name_gen;
            }
            XLua.LuaDLL.Lua.lua_pop(L, 1);
        }

        /// <summary>
        /// Writes both components in one native call, x then y, as two consecutive floats starting
        /// at offset.
        /// </summary>
        public static bool Pack(System.IntPtr buff, int offset, UnityEngine.Vector2 field)
        {
            if (!XLua.LuaDLL.Lua.xlua_pack_float2(buff, offset + 0, field.x, field.y)) return false;
            return true;
        }

        /// <summary>
        /// Reads two consecutive floats at offset. The components are assigned only after the
        /// native call succeeds, so on failure field stays the default (0, 0).
        /// </summary>
        public static bool UnPack(System.IntPtr buff, int offset, out UnityEngine.Vector2 field)
        {
            field = default(UnityEngine.Vector2);
            // Locals are zero-initialized so they hold a defined value whatever the native call
            // does on failure.
            float tmp_gen_field_name_gen = 0; float tmp_gen_field_name_gen_1 = 0;
            if (!XLua.LuaDLL.Lua.xlua_unpack_float2(buff, offset + 0, out tmp_gen_field_name_gen, out tmp_gen_field_name_gen_1)) return false;
            field.x = tmp_gen_field_name_gen;
            field.y = tmp_gen_field_name_gen_1;
            return true;
        }
        /// <summary>
        /// Builds a Vector3 from keys "x", "y" and "z". Absent keys leave zeros, so {z=2} gives (0,
        /// 0, 2).
        /// </summary>
        public static void UnPack(ObjectTranslator translator, System.IntPtr L, int idx, out UnityEngine.Vector3 val)
        {
            val = new UnityEngine.Vector3();
            int oldTop = XLua.LuaDLL.Lua.lua_gettop(L);
            if (Utils.LoadField(L, idx, "x"))
            {
                float x__gen_field_name_gen;
                translator.Get(L, oldTop + 1, out x__gen_field_name_gen);
                val.x = x__gen_field_name_gen;
            }
            XLua.LuaDLL.Lua.lua_pop(L, 1);
            if (Utils.LoadField(L, idx, "y"))
            {
                float y__gen_field_name_gen;
                translator.Get(L, oldTop + 1, out y__gen_field_name_gen);
                val.y = y__gen_field_name_gen;
            }
            XLua.LuaDLL.Lua.lua_pop(L, 1);
            if (Utils.LoadField(L, idx, "z"))
            {
                float z__gen_field_name_gen;
                translator.Get(L, oldTop + 1, out z__gen_field_name_gen);
                val.z = z__gen_field_name_gen;
            }
            XLua.LuaDLL.Lua.lua_pop(L, 1);
        }

        /// <summary>
        /// Stores x, y and z as three consecutive floats through one native call. At 4 bytes a
        /// float, this takes 12 bytes, the width the Ray and Bounds offsets below depend on.
        /// </summary>
        public static bool Pack(System.IntPtr buff, int offset, UnityEngine.Vector3 field)
        {
            if (!XLua.LuaDLL.Lua.xlua_pack_float3(buff, offset + 0, field.x, field.y, field.z)) return false;
            return true;
        }

        /// <summary>
        /// Reads the three floats at offset and copies them into field only on success. Otherwise
        /// field stays (0, 0, 0).
        /// </summary>
        public static bool UnPack(System.IntPtr buff, int offset, out UnityEngine.Vector3 field)
        {
            field = default(UnityEngine.Vector3);
            float tmp_gen_field_name_gen = 0; float tmp_gen_field_name_gen_1 = 0; float tmp_gen_field_name_gen_2 = 0;
            if (!XLua.LuaDLL.Lua.xlua_unpack_float3(buff, offset + 0, out tmp_gen_field_name_gen, out tmp_gen_field_name_gen_1, out tmp_gen_field_name_gen_2)) return false;
            field.x = tmp_gen_field_name_gen;
            field.y = tmp_gen_field_name_gen_1;
            field.z = tmp_gen_field_name_gen_2;
            return true;
        }
        /// <summary>
        /// Builds a Vector4 from keys "x", "y", "z" and "w", each optional and defaulting to zero.
        /// </summary>
        public static void UnPack(ObjectTranslator translator, System.IntPtr L, int idx, out UnityEngine.Vector4 val)
        {
            val = new UnityEngine.Vector4();
            int oldTop = XLua.LuaDLL.Lua.lua_gettop(L);
            if (Utils.LoadField(L, idx, "x"))
            {
                float x__gen_field_name_gen;
                translator.Get(L, oldTop + 1, out x__gen_field_name_gen);
                val.x = x__gen_field_name_gen;
            }
            XLua.LuaDLL.Lua.lua_pop(L, 1);
            if (Utils.LoadField(L, idx, "y"))
            {
                float y__gen_field_name_gen;
                translator.Get(L, oldTop + 1, out y__gen_field_name_gen);
                val.y = y__gen_field_name_gen;
            }
            XLua.LuaDLL.Lua.lua_pop(L, 1);
            if (Utils.LoadField(L, idx, "z"))
            {
                float z__gen_field_name_gen;
                translator.Get(L, oldTop + 1, out z__gen_field_name_gen);
                val.z = z__gen_field_name_gen;
            }
            XLua.LuaDLL.Lua.lua_pop(L, 1);
            if (Utils.LoadField(L, idx, "w"))
            {
                float w__gen_field_name_gen;
                translator.Get(L, oldTop + 1, out w__gen_field_name_gen);
                val.w = w__gen_field_name_gen;
            }
            XLua.LuaDLL.Lua.lua_pop(L, 1);
        }

        /// <summary>
        /// Writes x, y, z and w in that order with a single four-float native call.
        /// </summary>
        public static bool Pack(System.IntPtr buff, int offset, UnityEngine.Vector4 field)
        {
            if (!XLua.LuaDLL.Lua.xlua_pack_float4(buff, offset + 0, field.x, field.y, field.z, field.w)) return false;
            return true;
        }

        /// <summary>
        /// Reads four floats at offset. Components are set only when the native call returns true.
        /// </summary>
        public static bool UnPack(System.IntPtr buff, int offset, out UnityEngine.Vector4 field)
        {
            field = default(UnityEngine.Vector4);
            float tmp_gen_field_name_gen = 0; float tmp_gen_field_name_gen_1 = 0; float tmp_gen_field_name_gen_2 = 0; float tmp_gen_field_name_gen_3 = 0;
            if (!XLua.LuaDLL.Lua.xlua_unpack_float4(buff, offset + 0, out tmp_gen_field_name_gen, out tmp_gen_field_name_gen_1, out tmp_gen_field_name_gen_2, out tmp_gen_field_name_gen_3)) return false;
            field.x = tmp_gen_field_name_gen;
            field.y = tmp_gen_field_name_gen_1;
            field.z = tmp_gen_field_name_gen_2;
            field.w = tmp_gen_field_name_gen_3;
            return true;
        }
        /// <summary>
        /// Builds a Color from keys "r", "g", "b" and "a". A table giving only r, g and b yields
        /// alpha 0, not 1, because the starting struct is all zeros.
        /// </summary>
        public static void UnPack(ObjectTranslator translator, System.IntPtr L, int idx, out UnityEngine.Color val)
        {
            val = new UnityEngine.Color();
            int oldTop = XLua.LuaDLL.Lua.lua_gettop(L);
            if (Utils.LoadField(L, idx, "r"))
            {
                float r__gen_field_name_gen;
                translator.Get(L, oldTop + 1, out r__gen_field_name_gen);
                val.r = r__gen_field_name_gen;
            }
            XLua.LuaDLL.Lua.lua_pop(L, 1);
            if (Utils.LoadField(L, idx, "g"))
            {
                float g__gen_field_name_gen;
                translator.Get(L, oldTop + 1, out g__gen_field_name_gen);
                val.g = g__gen_field_name_gen;
            }
            XLua.LuaDLL.Lua.lua_pop(L, 1);
            if (Utils.LoadField(L, idx, "b"))
            {
                float b__gen_field_name_gen;
                translator.Get(L, oldTop + 1, out b__gen_field_name_gen);
                val.b = b__gen_field_name_gen;
            }
            XLua.LuaDLL.Lua.lua_pop(L, 1);
            if (Utils.LoadField(L, idx, "a"))
            {
                float a__gen_field_name_gen;
                translator.Get(L, oldTop + 1, out a__gen_field_name_gen);
                val.a = a__gen_field_name_gen;
            }
            XLua.LuaDLL.Lua.lua_pop(L, 1);
        }

        /// <summary>
        /// Uses the same four-float layout as Vector4, in the order r, g, b, a. A buffer written
        /// here reads back as the same Color only through the matching UnPack.
        /// </summary>
        public static bool Pack(System.IntPtr buff, int offset, UnityEngine.Color field)
        {
            if (!XLua.LuaDLL.Lua.xlua_pack_float4(buff, offset + 0, field.r, field.g, field.b, field.a)) return false;
            return true;
        }

        /// <summary>
        /// Reads r, g, b, a from four consecutive floats, leaving the default color if the native
        /// read fails.
        /// </summary>
        public static bool UnPack(System.IntPtr buff, int offset, out UnityEngine.Color field)
        {
            field = default(UnityEngine.Color);
            float tmp_gen_field_name_gen = 0; float tmp_gen_field_name_gen_1 = 0; float tmp_gen_field_name_gen_2 = 0; float tmp_gen_field_name_gen_3 = 0;
            if (!XLua.LuaDLL.Lua.xlua_unpack_float4(buff, offset + 0, out tmp_gen_field_name_gen, out tmp_gen_field_name_gen_1, out tmp_gen_field_name_gen_2, out tmp_gen_field_name_gen_3)) return false;
            field.r = tmp_gen_field_name_gen;
            field.g = tmp_gen_field_name_gen_1;
            field.b = tmp_gen_field_name_gen_2;
            field.a = tmp_gen_field_name_gen_3;
            return true;
        }
        /// <summary>
        /// Builds a Quaternion from keys "x", "y", "z" and "w". A missing w stays 0, so an empty
        /// table gives (0, 0, 0, 0) rather than the identity rotation.
        /// </summary>
        public static void UnPack(ObjectTranslator translator, System.IntPtr L, int idx, out UnityEngine.Quaternion val)
        {
            val = new UnityEngine.Quaternion();
            int oldTop = XLua.LuaDLL.Lua.lua_gettop(L);
            if (Utils.LoadField(L, idx, "x"))
            {
                float x__gen_field_name_gen;
                translator.Get(L, oldTop + 1, out x__gen_field_name_gen);
                val.x = x__gen_field_name_gen;
            }
            XLua.LuaDLL.Lua.lua_pop(L, 1);
            if (Utils.LoadField(L, idx, "y"))
            {
                float y__gen_field_name_gen;
                translator.Get(L, oldTop + 1, out y__gen_field_name_gen);
                val.y = y__gen_field_name_gen;
            }
            XLua.LuaDLL.Lua.lua_pop(L, 1);
            if (Utils.LoadField(L, idx, "z"))
            {
                float z__gen_field_name_gen;
                translator.Get(L, oldTop + 1, out z__gen_field_name_gen);
                val.z = z__gen_field_name_gen;
            }
            XLua.LuaDLL.Lua.lua_pop(L, 1);
            if (Utils.LoadField(L, idx, "w"))
            {
                float w__gen_field_name_gen;
                translator.Get(L, oldTop + 1, out w__gen_field_name_gen);
                val.w = w__gen_field_name_gen;
            }
            XLua.LuaDLL.Lua.lua_pop(L, 1);
        }

        /// <summary>
        /// Stores x, y, z, w as four consecutive floats, the same layout Vector4 uses.
        /// </summary>
        public static bool Pack(System.IntPtr buff, int offset, UnityEngine.Quaternion field)
        {
            if (!XLua.LuaDLL.Lua.xlua_pack_float4(buff, offset + 0, field.x, field.y, field.z, field.w)) return false;
            return true;
        }

        /// <summary>
        /// Reads the four floats back in x, y, z, w order, setting them only on success.
        /// </summary>
        public static bool UnPack(System.IntPtr buff, int offset, out UnityEngine.Quaternion field)
        {
            field = default(UnityEngine.Quaternion);
            float tmp_gen_field_name_gen = 0; float tmp_gen_field_name_gen_1 = 0; float tmp_gen_field_name_gen_2 = 0; float tmp_gen_field_name_gen_3 = 0;
            if (!XLua.LuaDLL.Lua.xlua_unpack_float4(buff, offset + 0, out tmp_gen_field_name_gen, out tmp_gen_field_name_gen_1, out tmp_gen_field_name_gen_2, out tmp_gen_field_name_gen_3)) return false;
            field.x = tmp_gen_field_name_gen;
            field.y = tmp_gen_field_name_gen_1;
            field.z = tmp_gen_field_name_gen_2;
            field.w = tmp_gen_field_name_gen_3;
            return true;
        }
        /// <summary>
        /// Builds a Ray from the table keys "origin" and "direction". Each nested value is
        /// converted by the translator's Vector3 Get, so it may itself be a table.
        /// </summary>
        public static void UnPack(ObjectTranslator translator, System.IntPtr L, int idx, out UnityEngine.Ray val)
        {
            val = new UnityEngine.Ray();
            int oldTop = XLua.LuaDLL.Lua.lua_gettop(L);
            if (Utils.LoadField(L, idx, "origin"))
            {
                // The Vector3 is read into a local and then assigned to the property. Ray exposes
                // origin and direction as properties, so they cannot be passed as out arguments
                // directly.
                UnityEngine.Vector3 origin__gen_field_name_gen = val.origin;
                translator.Get(L, oldTop + 1, out origin__gen_field_name_gen);
                val.origin = origin__gen_field_name_gen;
            }
            XLua.LuaDLL.Lua.lua_pop(L, 1);
            if (Utils.LoadField(L, idx, "direction"))
            {
                UnityEngine.Vector3 direction__gen_field_name_gen = val.direction;
                translator.Get(L, oldTop + 1, out direction__gen_field_name_gen);
                val.direction = direction__gen_field_name_gen;
            }
            XLua.LuaDLL.Lua.lua_pop(L, 1);
        }

        /// <summary>
        /// origin occupies offset to offset + 11 and direction starts at offset + 12, since each is
        /// three 4-byte floats.
        /// </summary>
        public static bool Pack(System.IntPtr buff, int offset, UnityEngine.Ray field)
        {
            if (!CopyByValue.Pack(buff, offset + 0, field.origin)) return false;
            // With offset 0, the direction floats land at bytes 12, 16 and 20.
            if (!CopyByValue.Pack(buff, offset + 12, field.direction)) return false;
            return true;
        }

        /// <summary>
        /// Reads origin and then direction through locals, because the members are properties and
        /// cannot take out. If direction fails, field still carries the origin already read.
        /// </summary>
        public static bool UnPack(System.IntPtr buff, int offset, out UnityEngine.Ray field)
        {
            field = default(UnityEngine.Ray);
            UnityEngine.Vector3 origin__gen_field_name_gen = field.origin;
            if (!CopyByValue.UnPack(buff, offset + 0, out origin__gen_field_name_gen)) return false;
            field.origin = origin__gen_field_name_gen;
            UnityEngine.Vector3 direction__gen_field_name_gen = field.direction;
            if (!CopyByValue.UnPack(buff, offset + 12, out direction__gen_field_name_gen)) return false;
            field.direction = direction__gen_field_name_gen;
            return true;
        }
        /// <summary>
        /// Builds a Bounds from the keys "center" and "extents". Each is converted as a Vector3
        /// through the translator and assigned through the property.
        /// </summary>
        public static void UnPack(ObjectTranslator translator, System.IntPtr L, int idx, out UnityEngine.Bounds val)
        {
            val = new UnityEngine.Bounds();
            int oldTop = XLua.LuaDLL.Lua.lua_gettop(L);
            if (Utils.LoadField(L, idx, "center"))
            {
                UnityEngine.Vector3 center__gen_field_name_gen = val.center;
                translator.Get(L, oldTop + 1, out center__gen_field_name_gen);
                val.center = center__gen_field_name_gen;
            }
            XLua.LuaDLL.Lua.lua_pop(L, 1);
            if (Utils.LoadField(L, idx, "extents"))
            {
                UnityEngine.Vector3 extents__gen_field_name_gen = val.extents;
                translator.Get(L, oldTop + 1, out extents__gen_field_name_gen);
                val.extents = extents__gen_field_name_gen;
            }
            XLua.LuaDLL.Lua.lua_pop(L, 1);
        }

        /// <summary>
        /// center is written at offset and extents at offset + 12, three floats each. Only these
        /// two vectors are stored.
        /// </summary>
        public static bool Pack(System.IntPtr buff, int offset, UnityEngine.Bounds field)
        {
            if (!CopyByValue.Pack(buff, offset + 0, field.center)) return false;
            if (!CopyByValue.Pack(buff, offset + 12, field.extents)) return false;
            return true;
        }

        /// <summary>
        /// Reads center and then extents at the same offsets as Pack. Each is assigned through its
        /// property after a successful read.
        /// </summary>
        public static bool UnPack(System.IntPtr buff, int offset, out UnityEngine.Bounds field)
        {
            field = default(UnityEngine.Bounds);
            UnityEngine.Vector3 center__gen_field_name_gen = field.center;
            if (!CopyByValue.UnPack(buff, offset + 0, out center__gen_field_name_gen)) return false;
            field.center = center__gen_field_name_gen;
            UnityEngine.Vector3 extents__gen_field_name_gen = field.extents;
            if (!CopyByValue.UnPack(buff, offset + 12, out extents__gen_field_name_gen)) return false;
            field.extents = extents__gen_field_name_gen;
            return true;
        }
        /// <summary>
        /// Builds a Ray2D from the keys "origin" and "direction", each converted by the
        /// translator's Vector2 Get.
        /// </summary>
        public static void UnPack(ObjectTranslator translator, System.IntPtr L, int idx, out UnityEngine.Ray2D val)
        {
            val = new UnityEngine.Ray2D();
            int oldTop = XLua.LuaDLL.Lua.lua_gettop(L);
            if (Utils.LoadField(L, idx, "origin"))
            {
                UnityEngine.Vector2 origin__gen_field_name_gen = val.origin;
                translator.Get(L, oldTop + 1, out origin__gen_field_name_gen);
                val.origin = origin__gen_field_name_gen;
            }
            XLua.LuaDLL.Lua.lua_pop(L, 1);
            if (Utils.LoadField(L, idx, "direction"))
            {
                UnityEngine.Vector2 direction__gen_field_name_gen = val.direction;
                translator.Get(L, oldTop + 1, out direction__gen_field_name_gen);
                val.direction = direction__gen_field_name_gen;
            }
            XLua.LuaDLL.Lua.lua_pop(L, 1);
        }

        /// <summary>
        /// direction follows origin at offset + 8, because a Vector2 is two 4-byte floats.
        /// </summary>
        public static bool Pack(System.IntPtr buff, int offset, UnityEngine.Ray2D field)
        {
            if (!CopyByValue.Pack(buff, offset + 0, field.origin)) return false;
            if (!CopyByValue.Pack(buff, offset + 8, field.direction)) return false;
            return true;
        }

        /// <summary>
        /// Reads origin at offset and direction at offset + 8. It stops with origin already set if
        /// the direction read fails.
        /// </summary>
        public static bool UnPack(System.IntPtr buff, int offset, out UnityEngine.Ray2D field)
        {
            field = default(UnityEngine.Ray2D);
            UnityEngine.Vector2 origin__gen_field_name_gen = field.origin;
            if (!CopyByValue.UnPack(buff, offset + 0, out origin__gen_field_name_gen)) return false;
            field.origin = origin__gen_field_name_gen;
            UnityEngine.Vector2 direction__gen_field_name_gen = field.direction;
            if (!CopyByValue.UnPack(buff, offset + 8, out direction__gen_field_name_gen)) return false;
            field.direction = direction__gen_field_name_gen;
            return true;
        }
        /// <summary>
        /// Writes one byte at offset through the native 8-bit call.
        /// </summary>
        public static bool Pack(System.IntPtr buff, int offset, byte field)
        {
            return XLua.LuaDLL.Lua.xlua_pack_int8_t(buff, offset + 0, field);
        }

        public static bool UnPack(System.IntPtr buff, int offset, out byte field)
        {
            return XLua.LuaDLL.Lua.xlua_unpack_int8_t(buff, offset + 0, out field);
        }

        /// <summary>
        /// Stores an sbyte by reinterpreting it as a byte. For example, -1 is written as 255.
        /// </summary>
        public static bool Pack(System.IntPtr buff, int offset, sbyte field)
        {
            return XLua.LuaDLL.Lua.xlua_pack_int8_t(buff, offset + 0, (byte)field);
        }

        /// <summary>
        /// Reads one byte and casts it back to sbyte, so a stored 255 comes back as -1. field is
        /// assigned even when flag is false.
        /// </summary>
        public static bool UnPack(System.IntPtr buff, int offset, out sbyte field)
        {
            byte tmp__gen_field_name_gen;
            bool flag = XLua.LuaDLL.Lua.xlua_unpack_int8_t(buff, offset + 0, out tmp__gen_field_name_gen);
            field = (sbyte)tmp__gen_field_name_gen;
            return flag;
        }

        /// <summary>
        /// Writes a 16-bit signed value at offset.
        /// </summary>
        public static bool Pack(System.IntPtr buff, int offset, Int16 field)
        {
            return XLua.LuaDLL.Lua.xlua_pack_int16_t(buff, offset + 0, field);
        }

        public static bool UnPack(System.IntPtr buff, int offset, out Int16 field)
        {
            return XLua.LuaDLL.Lua.xlua_unpack_int16_t(buff, offset + 0, out field);
        }

        /// <summary>
        /// Stores a UInt16 as Int16 with the same bits. In the default unchecked context, 65535
        /// becomes -1 and reads back as 65535.
        /// </summary>
        public static bool Pack(System.IntPtr buff, int offset, UInt16 field)
        {
            return XLua.LuaDLL.Lua.xlua_pack_int16_t(buff, offset + 0, (Int16)field);
        }

        /// <summary>
        /// Reads an Int16 and casts it to UInt16, reversing the cast in the matching Pack.
        /// </summary>
        public static bool UnPack(System.IntPtr buff, int offset, out UInt16 field)
        {
            Int16 tmp__gen_field_name_gen;
            bool flag = XLua.LuaDLL.Lua.xlua_unpack_int16_t(buff, offset + 0, out tmp__gen_field_name_gen);
            field = (UInt16)tmp__gen_field_name_gen;
            return flag;
        }

        /// <summary>
        /// Writes a 32-bit int at offset. This is the overload the int fields of MyStruct and
        /// PushAsTableStruct resolve to.
        /// </summary>
        public static bool Pack(System.IntPtr buff, int offset, int field)
        {
            return XLua.LuaDLL.Lua.xlua_pack_int32_t(buff, offset + 0, field);
        }

        public static bool UnPack(System.IntPtr buff, int offset, out int field)
        {
            return XLua.LuaDLL.Lua.xlua_unpack_int32_t(buff, offset + 0, out field);
        }

        /// <summary>
        /// Stores a uint through the signed 32-bit call. A value such as 4294967295 is written with
        /// the same bits as -1.
        /// </summary>
        public static bool Pack(System.IntPtr buff, int offset, uint field)
        {
            return XLua.LuaDLL.Lua.xlua_pack_int32_t(buff, offset + 0, (int)field);
        }

        /// <summary>
        /// Reads an Int32 and casts it to UInt32, giving back the original unsigned value.
        /// </summary>
        public static bool UnPack(System.IntPtr buff, int offset, out uint field)
        {
            Int32 tmp__gen_field_name_gen;
            bool flag = XLua.LuaDLL.Lua.xlua_unpack_int32_t(buff, offset + 0, out tmp__gen_field_name_gen);
            field = (UInt32)tmp__gen_field_name_gen;
            return flag;
        }

        /// <summary>
        /// Writes a 64-bit signed value at offset.
        /// </summary>
        public static bool Pack(System.IntPtr buff, int offset, Int64 field)
        {
            return XLua.LuaDLL.Lua.xlua_pack_int64_t(buff, offset + 0, field);
        }

        public static bool UnPack(System.IntPtr buff, int offset, out Int64 field)
        {
            return XLua.LuaDLL.Lua.xlua_unpack_int64_t(buff, offset + 0, out field);
        }

        /// <summary>
        /// Stores a UInt64 as Int64 with the bits unchanged. Values above Int64.MaxValue appear
        /// negative in the buffer.
        /// </summary>
        public static bool Pack(System.IntPtr buff, int offset, UInt64 field)
        {
            return XLua.LuaDLL.Lua.xlua_pack_int64_t(buff, offset + 0, (Int64)field);
        }

        /// <summary>
        /// Reads an Int64 and casts it back to UInt64. field is set whether or not the native read
        /// succeeded.
        /// </summary>
        public static bool UnPack(System.IntPtr buff, int offset, out UInt64 field)
        {
            Int64 tmp__gen_field_name_gen;
            bool flag = XLua.LuaDLL.Lua.xlua_unpack_int64_t(buff, offset + 0, out tmp__gen_field_name_gen);
            field = (UInt64)tmp__gen_field_name_gen;
            return flag;
        }

        /// <summary>
        /// Writes a single float at offset.
        /// </summary>
        public static bool Pack(System.IntPtr buff, int offset, float field)
        {
            return XLua.LuaDLL.Lua.xlua_pack_float(buff, offset + 0, field);
        }

        public static bool UnPack(System.IntPtr buff, int offset, out float field)
        {
            return XLua.LuaDLL.Lua.xlua_unpack_float(buff, offset + 0, out field);
        }

        /// <summary>
        /// Writes a double at offset through the native double call.
        /// </summary>
        public static bool Pack(System.IntPtr buff, int offset, double field)
        {
            return XLua.LuaDLL.Lua.xlua_pack_double(buff, offset + 0, field);
        }

        public static bool UnPack(System.IntPtr buff, int offset, out double field)
        {
            return XLua.LuaDLL.Lua.xlua_unpack_double(buff, offset + 0, out field);
        }

        /// <summary>
        /// Stores a decimal through the native call. The value is passed by ref, so the call reads
        /// it in place instead of taking a copy as an argument.
        /// </summary>
        public static bool Pack(System.IntPtr buff, int offset, decimal field)
        {
            return XLua.LuaDLL.Lua.xlua_pack_decimal(buff, offset + 0, ref field);
        }

        /// <summary>
        /// Reads a decimal from offset directly into field.
        /// </summary>
        public static bool UnPack(System.IntPtr buff, int offset, out decimal field)
        {
            return XLua.LuaDLL.Lua.xlua_unpack_decimal(buff, offset + 0, out field);
        }
        /// <summary>
        /// Reports whether a type is treated as a struct for these copies: it must be a value type,
        /// not an enum and not primitive, as judged by the IsEnum and IsPrimitive helpers. For
        /// example, Vector3 qualifies while int and an enum type do not.
        /// </summary>
        public static bool IsStruct(Type type)
        {
            return type.IsValueType && !type.IsEnum() && !type.IsPrimitive();
        }
    }
}
