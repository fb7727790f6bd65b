/*
 * Assembles a tank's 3D model inside a UI item from separately loaded chassis, turret and weapon
 * prefabs, picking skin-specific resources with a fallback to the default ones. update starts all
 * loads and stamps them with _loadCount, so callbacks from an earlier update are ignored when they
 * arrive late. Each load callback ends in bindAllModelObj, which waits until both chassis and
 * turret exist, then hangs the turret on the chassis hand point, places the weapons loaded so far
 * and reapplies layer and render queue. Because callbacks can finish in any order, that method
 * runs several times and each run rebuilds the same arrangement.
 */
using System;
using UnityEngine;

[XLua.Hotfix(XLua.HotfixFlag.Stateless)]
public class TankModelItem : UIItemBase
{
    private TankConfig tankConfig;
    private int skinId;
    private Transform _cheshenTransform;
    private Transform _paoTaTransform;
    private Transform _rightHand;

    //weapon
    private GameObject[] _weaponList;
    /// <summary>
    /// Local position of the turret prefab's skinned mesh; its negation is added to each weapon's
    /// position.
    /// </summary>
    private Vector3 _paotoOffset;

    private int _renderQueue = 3000;
    public int renderQueue
    {
        get { return _renderQueue; }
        // Setting the property applies the queue to all children at once, while update only stores
        // it and applies it when the model is reloaded.
        set
        {
            _renderQueue = value;
            setRenderQueue(value);
        }
    }

    private int layer;
    private int _loadCount;

    public void update(TankConfig config, int skinId, int layer = 18, int renderQueue = 3000)
    {
        if (config == null)
        {
            return;
        }
        TankConfig lastConfig = tankConfig;
        int lastSkin = this.skinId;
        tankConfig = config;
        this.skinId = skinId;
        this.layer = layer;
        _renderQueue = renderQueue;

        // Parts are reloaded only when the skin or the config object changes; a repeat call with
        // the same pair keeps the current model and only toggles it off and on.
        if (this.skinId != lastSkin || tankConfig != lastConfig)
        {
            // Incremented before the loads start so each request carries the new stamp and
            // anything still pending from before is dropped in its callback.
            _loadCount++;
            //paoTa
            loadPaota(config.tankMdole[1], skinId);
            //cheshen
            loadCheshen(config.tankMdole[0], skinId);
            //weapon
            loadedWeapon(config.id, skinId);
            setRenderQueue(this.renderQueue);
            setLayer(layer);
        }

        //播放loop动画.
        SetActive(false);
        SetActive(true);
    }

    private void setRenderQueue(int queue)
    {
        if (transform != null)
        {
            // Adds RenderQuquneSet if the root lacks one; bindAllModelObj later fetches this same
            // component with GetComponent.
            RenderQuquneSet rqs = TransformUtil.getComponentAddIfNone<RenderQuquneSet>(gameObject);
            rqs.allChild = true;
            rqs.renderQueue = queue;
            rqs.setQueue();
        }
    }

    private void setLayer(int layer)
    {
        // A layer of -1 means the named UI3D layer; any other value is used as a layer index.
        NGUITools.SetLayer(gameObject, layer == -1 ? LayerMask.NameToLayer("UI3D") : layer);
    }

    public void loadCheshen(int tankModleID, int tankskinId)
    {
        // For model 3 and skin 2 this asks for model_tank_cheshen3_2 and, when no resource config
        // has that name, falls back to model_tank_cheshen3. update passes tankMdole[0] here and
        // tankMdole[1] to the turret.
        string resName = "model_tank_cheshen" + tankModleID + "_" + tankskinId;

        if (ResManager.instance.getResConfig(resName) == null)
        {
            MyLog.LogError("cheshenskin model is null:" + resName);
            resName = "model_tank_cheshen" + tankModleID;
        }
        ResManager.instance.load(resName, loadedChenShen, _loadCount);
    }

    private void loadedChenShen(object res, object param)
    {
        var gameObj = res as GameObject;

        if (gameObj == null || (int)param != _loadCount)
        {
            return;
        }

        // The previous chassis is destroyed only once its replacement has loaded, so the old model
        // stays visible during the load.
        if (_cheshenTransform != null)
        {
            UnityEngine.GameObject.Destroy(_cheshenTransform.gameObject);
        }

        GameObject childObj = PoolObjManager.getGameObj(gameObj);
        _cheshenTransform = childObj.transform;
        _cheshenTransform.position = transform.transform.position;
        _cheshenTransform.rotation = transform.transform.rotation;
        _cheshenTransform.parent = transform.transform;
        _cheshenTransform.localScale = Vector3.one;
        Animator anim = _cheshenTransform.GetComponent<Animator>();

        if (anim)
        {
            anim.SetBool("isAlive", true);
        }


        bindAllModelObj();
    }

    private void loadPaota(int modleID, int tankskinId)
    {
        var resName = "model_tank_paota" + modleID + "_" + tankskinId;

        if (ResManager.instance.getResConfig(resName) == null)
        {
            MyLog.LogError("paotamodel is null:" + resName);
            resName = "model_tank_paota" + modleID;
        }
        ResManager.instance.load(resName, loadedPaota, _loadCount);
    }

    private void loadedPaota(object res, object param)
    {
        GameObject gameObj = res as GameObject;
        if (gameObj == null || (int)param != _loadCount)
        {
            return;
        }

        if (_paoTaTransform != null)
        {
            UnityEngine.GameObject.Destroy(_paoTaTransform.gameObject);
        }

        // The offset is read from the loaded prefab before it is instanced.
        var SkinnedMeshRenderer = TransformUtil.getComponentInChildAndSelfRevert<SkinnedMeshRenderer>(gameObj.transform);
        _paotoOffset = SkinnedMeshRenderer.transform.localPosition;
        GameObject childObj = PoolObjManager.getGameObj(gameObj);
        _paoTaTransform = childObj.transform;
        _paoTaTransform.parent = transform.transform;
        _paoTaTransform.localPosition = new Vector3(0, 0, 0);
        Animator anim = _paoTaTransform.GetComponent<Animator>();
        anim.SetBool("isAlive", true);

        bindAllModelObj();
    }

    private void bindAllModelObj()
    {
        // Does nothing until both chassis and turret exist; weapons may still be loading and are
        // placed by later runs.
        if (_cheshenTransform == null)
        {
            return;
        }

        if (_paoTaTransform == null)
        {
            return;
        }

        if (_cheshenTransform != null)
        {
            _cheshenTransform.gameObject.SetActive(true);//开启cheshen
        }

        if (_paoTaTransform != null)
        {
            _paoTaTransform.gameObject.SetActive(true);//开启pta
        }

        TransformUtil.changeUIParent(_cheshenTransform, transform.transform);
        _cheshenTransform.localScale = Vector3.one * 360;

        // The turret is parented to the chassis hand transform from MoveAction.getHandTF and reset
        // to its default local pose there.
        _rightHand = MoveAction.getHandTF(_cheshenTransform, true);

        if (_paoTaTransform != null)
            _paoTaTransform.parent = _rightHand;

        TransformUtil.resetDefaultPos(_paoTaTransform);

        //load&bind weapon
        bindWeaponPos();

        NGUITools.SetLayer(_cheshenTransform.gameObject, layer);

        // Relies on the RenderQuquneSet that setRenderQueue adds during update; the queue is
        // applied again so the parts just attached are included.
        RenderQuquneSet rendQueue = transform.GetComponent<RenderQuquneSet>();

        rendQueue.allChild = true;
        setRenderQueue(renderQueue);
    }

    private void bindWeaponPos()
    {
        // _weaponList is allocated in loadedWeapon before any weapon loads, so null means no
        // weapons were requested yet.
        if (_weaponList == null)
        {
            return;
        }

        if (_cheshenTransform != null && _paoTaTransform != null)
        {
            TankskinPosConfig wenponLPosConfig = GameData.itn.cfg.getTankPaoPos(tankConfig.bindPos, skinId);
            if (wenponLPosConfig == null)
            {
                MyLog.LogError("wenponLPosConfig is null");
            }
            //paotai offset
            Transform parentTransform = findWeaponParent();
            Vector3 paoTaioffset = -parentTransform.localPosition;
            // The offset applied to each weapon is the negated turret mesh offset recorded in
            // loadedPaota.
            paoTaioffset = -_paotoOffset;

            for (int i = 0; i < _weaponList.Length; i++)
            {
                // Slots whose weapon has not loaded yet are skipped; the callback that fills them
                // calls bindAllModelObj again.
                if (_weaponList[i] == null || i >= tankConfig.cannonID.Length)
                {
                    continue;
                }


                int[] parma = tankConfig.cannonID[i];
                // Weapons become siblings of the DollPoint under the turret, not its children.
                _weaponList[i].transform.parent = parentTransform.parent;
                TransformUtil.resetDefaultPos(_weaponList[i].transform);
                _weaponList[i].transform.gameObject.SetActive(true);
                setGunBarrelPosAndAngle(_weaponList[i].transform, wenponLPosConfig, parma, paoTaioffset);
            }
        }
    }

    private Transform findWeaponParent()
    {
        if (_paoTaTransform != null)
        {
            // Uses the turret's DollPoint child, creating an empty one under the turret when the
            // prefab has none.
            Transform weaponParent = TransformUtil.GetTransform(_paoTaTransform, "DollPoint");

            if (weaponParent == null)
            {
                GameObject go = new GameObject("DollPoint");
                TransformUtil.changeUIParent(go.transform, _paoTaTransform);
                return go.transform;
            }
            else
            {
                return weaponParent;
            }
        }
        return null;
    }

    /// <summary>
    /// 设置武器位置角度.
    /// </summary>
    /// <param name="weaponTf"></param>
    /// <param name="posconfig"></param>
    /// <param name="parmas"></param>
    private void setGunBarrelPosAndAngle(Transform weaponTf, TankskinPosConfig posconfig, int[] parmas, Vector3 offset)
    {
        // parmas is one cannonID row: [0] the cannon config id, [1] a 1-based index into
        // posconfig.paos, [2] the yaw in degrees. For {7, 2, 90} the weapon sits at paos[1].pos
        // plus offset and turns 90 degrees; with an index past paos only the yaw is set, and rows
        // shorter than three entries change nothing.
        if (parmas.Length < 3)
        {
            return;
        }

        if ((parmas[1] - 1) < posconfig.paos.Length)
        {
            float[] poss = posconfig.paos[parmas[1] - 1].pos;
            weaponTf.localPosition = new Vector3(poss[0], poss[1], poss[2]) + offset;
        }
        weaponTf.localEulerAngles = new Vector3(0, parmas[2], 0);
    }

    /// <summary>
    /// 武器加载完
    /// </summary>
    private void loadedWeapon(int tankId, int skinId)
    {
        // Weapons of the previous model are destroyed right away, unlike chassis and turret, which
        // wait for their replacements.
        if (_weaponList != null)
        {
            for (int i = 0; i < _weaponList.Length; i++)
            {
                if (_weaponList[i] != null)
                {
                    GameObject.Destroy(_weaponList[i].gameObject);
                }
            }
        }
        // One slot per cannon; each load passes the load count and its index, so a callback of an
        // earlier update is dropped and the others fill the right slot whatever order they finish in.
        _weaponList = new GameObject[tankConfig.cannonID.Length];
        for (int i = 0; i < tankConfig.cannonID.Length; i++)
        {
            CannonConfig mCannonConfig = GameData.itn.cfg.getCannonConfig(tankConfig.cannonID[i][0]);
            // Unlike the chassis and turret, a missing skin variant falls back to Weapon plus the
            // model id without logging.
            var resName = "Weapon" + mCannonConfig.modelID + "_" + skinId;
            ResConfig cfg = ResManager.instance.getResConfig(resName);
            if (cfg == null)
            {
                resName = "Weapon" + mCannonConfig.modelID;
            }

            ResManager.instance.load(resName, loadedWeaponModel, new object[] { _loadCount, i });
        }
    }

    /// <summary>
    /// 加载武器回调.
    /// </summary>
    /// <param name="resObj"></param>
    /// <param name="param"></param>
    private void loadedWeaponModel(System.Object resObj, System.Object param)
    {
        object[] args = (object[])param;
        if ((int)args[0] != _loadCount)
        {
            return;
        }
        int idx = (int)args[1];
        GameObject resGo = resObj as GameObject;
        // Each weapon first sits at the item's origin with default rotation and scale;
        // bindAllModelObj moves it onto the turret once chassis and turret are present.
        _weaponList[idx] = PoolObjManager.getGameObj(resGo);
        _weaponList[idx].transform.parent = this.transform.transform;
        _weaponList[idx].transform.localPosition = Vector3.zero;
        _weaponList[idx].transform.localEulerAngles = Vector3.zero;
        _weaponList[idx].transform.localScale = Vector3.one;
        _weaponList[idx].SetActive(true);
        bindAllModelObj();
    }
}
