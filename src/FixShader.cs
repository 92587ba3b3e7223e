using UnityEngine;

/// <summary>
/// 修复材质: points each material under the object at the shader of the same name found at run
/// time (materials from asset bundles keep the shader they were built with).
/// </summary>
public class FixShader : MonoBehaviour
{
    void Awake()
    {
        foreach (Renderer r in GetComponentsInChildren<Renderer>(true))
        {
            foreach (Material m in r.sharedMaterials)
            {
                if (m != null && m.shader != null)
                {
                    m.shader = Shader.Find(m.shader.name);
                }
            }
        }
    }
}
