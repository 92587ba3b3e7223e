using UnityEngine;
using XLua;

/// <summary>
/// 脚本组件基类: a component that runs a Lua table's functions; the script hands the table over
/// with Add, and the component holds it as self.
/// </summary>
public class ScriptBehaviour<T> : MonoBehaviourBase where T : ScriptBehaviour<T>
{
    protected LuaTable self;

    public static T Add(GameObject go, LuaTable table)
    {
        T behaviour = go.AddComponent<T>();
        behaviour.self = table;
        return behaviour;
    }
}
