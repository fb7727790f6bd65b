/*
 * Persistent singleton that starts particle systems a set number of frames later. addPlayDelay
 * queues a system with a frame counter, and Update counts every entry down, plays it at zero and
 * drops it. Update also drops systems destroyed while waiting.
 */
using UnityEngine;
using System.Collections.Generic;

public class ParticlePlayDelayUtil : MonoBehaviour {
    //单例
    private static ParticlePlayDelayUtil _instance = null;

    public static ParticlePlayDelayUtil instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject go = new GameObject("instance_" + typeof(ParticlePlayDelayUtil));
                _instance = go.AddComponent<ParticlePlayDelayUtil>();

                DontDestroyOnLoad(_instance.gameObject);
            }

            return _instance;
        }
    }

    //class PCountData
    private class PCountData
    {
        public ParticleSystem ps;
        public int fCount;
    }
    List<PCountData> _delayDatas = new List<PCountData>();

    // Update is called once per frame
	void Update () {
        int i = 0;
        // The index advances only when nothing was removed, so the entry shifted into slot i is
        // not skipped.
        while(i<_delayDatas.Count)
        {
            bool rm = false;
            if(_delayDatas[i].ps==null)
            {
                rm = true;
            }
            else
            {
                _delayDatas[i].fCount--;
                if(_delayDatas[i].fCount==0)
                {
                    _delayDatas[i].ps.Play();
                    rm = true;
                }
            }

            if(rm)
            {
                _delayDatas.RemoveAt(i);
            }
            else
            {
                i++;
            }
        }
	}

    public void addPlayDelay(ParticleSystem ps,int delayFrame)
    {
        if(ps!=null)
        {
            PCountData pdata = new PCountData();
            pdata.ps = ps;
            // Stored as delayFrame + 1 and decremented before the test, so a delay of 0 plays on
            // the first Update that sees it and 2 on the third.
            pdata.fCount =delayFrame+1;

            _delayDatas.Add(pdata);
        }
    }
}
