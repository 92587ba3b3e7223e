/// <summary>
/// Lua Collision 组件: holds its script's table (see ScriptBehaviour).
/// </summary>
public class CollisionBehaviour : ScriptBehaviour<CollisionBehaviour>
{
}
