/*
 * Forwards Unity's per-frame Update, FixedUpdate and LateUpdate callbacks to Lua functions that
 * StartLoop looks up once, in a new environment table whose missing keys fall back to the Lua
 * globals. luaEnv must be set before StartLoop runs. Until StartLoop binds a function, or when the
 * function is absent, the matching callback does nothing.
 */
using System;
using System.Security.Cryptography;

public class CoroutineBehaviour : MonoBehaviourBase
{
    private Action<float, float> luaUpdate;
    private Action<float> luaFixedUpdate;
    private Action luaLateUpdate;

    public const string KeyA = "KEY_PLACEHOLDER_4";
    public const string KeyB = "KEY_PLACEHOLDER_5";
    public void StartLoop()
    {
        var newEnv = luaEnv.NewTable();

        var meta = luaEnv.NewTable();
        meta.Set("__index", luaEnv.Global);
        newEnv.SetMetaTable(meta);
        // Disposing meta drops only the C# handle; newEnv still holds the metatable on the Lua
        // side.
        meta.Dispose();
        newEnv.Set("self", this);

        newEnv.Get("Update", out luaUpdate);
        newEnv.Get("FixedUpdate", out luaFixedUpdate);
        newEnv.Get("LateUpdate", out luaLateUpdate);
    }

    public XLua.LuaEnv luaEnv;

    private void Update()
    {
        if (luaUpdate != null)
        {
            luaUpdate(UnityEngine.Time.deltaTime, UnityEngine.Time.unscaledDeltaTime);
        }
    }

    private void FixedUpdate()
    {
        if (luaFixedUpdate != null)
        {
            luaFixedUpdate(UnityEngine.Time.fixedDeltaTime);
        }
    }

    private void LateUpdate()
    {
        if (luaLateUpdate != null)
        {
            luaLateUpdate();
        }
    }
}
