using System;
using XLua;

/// <summary>
/// Lua Update 组件: runs its script table's Update every frame (see ScriptBehaviour).
/// </summary>
public class UpdateBehaviour : ScriptBehaviour<UpdateBehaviour>
{
    private Action<LuaTable> luaUpdate;

    void Start()
    {
        self.Get("Update", out luaUpdate);
    }

    void Update()
    {
        if (luaUpdate != null)
        {
            luaUpdate(self);
        }
    }
}
