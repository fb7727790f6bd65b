/*
 * Scrolls this transform along x at xSpeed, with the sign set in Start to point from starX toward
 * endX. Once it is farther from starX than the two ends are apart, it jumps back to starX. Moves
 * of the linked scroll panel are added, scaled by scrollFacto, and the handler is removed on
 * destroy.
 */
using UnityEngine;

public class SpriteMove : MonoBehaviour
{

	public float xSpeed;
	public float endX;
	public float starX;
	public ScrollPanelEx scrollPanel;

	private Transform _transform;
	private float _xOffset;
	public float scrollFacto = 1;

	void Start ()
	{
		_transform = transform;
		xSpeed = Mathf.Abs (xSpeed);
		if (endX < starX) {
			xSpeed = -xSpeed;
		}
		_xOffset = endX - starX;
		_xOffset = Mathf.Abs (_xOffset);

		if (scrollPanel != null) {
			scrollPanel.moveCallBack += scrollMove;
		}
	}
	
	void Update ()
	{
		if (xSpeed == 0) {
			return;
		}
		Vector3 position = _transform.localPosition;
		position.x += xSpeed * Time.deltaTime;
		if (Mathf.Abs (position.x - starX) > _xOffset) {
			position.x = starX;
			_transform.localPosition = position;
		} else {
			_transform.localPosition = position;
		}
	}

	void scrollMove (Vector3 relative)
	{
		_transform.localPosition += relative * scrollFacto;
	}

	void OnDestroy ()
	{
		if (scrollPanel != null) {
			scrollPanel.moveCallBack -= scrollMove;
		}
	}
}
