/// <summary>
/// Lua Application 组件: holds its script's table (see ScriptBehaviour).
/// </summary>
public class ApplicationBehaviour : ScriptBehaviour<ApplicationBehaviour>
{
}
