/*
 * Replays a particle system at each time listed in playTimes, measured from the last reset. It
 * triggers at most one entry per frame and stops checking once the most recent trigger time
 * reaches the last entry.
 */
using UnityEngine;

public class ParticalPlayTimer : MonoBehaviour
{

	public ParticleSystem particalSystem;
	public float[] playTimes = new float[0];
    public bool enbleReset;

	private float _lastPTime = -1f;
    private float _curTime = 0f;

	void Start ()
	{
		reset ();
	}

	void OnEnable ()
	{
        if (enbleReset)
        {
            reset();
        }
	}

	void reset ()
	{
		if (particalSystem == null)
		{
			particalSystem = gameObject.GetComponent<ParticleSystem> ();
		}
		_curTime = 0f;
		_lastPTime = -1f;
	}

	void Update ()
	{
		if (particalSystem == null)
		{
			return;
		}

		int playTimeLen = playTimes.Length;
		if (playTimeLen <= 0)
		{
			return;
		}

		//!!!when _lastPtime == playTimes[playTimeLen - 1] exit
		//used to end update
		if (_lastPTime >= playTimes[playTimeLen - 1])
		{
			return;
		}
		_curTime += Time.deltaTime;
		for (int i = 0; i < playTimeLen ; ++i)
		{
			// The comparisons are strict, so an entry fires on the first frame whose accumulated
			// time passes it; for example {0.5, 1.2} plays near 0.5 s and 1.2 s and then halts.
			if ((_lastPTime < playTimes[i]) && (_curTime > playTimes [i]))
			{
				particalSystem.Play ();
				_lastPTime = playTimes [i];
				break;
			}
		}
	}

}
