/// <summary>
/// Lua Trigger 组件: holds its script's table (see ScriptBehaviour).
/// </summary>
public class TriggerBehaviour : ScriptBehaviour<TriggerBehaviour>
{
}
