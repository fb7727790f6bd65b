/*
 * Drives the client-side look of one bullet. init caches the transform and game object and creates
 * a time-driven move logic. initeffect builds the effect once and wraps its particles, tweens and
 * optional line child. setPosByTime then moves the bullet to wherever the move logic says it is at
 * a given time, and Shoot restarts the visuals. init must run before initeffect and setPosByTime,
 * because both use the cached transform and the move logic.
 */
using UnityEngine;

public class ActorBulletAction : MonoBehaviour {

	public int bulletID;
	/// 子弹飞行的谁放出来的.
	public int teamid;
	
	/// 历史残留原因，子弹在客户端的表现时间是两个
	/// 第一个是cannonConfig的bulletTime，指的是子弹一直存在的时间
	/// 另一个是爆炸特效表现的时间，dieEndTimeClient用的就是爆炸特效的时间
	/// 所以后面断了，表现时间是红色的表现时间
	/// 看到 bulletOver的数值了么，等后面服务器发过来更准确，但是子弹的表现时间不一定只显示爆炸的时间
	/// 显示爆炸的时间是从dieEndTime 开始显示，以后继续优化.
	public float dieEndTime = -1f;
	public float dieEndTimeClient = -1f;

	public CacheParticle _particle;
	public float beginTime;
	UnityEngine.Transform _mtransform;			//transform
	public UnityEngine.Transform mtransform{
		get{ return _mtransform;}
	}
	UnityEngine.GameObject _mGameobject;		//gameObject
	public UnityEngine.GameObject mGameobject {
		get { return _mGameobject; }
	}
	//击中effect.
	public GameObject _hitEffect;
	public GameObject _hitEffect1;
	public Vector3 lineObjScale = Vector3.one;
	public string poolKey = string.Empty;
	public UITweener[] _tweens;
	
	/// <summary>
	/// 子弹移动逻辑
	/// </summary>
	public GameMoveLogicByTime moveLogic;
	//构造节点
	public void init(){
		_mtransform = this.transform;
		_mGameobject = this.gameObject;
		moveLogic = new GameMoveLogicByTime();
		moveLogic.scriptName = gameObject.name;
	}
	
	private GameObject _effectObj;
	public CannonConfig cannonConfig;

	public Transform _lineObj;
	private Animator _lineAnimator;
	//创建时加载effect.
	public void initeffect(GameObject prefab){
		if(_effectObj == null){
			// Only the first call instantiates anything; later calls keep the existing effect even
			// if a different prefab is passed.
			_effectObj = Object.Instantiate(prefab,
				_mtransform.position,_mtransform.rotation) as GameObject;
			_effectObj.transform.parent = _mtransform;
			// Local position, rotation and scale are reset so the effect sits exactly on the
			// bullet, whatever transform the prefab was saved with.
			_effectObj.transform.localEulerAngles = Vector3.zero;
			_effectObj.transform.localPosition = Vector3.zero;
			_effectObj.transform.localScale = Vector3.one;
			_effectObj.SetActive(true);
			_particle = new CacheParticle(_effectObj.transform);
			_lineObj = TransformUtil.FindChild(_effectObj.transform, "lineObj", true);
			if(_lineObj != null){
				_lineAnimator = TransformUtil.getComponentInChildAndSelfRevert<Animator>(_lineObj);
			}
			updateLineScale();

            _tweens = _effectObj.GetComponents<UITweener>();
		}
	}

	public void updateLineScale(){
		if(_lineObj != null){
			// The scale goes on lineObj's parent, not on lineObj itself; this does nothing until
			// initeffect has found a lineObj.
			_lineObj.transform.parent.localScale = lineObjScale;
		}
	}
	
	//时间刷新 
	public void setPosByTime(float time){
		
		moveLogic.setPlayTime(time);
		
		// When the time is not accepted, the bullet stays at its last position.
		if(moveLogic.isAvaliableTime){
			_mtransform.position = moveLogic.curPlayPos;
		}
	}
	public void Shoot(){
		if( _tweens != null ) {
			for (int i = 0; i < _tweens.Length; i++) {
				_tweens[i].resetToPlay();
			}
		}
		if(_particle!=null){
			_particle.play(true);
		}
	}

	public void playerHurtEffect(Vector3 pos, BulletHitType hitType){
		GameObject hPre = null;
		// Tank hits prefer _hitEffect1 and fall back to _hitEffect; if both are null, nothing is
		// spawned.
		if(hitType == BulletHitType.Tank && _hitEffect1 != null){
			hPre = _hitEffect1;
		}
		if(hPre == null && _hitEffect != null)
		{
			hPre = _hitEffect;
		}
		if(hPre != null)
		{
			CacheParticle hPart = getHurtEffectInPool(hPre);
			hPart.mTransform.position = pos;
			hPart.play (true);
			// The pooled effect is handed back for recycling one second after it starts playing.
			PoolObjManager.recyleObjDelay(hPart, 1f);
		}
	}
	CacheParticle getHurtEffectInPool ( GameObject hPre ){
		CacheParticle hFlyPart = PoolObjManager.getGameObj<CacheParticle>(hPre, null, null);
		hFlyPart.mTransform.parent = PoolObjManager.getPoolObjParent ("poolparent_bulletHurt");
		return hFlyPart;
	}
}
