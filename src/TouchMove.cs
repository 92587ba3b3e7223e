using UnityEngine;

/// <summary>
/// 触摸移动组件 (named by the Lua register).
/// </summary>
public class TouchMove : MonoBehaviour
{
}
