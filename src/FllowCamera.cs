/*
 * Moves the camera in x and z toward a point distanceZ behind focusObj, keeping its height, and
 * turns it to look at the target each frame.
 */
using UnityEngine;

public class FllowCamera : MonoBehaviour
{
	public GameObject focusObj;

	public int pHeight = 5;

	public int distanceZ = 10;

	public float followVX = 3f;

	public float followVZ = 3f;

	private Transform _transform;

	private Vector3 _position;

	private void Start()
	{
		// Translate defaults to local space, so this shifts along the camera's own y axis by the
		// gap to pHeight.
		base.transform.Translate(0f, pHeight - base.transform.position.y, 0f);
		_transform = base.transform;
	}

	private void Update()
	{
		if (focusObj != null)
		{
			float targetX = focusObj.transform.position.x;
			float targetZ = focusObj.transform.position.z - (float)distanceZ;
			float curX = _transform.position.x;
			float curZ = _transform.position.z;
			float diffX = targetX - curX;
			float diffZ = targetZ - curZ;
			// Step is sign times speed times deltaTime times the squared gap (never below 1),
			// halved, so the camera speeds up with distance. For example, a gap of 4, speed 3 and
			// dt 0.02 give 3*0.02*16/2 = 0.48.
			float stepX = (float)isBig(targetX, curX) * followVX * Time.deltaTime * Mathf.Pow(Mathf.Max(Mathf.Abs(diffX), 1f), 2f) / 2f;
			float stepZ = (float)isBig(targetZ, curZ) * followVZ * Time.deltaTime * Mathf.Pow(Mathf.Max(Mathf.Abs(diffZ), 1f), 2f) / 2f;
			curX = ((!(Mathf.Abs(diffX) <= stepX)) ? (curX + stepX) : targetX);
			curZ = ((!(Mathf.Abs(diffZ) <= stepZ)) ? (curZ + stepZ) : targetZ);
			_transform.position = new Vector3(curX, _transform.position.y, curZ);
			_transform.LookAt(focusObj.transform.position);
		}
	}

	/// <summary>
	/// Returns the sign of a minus b: 1, -1 or 0.
	/// </summary>
	private int isBig(float a, float b)
	{
		if (a == b)
		{
			return 0;
		}
		if (a > b)
		{
			return 1;
		}
		if (a < b)
		{
			return -1;
		}
		return 0;
	}
}
