using UnityEngine;

/// <summary>
/// Lua 路径: luaResDir holds the unpacked scripts (the data folder), luaDir the scripts shipped
/// with the game.
/// </summary>
public static class LuaConst
{
    public static string luaDir
    {
        get { return Application.dataPath + "/Lua"; }
    }

    public static string luaResDir
    {
        get { return LuaUtils.DataPath; }
    }
}
