/*
 * Runs a panel of up to three property-growth choices for the local player. When new ids arrive,
 * each slot cycles through random configs every 0.1 s and settles on its assigned config at 0.6 s.
 * A click sends the chosen id and flies an effect from the slot icon to the hero, then attaches a
 * second effect to the hero. It also fills the level bar by one step and, on finishing, slides all
 * slots out and applies any ids that arrived meanwhile. curprotyitem is shared state: while it is
 * set, clicks are ignored and incoming ids are queued.
 */
using UnityEngine;
using static SimpleDelegate;

public class FightUIProtyGrowUI
{
	/// <summary>
	/// One choice slot; the owning panel assigns onclick, upgradeFinish and effParentObj after
	/// initObj.
	/// </summary>
	public class ProtySelectItem
	{
		public TweenPosition tnpos;
		public ObjDelegate onclick;
		public UIButton itemBtn;
		public UISprite wIcon;
		public UILabel wDes;
		public UILabel wName;
		public UISprite level;
		public PropertyGrowSelectConfig data;

		public GameObject effParentObj;

		private GameObject _upEffPre1;
		private GameObject _upEffPre2;
		public VoidDelegate upgradeFinish;

		/// <summary>
		/// Set while the slot is cycling; setDataRandom returns early without it, so a late timer
		/// tick cannot overwrite the settled config.
		/// </summary>
		private bool _isplayingRandom = false;
		
		private Vector3 _effEdnPos=Vector3.zero;


		public ProtySelectItem ()
		{
		}

		/// <summary>
		/// Needs child objects wIcon and wName, which are used without null checks; wDes and level
		/// are checked before use, so they may be absent.
		/// </summary>
		public void initObj (GameObject iObj)
		{
			tnpos = iObj.GetComponent<TweenPosition> ();
			itemBtn = iObj.GetComponent<UIButton> ();
			wIcon = TransformUtil.tryGetCompoent<UISprite> (iObj.transform, "wIcon");
			wName = TransformUtil.tryGetCompoent<UILabel> (iObj.transform, "wName");
			wDes = TransformUtil.tryGetCompoent<UILabel> (iObj.transform, "wDes");
			level = TransformUtil.tryGetCompoent<UISprite> (iObj.transform, "level");
			EventDelegate.Add (itemBtn.onClick, btnClick);
		}

		public void updateData (PropertyGrowSelectConfig tdata)
		{
			data = tdata;
			setDataRandom ();
			_isplayingRandom = true;
			// A repeat count of -1 keeps this running until endDataRandom unregisters it at 0.6 s,
			// so roughly six random configs flash before the real one.
			TimerUtil.instance.registRepeatFunc (setDataRandom,0.1f, -1);
			TimerUtil.instance.registRepeatFunc (endDataRandom,0.6f, 1);
			
			// Both effect prefabs load through callbacks; until the first one has arrived,
			// playUpEff does nothing.
			ResManager.instance.load (tdata.addProEff, loadedUpEff1);
			ResManager.instance.load (tdata.acceptProEff, loadedUpEff2);

		}

		private void loadedUpEff1 (object rObj, object info)
		{
			_upEffPre1 = rObj as GameObject;
		}

		private void loadedUpEff2 (object rObj, object info)
		{
			_upEffPre2 = rObj as GameObject;
		}

		/// <summary>
		/// The effect copies the tween settings of effParentObj and starts at the icon. It ends at
		/// the hero's position, projected world to screen and then to NGUI pixels relative to
		/// effParentObj, or at the parent tween's own target when there is no hero. The second
		/// effect is scheduled for the moment this tween ends.
		/// </summary>
		public void playUpEff ()
		{
			if (_upEffPre1 != null) {
				var effObj = NGUITools.AddChild (effParentObj, _upEffPre1);
				effObj.SetActive(true);
				var tPos=effObj.AddComponent<TweenPosition>();
				TransformUtil.copyTween(effParentObj.GetComponent<TweenPosition>(),tPos);
				
				effObj.transform.position=wIcon.transform.position;
				// The start is read after the world position is assigned, so it is the icon's
				// position in effParentObj's local space.
				tPos.from =effObj.transform.localPosition;
				if(DungeonSceneMan.instance.curHeroAction!=null){
					Vector3 udp = DungeonSceneMan.instance.worldCamera.WorldToScreenPoint (DungeonSceneMan.instance.curHeroAction.transform.position);	
					var npp=NGUIMath.ScreenToPixels((Vector2)udp,effParentObj.transform);
					// The screen point's z holds camera depth; clearing it keeps the tween target
					// on the UI plane.
					npp.z=0;
					tPos.to =npp;
				}else{
					tPos.to =effParentObj.GetComponent<TweenPosition>().to;
				}
				_effEdnPos=tPos.to;
				tPos.resetToPlay ();
				TransformUtil.playParticleSimple(effObj);
				// The extra 0.1 s lets the tween reach its target before the object is removed.
				GameObject.Destroy(effObj.gameObject,tPos.duration+0.1f);
				
				TimerUtil.instance.registRepeatFunc (playUpEff2,tPos.duration, 1);

			}
		}

		/// <summary>
		/// The hero is checked again because this runs one tween duration later. The effect takes
		/// the hero's layer so the world camera renders it, sits at the hero's origin and is
		/// removed after 3 s.
		/// </summary>
		private void playUpEff2 ()
		{
			if (_upEffPre2 != null && DungeonSceneMan.instance.curHeroAction!=null) {
				var effObj = GameObject.Instantiate (_upEffPre2) as GameObject;
				NGUITools.SetLayer(effObj,DungeonSceneMan.instance.curHeroAction.gameObject.layer);
				effObj.transform.parent=DungeonSceneMan.instance.curHeroAction.transform;
				effObj.transform.localPosition=Vector3.zero;
				effObj.transform.localEulerAngles=Vector3.zero;
				effObj.SetActive(true);
				TransformUtil.playParticleSimple(effObj);
				GameObject.Destroy(effObj.gameObject,3f);
			}
		}


		//随机一个属性选择,用来动态显示
		private void setDataRandom (){

			if (!_isplayingRandom)
				return;
			var allProty = GameData.itn.cfg.getAllPropertyGrowSelectConfig ();
			var tData = CollectionUtil.getRandomItem<PropertyGrowSelectConfig> (allProty);
			setDataMes (tData);
		}

		//显示确定的属性选择
		private void endDataRandom (){
			_isplayingRandom = false;
			TimerUtil.instance.unregistRepeatFunc (setDataRandom);
			setDataMes (data);
		}

		/// <summary>
		/// SetLevel reads data, not tdata, so the level bar shows the assigned config while the
		/// icon and name flicker.
		/// </summary>
		private void setDataMes (PropertyGrowSelectConfig tdata)
		{
			wIcon.spriteName = tdata.icon;
			wName.text = tdata.pName;
			if(wDes){
				wDes.text=tdata.desc;
			}
			SetLevel();
		}

		private void SetLevel ()
		{
			// Player properties are indexed by config id minus one, so config ids count from 1
			// here.
			var playerProt = TeamDungeonController.instance.getPlayerInfo (TeamDungeonController.instance.meOID)
					.propertys [data.id - 1];
			if (level&&playerProt!=null) {
				// For example, lv 2 with maxAdd 5 gives a fill of 0.4.
				var lvp=(float)playerProt.lv/(float)data.maxAdd;
				level.fillAmount=lvp;
			}else if(level){
				level.fillAmount=0;
			}

		}
		

		private void btnClick ()
		{
			if (onclick != null) {
				onclick (this);
			}
		}
		
		/// <summary>
		/// Ten ticks 0.03 s apart each add 0.1/maxAdd, one level's worth in total. With maxAdd 5
		/// the bar rises by 0.2 over about 0.3 s, and then selectProperty ends the animation.
		/// </summary>
		public void upgradeProperty (){
			TimerUtil.instance.registRepeatFunc (selectEffect,0.03f, 10);
			TimerUtil.instance.registRepeatFunc (selectProperty,0.3f, 1);
		}
		
		private void selectEffect (){
			level.fillAmount+=0.1f/data.maxAdd;
			
		}
		
		private void selectProperty (){
			TimerUtil.instance.unregistRepeatFunc (selectEffect);
			TimerUtil.instance.unregistRepeatFunc (selectProperty);
			if (upgradeFinish != null) {
				upgradeFinish ();
			}
		}

	}


	/// <summary>
	/// Holds exactly three slots, bound to the children protyItem0 to protyItem2.
	/// </summary>
	public int _protyPointNum;

	private GameObject _protyMenuSelectObj;
	private ProtySelectItem[] _protySelectItems;
	private Transform _uiTransform;

	/// <summary>
	/// Ids currently shown; cleared as soon as a pick starts, which makes further clicks return
	/// early.
	/// </summary>
	int[] _curprotyids = new int[0];
	/// <summary>
	/// Ids that arrived during a pick; protyClickfinish applies them once the pick is over.
	/// </summary>
	int[] _nextprotyids = new int[0];


	public FightUIProtyGrowUI (Transform uitransform)
	{
		_uiTransform = uitransform;
		_protyMenuSelectObj = _uiTransform.Find ("protyMenuSelectObj").gameObject;
		_protySelectItems = new ProtySelectItem[3];
		for (int i = 0; i < _protySelectItems.Length; i++) {
			_protySelectItems [i] = new ProtySelectItem ();
			_protySelectItems [i].initObj (_uiTransform.Find ("protyMenuSelectObj/protyItem" + i).gameObject);
			_protySelectItems [i].tnpos.gameObject.SetActive (false);
			_protySelectItems [i].onclick = protySelectItemClick;
			_protySelectItems [i].upgradeFinish = protyClickfinish;
			// All three slots share one effect parent, whose TweenPosition provides the flight
			// settings.
			_protySelectItems [i].effParentObj = _uiTransform.Find ("protyMenuSelectObj/protyUpEff").gameObject;
		}
	}

	public void updateUI ()
	{

	}

	public void resetUI ()
	{
		resetProperty ();
	}

	public void resetProperty ()
	{
		for (int i = 0; i < _protySelectItems.Length; i++) {
			// Playing forward and then resetting snaps the tween to its start before the slot is
			// hidden.
			_protySelectItems [i].tnpos.PlayForward ();
			_protySelectItems [i].tnpos.ResetToBeginning ();
			_protySelectItems [i].tnpos.gameObject.SetActive (false);
		}
		_curprotyids = new int[0];
	}

	/// <summary>
	/// The new ids are compared with the shown ones element by element. For example, shown [3,7]
	/// and new [3,7] with force false returns at once, while new [3,8] re-rolls every slot. With
	/// force and equal ids, the slots replay without re-rolling. Without force, resetToPlay
	/// restarts the slide-in. An empty array slides all slots out.
	/// </summary>
	public void updatePropertySelect (int[] ids, bool force)
	{
		if (curprotyitem != null) {
			// While a pick is running, the newest ids replace any already queued.
			_nextprotyids = ids;
			return;
		}
		var lastidsNum = _curprotyids.Length;
		var isequal = true;
		if (_curprotyids.Length != ids.Length) {
			isequal = false;
		}
		if (_curprotyids.Length > 0 && ids.Length > 0) {
			for (int i = 0; i < _curprotyids.Length && i < ids.Length; i++) {
				if (ids [i] != _curprotyids [i]) {
					isequal = false;
				}
			}
		}
	
		if (isequal&&!force) {
			return;
		}

		_curprotyids = ids;
		if (ids.Length > 0) {
			// Ids beyond the third have no slot and are ignored.
			for (int i = 0; i < ids.Length && i < _protySelectItems.Length; i++) {
				PropertyGrowSelectConfig pconfig = GameData.itn.cfg.getPropertyGrowSelectConfigByidDic (ids [i]);
				_protySelectItems [i].tnpos.gameObject.SetActive (true);
				if (!isequal) {
					_protySelectItems [i].updateData (pconfig);
				}
				_protySelectItems [i].tnpos.PlayForward ();
				if (!force) {
					_protySelectItems [i].tnpos.resetToPlay ();
				}
			}
		} else {
			for (int i = 0; i < _protySelectItems.Length; i++) {
				_protySelectItems [i].tnpos.gameObject.SetActive(true);
				_protySelectItems [i].tnpos.PlayReverse ();
			}
		}	
	}

	/// <summary>
	/// Set from a click until its upgradeFinish callback; it blocks further clicks and defers
	/// updatePropertySelect.
	/// </summary>
	ProtySelectItem curprotyitem;

	private void protySelectItemClick (object itemObj)
	{
		if (_curprotyids.Length <= 0) {
			return;
		}
		if (curprotyitem != null) {
			return;
		}
		var item = itemObj as ProtySelectItem;
		item.playUpEff ();
		// The order matters: the effect starts, the shown ids are cleared, the item is locked in,
		// the request goes out with the chosen config id, and then the bar animation begins.
		_curprotyids = new int[0];
		curprotyitem = item;

		NetManager.instance.sendProtoParams (1795, item.data.id);

		item.upgradeProperty ();
		SoundController.instance.playUI ("sound_tank_transform");
	}

	public void protyClickfinish ()
	{
		// Cleared first so that the queued updatePropertySelect call below is applied instead of
		// being queued again.
		curprotyitem = null;
		for (int i = 0; i < _protySelectItems.Length; i++) {
			_protySelectItems [i].tnpos.gameObject.SetActive(true);
			_protySelectItems [i].tnpos.PlayReverse ();
		}
		if (_nextprotyids.Length > 0) {
			updatePropertySelect (_nextprotyids,false);
			_nextprotyids = new int[0];
		}
	}
	
	/// <summary>
	/// When either argument is missing, both are replaced from the local player's info and level
	/// config. A gun-change request is sent only if the level cap exceeds the tank's current weapon
	/// level and the tank lists an upgrade, and it uses the first listed upgrade.
	/// </summary>
	public void updateWeapon(TankConfig tankConfig=null,WarfareLvUpConfig lvupConfig=null)
	{
		if(tankConfig==null||lvupConfig == null){
			var playerInfo=TeamDungeonController.instance.getPlayerInfo(TeamDungeonController.instance.meOID);
			if(playerInfo==null){
				return;
			}
			lvupConfig =GameData.itn.cfg.getWarfareLvUp (playerInfo.lv);
			tankConfig =playerInfo.tankConfig;
		
			if(tankConfig==null||lvupConfig==null){
				return;
			}
		}

		if (lvupConfig.maxWeaponLv > tankConfig.weaponLv) { //加炮
			if (tankConfig.weaponUpArr.Length > 0) {
				var tankid=tankConfig.weaponUpArr[0];
				NetManager.instance.sendProto (1773, new Proto_MSG_BATTLE_CHANGE_GUN (tankid));
			}
		}
	}





}
