/*
 * Plays back a path of timed position keyframes. addMoveData keeps the list sorted by time, and
 * setPlayTime turns a play time into a position by linear interpolation between the two keyframes
 * around it. Before the first keyframe or after the last one, the position is clamped to that
 * keyframe and isAvaliableTime becomes false. With removePassData set, each setPlayTime call drops
 * the keyframes the time has already passed, so a later call with an earlier time cannot reach the
 * dropped points.
 */
using UnityEngine;
using System;

/// <summary>
/// 控制一个moveTo的抽像物体
/// </summary>
[System.Serializable]
public class GameMoveLogicByTime : IScriptName
{
    [SerializeField]
    private float _curPlayTime;
    [SerializeField]
    private Vector3 _curPlayPos = Vector3.zero;
    public float curMiniDataTime;

    public float curMaxDataTime;
    public Vector3 curMaxDataPos = Vector3.zero;
    public float curMaxDataSpeed = 5f;

    /// <summary>
    /// Scratch references that setPlayTime overwrites before it reads them; their values carry
    /// nothing from one call to the next.
    /// </summary>
    MoveTimeData curtimeData;
    MoveTimeData preData;
    /// <summary>
    /// 检查动画之是否在范围内，用于更新显示模式
    /// </summary>
    [SerializeField]
    private bool _isAvaliableTime = true;
    [SerializeField]
    private string _scriptName = string.Empty;
    /// <summary>
    /// Keyframes in ascending mTime order, with no two times within 0.001 of each other;
    /// addMoveData keeps this order and setPlayTime's forward scan depends on it.
    /// </summary>
    [SerializeField]
    private System.Collections.Generic.List<MoveTimeData> _moveDataList = new System.Collections.Generic.List<MoveTimeData>();
    /// <summary>
    /// 超出时间的包信息，是否将其移除
    /// </summary>
    public bool removePassData = true;
    public string scriptName
    {
        get
        {
            return _scriptName;
        }
        set
        {
            _scriptName = value;
        }
    }

    public System.Collections.Generic.List<MoveTimeData> moveDataList
    {
        get { return _moveDataList; }
    }

    public float curPlayTime
    {
        get { return _curPlayTime; }
    }

    public Vector3 curPlayPos
    {
        get { return _curPlayPos; }
    }

    public bool isAvaliableTime
    {
        get { return _isAvaliableTime; }
    }

    /// <summary>
    /// Stores t and returns the position for it, updating curPlayPos and isAvaliableTime. It scans
    /// forward for the first keyframe at or after t, and it may remove passed keyframes afterwards.
    /// </summary>
    public Vector3 setPlayTime(float t)
    {
        _curPlayTime = t;
        // With no keyframes the position is left unchanged, which after an emptying removal is the
        // last keyframe's position.
        if (_moveDataList.Count <= 0)
        {
            _isAvaliableTime = false;
            return _curPlayPos;
        }
        // Index of the last keyframe to delete; -1 means nothing is removed.
        int maxIdx = -1;
        for (int i = 0; i < _moveDataList.Count; i++)
        {
            curtimeData = _moveDataList[i];
            if (t < curtimeData.mTime)
            {
                // t is earlier than the first keyframe, so the position clamps to it and no
                // keyframe has been passed.
                if (i <= 0)
                {
                    _curPlayPos = curtimeData.pos;
                    _isAvaliableTime = false;
                }
                else
                {
                    _isAvaliableTime = true;
                    preData = _moveDataList[i - 1];
                    // Example: keyframes at times 0, 1, 2, 3 and t = 2.5 stop at index 3, with the
                    // previous keyframe at time 2, so the rate is (2.5 - 2) / (3 - 2) = 0.5.
                    float lerpRate = (t - preData.mTime) / (curtimeData.mTime - preData.mTime);
                    _curPlayPos = Vector3.Lerp(preData.pos, curtimeData.pos, lerpRate);
                    // Keeps the previous keyframe as the segment start and deletes everything
                    // before it; in the example, indices 1 and 0 go, leaving times 2 and 3.
                    maxIdx = i - 2;
                }
                break;
            }
            else if (Math.Abs(t - curtimeData.mTime) < 0.001f)
            {
                // t hits this keyframe within 0.001, so every keyframe before it is deleted and it
                // becomes the first entry.
                maxIdx = i - 1;
                _isAvaliableTime = true;
                _curPlayPos = curtimeData.pos;
                break;
            }
            else if (i == _moveDataList.Count - 1)
            {
                // t is past the last keyframe. maxIdx is the last index, so removal empties the
                // list and later calls take the empty-list path.
                _isAvaliableTime = false;
                _curPlayPos = curtimeData.pos;
                maxIdx = i;
                break;
            }
        }

        if (removePassData && maxIdx >= 0)
        {
            // Removes from the highest index down so the lower indices still to be removed do not
            // shift.
            for (int i = maxIdx; i >= 0; i--)
            {
                //移除掉以前的运动数据
                _moveDataList.RemoveAt(i);
            }
        }
        return _curPlayPos;
    }

    /// <summary>
    /// Inserts a keyframe at its sorted place, replacing any keyframe whose time is within 0.001.
    /// Example: times 1 and 3 with time 2 added: index 1 matches nothing, index 0 has 2 &gt; 1, so
    /// it goes in at index 1, giving 1, 2, 3.
    /// </summary>
    public void addMoveData(Vector3 pos, float time)
    {
        MoveTimeData nData = new MoveTimeData(pos, time);
        if (_moveDataList.Count <= 0)
        {
            _moveDataList.Add(nData);
        }
        else
        {
            // Scans from the end because new keyframes usually come later than all existing ones
            // and are appended on the first step.
            for (int i = _moveDataList.Count - 1; i >= 0; i--)
            {
                if (time > _moveDataList[i].mTime)
                {
                    if (i == _moveDataList.Count - 1)
                    {
                        _moveDataList.Add(nData);
                    }
                    else
                    {
                        _moveDataList.Insert(i + 1, nData);
                    }
                    break;
                }
                else if (Math.Abs(time - _moveDataList[i].mTime) < 0.001f)
                {
                    // A near-equal time replaces the old entry, so no two keyframes share a time
                    // and setPlayTime never divides by a zero gap.
                    _moveDataList[i] = nData;
                    break;
                }
                else if (i == 0)
                {
                    // Every existing keyframe is later, so the new one goes first; the loop ends
                    // here because i is 0.
                    _moveDataList.Insert(0, nData);
                }
            }
        }
    }

    public void clearMoveData()
    {
        _moveDataList.Clear();
    }
    /// <summary>
    /// 时间点的运动数据
    /// </summary>
    [System.Serializable]
    public class MoveTimeData
    {
        public MoveTimeData(Vector3 pos, float mTime)
        {
            this.pos = pos;
            this.mTime = mTime;
        }

        /// <summary>
        /// 运动的时间点
        /// </summary>
        public float mTime;
        /// <summary>
        /// 需要移动到得位置
        /// </summary>
        public Vector3 pos = Vector3.zero;

    }
    public delegate Vector3 getPosDelegate();
}
