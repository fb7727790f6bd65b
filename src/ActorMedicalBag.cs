/*
 * Pooled pickup (drop) objects that appear in the team dungeon. initObjAtPool reuses an inactive
 * bag from a static stack per drop config id, or builds a new GameObject whose init loads the
 * model and an optional absorb effect asynchronously and clones two shared position tweens. The
 * first tween moves X and Z and the second moves only Y, so together they give an arced flight;
 * Update retargets them while the fly target moves, and calls setDie once a delay set by
 * detroyDelay has passed. setDie unregisters the bag from TeamDungeonController and, when
 * destroyNow is true, returns it to the pool through recycleObj. updateState can run before the
 * model exists, and loadedModle re-applies the stored state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ActorMedicalBag : MonoBehaviour {
    /// <summary>
    /// Templates read once from the "dropTween" child of ToolTipManager's resObj; the second
    /// template's "to" is used as a vertical offset above the landing point.
    /// </summary>
    private static CustomTweenPos _staticPosTween1 = null;
    private static CustomTweenPos _staticPosTween2 = null;
    /// <summary>
    /// Keyed by drop config id, so a bag is reused only for the same kind of drop.
    /// </summary>
    private static Dictionary<int, Stack<ActorMedicalBag>> _cachePool = new Dictionary<int, Stack<ActorMedicalBag>>();

    /// <summary>
    /// Reset to false by updateState whenever the active state flips.
    /// </summary>
    public bool sendedProto;
    private GameObject _resObj;
    private DropConfig _config;
    bool _isActiveBag = true;
    int _id;
    Transform _cacheTransform;
    //endtime for active bag
    float _activeEndTime;
    //fliy effect
    CustomTweenPos _posTween1;
    CustomTweenPos _posTween2;
    //get bag
    float _rang = 2;
    //fly to target
    Transform _flyTarget;
    /// <summary>
    /// A value of -1 or any non-positive value means no destroy is pending, and Update checks the
    /// time only when it is positive.
    /// </summary>
    float _destroyEndTime = -1;

    GameObject _epEffect;

    public DropConfig config
    {
        get { return _config; }
    }

    public int id
    {
        get { return _id; }
    }

    public Transform cacheTransform
    {
        get { return _cacheTransform; }
    }

    public bool isActiveBag
    {
        get { return _isActiveBag; }
    }

    public float rang
    {
        get { return _rang; }
    }

    /// <summary>
    /// id is the per-instance id; configid picks the pool and the drop config.
    /// </summary>
    public static ActorMedicalBag initObjAtPool(int id,int configid)
    {
        if (!_cachePool.ContainsKey(configid))
        {
            _cachePool[configid] = new Stack<ActorMedicalBag>();
        }
        Stack<ActorMedicalBag> pool = _cachePool[configid];
        ActorMedicalBag actor = null;
        // Destroyed or null entries are skipped until a live bag is found or the stack is empty.
        while (actor == null && pool.Count > 0)
        {
            actor = pool.Pop();
        }

        if (actor == null)
        {
            GameObject obj = new GameObject("medicalbag_"+configid);
            ActorMedicalBag actionBag = obj.AddComponent<ActorMedicalBag>();
            actionBag.init(id, configid);
            actor = actionBag;

            Transform poolParent = PoolObjManager.getPoolObjParent("poolparent_medicalbag");
            actionBag.transform.parent = poolParent;
        }
        else
        {
            // A reused bag keeps the config, model and tweens from its first init; only the id is
            // replaced, and reset clears the flight and destroy state.
            actor._id = id;
            actor.reset();
            actor.gameObject.SetActive(true);
        } 

        return actor;
    }

    public void init(int id, int configid)
    {
        _cacheTransform = transform;
        _id = id;
        _config = GameData.itn.cfg.getDropConfigByidDic(configid);
        ResManager.instance.load(_config.dResName, new ResManager.LoadFinish(loadedModle), null, null, null, true);
        if (!string.IsNullOrEmpty(_config.absorbEff))
        {
            ResManager.instance.load(_config.absorbEff, new ResManager.LoadFinish(loadedEpEff), null, null, null, true);
        }

        // The first bag ever initialised fetches the templates; the order returned by
        // GetComponents decides which one is horizontal and which is vertical.
        if (_staticPosTween1 == null)
        {
            CustomTweenPos[] tweenList = ToolTipManager.instance.resObj.transform.Find("dropTween").GetComponents<CustomTweenPos>();
            _staticPosTween1 = tweenList[0];
            _staticPosTween2 = tweenList[1];
        }
        // Converts the server's range value into client units before storing it as the pickup
        // range.
        _rang = MapProtoHandler.svrLenToClient(_config.range);
        _posTween1 = gameObject.AddComponent<CustomTweenPos>();
        _posTween2 = gameObject.AddComponent<CustomTweenPos>();
        TransformUtil.copyTween(_staticPosTween1, _posTween1);
        TransformUtil.copyTween(_staticPosTween2, _posTween2);
        // Splitting the axes lets the horizontal and vertical motion use different curves and
        // timings.
        _posTween1.updateX = true;
        _posTween1.updateY = false;
        _posTween1.updateZ = true;
        _posTween2.updateX = false;
        _posTween2.updateY = true;
        _posTween2.updateZ = false;
        // Both tweens stay idle until playFly starts them.
        _posTween1.enabled = false;
        _posTween2.enabled = false;
    }

    public void reset()
    {
        _destroyEndTime = -1;
        _posTween1.enabled = false;
        _posTween2.enabled = false;
        _flyTarget = null;
    }
	void Update () {
        // While the flight runs, the end points follow the moving target each frame, and the
        // vertical tween keeps the template's height offset.
        if (_flyTarget != null && _posTween1.enabled)
        {
            _posTween1.to = _flyTarget.position;
            _posTween2.to = _flyTarget.position + _staticPosTween2.to;
        }
        // For example, detroyDelay(1.5) called at Time.time 10 sets the end time to 11.5, and the
        // first frame after that destroys the bag.
        if (_destroyEndTime > 0 && Time.time > _destroyEndTime)
        {
            setDie(true);
        }
	}
    /// <summary>
    /// 更新激活状态
    /// </summary>
    public void updateState(bool active, float activeEndTime)
    {
        // Changing the state re-allows the proto to be sent; setting the same state again leaves
        // sendedProto unchanged.
        if (active != _isActiveBag) sendedProto = false;
        _isActiveBag = active;
        _activeEndTime = activeEndTime;
        // The state is stored even when the model is missing, because loadedModle applies it once
        // the model is ready.
        if (_resObj == null) return;
        if (active)
        {
            _resObj.SetActive(active);
        }
        else
        {
            _resObj.SetActive(false);
        }
    }
    private void loadedModle(object res, object info)
    {
        GameObject obj = res as GameObject;
        if (res == null)
        {
            MyLog.LogError("drop res is null " + _config.id);
            return;
        }
        // Takes a pooled instance of the loaded prefab rather than instantiating the resource
        // directly.
        GameObject modle = PoolObjManager.getGameObj(obj);
        modle.transform.parent = _cacheTransform;
        modle.transform.localScale = Vector3.one;
        modle.transform.localPosition = Vector3.zero;
        _resObj = modle;
        updateState(_isActiveBag, _activeEndTime);
    }
    private void loadedEpEff(object res, object info)
    {
        if (res != null && res is GameObject)
        {
            _epEffect = res as GameObject;
        }
    }
    /// <summary>
    /// 动画播放动画后消失 或者被吃动画后消失
    /// </summary>
    public void setDie(bool destroyNow)
    {
        // Unregisters the bag on every call; with destroyNow false the object stays in the scene
        // until a later setDie(true).
        TeamDungeonController.instance.removeMedicalBag(_id);
        if (destroyNow)
        {
            if (_flyTarget != null)
            {
                // If the bag was flying to a tank, that tank plays its pickup effect before the
                // bag is pooled.
                GameActorTank action = _flyTarget.GetComponent<GameActorTank>();
                if (action != null)
                {
                    action.playDropEpEff();
                }
            }
            recycleObj();
        }
    }

    private void desroyObj()
    {
        if (_resObj != null)
        {
            // Hands the model back to PoolObjManager under the drop pool parent before the bag's
            // own GameObject is destroyed.
            Transform poolParent = PoolObjManager.getPoolObjParent("poolparent_drop");
            _resObj.transform.parent = poolParent;
            PoolObjManager.recycleGameObj(_resObj);
        }
        GameObject.Destroy(gameObject);
    }
    private void recycleObj()
    {
        // The pool is keyed by the id of the loaded drop config.
        if (!_cachePool.ContainsKey(_config.id))
        {
            _cachePool[_config.id] = new Stack<ActorMedicalBag>();
        }
        reset();
        Stack<ActorMedicalBag> pool = _cachePool[_config.id];
        gameObject.SetActive(false);
        // The Contains check keeps a bag from being pushed twice when it is recycled more than
        // once.
        if (!pool.Contains(this))
        {
            pool.Push(this);
        }
    }
    /// <summary>
    /// 飞向目标点
    /// </summary>
    public void playFly(Vector3 p1,Vector3 p2, Transform target)
    {
        _posTween1.from = p1;
        _posTween1.to = p2;
        _posTween2.from = p1;
        _posTween2.to = p2 + _staticPosTween2.to;
        _flyTarget = target;
        _posTween1.resetToPlay();
        _posTween2.resetToPlay();
    }
    /// <summary>
    /// time is a delay in seconds from now, not an absolute time.
    /// </summary>
    public void detroyDelay(float time)
    {
        _destroyEndTime = time + Time.time;
    }
    /// <summary>
    /// 播放拾取光圈
    /// </summary>
    private void playEpEff()
    {
        if (_epEffect != null && _cacheTransform != null)
        {
            // Plays the effect at height 1 under the bag's X and Z; when there is a fly target it
            // is parented to it so that it follows the target.
            GameObject eff = TransformUtil.playPoolEffect(_epEffect, new Vector3(_cacheTransform.position.x, 1, _cacheTransform.position.z),1);
            if (eff != null && _flyTarget != null)
            {
                eff.transform.parent = _flyTarget;
            }
        }
    }
}
