using XLua;

/// <summary>
/// 列表单元: the cell's Lua table, handed over by the script that makes the cell (Add); the scroll
/// lists fill the cell by calling Lua with its index and this table.
/// </summary>
public class ScrollIndexCallback : ScriptBehaviour<ScrollIndexCallback>
{
    public LuaTable getLuaTable()
    {
        return self;
    }
}
