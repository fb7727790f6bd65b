/*
 * In the editor, draws gizmos at this object's position: a wire sphere if sphereRadius is
 * positive, a wire cube if cubeSize.x is positive, an icon when iconName is set, and a GUI
 * texture.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ShowGizmos : MonoBehaviour
{
	public Texture p_guiTexture;
	public float sphereRadius = 1;
	public Vector3 cubeSize = Vector3.one;
	public string iconName = string.Empty;

	void OnDrawGizmos ()
	{
		if (sphereRadius > 0) {
			Gizmos.DrawWireSphere (transform.position, sphereRadius);
		}
		if (cubeSize.x > 0) {
			Gizmos.DrawWireCube (transform.position, cubeSize);
		}
		if (!string.IsNullOrEmpty (iconName)) {
			Gizmos.DrawIcon (transform.position, iconName);
		}
		if (p_guiTexture != null) {
			Gizmos.DrawGUITexture (new Rect (0, 0, 1, 1), p_guiTexture);
		}
	}
}
