/*
 * On Start, requests the resource named resName from ResManager and, if it arrives as a Material,
 * makes it this Renderer's only material.
 */
using UnityEngine;

public class RenderByLoadMaterial : MonoBehaviour
{
	public string resName;
	void Start ()
	{
		ResManager.instance.load (resName, loadedRes, null, null, null, true);
	}

	void loadedRes (object res, object info)
	{
		Material mat = res as Material;
		if (mat == null)
		{
			return;
		}
		Renderer renderer = GetComponent<Renderer>();
		if (renderer == null)
		{
			return;
		}
		renderer.material = mat;
		renderer.materials = new Material[]{mat};
	}
}
