/*
 * Checks how the Lua manager keeps its package path and finds files. Search paths are normalised
 * to forward slashes and a "/?" pattern, duplicates are refused, a front add goes first, and
 * removal undoes an add. FindFile and ReadFile then resolve module names against these paths in
 * order.
 */
using System.IO;
using UnityEngine;
using XLua;
using Xunit;

public class LuaManagerTests : PlayerTest
{
    [Fact]
    public void SearchPathsNormalizeDeduplicateAndKeepOrder()
    {
        var lua = new GameObject("GameManager").AddComponent<LuaManager>();
        // A fresh manager's path is only ";".
        Assert.Equal(";", lua.GetPackagePath());
        Assert.True(lua.AddSearchPath("a\\b"));
        // "a\\b" and "a/b/" normalise to the same "a/b/?", so the second add returns false.
        Assert.False(lua.AddSearchPath("a/b/"));
        Assert.True(lua.AddSearchPath("front", true));
        // An empty path adds the bare "?" pattern.
        Assert.True(lua.AddSearchPath(""));
        Assert.Equal(";front/?;a/b/?;?;", lua.GetPackagePath());
        Assert.True(lua.RemoveSearchPath("a/b/?"));
        Assert.False(lua.RemoveSearchPath("a/b/?"));
        // RemoveSeachPath throws LuaException for a relative path.
        Assert.Throws<LuaException>(() => lua.RemoveSeachPath("relative"));
        lua.AddSearchPath(root + "/x");
        lua.RemoveSeachPath(root + "/x");
        Assert.Equal(";front/?;?;", lua.GetPackagePath());
        // Close resets the path back to ";".
        lua.Close();
        Assert.Equal(";", lua.GetPackagePath());
    }

    [Fact]
    public void FindFileTakesTheFirstPathHoldingTheFileAndReadFileMapsModuleNames()
    {
        var lua = new GameObject("GameManager").AddComponent<LuaManager>();
        string first = Dir("first"), second = Dir("second");
        File.WriteAllText(Path.Combine(second, "lua_ui_main.lua"), "return 'second'");
        lua.AddSearchPath(first);
        lua.AddSearchPath(second);
        // FindFile appends ".lua" and returns the first search path that holds the file.
        Assert.Equal(second + "/lua_ui_main.lua", lua.FindFile("lua_ui_main"));
        File.WriteAllText(Path.Combine(first, "lua_ui_main.lua"), "x = 'first'");
        Assert.Equal(first + "/lua_ui_main.lua", lua.FindFile("lua_ui_main.lua"));
        // An empty name gives "", an absent file gives null, and an absolute name comes back with
        // ".lua" without a search.
        Assert.Equal("", lua.FindFile(""));
        Assert.Null(lua.FindFile("missing"));
        Assert.Equal("/abs/file.lua", lua.FindFile("/abs/file"));
        // "ui.Main" maps to lua_ui_main.lua, and the copy in first wins over the one in second.
        Assert.Equal("x = 'first'", System.Text.Encoding.UTF8.GetString(lua.ReadFile("ui.Main")));
        Assert.Null(lua.ReadFile("missing"));
        Assert.Equal("x = 'first'", System.Text.Encoding.UTF8.GetString(lua.DoFile("ui.Main")));
        lua.LuaGC();
    }
}
