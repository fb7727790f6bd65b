/*
 * Shows floating combat text over the 3D scene: damage or message strings, buff icons and a combo
 * counter, all placed under the numObj container. Awake finds the child templates and hides them.
 * playStr and playBuff project a world position through the dungeon world camera and drop anything
 * outside the screen. They then place and animate an object taken from a pool: buff icons come
 * from a fixed 30-slot array filled on demand, and text labels come from PoolObjManager with the
 * normalMes template. clearNum wipes everything under numObj and resets the combo count.
 */
using System;
using UnityEngine;


public class FightNumManager : MonoBehaviour{
    private ComboUI combo; //连击数
	private GameObject _numObj;
	private GameObject _skillUI;
	private GameObject _buffMes;
    private UILabel _normalMes;
    public GameObject skillUI{
        get{ return _skillUI; }
    }

	/// <summary>
	/// Buff icon pool. A slot is free when it is null or holds an inactive object, so when all 30
	/// are active playBuff shows nothing.
	/// </summary>
	private GameObject[] _buffMesPool = new GameObject[30];
    private bool _needDisablePrefab;
    /// <summary>
    /// Vertical rise of a float tween, re-read from each tween's own from/to before they are
    /// overwritten.
    /// </summary>
    private float _tweenOffsetY=30f;

    [System.Serializable]
    public enum Type{
        EnemyHit,    //怪物伤害
        ActorHit,    //玩家角色伤害 红色
        ActorHit2,   //玩家角色伤害 绿色
        EnemyCritHit,//怪物暴击
        ActorCritHit,//暴击

        ActorHpAdd,  //玩家加血
        ActorMpAdd,  //玩家加蓝

        NormalMes,   //平时
		energyMes,	//能量值提示
    }

	private void Awake () {
		combo = transform.Find("combo").gameObject.AddComponent<ComboUI>();
		_numObj = transform.Find("numObj").gameObject;
		_skillUI = transform.Find("skill").gameObject;
		_buffMes = transform.Find("buffMes").gameObject;
        _normalMes = transform.Find("normalMes").GetComponent<UILabel>();
		_buffMes.SetActive(false);
        _normalMes.gameObject.SetActive(false);
        // playStr reads FightFloaNum from each pooled text object and gives up on any object
        // without it.
        _normalMes.gameObject.AddComponent<FightFloaNum>();
	}

    void Start(){
		TransformUtil.destroyAllChild(_numObj.transform);
	}

    public void clearNum()
    {
        TransformUtil.destroyAllChild(_numObj.transform);
        combo.hitNum = 0;
    }

    private void OnDisable()
    {
        for (int i = 0; i < _buffMesPool.Length; i++)
        {
            if (_buffMesPool[i] != null)
            {
                GameObject.Destroy(_buffMesPool[i]);
            }
        }
        
    }

    public void addHit()
    {
        if (!GameSetting.instance.effect_comboNum)
        {
            return;
        }
        combo.addHit();
    }

    public void playBuff(string str,Vector3 worldPos)
    {
        Vector2 screenPos = DungeonSceneMan.instance.worldCamera.WorldToScreenPoint(worldPos);
        // The bottom bound allows 80 pixels below the screen edge: a point at y = -50 is still
        // shown, while y = -90 is skipped.
        if (screenPos.x < 0 || screenPos.y < -80 || screenPos.x > Screen.width || screenPos.y > Screen.height)
        {
            return;
        }
        GameObject obj = getObjInPool();
        if (obj == null)
        {
            return;
        }
        var sp = obj.GetComponent<UISprite>();
        if (sp)
        {
            sp.spriteName = str;
        }
        obj.SetActive(true);

        var pos = NGUIMath.ScreenToParentPixels(screenPos, _numObj.transform);

        obj.transform.position = pos;
        var tws = obj.GetComponents<UITweener>();
        for (int i = 0; i < tws.Length; i++)
        {
            if (tws[i] is TweenPosition)
            {
                var twp = tws[i] as TweenPosition;
                if (twp != null)
                {
                    // Keeps the tween's original rise. For example, from y 0 to y 30 gives 30, so
                    // a start of (100, 200) ends at (100, 230), and later calls read the same 30
                    // back.
                    _tweenOffsetY = twp.to.y - twp.from.y;
                    twp.from = pos;
                    twp.to = new Vector3(pos.x, pos.y + _tweenOffsetY, 0);
                }              
            }
            tws[i].resetToPlay();
        }
    }

    private GameObject getObjInPool()
    {
        int length = _buffMesPool.Length;
    	// Reuses the first inactive object; failing that, it fills the highest-index empty slot,
    	// because tIndex is overwritten on every null slot seen.
    	int tIndex = -1;
    	for (int i = 0; i < length; i++)
    	{
    		if (_buffMesPool[i] != null && !_buffMesPool[i].activeSelf)
    		{
    			return _buffMesPool[i];
    		}
    		if (_buffMesPool[i] == null)
    		{
				tIndex = i;
    		}
    	}
    	if (tIndex >= 0)
    	{
            var obj = NGUITools.AddChild(_numObj, _buffMes);
			_buffMesPool[tIndex] = obj;
            var tw = obj.GetComponent<TweenPosition>();
            if (tw != null)
            {
                // tnFinish deactivates the icon when its move ends, which makes the slot reusable.
                tw.AddOnFinished(tnFinish);
            }
			return obj;
    	}
    	return null;

    }

    void tnFinish()
    {
        if (UITweener.current)
        {
            UITweener.current.gameObject.SetActive(false);
        }
    }

    public void playStr(string str, Vector3 worldPos, Type type)
    {
        if (!GameSetting.instance.effect_hurtFloat)
        {
            return;
        }
        // Unlike playBuff, nothing is shown while the world camera is missing.
        if(DungeonSceneMan.instance.worldCamera != null)
        {
            Vector2 screenPos = DungeonSceneMan.instance.worldCamera.WorldToScreenPoint(worldPos);
            if (screenPos.x <0 || screenPos.y < -80 || screenPos.x >Screen.width|| screenPos.y > Screen.height)
            {
                return;
            }
            GameObject obj = PoolObjManager.getGameObj(_normalMes.gameObject, _numObj, "pre_ui_fight_num_man_normalMes");
            if (obj == null)
            {
                MyLog.LogWarning("can find num obj ,type:" + type);
                return;
            }

            NGUITools.SetActive(obj, true);

            FightFloaNum floatNum = obj.GetComponent<FightFloaNum>();
            if(floatNum == null)
            {
                return;
            }

            if(floatNum.mes != null)
            {
                floatNum.mes.text = str;
            }

            floatNum.destroyAfterEnd = true;


            Vector3 pos = NGUIMath.ScreenToParentPixels(screenPos, _numObj.transform);
            obj.transform.position = pos;

            var twp = floatNum.posTween;
            if (twp != null)
            {
                _tweenOffsetY = twp.to.y - twp.from.y;
                twp.from = obj.transform.position;
                twp.to = new Vector3(pos.x, pos.y + _tweenOffsetY, 0);
            }
            floatNum.playNum();       
        }
    }
}
