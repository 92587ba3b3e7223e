/// <summary>
/// Lua Update 组件: holds its script's table (see ScriptBehaviour).
/// </summary>
public class UpdateBehaviour : ScriptBehaviour<UpdateBehaviour>
{
}
