/*
 * With isSetActive, hides the object at Start or reDo and reactivates it after delay seconds;
 * otherwise Update hides it once the delay has passed.
 */
using UnityEngine;

public class DelayActive : MonoBehaviour
{
	public float delay = 3f;

	public bool isSetActive = true;

	private float _end;

	private void Awake()
	{
	}

	private void DelayFunc()
	{
		base.gameObject.SetActive(true);
	}

	private void Start()
	{
		this.reDo();
	}

	[ContextMenu("reDo")]
	public void reDo()
	{
		if (this.isSetActive)
		{
			base.gameObject.SetActive(false);
			base.Invoke("DelayFunc", this.delay);
		}
		else
		{
			this._end = Time.time + this.delay;
		}
	}

	private void Update()
	{
		if (!this.isSetActive && Time.time >= this._end)
		{
			base.gameObject.SetActive(false);
		}
	}

	public void resetDelay(float delay)
	{
		this.delay = delay;
		// Update only uses this deadline when isSetActive is false.
		this._end = Time.time + delay;
		base.gameObject.SetActive(true);
	}
}
