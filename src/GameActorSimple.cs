/*
 * Base MonoBehaviour for actors that caches its transform and game object, accumulates lifetime,
 * and records position, displacement and speed each tick. It also stores debug gizmo lines and
 * holds static helpers for distances, random ranges, grid snapping and stat modifiers. initData
 * must run before tick, because tickPos reads the transform cached there. Gizmo lines added with a
 * negative index are dropped at the next tick, while indexed ones persist until replaced.
 */
using UnityEngine;
using System.Collections.Generic;

/**
 * 最简化的GameActor类
 * */
public class GameActorSimple : MonoBehaviour {
	[SerializeField]
	protected float _liveTime; //存活的时间

	/// <summary>
	/// Set from Time.time in initData.
	/// </summary>
	protected float _initTime; //创建时间
	protected Transform _mTransform; //transform的缓存
	protected GameObject _mGameObject; //gameobject的缓存
	[SerializeField]
	protected float _curWorldSpeed; //当前速度

	[SerializeField]
	protected int _id;//对应的配置ID
	/// <summary>
	/// Gates both recording lines in addGizmosLinePos and drawing them in OnDrawGizmos; the
	/// temporary list is only cleared while this is true.
	/// </summary>
	public bool drawGizmos;// 是否统一绘制Gizmos,里面相关内容如果为false则不会被统一绘制
    [SerializeField]
    protected bool _isRunning = true; //是否在运行中

	//辅助绘制内容#begin
	protected class GizmosInfos
	{
		public Vector3 pos1;
		public Vector3 pos2;
		public Color color;

		public GizmosInfos(Vector3 p1,Vector3 p2,Color tColor)
		{
			pos1=p1;
			pos2=p2;
			color=tColor;
		}
	}
	/// <summary>
	/// Seeded in initData; tickPos measures displacement and speed from this position.
	/// </summary>
	[SerializeField]
	protected Vector3 _lastWorldPos=Vector3.zero;//上一个位置
	/// <summary>
	/// Raw displacement, not normalized, so its magnitude is the distance from _lastWorldPos.
	/// </summary>
	protected Vector3 _curWorldMoveDirect=Vector3.one;//当前的移动方向
	protected Vector3 _curWorldPos=Vector3.zero;//当前的位置
	/// <summary>
	/// Temporary lines, emptied at the start of each tick.
	/// </summary>
	protected List<GizmosInfos> _clearGizmosList=new List<GizmosInfos>();
	/// <summary>
	/// Persistent lines keyed by idx; reusing a key replaces that line.
	/// </summary>
	protected Dictionary<int,GizmosInfos> _notClearGizmosDic=new Dictionary<int, GizmosInfos>();
	//辅助绘制内容#end



	public float initTime {
		get {
			return _initTime;
		}
	}

	public bool isRunning {
		get {
			return _isRunning;
		}
	}

	/// <summary>
	/// Lazily caches transform, so it also works before initData has run.
	/// </summary>
	public Transform cachTransform {
		get {
			if (_mTransform == null) {
				_mTransform = transform;
			}
			return _mTransform;
		}
	}

	public GameObject cachGameObject {
		get {
			if (_mGameObject == null) {
				_mGameObject=gameObject;
			}
			return _mGameObject;
		}
	}

	public Vector3 lastWorldPos {
		get {
			return _lastWorldPos;
		}
	}

	public Vector3 curWorldMoveDirect {
		get {
			return _curWorldMoveDirect;
		}
	}

	public Vector3 curWorldPos {
		get {
			return _curWorldPos;
		}
	}

	/// <summary>
	/// 获取和设置模版ID
	/// </summary>
	/// <value>The I.</value>
	public int id {
		get {
			return _id;
		}

		set {
			_id = value;
		}
	}

	/// <summary>
	/// 每帧调用此方法,一般从GameActorManager集中调起,如果不是从GameActorManager里创建的Actor,需要自己调起此方法
	/// </summary>
	public virtual void tick ()
	{
		_liveTime += Time.deltaTime;
		// Clearing at the start of tick keeps lines added during a tick visible until the next
		// tick.
		if (drawGizmos==true) { //绘制节点
			_clearGizmosList.Clear ();
		}
		tickPos ();

	}

	private void tickPos ()
	{
		// Reads _mTransform directly, so it throws if neither initData nor cachTransform has set
		// it.
		_curWorldPos = _mTransform.position;
		_curWorldMoveDirect=(_mTransform.position-_lastWorldPos);
		// Example: 0.5 units from _lastWorldPos with deltaTime 0.02 gives 25 units per second.
		_curWorldSpeed = Vector3.Distance (_mTransform.position, _lastWorldPos) / Time.deltaTime;
	}

	/// <summary>
	/// 恢复工作
	/// </summary>
	public virtual void resume ()
	{
        _isRunning = true;
	}

	/// <summary>
	/// 暂停工作
	/// </summary>
	public virtual void pause ()
	{
        _isRunning = false;
	}

	/// <summary>
	/// 初始化数据
	/// </summary>
	protected virtual void initData ()
	{
		_mTransform = transform;
		_mGameObject = gameObject;
		_curWorldPos = _mTransform.position;
		_lastWorldPos = _mTransform.position;
		_initTime = Time.time;

	}
		
	protected virtual void OnDestroy()
	{
		
	}

	protected virtual void OnDisable()
	{
		
	}

	protected virtual void OnEnable()
	{
		
	}


	private void OnDrawGizmos()
	{
		if (drawGizmos == false) {
			return;
		}
		Gizmos.color = Color.white;
		int i = 0;
		for (i = 0; i < _clearGizmosList.Count; i++) {
			Gizmos.color = _clearGizmosList[i].color;
			Gizmos.DrawLine(_clearGizmosList[i].pos1 , _clearGizmosList[i].pos2 );
		}
		foreach(KeyValuePair<int,GizmosInfos> item in _notClearGizmosDic){
			Gizmos.color=item.Value.color;
			Gizmos.DrawLine(item.Value.pos1,item.Value.pos2);
		}
	}

	/// <summary>
	/// 添加一个需要辅助绘制的线,这条线会临时的绘制，如果需要一直绘制(覆盖)则传入一个idx
	/// </summary>
	/// <param name="p1">P1.</param>
	/// <param name="p2">P2.</param>
	/// <param name="color">Color.</param>
	/// <param name="idx">Index.</param>
	protected void addGizmosLinePos(Vector3 p1,Vector3 p2,Color color,int idx)
	{
		if (drawGizmos==false) {
			return;
		}
		// Example: idx -1 adds a line for one tick, while idx 3 used twice keeps only the second
		// line.
		if (idx < 0) {
			_clearGizmosList.Add (new GizmosInfos (p1, p2, color));
		} else {
			_notClearGizmosDic [idx] = new GizmosInfos (p1, p2, color);
		}
	}

	/// <summary>
	/// 获取pos和angle指向方向距离forward距离的点的坐标
	/// </summary>
	/// <returns>The forward position.</returns>
	/// <param name="pos">Position.</param>
	/// <param name="angle">Angle.</param>
	/// <param name="forward">Forward.</param>
	protected Vector3 getPosForwardPos(Vector3 pos,float angle,float forward)
	{
		// Reuses a shared scratch transform: it yaws by angle around Y, then Translate in local
		// space moves along the rotated forward. From the origin, angle 90 with forward 2 gives
		// roughly (2, 0, 0).
		TransformUtil.tmpTF.position = pos;
		TransformUtil.tmpTF.eulerAngles = new Vector3 (0, angle, 0);
		TransformUtil.tmpTF.Translate (0, 0, forward);
		return TransformUtil.tmpTF.position;
		
	}

	public const float FloatDiff=0.001f;

	public static float calPosDistance(Vector3 p1,Vector3 p2)
	{
		return Vector3.Distance (p1,p2);
	}

	public static float calPosDistanceXZ(Vector3 p1,Vector3 p2)
	{
		// Ignores height by measuring only on the X-Z plane.
		return Vector2.Distance(new Vector2(p1.x,p1.z),new Vector2(p2.x,p2.z));
	}


	/// <summary>
	/// 获取两个数中间的一个随机数,包含左右区间
	/// </summary>
	/// <returns>The random int.</returns>
	/// <param name="min">Minimum.</param>
	/// <param name="max">Max.</param>
	public static int getRandomInt(int min ,int max){
		// Unity's integer Range excludes max, so adding 1 makes it inclusive: (1, 3) yields 1, 2
		// or 3.
		return UnityEngine.Random.Range (min, max + 1);
	}

	/// <summary>
	/// 获取两个数中间的一个随机数，包含左右区间
	/// </summary>
	/// <returns>The random int.</returns>
	/// <param name="min">Minimum.</param>
	/// <param name="max">Max.</param>
	public static float getRandomFloat(float min ,float max){
		return UnityEngine.Random.Range (min, max);
	}

	/// <summary>
	/// 计算位置的权威网格坐标
	/// </summary>
	/// <returns>The mesh position.</returns>
	/// <param name="pos">Position.</param>
	public static Vector3 calMeshPos(Vector3 pos){
		return TransformUtil.getNearMeshPos (pos);
	}

	/// <summary>
	/// 计算数值
	/// </summary>
	/// <param name="BaseVal">当前的基础数值</param>
	/// <param name="CalType">计算的类型 1,直接替换 2,直接增加,3百分比增加</param>
	/// <param name="Val">计算值</param>
	public static void calV(ref int BaseVal,int CalType ,float Val)
	{
		// An unrecognized CalType leaves BaseVal unchanged. Example for type 3: base 200 with Val
		// 10 gives 110 * 200 * 0.01 = 220, and the int cast truncates any fraction.
		switch (CalType) {
		case 1:
			BaseVal = (int)Val;
			break;
		case 2:
			// The cast truncates toward zero: 5 + 2.7 becomes 7.
			BaseVal = (int)(BaseVal + Val);
			break;
		case 3:
			BaseVal = (int)(((100+Val)*BaseVal)*0.01f);
			break;
		}
	}

	/// <summary>
	/// 计算数值
	/// </summary>
	/// <param name="BaseVal">当前的基础数值</param>
	/// <param name="CalType">计算的类型 1,直接替换 2,直接增加,3百分比增加</param>
	/// <param name="Val">计算值</param>
	public static void calV(ref float BaseVal,int CalType ,float Val)
	{
		switch (CalType) {
		case 1:
			BaseVal = Val;
			break;
		case 2:
			BaseVal = BaseVal + Val;
			break;
		case 3:
			// Val is a percentage: base 8 with Val -25 gives 6.
			BaseVal = ((100+Val)*BaseVal)*0.01f;
			break;
		}
	}

	public static bool overMax(int baseVal,int sumVal,int calType,float val) 
	{
		// An unrecognized calType reports over.
		bool over = true;
		switch (calType) {
		case 1:
			// Type 1 compares the base itself with val, not the change.
			if (baseVal <= val) {
				over = false;
			}	
			break;
		case 2:
			// Example: base 100, sum 130 and val 30 give a change of 30, which is not over.
			if (sumVal - baseVal <= val) {
				over = false;
			}
			break;
		case 3:
			// Measures the gain over baseVal in percent: base 100 and sum 150 give 50, compared
			// with val. baseVal of 0 divides by zero.
			if((int)(((sumVal - baseVal) / (float)(baseVal)) *100) <= val ) {
				over = false;
			}
			break;		
		}

		return over;
	}

}
