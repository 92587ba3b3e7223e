/*
 * Binds the Start, OnEnable, OnDisable and OnDestroy functions of the Lua table self during Start,
 * then forwards each Unity lifecycle callback to its bound function and passes self to it.
 */
using System;
using XLua;
using System.Security.Cryptography;

public class EnableBehaviour : ScriptBehaviour<EnableBehaviour>
{
    private Action<LuaTable> luaStart;
    private Action<LuaTable> luaOnEnable;
    private Action<LuaTable> luaOnDisable;
    private Action<LuaTable> luaOnDestroy;

    public const string KeyA = "KEY_PLACEHOLDER_6";
    public const string KeyB = "KEY_PLACEHOLDER_6";

    void Start()
    {
        self.Get("Start", out luaStart);
        self.Get("OnEnable", out luaOnEnable);
        self.Get("OnDisable", out luaOnDisable);
        self.Get("OnDestroy", out luaOnDestroy);

        if (luaStart != null)
        {
            luaStart(self);
        }
    }

    /// <summary>
    /// Unity runs OnEnable before Start, so on the first activation luaOnEnable is still unbound
    /// and nothing reaches Lua; later re-enables do reach it.
    /// </summary>
    void OnEnable()
    {
        if (luaOnEnable != null)
        {
            luaOnEnable(self);
        }
    }

    void OnDisable()
    {
        if (luaOnDisable != null)
        {
            luaOnDisable(self);
        }
    }

    void OnDestroy()
    {
        if (luaOnDestroy != null)
        {
            luaOnDestroy(self);
        }
    }
}
