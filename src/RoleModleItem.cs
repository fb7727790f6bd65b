/*
 * Drives a rotatable preview of a player's character, tank and character stand inside NGUI.
 * initCompoent must run first: it finds the four container objects and hooks drag and click on
 * roleMoveObj. updateRole, updateTank and updateRoleStandPart request models from ResManager, and
 * the load callbacks parent the results under the containers, scale them by 360 and set their
 * layer. A tank is assembled only once both body and turret have arrived, with weapons attached to
 * the turret. Update plays idle and blink triggers, stops the body animator after loading and
 * reapplies render queues.
 */
using UnityEngine;
public class RoleModleItem : MonoBehaviour {
	/// <summary>
	/// Time of the next idle trigger, set 6 to 12 seconds ahead; a click sets it to 0 so the next
	/// trigger fires at once.
	/// </summary>
	float _playAniEndTime;
	/// <summary>
	/// Time to disable the body animator; a value of 0 or below means no stop is pending.
	/// </summary>
	float _aniStopEndTime;
	public bool autoPlayAnimator=true;
	public GameObject roleMoveObj;
	public GameObject roleObj;
	public GameObject tankObj;
	public GameObject roleStandObj;
	/// <summary>
	/// The -1 starting values make the first updateRole or updateTank call with a non-negative
	/// value always load.
	/// </summary>
	private int _curSex=-1;
	private int _curTankSkin=-1;
	private int _curTankID=-1;


	Transform _mTransform;

	Animator _roleAnimator;


	TankConfig _tankConfig;




	/// <summary>
	/// End time of the current render-queue pass and the number of passes still to run; see Update.
	/// </summary>
	float _setQueueEndTime=-1;
	int _setQueueCont=0;
	Transform _rightHand;
	Transform _paoTaTransform;
	Renderer _paoTaRender;
	Renderer _dollRender;
	Shader _paoTaBeginShader;
	Animator _paoTaAni;
	Animator _cheshenAni;
	int _tankSkinId;
	protected Transform _cheshenTransform;

	float _blinkEndTime;
	int _curPlayAniIdx;



    #region
    /// <summary>
    /// Drag-to-rotation factors: element 0 scales the horizontal drag delta and element 1 the
    /// vertical one, for the x, y and z Euler angles. The defaults turn the role only around y,
    /// following horizontal drags.
    /// </summary>
    public float[] xMove=new float[2];
    public float[] yMove = new float[2]{1,0};
    public float[] zMove = new float[2];

    #endregion

    /// <summary>
    /// Local position of the turret's SkinnedMeshRenderer in the loaded prefab; bindWeaponPos
    /// subtracts it from each weapon position.
    /// </summary>
    Vector3 _paotoOffset=Vector3.zero;

	void Awake () {
		
	}
	float _anidelay=8;
	
	void Update () {
		if (_roleAnimator != null&&autoPlayAnimator) {
			if(Time.time>_playAniEndTime){
				updatePlayAniDelay();
				// Cycles through the triggers idea1 to idea5: with _curPlayAniIdx at 5 the modulo
				// gives 0, so idea1 fires and the index becomes 1.
				_curPlayAniIdx%=5;
				_roleAnimator.SetTrigger("idea"+(_curPlayAniIdx+1));
				_curPlayAniIdx++;
			}
			// Blinks run on their own random 3 to 6 second timer, independent of the idle
			// triggers.
			if(Time.time>_blinkEndTime){
				_blinkEndTime=Time.time+Random.Range(3f,6f);
				_roleAnimator.SetTrigger("blink");
			}
		}
		// Fires once, 1.5 seconds after a body load, then resets to -1 so it is not repeated.
		if(_aniStopEndTime>0&&Time.time>_aniStopEndTime){
			_aniStopEndTime=-1;
			if(_cheshenAni!=null)
			{
				_cheshenAni.enabled=false;
			}
		}
		// Each load sets a pass count, and one pass runs per half second. For example, a count of
		// 6 reapplies all three render queues six times over about three seconds.
		if(_setQueueCont>0&&Time.time>_setQueueEndTime){
			_setQueueEndTime=Time.time+0.5f;
			_setQueueCont--;
			resetRenderQueue();
			resetTankRenderQueue();
			resetRoleStandObjQueue();
		}
	}
	private void updatePlayAniDelay(){
		_playAniEndTime=Time.time+Random.Range(6f,12f);
	}
	/// <summary>
	/// Must run before the update methods, which skip their work while the containers it finds are
	/// null. roleMoveObj is expected to carry a UIEventListener.
	/// </summary>
	public void initCompoent(){
		_mTransform=this.transform;
		roleMoveObj=TransformUtil.tryGetGameObject(_mTransform,"roleMoveObj");
		roleObj=TransformUtil.tryGetGameObject(_mTransform,"roleObj");
		tankObj=TransformUtil.tryGetGameObject(_mTransform,"tankObj");
		roleStandObj=TransformUtil.tryGetGameObject(_mTransform,"roleStandObj");
		if(roleMoveObj)
		{
			UIEventListener roleMoveListener=roleMoveObj.GetComponent<UIEventListener>();
            roleMoveListener.onDrag = dragHandler;
            roleMoveListener.onClick = onClickHandler;
		}
	}
#region role

	
	/// <summary>
	/// Loads only when the sex changes; 1 selects model_role_1 and any other value model_role_2.
	/// The idle timer is pushed back so the new model does not trigger at once.
	/// </summary>
	public void updateRole(int sex){
		if(roleObj != null&&sex!=_curSex)
		{
			_curSex=sex;
			updatePlayAniDelay();
			string roleresName="model_role_2";
			if(sex==1)
			{
				roleresName="model_role_1";
			}
			ResManager.instance.removeLoadCallBack(loadedRole);
			ResManager.instance.load(roleresName,loadedRole);
		}
	}
	public void updateTank(int tankId,int skinId,int sex)
	{
		// Reloads body, turret, weapons and shadow when either the tank id or the skin changes;
		// body and turret model ids come from tankMdole entries 0 and 1.
		if(tankObj!=null&&(_curTankID!=tankId||_curTankSkin!=skinId))
		{
			_curTankID=tankId;
			_curTankSkin=skinId;
			_tankConfig= GameData.itn.cfg.getTankConfigByID(tankId);
			_tankSkinId=skinId;
			loadCheshen(_tankConfig.tankMdole[0],skinId);
			loadPaota(_tankConfig.tankMdole[1],skinId);
			loadedWeapon(tankId,skinId);
			loadTankShadow();
		}
	}
	private GameObject[] _weaponList=new GameObject[0];
	/// <summary>
	/// Requests the stand model on each call, but loadedRoleStandObj keeps only the first one
	/// instantiated.
	/// </summary>
	public void updateRoleStandPart(){
		if(roleStandObj!=null){
			string resname="model_role_dizuo";
			ResManager.instance.load(resname,loadedRoleStandObj);
		}
	}
	GameObject _roleStandModle;
	void loadedRoleStandObj(object res,object param)
	{
		if(res==null){
			MyLog.LogError("roleStandOBj is null");
			return;
		}
		if(_roleStandModle!=null){
			return;
		}
		GameObject obj=Instantiate(res as GameObject) as GameObject;
		_roleStandModle=obj;
		TransformUtil.changeUIParent(obj.transform,roleStandObj.transform);
		obj.transform.localScale=Vector3.one*360;
		obj.SetActive (true);
		NGUITools.SetLayer(obj,roleStandObj.layer);
		RenderQuquneSet rquSet= roleStandObj.GetComponent<RenderQuquneSet>();
		rquSet.allChild=true;
		resetRoleStandObjQueue();
		_setQueueCont=6;
	}
	private void loadedWeapon(int tankId,int skinId)
	{
		if(_weaponList!=null)
		{
			for(int i=0;i<_weaponList.Length;i++){
				if(_weaponList[i]!=null){
					Destroy(_weaponList[i].gameObject);
				}
			}
		}
		// Previous weapons are destroyed, and a fresh array sized to the cannon list is made
		// before the loads start, so each callback can store into its own slot by index.
		_weaponList=new GameObject[_tankConfig.cannonID.Length];
		ResManager.instance.removeLoadCallBack (loadedWeaponModel);
		for(int i=0;i<_tankConfig.cannonID.Length;i++){
			CannonConfig canconfig=GameData.itn.cfg.getCannonConfig(_tankConfig.cannonID[i][0]);
			// Tries a skin-specific weapon model first: model 5 with skin 2 gives Weapon5_2,
			// falling back to Weapon5 when no ResConfig exists for that name.
			string weaponSkinRes="Weapon"+canconfig.modelID+"_"+skinId;
			ResConfig config=ResManager.instance.getResConfig(weaponSkinRes);
			if(config==null){
				weaponSkinRes="Weapon"+canconfig.modelID;
			}
			// The slot index i travels as the load parameter and comes back in loadedWeaponModel.
			ResManager.instance.load(weaponSkinRes,loadedWeaponModel,i);
		}
	}
	void loadedWeaponModel(object resObj,object param)
	{
		int index=(int)param;
		GameObject resO=resObj as GameObject;
		_weaponList [index] = PoolObjManager.getGameObj (resO);
		_weaponList[index].transform.parent=tankObj.transform;
		_weaponList[index].transform.localPosition=Vector3.zero;
		_weaponList[index].transform.localEulerAngles=Vector3.zero;
		_weaponList[index].transform.localScale=Vector3.one;
		_weaponList[index].SetActive(true);
		// Weapons that arrive before both body and turret are stored and get positioned later,
		// when bindAllModelObj completes.
		bindAllModelObj();
	}
	private GameObject _tankShadowObj;
	private void loadTankShadow ()
	{
		// The shadow is created once from an already loaded resource and reused for later tanks;
		// only its scale changes per tank.
		if (_tankShadowObj == null) {
			GameObject resO = ResManager.instance.getRes ("shadow") as GameObject;
			if (resO != null) {
				_tankShadowObj = PoolObjManager.getGameObj (resO);
				_tankShadowObj.transform.parent = tankObj.transform;
				_tankShadowObj.transform.localPosition=Vector3.zero;
				_tankShadowObj.transform.localEulerAngles=Vector3.zero;
				_tankShadowObj.transform.localScale=Vector3.one;
				_tankShadowObj.SetActive (true);
				NGUITools.SetLayer (_tankShadowObj, tankObj.layer);
			}
		}
		if (_tankShadowObj != null) {
			// For example, relativeScale 0.5 gives 3 * 0.5 * 360 = 540 on each axis.
			_tankShadowObj.transform.localScale = Vector3.one * 3 * _tankConfig.relativeScale *360;	
		}
	}
	void bindAllModelObj(){
		// Body, turret and weapon callbacks all call this. It returns until both body and turret
		// exist, so whichever of the two arrives last does the binding.
		if(_cheshenTransform==null){
			return;
		}
		if(_paoTaTransform==null){
			return;
		}
		changeAniAlive ();
		if(_cheshenTransform!=null){
			_cheshenTransform.gameObject.SetActive(true);
		}
		if(_paoTaTransform!=null){
			_paoTaTransform.gameObject.SetActive(true);
		}
		TransformUtil.changeUIParent(_cheshenTransform,tankObj.transform);
		_cheshenTransform.localScale=Vector3.one*360;
		// The turret is parented to the body's hand transform found by MoveAction.getHandTF and
		// reset to its default local pose.
		_rightHand=MoveAction.getHandTF(_cheshenTransform,true);
		_paoTaTransform.parent=_rightHand;
		TransformUtil.resetDefaultPos(_paoTaTransform);
		bindWeaponPos();
		NGUITools.SetLayer(_cheshenTransform.gameObject,tankObj.layer);
		RenderQuquneSet rquSet= tankObj.GetComponent<RenderQuquneSet>();
		rquSet.allChild=true;
		resetTankRenderQueue();
		// The tank gets ten half-second render-queue passes; the role and the stand get six.
		_setQueueCont=10;
	}
	private void bindWeaponPos()
	{
		if(_cheshenTransform!=null&&_paoTaTransform!=null)
		{
			TankskinPosConfig tankskinPosConfig =  GameData.itn.cfg.getTankPaoPos(_tankConfig.bindPos,_tankSkinId );
			if(tankskinPosConfig==null){
				MyLog.LogError("wenponLPosConfig is null");
			}
			// Weapons are parented to the parent of the turret's DollPoint, which is created under
			// the turret when missing.
			Transform dollPoint=findDollParent();
			Vector3 offset=-dollPoint.localPosition;
			offset=-_paotoOffset;
			for(int i=0;i<_weaponList.Length;i++)
			{
				if(_weaponList[i]==null){
					continue;
				}
				// Each cannonID entry holds the cannon config id at 0, a one-based mount slot at 1
				// and a yaw angle at 2.
				int[] parmas=_tankConfig.cannonID[i];
				_weaponList[i].transform.parent=dollPoint.parent;
				TransformUtil.resetDefaultPos(_weaponList[i].transform);
				_weaponList[i].transform.gameObject.SetActive(true);
				setGunBarrelPosAndAngle(_weaponList[i].transform,tankskinPosConfig,parmas,offset);
			}
		}
	}
	public static void setGunBarrelPosAndAngle(Transform weaponTf,TankskinPosConfig posconfig,int[] parmas,Vector3 offset){
		// Entries with fewer than three values keep the default pose the caller already set.
		if(parmas.Length<3){
			return;
		}
		// Slot numbers are one-based: {id, 2, 90} reads paos[1].pos, adds the offset and turns the
		// weapon 90 degrees around y. A slot past the table keeps the default position but still
		// gets the angle.
		if((parmas[1]-1)<posconfig.paos.Length)
		{
			float[] paopos=posconfig.paos[parmas[1]-1].pos;
			weaponTf.localPosition=new Vector3(paopos[0],paopos[1],paopos[2])+offset;
		}
		weaponTf.localEulerAngles=new Vector3(0,parmas[2],0);
	}
	/// <summary>
	/// 寻找道具栏结点参考位置
	/// </summary>
	private Transform findDollParent()
	{
		// Without a turret there is no reference point, and null is returned.
		if(_paoTaTransform!=null)
		{
			Transform doll=TransformUtil.GetTransform(_paoTaTransform,"DollPoint");
			if(doll==null){
				GameObject obj=new GameObject("DollPoint");
				TransformUtil.changeUIParent(obj.transform,_paoTaTransform);
				return obj.transform;
			}else{
				return doll;
			}
		}
		return null;
	}
	/// <summary>
	/// Sets isAlive on both animators once the tank is assembled.
	/// </summary>
	private void changeAniAlive(){
		if(_paoTaAni!=null){
			_paoTaAni.SetBool("isAlive",true);
		}
		if(_cheshenAni!=null){
			_cheshenAni.SetBool("isAlive",true);
		}
	}
	private void loadPaota(int modleID,int tankskinId)
	{

		// Same fallback as for the body and weapons: the skin-specific turret name is kept only if
		// ResManager has a config for it.
		string paotaresname="model_tank_paota"+modleID+"_"+tankskinId;
		ResConfig resConfig=ResManager.instance.getResConfig(paotaresname);
		if(resConfig==null){
			MyLog.LogError("paotamodel is null:"+paotaresname);
			paotaresname="model_tank_paota"+modleID;
		}
		ResManager.instance.removeLoadCallBack(loadedPaota);
		ResManager.instance.load(paotaresname,loadedPaota);
	}
	private void loadedPaota(object res,object param)
	{
		GameObject paoObject=res as GameObject;
		if(paoObject==null){
			return;
		}
		// A turret from an earlier tank is destroyed before the new one replaces it.
		if(_paoTaTransform!=null){
			Destroy(_paoTaTransform.gameObject);
		}
		SkinnedMeshRenderer meshRender=TransformUtil.getComponentInChildAndSelfRevert<SkinnedMeshRenderer>(paoObject.transform);
		// Read from the loaded prefab, before PoolObjManager hands out an instance.
		_paotoOffset=meshRender.transform.localPosition;
		GameObject obj = PoolObjManager.getGameObj (paoObject);
		_paoTaTransform=obj.transform;
		_paoTaTransform.parent=tankObj.transform;
		_paoTaTransform.localPosition=new Vector3(0,0,0);
		_paoTaRender=_paoTaTransform.GetComponentInChildren<SkinnedMeshRenderer>();
		_paoTaAni=_paoTaTransform.GetComponent<Animator>();
		if(_paoTaRender!=null&&_paoTaRender.material!=null){
			_paoTaBeginShader=_paoTaRender.material.shader;
		}
		bindAllModelObj();
	}
	private void loadCheshen(int tankModleID,int tankskinId)
	{
		// For example, model 3 with skin 2 tries model_tank_cheshen3_2 and otherwise
		// model_tank_cheshen3.
		string cheshenresname="model_tank_cheshen"+tankModleID+"_"+tankskinId;
		ResConfig resConfig=ResManager.instance.getResConfig(cheshenresname);
		if(resConfig==null){
			MyLog.LogError("cheshenskin model is null:"+cheshenresname);
			cheshenresname="model_tank_cheshen"+tankModleID;
		}
		ResManager.instance.removeLoadCallBack (loadedChenShen);
		ResManager.instance.load(cheshenresname,loadedChenShen);
	}
	private SkinnedMeshRenderer _cheshenRender;
	void loadedChenShen(object res,object param)
	{
		GameObject cheshenObj=res as GameObject;
		if(cheshenObj==null)
		{
			return;
		}
		if(_cheshenTransform!=null){
			Destroy(_cheshenTransform.gameObject);
		}

		GameObject obj = PoolObjManager.getGameObj (cheshenObj);
		_cheshenTransform = obj.transform;
		// World position and rotation are matched to tankObj before parenting and the scale is
		// reset; bindAllModelObj later sets the scale to 360.
		_cheshenTransform.position=tankObj.transform.position;
		_cheshenTransform.rotation=tankObj.transform.rotation;
		_cheshenTransform.parent=tankObj.transform;
		_cheshenTransform.localScale=Vector3.one;
		_cheshenAni=_cheshenTransform.GetComponent<Animator>();
		// Schedules Update to disable the body animator 1.5 seconds from now.
		_aniStopEndTime=Time.time+1.5f;
		_cheshenRender=_cheshenTransform.GetComponent<SkinnedMeshRenderer>();
		bindAllModelObj();
	}
#endregion
	
	
	void loadedRole(object res,object info)
	{
		// The old role is removed before the result is checked, so a failed load leaves no role
		// shown.
		if(_roleAnimator!=null)
		{
			Destroy(_roleAnimator.gameObject);
			_roleAnimator=null;
		}
		if(res==null){
			return;
		}
		if(roleObj==null){
			return;
		}
		GameObject obj=Instantiate(res as GameObject) as GameObject;
		
		TransformUtil.changeUIParent(obj.transform,roleObj.transform);
		obj.transform.localScale=Vector3.one*360;
		NGUITools.SetLayer(obj,roleObj.layer);
		obj.SetActive (true);
		RenderQuquneSet rquSet= roleObj.GetComponent<RenderQuquneSet>();
		rquSet.allChild=true;
		resetRenderQueue();
		_setQueueCont=6;
		_roleAnimator=obj.GetComponent<Animator>();
	}
	/// <summary>
	/// This and the next two helpers each reapply the RenderQuquneSet on one container, including
	/// all its children.
	/// </summary>
	private void resetRenderQueue()
	{
		if(roleObj!=null){
			RenderQuquneSet rquSet= roleObj.GetComponent<RenderQuquneSet>();
			rquSet.allChild=true;
			rquSet.setQueue();
		}
	}
	private void resetTankRenderQueue()
	{
		if(tankObj!=null){
			RenderQuquneSet rquSet= tankObj.GetComponent<RenderQuquneSet>();
			rquSet.allChild=true;
			rquSet.setQueue();
		}
	}
	private void resetRoleStandObjQueue()
	{
		if(roleStandObj!=null){
			RenderQuquneSet rquSet= roleStandObj.GetComponent<RenderQuquneSet>();
			rquSet.allChild=true;
			rquSet.setQueue();
		}
	}

    #region drag rotate
    /// <summary>
    /// Adds the drag delta, weighted by xMove, yMove and zMove, to roleObj's local Euler angles.
    /// With the defaults, a drag of (10, 4) turns the role 10 degrees around y and leaves x and z
    /// unchanged.
    /// </summary>
    void dragHandler(GameObject go, Vector2 delta)
    {
        if (roleObj)
        {
            Vector3 rote = roleObj.transform.localEulerAngles;
            rote.x += ((xMove.Length > 0 ? xMove[0] * delta.x : 0) + (xMove.Length > 1 ? xMove[1] * delta.y : 0));
            rote.y += ((yMove.Length > 0 ? yMove[0] * delta.x : 0) + (yMove.Length > 1 ? yMove[1] * delta.y : 0));
            rote.z += ((zMove.Length > 0 ? zMove[0] * delta.x : 0) + (zMove.Length > 1 ? zMove[1] * delta.y : 0));
            roleObj.transform.localEulerAngles = rote;
        }
    }
    /// <summary>
    /// Zeroing the timer makes the next Update fire the next idle trigger at once.
    /// </summary>
    void onClickHandler(GameObject go)
    {
        _playAniEndTime = 0;
    }
    #endregion
}
