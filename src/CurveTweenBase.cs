/*
 * Gives subclasses nowTime: the seconds since Start measured in _time-long cycles and shaped by
 * _wrapMode. Also holds DebugLineData, a serializable list of points.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CurveTweenBase : MonoBehaviour
{
    private float _saveTime;
    public float _time = 5;
    public WrapMode _wrapMode = WrapMode.PingPong;
    void Start()
    {
        _saveTime = Time.time;
    }
    protected float nowTime
    {
        get
        {
            float passTime = Time.time - _saveTime;
            float result = 0;
            // With _time 5 and 7 seconds passed, Once gives 1.4, Loop 0.4 and PingPong 0.6; modes
            // not listed return 0.
            switch (_wrapMode)
            {
                case WrapMode.Default:
                case WrapMode.Once:
                    result = passTime / _time;
                    break;
                case WrapMode.Loop:
                    result = passTime % _time / _time;
                    break;
                case WrapMode.PingPong:
                    result = Mathf.PingPong(passTime, _time) / _time;
                    break;
            }
            return result;
        }
    }
}
[Serializable]
public class DebugLineData
{
    public List<Vector3> point = new List<Vector3>();
}
