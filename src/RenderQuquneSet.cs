using UnityEngine;

/// <summary>
/// Puts the materials of a 3D model shown inside the interface into a render queue after the
/// interface's, so the model draws over the window behind it.
/// </summary>
public class RenderQuquneSet : MonoBehaviour
{
    public int renderQueue = 3100;
    /// <summary>
    /// true: the renderers of every child too; false: only this object's.
    /// </summary>
    public bool allChild = false;

    public void setQueue()
    {
        Renderer[] renderers = allChild ? GetComponentsInChildren<Renderer>(true) : GetComponents<Renderer>();
        for (int i = 0; i < renderers.Length; i++)
        {
            Material[] materials = renderers[i].sharedMaterials;
            for (int j = 0; j < materials.Length; j++)
            {
                if (materials[j] != null)
                {
                    materials[j].renderQueue = renderQueue;
                }
            }
        }
    }
}
