/*
 * Shows a frame-rate and platform readout in the top-right corner, averaging frames over windows
 * of at least checkTime seconds of real time.
 */
using UnityEngine;

public class GameStateShow : MonoBehaviour
{
	/// <summary>
	/// Despite its name, this counts frames in the current window.
	/// </summary>
	private float _fps;

	private float _lastCheckTime;

	private float _curFrame;

	public float checkTime = 1f;

	private void Start()
	{
		_lastCheckTime = Time.realtimeSinceStartup;
	}

	private void Update()
	{
		_fps += 1f;
		if (Time.realtimeSinceStartup - _lastCheckTime >= checkTime)
		{
			// Divides by the real elapsed time, not checkTime. For example, 62 frames over 1.03 s
			// gives 60.2, displayed as "60".
			_curFrame = _fps / (Time.realtimeSinceStartup - _lastCheckTime);
			_lastCheckTime = Time.realtimeSinceStartup;
			_fps = 0f;
		}
	}

	private void OnGUI()
	{
		GUI.color = Color.white;
		float left = Screen.width - 100;
		GUI.Box(new Rect(left, 0f, 100f, 50f), string.Empty);
		GUI.Label(new Rect(left, 0f, 150f, 20f), string.Format("FPS:{0:f0}", _curFrame));
		GUI.Label(new Rect(left, 20f, 150f, 20f), string.Format("Platfom:{0}", Application.platform));
	}
}
