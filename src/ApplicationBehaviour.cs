/*
 * Passes the application focus, pause and quit messages on to functions of the Lua table held as
 * self, each called with the table as its first argument.
 */
using System;
using XLua;

/// <summary>
/// Lua Application 组件: runs its script table's application messages (see ScriptBehaviour).
/// </summary>
public class ApplicationBehaviour : ScriptBehaviour<ApplicationBehaviour>
{
    private Action<LuaTable, bool> luaOnApplicationFocus;
    private Action<LuaTable, bool> luaOnApplicationPause;
    private Action<LuaTable> luaOnApplicationQuit;

    /// <summary>
    /// The functions are read from the table once, here; a function set on the table later is not
    /// picked up.
    /// </summary>
    void Start()
    {
        self.Get("OnApplicationFocus", out luaOnApplicationFocus);
        self.Get("OnApplicationPause", out luaOnApplicationPause);
        self.Get("OnApplicationQuit", out luaOnApplicationQuit);
    }

    void OnApplicationFocus(bool focus)
    {
        if (luaOnApplicationFocus != null)
        {
            luaOnApplicationFocus(self, focus);
        }
    }

    void OnApplicationPause(bool pause)
    {
        if (luaOnApplicationPause != null)
        {
            luaOnApplicationPause(self, pause);
        }
    }

    void OnApplicationQuit()
    {
        if (luaOnApplicationQuit != null)
        {
            luaOnApplicationQuit(self);
        }
    }
}
