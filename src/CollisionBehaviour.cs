/*
 * Passes the collision enter, stay and exit messages with their Collision on to functions of the
 * Lua table held as self, calling each with the table first.
 */
using System;
using UnityEngine;
using XLua;

/// <summary>
/// Lua Collision 组件: runs its script table's OnCollisionEnter/Stay/Exit (see ScriptBehaviour).
/// </summary>
public class CollisionBehaviour : ScriptBehaviour<CollisionBehaviour>
{
    private Action<LuaTable, Collision> luaOnCollisionEnter;
    private Action<LuaTable, Collision> luaOnCollisionStay;
    private Action<LuaTable, Collision> luaOnCollisionExit;

    /// <summary>
    /// Each function is read once, here; a message whose field is still null, such as one arriving
    /// before Start, does nothing.
    /// </summary>
    void Start()
    {
        self.Get("OnCollisionEnter", out luaOnCollisionEnter);
        self.Get("OnCollisionStay", out luaOnCollisionStay);
        self.Get("OnCollisionExit", out luaOnCollisionExit);
    }

    void OnCollisionEnter(Collision collision)
    {
        if (luaOnCollisionEnter != null)
        {
            luaOnCollisionEnter(self, collision);
        }
    }

    void OnCollisionStay(Collision collision)
    {
        if (luaOnCollisionStay != null)
        {
            luaOnCollisionStay(self, collision);
        }
    }

    void OnCollisionExit(Collision collision)
    {
        if (luaOnCollisionExit != null)
        {
            luaOnCollisionExit(self, collision);
        }
    }
}
