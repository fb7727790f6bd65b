/*
 * Shows a two-sided versus screen. On each update it picks one of three result icons from a type
 * code and fills two grids of role entries from the left and right data. It then restarts every
 * position tween, loads four effect prefabs (each only while its field is empty) and hands closing
 * to a timer. initComponent must run first: it caches the child objects, takes the template role
 * entry out of the left grid, hides it and disables the tweens. Effect objects are created by
 * asynchronous load callbacks and kept in fields, and closeWin destroys three of them and rewinds
 * the tweens.
 */
using UnityEngine;
using System.Collections.Generic;
public class GamePKShowUI : WindowBase
{
    /// <summary>
    /// Payload for updateByModle: a type code that picks the icon (0 vs, 1 win, 2 deuce) plus the
    /// data for each side; a null or empty side makes updateLst leave that grid as it was.
    /// </summary>
    public class PKShowPassData
    {
		public int showTyp;
        public PKShowData leftData;
        public PKShowData rightData;
		public PKShowPassData(int type,PKShowData leftData,PKShowData rightData)
        {
			showTyp = type;
            this.leftData = leftData;
            this.rightData = rightData;
        }

    }

    GameObject _vsIcon;
    GameObject _winICon;
    GameObject _deuceICon;
    UISprite _leftIcon;
    UILabel _leftCupLabel;
    UILabel _leftName;
    UISprite _leftBg;
    UISprite _rightIcon;
    UILabel _rightCupLabel;
    UILabel _rightName;
    UISprite _rightBg;

    GameObject _vsLiuguang;
    GameObject _xieLiuguang;
    GameObject _shanguang;
    GameObject _lizi;

	GameObject _leftTopParent;
	GameObject _rightBottomParent;
	GameObject _preItem;
	/// <summary>
	/// Every TweenPosition under the window, collected in initComponent and replayed from its start
	/// on each update.
	/// </summary>
	List<TweenPosition> tweens = new List<TweenPosition>();
	/// <summary>
	/// Role entry pools reused across updates; updateLst indexes them up to the data count, so
	/// CreateItemByCount must leave at least that many entries.
	/// </summary>
	List<roleInfoItem> _leftItemS = new List<roleInfoItem>();
	List<roleInfoItem> _rightItemS = new List<roleInfoItem>();

	/// <summary>
	/// The four-argument constructor keeps only cupNumber, as score, and the role list; updateLst
	/// reads only the list.
	/// </summary>
	public class PKShowData
	{
		public int score;
		public List<roleInfoData> data = new List<roleInfoData>();
		public PKShowData(string teamName,int cupNumber,int teamIcon,List<roleInfoData> data)
		{
			this.score = cupNumber;
			this.data = data;
		}
		public PKShowData()
		{
			
		}


	}
	/// <summary>
	/// One role entry; roleInfoItem.updateByData uses icon, pictureID and battle_name.
	/// </summary>
	public class roleInfoData
	{
		public int uid;
		public string icon;
        /// <summary>
        /// 玩家昵称
        /// </summary>
		public string battle_name;
		public int marines_id;
		public int sex;
		public int technicalRankID;
		public int pictureID;
	}

    public override void initComponent()
    {
        base.initComponent();
        // Result icons: updateByModle shows exactly one of them for showTyp 0, 1 or 2 and none for
        // any other value.
        _vsIcon = _transform.Find("vsSprite").gameObject;
        _winICon = _transform.Find("resultSprite/win").gameObject;
        _deuceICon = _transform.Find("resultSprite/deuce").gameObject;
		this.tweens = TransformUtil.getComponentsInChildrenAndSelfRevert<TweenPosition>(_transform);
        _leftIcon = base.transform.Find("meWar/nextMove/icon/warIcon").GetComponent<UISprite>();
        _leftCupLabel = base.transform.Find("meWar/nextMove/cupNumberLabel").GetComponent<UILabel>();
        _leftName = base.transform.Find("meWar/nextMove/warName").GetComponent<UILabel>();
        _leftBg = base.transform.Find("meWar/nextMove/icon/bg").GetComponent<UISprite>();
        _rightIcon = base.transform.Find("otherWar/nextMove/icon/warIcon").GetComponent<UISprite>();
        _rightCupLabel = base.transform.Find("otherWar/nextMove/cupNumberLabel").GetComponent<UILabel>();
        _rightName = base.transform.Find("otherWar/nextMove/warName").GetComponent<UILabel>();
        _rightBg = base.transform.Find("otherWar/nextMove/icon/bg").GetComponent<UISprite>();
		this._leftTopParent = base.transform.Find("leftTop/Grid").gameObject;
		this._rightBottomParent = base.transform.Find("rightBottom/Grid").gameObject;
		// The template entry is moved out of the grid and hidden so the UIGrid does not lay it out
		// among the real entries while clones can still be made from it.
		this._preItem = base.transform.Find("leftTop/Grid/roleInfo").gameObject;
		_preItem.transform.parent = base.transform;
		_preItem.SetActive(false);

		// Tweens stay disabled until updateByModle starts them, so nothing moves before data
		// arrives.
		foreach (TweenPosition item in tweens) {
			item.enabled = false;
		}

	}
    public override void updateByModle(object initData = null)
    {
        base.updateByModle(initData);
        PKShowPassData info = initData as PKShowPassData;
        // Anything other than a PKShowPassData leaves the window unchanged, with no tweens,
        // effects or close timer started.
        if (info == null)
        {
            return;
        }
		_vsIcon.SetActive( info.showTyp == 0);
		_winICon.SetActive( info.showTyp == 1);
		_deuceICon.SetActive( info.showTyp == 2);


        initBydata(info);
		// Each effect loads only while its field is null; the callback checks the field again, so
		// a load finishing after another has filled it creates no second copy.
		if (this._xieLiuguang == null) {
			ResManager.instance.load(
				"effect_ui_xieliulguang",
				loadxieliuguang,
				null,
				null,
				null,
				true);
		}

		if (this._vsLiuguang == null) {
			ResManager.instance.load(
				"effect_ui_vs_liuguang",
				loadvsliuguang,
				null,
				null,
				null,
				true);
		}

		if (this._shanguang == null) {
			ResManager.instance.load(
				"effect_ui_shanguang",
				loadshanguang,
				null,
				null,
				null,
				true);
		}

		if (this._lizi == null) {
			ResManager.instance.load(
				"effect_ui_lizi",
				loadlizi,
				null,
				null,
				null,
				true);
		}
		// Setting value to from before ResetToBeginning snaps each widget to its start position,
		// then PlayForward runs the move again.
		foreach (TweenPosition item in tweens) {
			item.value = item.from;
			item.enabled = true;
			item.ResetToBeginning();
			item.PlayForward();
		}
		updateLst (info);
        // Hands closeWin to TimerUtil with arguments 4 and 1, so closing is driven by the timer
        // rather than a button.
        TimerUtil.instance.registRepeatFunc(closeWin, 4, 1);
    }
	private void updateLst(PKShowPassData data)
	{
		// The list is rebuilt only when the side has at least one role; for example, three left
		// roles give three entries filled from data[0] to data[2].
		if (data.leftData != null && data.leftData.data != null && data.leftData.data.Count > 0) {
			UIUtil.CreateItemByCount<roleInfoItem>(
			data.leftData.data.Count,
			this._leftItemS,
			_leftTopParent,
			_preItem);
			for (int i = 0; i < data.leftData.data.Count; i++) {
				this._leftItemS[i].updateByData(data.leftData.data[i] );
			}

		}

		if (data.rightData != null && data.rightData.data != null && data.rightData.data.Count > 0) {
			UIUtil.CreateItemByCount<roleInfoItem>(
				data.rightData.data.Count,
				this._rightItemS,
				_rightBottomParent,
				_preItem);
			for (int i = 0; i < data.rightData.data.Count; i++) {
				this._rightItemS[i].updateByData(data.rightData.data[i] );
			}
			
		}
		// Asks each UIGrid to lay out its children again so newly created or refilled entries are
		// arranged.
		_leftTopParent.GetComponent<UIGrid>().repositionNow = true;
		_rightBottomParent.GetComponent<UIGrid>().repositionNow = true;

	}



    protected override void closeWin()
    {
		// Puts tweened widgets back at their start positions so a reopened window does not begin
		// from the end positions.
		foreach (TweenPosition item in tweens) {
			item.value = item.from;
		}
		// A destroyed Unity object compares equal to null, so the next updateByModle loads these
		// effects again.
		Destroy(_xieLiuguang);
		Destroy (_shanguang);
		Destroy (_vsLiuguang);
        base.closeWin();
    }
    void initBydata(PKShowPassData data )
    {
    }

	private void loadshanguang(object asset, object param)
	{
		// Load callback: a non-GameObject asset or an existing instance creates nothing; the copy
		// gets zero local rotation and position and unit scale to sit exactly on its anchor.
		GameObject tempPrefab = asset as GameObject;
		if(tempPrefab != null && _shanguang == null)
		{
			_shanguang = GameObject.Instantiate(tempPrefab) as GameObject;
			_shanguang.transform.parent = _transform.Find("vsSprite/shanguang");
			_shanguang.transform.localEulerAngles = Vector3.zero;
			_shanguang.transform.localPosition = Vector3.zero;
			_shanguang.transform.localScale = Vector3.one;
			_shanguang.SetActive(true);
			_shanguang.GetComponent<Animator>().Play("UI_VS_grj_jiantou_2");
		}
	}

	private void loadvsliuguang(object asset, object param)
	{
		GameObject tempPrefab = asset as GameObject;
		if(tempPrefab != null && _vsLiuguang == null)
		{
			_vsLiuguang = GameObject.Instantiate(tempPrefab) as GameObject;
			_vsLiuguang.transform.parent = _transform.Find("vsSprite/liuguang");
			_vsLiuguang.transform.localEulerAngles = Vector3.zero;
			_vsLiuguang.transform.localPosition = Vector3.zero;
			_vsLiuguang.transform.localScale = Vector3.one;
			_vsLiuguang.SetActive(true);
			_vsLiuguang.GetComponent<ParticleSystem>().Play();
		}
	}

	private void loadxieliuguang(object asset, object param)
	{
		GameObject tempPrefab = asset as GameObject;
		if(tempPrefab != null && _xieLiuguang == null)
		{
			_xieLiuguang = GameObject.Instantiate(tempPrefab) as GameObject;
			_xieLiuguang.transform.parent = _transform.Find("meWar/firstMove/xieLiuGuang");
			_xieLiuguang.transform.localEulerAngles = Vector3.zero;
			_xieLiuguang.transform.localPosition = Vector3.zero;
			_xieLiuguang.transform.localScale = Vector3.one;
			_xieLiuguang.SetActive(true);
			_xieLiuguang.GetComponentInChildren<Animator>().Play("UI_VS_grj_jiantou");
		}
	}

	private void loadlizi(object asset, object param)
	{
		GameObject tempPrefab = asset as GameObject;
		if(tempPrefab != null && _lizi == null)
		{
			_lizi = GameObject.Instantiate(tempPrefab) as GameObject;
			_lizi.transform.parent = _transform.Find("bg/lizi");
			_lizi.transform.localEulerAngles = Vector3.zero;
			_lizi.transform.localPosition = Vector3.zero;
			_lizi.transform.localScale = Vector3.one;
			_lizi.SetActive(true);
			_lizi.GetComponentInChildren<ParticleSystem>().Play();
		}
	}


    /// <summary>
    /// List entry that shows one role's icon and name; initUI must have cached the two child
    /// widgets before updateByData is called.
    /// </summary>
    public class roleInfoItem : UIItemBase
	{
		UISprite _icon;
		UILabel _name;
		protected override void initUI()
		{
			base.initUI();
			this._icon = this.transform.Find("icon").GetComponent<UISprite>();
			this._name = this.transform.Find("name").GetComponent<UILabel>();
		}
		public void updateByData(roleInfoData data)
		{
			// Appending string.Empty turns a null icon into an empty string before it reaches
			// IconMananger.
			IconMananger.instance.updateRoleIcon(this._icon,data.icon+ string.Empty,data.pictureID);
			this._name.text = data.battle_name;


		}
	}
}
