/// <summary>
/// Lua Mouse 组件: holds its script's table (see ScriptBehaviour).
/// </summary>
public class MouseBehaviour : ScriptBehaviour<MouseBehaviour>
{
}
