/*
 * Adds an inspector context-menu command that combines this GameObject's meshes.
 */
using UnityEngine;
public class CombindMeshMono : MonoBehaviour
{
    [ContextMenu("combine")]
    public void combine()
    {
        TransformUtil.combineMesh(gameObject);
    }
}
