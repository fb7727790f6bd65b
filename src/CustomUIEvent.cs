/*
 * Turns presses into long-press callbacks. OnPress sets a deadline longDelay seconds ahead, Update
 * fires longPress with true once it passes (and again every intervalDelay seconds when
 * intervalTigger is set), and release fires longPress with false. Drag ends go to both the
 * per-object and the static handler.
 */
using UnityEngine;

public class CustomUIEvent : MonoBehaviour
{
	public delegate void LongPress(GameObject go, bool state, object p1);

	public static UIEventListener.VoidDelegate staticDragEnd;

	public bool intervalTigger = true;

	public float longDelay = 2f;

	public float intervalDelay = 0.5f;

	public CustomUIEvent.LongPress longPress;

	private float _beginLongPressTime;

	private bool _isPress;

	private bool _isLongPress;

	public UIEventListener.VoidDelegate onDragEnd;

	public object p1;

	private void Start()
	{
	}

	private void OnDragEnd()
	{
		if (this.onDragEnd != null)
		{
			this.onDragEnd(base.gameObject);
		}
		if (CustomUIEvent.staticDragEnd != null)
		{
			CustomUIEvent.staticDragEnd(base.gameObject);
		}
	}

	private void OnDisable()
	{
		// Clearing the flags stops Update from firing after a disable mid-press; no false callback
		// is sent here.
		this._isPress = false;
		this._isLongPress = false;
	}

	private void OnPress(bool isPressed)
	{
		this._isPress = isPressed;
		if (!isPressed)
		{
			// Release calls longPress with false even when the threshold was never reached.
			this.setLongState(false);
		}
		else
		{
			// With longDelay 2 and intervalDelay 0.5, a press at time 10 first fires at 12, then
			// repeats at 12.5, 13 and onward.
			this._beginLongPressTime = Time.time + this.longDelay;
		}
	}

	private void Update()
	{
		if (!this._isPress)
		{
			return;
		}
		if (!this._isLongPress)
		{
			if (Time.time >= this._beginLongPressTime)
			{
				this.setLongState(true);
				if (this.intervalTigger)
				{
					this._beginLongPressTime += this.intervalDelay;
				}
			}
		}
		else if (this.intervalTigger && Time.time >= this._beginLongPressTime)
		{
			this._beginLongPressTime += this.intervalDelay;
			if (this.longPress != null)
			{
				this.longPress(base.gameObject, true, this.p1);
			}
		}
	}

	private void setLongState(bool state)
	{
		this._isLongPress = state;
		if (this.longPress != null)
		{
			this.longPress(base.gameObject, state, this.p1);
		}
	}

	public static CustomUIEvent Get(GameObject go)
	{
		if (go.GetComponent<CustomUIEvent>() == null)
		{
			return go.AddComponent<CustomUIEvent>();
		}
		return go.GetComponent<CustomUIEvent>();
	}
}
