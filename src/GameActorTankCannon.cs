/*
 * Loads and builds a tank's weapon model, bullet effect and shoot sound from a cannon config.
 * loadRes starts the loads, and loadedResCallBack fires once the weapon prefab is ready.
 * createCannonByRes then builds the weapon under a parent, and only after that is the bullet
 * prefab loaded and its firEffect child kept under the muzzle. playFirEff and shootSound run for
 * each shot. The sound cooldown is stored per cannon id in a static dictionary that all instances
 * share.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameActorTankCannon {

    public SimpleDelegate.VoidDelegate loadedResCallBack;

    public CannonConfig cannonConfig;
    private GameObject cannonPre;
    private GameObject bulletPre;
    private AudioClip _clip;
    private int tankskin = 6;//皮肤
	private int clientColor = 1;//阵营色值
    public int gunBarrelAngle ;
    private Transform cannonParent;
    private bool createdCannon;
    public CacheModel cannonModel;
    private Transform muzzle;//炮口
    private CacheParticle _firEffect;
    private Animator _lineAnimator;
    /// <summary>
    /// Maps each cannon id to the Time.time before which shootSound stays silent; it is static, so
    /// instances with the same cannon share one cooldown.
    /// </summary>
    static private Dictionary<int, float> _soundEndTimeDic = new Dictionary<int, float>();
    private float _shootSoundVolum = 1.0f;

    public GameActorTankCannon(int cannonid,int tankskin ,int color) {
        cannonConfig = GameData.itn.cfg.getCannonConfig(cannonid);
        this.tankskin = tankskin;
		clientColor = color;
		if(!_soundEndTimeDic.ContainsKey(cannonConfig.id))
		{
			_soundEndTimeDic[cannonConfig.id] = 0;
		}
    }

    public void loadRes() {
        // Tries the skin-specific prefab first: modelID 3 with skin 6 gives Weapon3_6, falling
        // back to Weapon3 when no resource config exists. A modelID of 0 goes straight to
        // loadedWeaponModel with null. A positive modelID with a skin of 0 or less loads nothing
        // and never fires the callback.
        if (cannonConfig.modelID != 0 && tankskin > 0) {
        	string prefabName = "Weapon"+cannonConfig.modelID + "_" + tankskin;
        	ResConfig resConfig = ResManager.instance.getResConfig(prefabName);
        	if(resConfig==null){
				prefabName="Weapon"+cannonConfig.modelID;
        	}
			ResManager.instance.load(prefabName , loadedWeaponModel);
        } else if (cannonConfig.modelID == 0) {
            //相当与model路径为空，无法加载，并不是真正加载出错
            loadedWeaponModel(null, null);
        }
        _shootSoundVolum = GameData.itn.cfg.getCommonConfig(39).p5;
        if (!string.IsNullOrEmpty(cannonConfig.shootSound)) {
            ResManager.instance.load(cannonConfig.shootSound, loadedSound);
        }

    }

    /// <summary>
    /// 需要先加载炮筒资源之后开始加载炮弹资源（以判断皮肤的值，以加载不同的美术资源）
    /// </summary>
    private void loadBullet() {
        // Uses the same fallback as the weapon: Bullet{id}_{color}, else Bullet{id}. A prefab that
        // is already cached is used at once instead of being loaded.
        int bulletID = cannonConfig.bulletMdole;
		string bulletName = "Bullet"+bulletID + "_"+clientColor;
		ResConfig resConfig = ResManager.instance.getResConfig(bulletName);
		if(resConfig==null){
			bulletName="Bullet"+bulletID;
		}
        GameObject p = ResManager.instance.getRes(bulletName) as GameObject;
        if (p == null) {
            ResManager.instance.load(bulletName, loadedBullet);
        } else {
            loadedBullet(p, null);
        }
    }

    private void loadedWeaponModel(object res,object info) {
        cannonPre = res as GameObject;
        // For modelID 0, which is called with null, isloadedAllRes is still true, so the callback
        // fires.
        if (isloadedAllRes() && loadedResCallBack != null) {
            loadedResCallBack();
        }
    }
    private void loadedBullet(object res, object info) {
        bulletPre = res as GameObject;
        // The bullet needs the muzzle that createCannon sets, so it is built only once a cannon
        // model exists.
        if (cannonModel != null) {
            createBullet();
        }
    }
    private void loadedSound(object res, object info) {
        _clip = res as AudioClip;
    }

    public bool isloadedAllRes() {
        return cannonConfig.modelID == 0 || cannonPre != null;
    }

    public void createCannonByRes(Transform cannonParent) {
        if (isloadedAllRes()) {
            this.cannonParent = cannonParent;
        
            // The createdCannon flag means repeated calls only store the new parent; the weapon
            // and bullet are built once.
            if (!createdCannon) {
                createdCannon = true;
                createCannon();
                loadBullet();
            }
        }
    }

    /// <summary>
    /// 创建武器
    /// </summary>
    private void createCannon() {
        if (cannonModel == null) {
            if (cannonConfig.modelID == 0) {
                //没有model,美术资源（之前是创建一个默认的供特效发射使用）
                GameObject g = new GameObject("Weapon0");
				cannonModel = new CacheModel(g);
            } else {
                GameObject pre = cannonPre;
				cannonModel = new CacheModel(PoolObjManager.getGameObj(pre));
            }
            cannonModel.transform.parent = cannonParent;
            cannonModel.transform.localPosition = Vector3.zero;
            cannonModel.transform.localEulerAngles = Vector3.zero;
            cannonModel.transform.localScale = Vector3.one;
            cannonModel.gameObject.SetActive(true);
            //炮口朝向
			Transform muzzleT = cannonModel.transform.FindChild("muzzle");
			if(muzzleT==null){
				muzzleT=cannonModel.transform.FindChild("muzzl");
			}
			if(muzzleT!=null){
				muzzle = muzzleT.transform;
			}
            if (muzzle == null) {
                //直接朝前
                muzzle = new GameObject("muzzle").transform;
                muzzle.parent = cannonModel.transform;
                muzzle.position = cannonModel.transform.position;
                muzzle.rotation = cannonModel.transform.rotation;
                muzzle.localPosition = TransformUtil.float3toVector3(cannonConfig.muzzlePos);
            }

            if(cannonModel.animator!=null){
                cannonModel.animator.SetInteger("spower",cannonConfig.aniSPower);
            }
        }
    }
    /// <summary>
    /// 创建子弹,子弹是武器模型的子节点
    /// </summary>
    private void createBullet() {
        if (_firEffect != null) {//判断是否已经创建了炮弹
            return;
        }
        if (bulletPre == null) {
            return;
        }
        GameObject firEffect = GameObject.Instantiate(bulletPre, muzzle.position, muzzle.rotation) as GameObject;
        firEffect.transform.parent = muzzle;
        firEffect.transform.localPosition = Vector3.zero;
		firEffect.transform.localEulerAngles = Vector3.zero;
        Transform firEffectT = firEffect.transform.Find("firEffect");
		if(firEffectT!=null) {
			firEffectT.name = bulletPre.name+"_"+firEffectT.name;
			firEffectT.gameObject.SetActive(true);
			_firEffect = new CacheParticle(firEffectT);
		}
		
		// Every child other than firEffect is destroyed, so only the firing effect remains under
		// the muzzle; if firEffect is missing, all children are removed.
		for(int i = firEffect.transform.childCount - 1;i >= 0; i--)
		{
			if(firEffect.transform.GetChild(i) != firEffectT) {
				GameObject.Destroy(firEffect.transform.GetChild(i).gameObject);
			}
		}
    }
    /// <summary> 
    /// 播放武器开火特效（炮弹等）
    /// </summary>
    public void playFirEff() {
		if (_firEffect != null)
        {
            _firEffect.play(true);
        }
        if (_lineAnimator != null)
        {
            _lineAnimator.SetTrigger("isShoot");
        }
    }

    /// <summary>
    /// 开火音效(受到特效间隔时间控制）
    /// </summary>
    public void shootSound(bool isnormlVolum) {
        // Plays at most once per 0.15 seconds per cannon id: a shot at Time.time 10.0 silences
        // that id until 10.15 for every instance.
        if (_clip != null && Time.time >= _soundEndTimeDic[cannonConfig.id]) {
            SoundController.instance.play3DSoundBySource(_clip, cannonParent.position, _shootSoundVolum,0,isnormlVolum);
            _soundEndTimeDic[cannonConfig.id] = Time.time + 0.15f;
        }
    }
}
