/*
 * Destroys its GameObject destoryDelay seconds after Awake when destroyAwake is set, otherwise
 * after Start.
 */
using System;
using UnityEngine;

public class DetroyDelay : MonoBehaviour
{
	public bool destroyAwake;

	public float destoryDelay = 2f;

	private void Awake()
	{
		if (this.destroyAwake)
		{
			UnityEngine.Object.Destroy(base.gameObject, this.destoryDelay);
		}
	}

	private void Start()
	{
		if (!this.destroyAwake)
		{
			UnityEngine.Object.Destroy(base.gameObject, this.destoryDelay);
		}
	}

	private void destroySelf()
	{
		// Destroys the object without the configured delay.
		UnityEngine.Object.Destroy(base.gameObject);
	}
}
