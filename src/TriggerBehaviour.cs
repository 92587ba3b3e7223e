/*
 * Passes the trigger enter, stay and exit messages with the other Collider on to functions of the
 * Lua table held as self, calling each with the table first.
 */
using System;
using UnityEngine;
using XLua;

/// <summary>
/// Lua Trigger 组件: runs its script table's OnTriggerEnter/Stay/Exit (see ScriptBehaviour).
/// </summary>
public class TriggerBehaviour : ScriptBehaviour<TriggerBehaviour>
{
    private Action<LuaTable, Collider> luaOnTriggerEnter;
    private Action<LuaTable, Collider> luaOnTriggerStay;
    private Action<LuaTable, Collider> luaOnTriggerExit;

    /// <summary>
    /// Each function is read once, here; a message whose field is still null, such as one before
    /// Start, does nothing.
    /// </summary>
    void Start()
    {
        self.Get("OnTriggerEnter", out luaOnTriggerEnter);
        self.Get("OnTriggerStay", out luaOnTriggerStay);
        self.Get("OnTriggerExit", out luaOnTriggerExit);
    }

    void OnTriggerEnter(Collider collider)
    {
        if (luaOnTriggerEnter != null)
        {
            luaOnTriggerEnter(self, collider);
        }
    }

    void OnTriggerStay(Collider collider)
    {
        if (luaOnTriggerStay != null)
        {
            luaOnTriggerStay(self, collider);
        }
    }

    void OnTriggerExit(Collider collider)
    {
        if (luaOnTriggerExit != null)
        {
            luaOnTriggerExit(self, collider);
        }
    }
}
