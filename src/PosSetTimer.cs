/*
 * Steps a transform through local positions and optional rotations at the times in timeArr,
 * optionally replaying particle systems at each step, and restarts the sequence when loop is set.
 * Awake gathers the particle systems once, and Update advances at most one step per frame.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// 粒子系统移动器；
/// 将粒子系统移动到指定位置
/// </summary>
public class PosSetTimer : MonoBehaviour
{

	public Vector3[] posArr = new Vector3[0];
    public Vector3[] eulerArr = new Vector3[0];
    public float[] timeArr = new float[0];
    public bool loop;
    public bool playParticle;

	private Transform _mTransfom;
	private float _curTime = 0f;
    private ParticleSystem[] _subParticle;

    public int nextSetIdx = 0;

	void Awake ()
	{
		_mTransfom = transform;
        List<ParticleSystem> subPSList = new List<ParticleSystem>();
		if (GetComponent<ParticleSystem> () != null)
		{
            //特效本身是一个粒子系统
			_subParticle = new ParticleSystem[1];
            _subParticle[0] = GetComponent<ParticleSystem>();
		}
		else
		{
			// Only direct children are searched, and only when this object has no ParticleSystem
			// of its own.
			for (int i = 0; i < _mTransfom.childCount; ++i)
            {
                ParticleSystem psys = _mTransfom.GetChild(i).GetComponent<ParticleSystem>();
                if (psys != null)
                {
                    subPSList.Add(psys);
                }
            }
            _subParticle = subPSList.ToArray();
		}
	}

	void Update ()
	{
		_curTime += Time.deltaTime;
        // Time keeps accumulating even when no step remains; a negative or too-large nextSetIdx
        // stops all steps.
        if (nextSetIdx < 0 || nextSetIdx >= posArr.Length || nextSetIdx >= timeArr.Length)
        {
            return;
        }
        if (_curTime >= timeArr[nextSetIdx])
        {
            //移动到指定位置
			_mTransfom.localPosition = posArr[nextSetIdx];

            if (nextSetIdx >= 0 && nextSetIdx < eulerArr.Length)
            {
                _mTransfom.localEulerAngles = eulerArr[nextSetIdx];
            }
			//一次使用结束
			nextSetIdx++;

			//播放特效
			if (playParticle && _subParticle != null)
			{
				for (int i  = 0; i < _subParticle.Length; ++i)
				{
					if (_subParticle[i] != null)
					{
						_subParticle[i].Play();
					}
				}
			}

			//是否循环
			if (loop && nextSetIdx >= timeArr.Length)
			{
				// Looping restarts only when the index reaches timeArr.Length; for example timeArr
				// {0, 1} places posArr[0] at once, posArr[1] after 1 s, and then posArr[0] again
				// on the next frame.
				resetToPlay();
			}
		}
	}

	[ContextMenu("resetToPlay")]
	public void resetToPlay(){
		_curTime = 0f;
        nextSetIdx = 0;
	}

    
}
