/*
 * Interpolates a position between from and to on each tween update, optionally offset by the
 * position captured at Start, and can hold chosen axes at the transform's current coordinates.
 */
using UnityEngine;

public class CustomTweenPos : TweenPosition, IScriptName
{
	public bool worldSpaceT;

	public bool isOffsetChange;

	[SerializeField]
	protected string _scriptName = string.Empty;

	public bool updateX = true;

	public bool updateY = true;

	public bool updateZ = true;

	public Vector3 beginPos = Vector3.zero;

	public string scriptName
	{
		get
		{
			return this._scriptName;
		}
		set
		{
			this._scriptName = value;
		}
	}

	protected override void Start()
	{
		this.beginPos = ((!this.worldSpaceT) ? base.cachedTransform.localPosition : base.cachedTransform.position);
	}

	protected override void OnUpdate(float factor, bool isFinished)
	{
		// Linear blend: from (0,0,0), to (10,0,0) and factor 0.25 give (2.5,0,0), and with
		// isOffsetChange and beginPos (1,2,0) the result is (3.5,2,0).
		Vector3 b = this.from * (1f - factor) + this.to * factor;
		if (this.isOffsetChange)
		{
			b += this.beginPos;
		}
		// A disabled axis copies the transform's current coordinate in the space worldSpaceT
		// selects, so that axis stays put.
		if (!this.updateX)
		{
			b.x = ((!this.worldSpaceT) ? base.cachedTransform.localPosition.x : base.cachedTransform.position.x);
		}
		if (!this.updateY)
		{
			b.y = ((!this.worldSpaceT) ? base.cachedTransform.localPosition.y : base.cachedTransform.position.y);
		}
		if (!this.updateZ)
		{
			b.z = ((!this.worldSpaceT) ? base.cachedTransform.localPosition.z : base.cachedTransform.position.z);
		}
		this.value = b;
	}
}
