/*
 * Debug visualizer for a mesh. In the editor it pushes vertices with local z above 0.1 outward
 * along their normals, writes them back to the mesh, and draws lines through the vertices in index
 * order, fading from white to black.
 */
using UnityEngine;

public class DrawMeshVetex : MonoBehaviour
{
	public Mesh drawMesh;

	public float offsetLen = 1f;

	private Transform _mTransform;

	private Vector3[] _beginVertices;

	private void Awake()
	{
		_mTransform = base.transform;
		// MeshFilter.mesh gives this object its own mesh instance, and the untouched vertices are
		// saved for rebuilding later.
		drawMesh = base.gameObject.GetComponent<MeshFilter>().mesh;
		_beginVertices = drawMesh.vertices;
	}

	private void Update()
	{
	}

	private void OnDrawGizmos()
	{
		if (!(drawMesh == null))
		{
			// Offsets are rebuilt from _beginVertices on every call, so repeated gizmo passes do
			// not accumulate.
			Vector3[] offsetVertices = new Vector3[_beginVertices.Length];
			Vector3[] normals = drawMesh.normals;
			Color color = new Color(1f, 1f, 1f);
			float step = 1f / (float)_beginVertices.Length;
			for (int i = 0; i < _beginVertices.Length; i++)
			{
				if (_beginVertices[i].z > 0.1f)
				{
					offsetVertices[i] = _beginVertices[i] + normals[i] * offsetLen;
				}
				else
				{
					offsetVertices[i] = _beginVertices[i];
				}
			}
			drawMesh.vertices = offsetVertices;
			for (int j = 1; j < offsetVertices.Length; j++)
			{
				Gizmos.color = color;
				// Only the transform's position is added; rotation and scale are ignored. Each
				// segment darkens by 1/vertexCount.
				Gizmos.DrawLine(offsetVertices[j - 1] + _mTransform.position, offsetVertices[j] + _mTransform.position);
				color.r -= step;
				color.g -= step;
				color.b -= step;
			}
		}
	}
}
