/*
 * A UIScrollView that passes each relative move to moveCallBack after the base move.
 */
using UnityEngine;

public class ScrollPanelEx : UIScrollView
{
	public delegate void MoveDelegate (Vector3 relative);

	public MoveDelegate moveCallBack;

	public override void MoveRelative (Vector3 relative)
	{
		base.MoveRelative (relative);
		if (moveCallBack != null) {
			moveCallBack (relative);
		}
	}
}
