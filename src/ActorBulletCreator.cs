/*
 * Builds, pools and reuses bullet objects for one cannon. Init stores the cannon config and colour
 * id, builds the pool key from the config's bulletMdole and the colour, and gets the matching
 * resource: from the ResManager cache at once, or later through the loadedBullet callback.
 * loadedBullet instantiates that resource under this transform, takes its first "bulletEffect"
 * child as the visual template, and picks out the fire and hit effects. createBullet pops a pooled
 * bullet for the current key or builds a new one, fills in the current config and hit effects, and
 * fires it. Bullets built before the resource arrives are queued, and they get their visuals when
 * loading finishes. recycleBulletAction hides a bullet and pushes it back onto the stack named by
 * its poolKey.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;

public class ActorBulletCreator : MonoBehaviour {
    /// <summary>
    /// key ->bullet cachepool
    /// </summary>
    static Dictionary<string, Stack<ActorBulletAction>> _bulletActionCachePool = new Dictionary<string, Stack<ActorBulletAction>>();

    /// <summary>
    /// Set by loadBullet; used both as the pool key and as the name of newly built bullet objects.
    /// </summary>
    string _curBulletName = string.Empty;
    /// <summary>
    /// Null until loadedBullet succeeds; getBulletAtPool checks it to decide whether a new bullet
    /// gets its visuals now or waits in _needInitEffBullets.
    /// </summary>
    GameObject _curBulletPre;
    private CannonConfig _cannonConfig = null;
    GameObject _hitEffect;
    GameObject _hitEffect1;
    ParticleSystem fireEffect;

    /// <summary>
    /// Bullets built while the resource load is still pending; loadedBullet calls initeffect on
    /// each of them and then clears the list.
    /// </summary>
    List<ActorBulletAction> _needInitEffBullets = new List<ActorBulletAction>();

    public int _colorID;
    //炮弹发射线
    public Transform _lineObj;
    //发射线动画
    Animator _lineAnimator;
    public Transform mTransform;

    StringBuilder tmpsb = new StringBuilder();
    /// <summary>
    /// One parent shared by the bullets of every creator, built lazily on the first shot.
    /// </summary>
    static Transform __bulletEffectParent = null;

    public CannonConfig CannonConfig
    {
        get { return _cannonConfig; }
    }

    /// <summary>
    /// Must run before createBullet, because it sets mTransform, the parent of the loaded instance,
    /// and the pool key.
    /// </summary>
    public void Init(CannonConfig cannonConfig, int colorID)
    {
        mTransform = transform;
        _colorID = colorID;
        _cannonConfig = cannonConfig;
        loadBullet();
    }
    /// <summary>
    /// 发射
    /// </summary>
    public ActorBulletAction createBullet()
    {
        ActorBulletAction p1;
        p1 = getBulletAtPool();
        return p1;
    }

    private ActorBulletAction getBulletAtPool()
    {
        Stack<ActorBulletAction> baStack = null;
        string m_BulletName = _curBulletName;
        // The first request for a key creates its empty stack, so recycleBulletAction can later
        // index the dictionary by poolKey without a missing-key error.
        if (!_bulletActionCachePool.TryGetValue(m_BulletName, out baStack))
        {//如果没有创建栈
            baStack = new Stack<ActorBulletAction>();
            _bulletActionCachePool.Add(m_BulletName, baStack);
        }
        ActorBulletAction ba = null;

        // Unity's overloaded null check treats destroyed components as null, so destroyed entries
        // are popped and skipped until a live bullet or an empty stack is reached.
        while (baStack.Count > 0 && ba == null)
        {
            ba = baStack.Pop();
        }
        if (ba == null)
        {
            GameObject gameObj = new GameObject(m_BulletName);
            gameObj.SetActive(true);
            gameObj.name = m_BulletName;
            ba = gameObj.AddComponent<ActorBulletAction>();
            ba.init();
                //调用BulletAction中的initeffect
                //bullet .prefab中bulletEffect(炮弹展示动画)子集个数从1-n不等，此处赋值的对象是bulletEffect之下的第1个GameObj。
                //炮弹主动画有什么现实逻辑，参见BulletAction中的initeffect方法
            if (_curBulletPre != null)
            {
                ba.initeffect(_curBulletPre);
            }else{
                _needInitEffBullets.Add(ba);
            }
        }
        // These fields are reassigned on every reuse, because a pooled bullet may last have been
        // fired by another creator that shares the same key.
        ba.mGameobject.SetActive(true);
        ba.poolKey = m_BulletName;
        ba.cannonConfig = _cannonConfig;
        ba._hitEffect = _hitEffect;
        ba._hitEffect1 = _hitEffect1;
        ba.Shoot();
        if (__bulletEffectParent == null)
        {
            __bulletEffectParent = new GameObject("poolParent_bulletEffect").transform;
        }
        // Reparented after Shoot, so every active bullet ends up under the shared effect parent.
        ba.mtransform.parent = __bulletEffectParent;
        return ba;
    }
    /// <summary>
    /// 炮弹形状id 加上 颜色id 在加上bullet前缀
    /// </summary>
    private string makeBulletName(int bid , int colorid )
    {
        // Reuses a single builder by resetting its length. For example, bid 3 and colour 2 give
        // "Bullet3_2".
        tmpsb.Length = 0;
        tmpsb.Append("Bullet");
        tmpsb.Append(bid);
        tmpsb.Append("_");
        tmpsb.Append(colorid);
        return tmpsb.ToString();
    }

    private void loadBullet()    {
        int configBulletID = _cannonConfig.bulletMdole;

        string bulletName = makeBulletName(configBulletID,_colorID);
        _curBulletName = bulletName;
        // A cached resource calls loadedBullet straight away; otherwise loadedBullet runs as the
        // load callback once the async load completes.
        GameObject loadObj = ResManager.instance.getRes(bulletName) as GameObject;
        if (loadObj == null)
        {
            ResManager.instance.load(bulletName, new ResManager.LoadFinish(loadedBullet), null, null, null, true);
        }
        else
        {
            loadedBullet(loadObj, null);
        }
       
    }
    /// <summary>
    /// 子弹每个形态在此初始化
    /// </summary>
    private void loadedBullet(object res, object info)
    {
        GameObject resObj = res as GameObject;

        // If the load fails, _curBulletPre stays null, and bullets in _needInitEffBullets keep
        // waiting.
        if (resObj == null)
        {
            return;
        }
        GameObject gameObj = GameObject.Instantiate(resObj) as GameObject;
        gameObj.transform.parent = mTransform;
        gameObj.layer = base.gameObject.layer;
        gameObj.transform.localPosition = Vector3.zero;
        gameObj.transform.localEulerAngles = Vector3.zero;
        Transform[] childs = TransformUtil.getChildsByPreName(gameObj.transform, "bulletEffect",0);

        // The first matching child becomes the template that initeffect receives for every bullet
        // of this creator.
        _curBulletPre = childs[0].gameObject;              
        for (int i = 0; i < childs.Length; i++)
        {
            GameObject childObj = childs[i].gameObject;
            // Registers an empty stack for each child, for example "Bullet3_2_sub0" and
            // "Bullet3_2_sub1"; getBulletAtPool itself only uses the base key.
            string typeBulletName = _curBulletName + "_sub"+i;
            childObj.SetActive(false);
            if (!_bulletActionCachePool.ContainsKey(typeBulletName))
            {
                _bulletActionCachePool.Add(typeBulletName, new Stack<ActorBulletAction>());
            }
        }
        // The fire effect is looked up only once per creator, under the child name "firEffect".
        if (fireEffect == null)
        {
            Transform fireT = gameObj.transform.Find("firEffect");
            if (fireT != null) fireEffect = fireT.GetComponent<ParticleSystem>();
        }
        string preName = _curBulletName;
        if (fireEffect != null)
        {
            fireEffect.gameObject.SetActive(true);
            fireEffect.Play();
        }


        Transform t = gameObj.transform.Find("hitEffect");
        if (t != null)
        {
            // Prefixes the pool key, giving for example "Bullet3_2_hitEffect", so that hit effects
            // from different bullet types are told apart by name.
            t.name =preName+"_"+ t.name;
            _hitEffect = t.gameObject;
            t.gameObject.SetActive(false);
        }

        Transform t1 = gameObj.transform.Find("hitEffect1");
        if (t1 != null)
        {
            t1.name = preName + "_" + t1.name;
            _hitEffect1 = t1.gameObject;
            t1.gameObject.SetActive(false);
        }

        // Gives the template to bullets that were created before the load finished.
        for (int i = 0; i < _needInitEffBullets.Count; i++)
        {
            _needInitEffBullets[i].initeffect(_curBulletPre);
        }
        _needInitEffBullets.Clear();
    }



    ///更新使用的炮弹数值
    private void updateBulletValue(ActorBulletAction ba, int bIdx)
    {
        if (ba == null) return;
        ba.cannonConfig = _cannonConfig;
        ba._hitEffect = _hitEffect;
        ba._hitEffect1 = _hitEffect1;
    }

    /// <summary>
    /// Works only for bullets whose poolKey is already in the dictionary, which getBulletAtPool
    /// ensures for the bullets it hands out.
    /// </summary>
    public void recycleBulletAction(ActorBulletAction ba)
    {
        ba.mGameobject.SetActive(false);
        _bulletActionCachePool[ba.poolKey].Push(ba);
    }

    public void destroyBullets()
    {


    }
    private void OnDestroy()
    {
        destroyBullets();

    }

}
