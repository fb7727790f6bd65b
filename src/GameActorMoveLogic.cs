/*
 * Moves an assigned Transform along a queue of waypoints at a fixed speed, advanced by calling
 * updateLogic once per frame. setPath replaces the queue and raises the moving flag. updateLogic
 * consumes reached points from the front of the queue, carries leftover distance into the next
 * segment, and clears the flag once the queue is empty. stopAndClearPath empties the queue
 * directly. Motion happens only while both enable flags are true.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

/**
 * GameActor移动逻辑
 * 此类可以用于控制矩阵移动的
 * 
 */
[Serializable]
public class GameActorMoveLogic
{
	[SerializeField]
	private Transform _moveTarget;

	[SerializeField]
	private bool _isMoving;

	[SerializeField]
	private float _moveSpeed;

	[SerializeField]
	private List<Vector3> _pathPoints = new List<Vector3>();

	[SerializeField]
	private bool _isRunning = true;  //运行的时候矩阵才有效

	[SerializeField]
	private bool _isEnable = true; //整个逻辑是不是有效


	/// <summary>
	/// 获取和设置移动的目标
	/// </summary>
	/// <value>The move target.</value>
	public Transform moveTarget {
		get {
			return _moveTarget;
		}

		set {
			_moveTarget = value;
		}
	}

	/// <summary>
	/// 是否在移动
	/// </summary>
	/// <value><c>true</c> if is move; otherwise, <c>false</c>.</value>
	public bool isMoving {
		get {
			return _isMoving;
		}
	}

	/// <summary>
	/// 获取和设置移动速度
	/// </summary>
	/// <value>The move speed.</value>
	public float moveSpeed {
		get {
			return _moveSpeed;
		}

		set {
			_moveSpeed = value;
		}
	}

	public bool isRunning {
		get {
			return _isRunning;
		}

		set {
			_isRunning = value;
		}
	}

	public bool isEnable {
		get {
			return _isEnable;
		}

		set {
			_isEnable = value;
		}
	}

	/// <summary>
	/// 每帧更新逻辑,此方法更新逻辑的实际移动
	/// </summary>
	public void updateLogic ()
	{
		if (_isEnable == false) {
			return;
		}
		if (_isRunning == false) { //这个矩阵是无效果的话,不更新
			return;
		}
		// An empty path does nothing; otherwise _moveTarget must already be assigned, since its
		// position is read and written.
		if (_pathPoints.Count > 0) {
			Vector3 pos = _pathPoints [0];
			float disOfPath = Vector3.Distance (pos, _moveTarget.position);
			float moveDisOfThisFrame = _moveSpeed * Time.deltaTime;
			// Example: speed 10 and deltaTime 0.1 give a budget of 1; if the first point is 0.4
			// away, the target snaps to it, drops it and keeps 0.6 for the next segment. The loop
			// keeps the last point for the step below.
			while (_pathPoints.Count > 1 && moveDisOfThisFrame > disOfPath) { //如果大于下一段和终点的距离
				_moveTarget.position = pos;
				_pathPoints.RemoveAt (0);
				moveDisOfThisFrame -= disOfPath;
				if (_pathPoints.Count > 0) {
					pos = _pathPoints [0];
					disOfPath = Vector3.Distance (pos, _moveTarget.position);
				} else {
					moveDisOfThisFrame = 0;
					_isMoving = false;
					break;
				}

			}
			if (moveDisOfThisFrame > 0) {
				// A leftover budget that reaches the current point snaps onto it exactly and
				// removes it; a shorter budget uses MoveTowards, which cannot overshoot.
				if (moveDisOfThisFrame >= disOfPath) {
					_moveTarget.position = pos;
					_pathPoints.RemoveAt (0);
				} else {
					_moveTarget.position = Vector3.MoveTowards (_moveTarget.position, pos, moveDisOfThisFrame);
				}
			}
			if (_pathPoints.Count <= 0) {
				_isMoving = false;
			}
		}
	}

	/// <summary>
	/// Returns the live list, so changes made by the caller alter the path being followed.
	/// </summary>
	public List<Vector3> getCurPath ()
	{
		return _pathPoints;
	}

	/// <summary>
	/// 向路径添加点
	/// </summary>
	/// <param name="paths">Paths.</param>
	public void setPath (IList<Vector3> paths)
	{
		// Replaces the whole queue rather than appending to it; an empty list leaves the logic not
		// moving.
		_pathPoints.Clear ();
		_pathPoints.AddRange (paths);
		_isMoving = (_pathPoints.Count > 0);
	}

	public void setPath (Vector3 pos)
	{
		_pathPoints.Clear ();
		_pathPoints.Add (pos);
		_isMoving = (_pathPoints.Count > 0);
	}

	/// <summary>
	/// 停止并且情况当前的路径
	/// </summary>
	public void stopAndClearPath ()
	{
		_pathPoints.Clear ();
		_isMoving = false;
	}
}
