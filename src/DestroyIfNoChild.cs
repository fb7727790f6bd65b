/*
 * Destroys its own GameObject once it has no child transforms, checking every 30 frames.
 */
using UnityEngine;

public class DestroyIfNoChild : MonoBehaviour
{
	private Transform _transform;

	private int frame;

	private void Start()
	{
		_transform = base.transform;
	}

	private void Update()
	{
		frame++;
		// The first check runs on the 30th Update, so a freshly created empty object lives at
		// least that long.
		if (frame < 30)
		{
			return;
		}
		frame = 0;
		if (_transform.childCount <= 0)
		{
			Object.Destroy(base.gameObject);
		}
	}
}
