/*
 * Fires callback with paramInfo once, on the first frame Time.time passes doEndTime, then disarms
 * itself.
 */
using UnityEngine;

public class DelayDo : MonoBehaviour
{
	public delegate void dodelegate(object info);

	public object paramInfo;

	public dodelegate callback;

	/// <summary>
	/// Any value of zero or below means idle. Set it to a future Time.time to arm the callback.
	/// </summary>
	public float doEndTime = -1f;

	private void Update()
	{
		if (doEndTime > 0f && Time.time > doEndTime)
		{
			doEndTime = -1f;
			if (callback != null)
			{
				callback(paramInfo);
			}
		}
	}
}
