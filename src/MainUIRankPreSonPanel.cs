/*
 * Shows the personal ranking list in one of two modes, a rank-tier list (type 5) and a level list
 * (type 3), chosen by two tab buttons. A tab click changes curType, and refreshInfo sends a rank
 * request carrying it. The panel redraws when a "rank_info" event reaches getRankInfo, which calls
 * refreshRank to read GameData.itn.mp.rankData. Rows are MainUiRankItem wrappers over clones of
 * the hidden CommonCell template; the pool only grows, and rows beyond the current data count are
 * hidden. addEvent has to be registered for a reply to be drawn, and removeEvent undoes it.
 */
using UnityEngine;
using System.Collections.Generic;

public class MainUIRankPreSonPanel : UIItemBase, IRankView {

	/// <summary>
	/// Hidden row template; each new row is a clone of it added under the grid.
	/// </summary>
	private GameObject _Item;
	private UIGrid _grid;
    private UIPanel _scrollViewPanel;
	/// <summary>
	/// Row pool kept in grid order, so entry i shows data entry i. It is never shrunk: a shorter
	/// list hides the extra rows instead of destroying them.
	/// </summary>
	private List<MainUiRankItem> _mainUiRankFightItems;

	private UIButton[] _personSubToggle;
	private UILabel _lvTitle;
	private UILabel _technicalRankTitle;

    /// <summary>
    /// Type codes sent in the request and compared with the type stored in the received rank data;
    /// MainUiRankItem.setData tests the literal 5 for the tier mode.
    /// </summary>
    private const int TYPE_LV = 3;
    private const int TYPE_DUANWEI = 5;

    /// <summary>
    /// Mode that refreshInfo asks for; starts in the tier mode.
    /// </summary>
    private int curType = TYPE_DUANWEI;

    protected override void initUI () {
        _mainUiRankFightItems = new List<MainUiRankItem>();
        _Item = transform.FindChild("CommonCell").gameObject;
        // Deactivated so the template itself never shows as a row; clones are activated one by one
        // when created.
        _Item.SetActive(false);
        _scrollViewPanel = transform.FindChild("view").GetComponent<UIPanel>();
        _grid = _scrollViewPanel.transform.FindChild("grid").GetComponent<UIGrid>();

		// Tabs are the children of "top" whose names start with "tab". btnHandler treats index 0
		// as the tier tab and index 1 as the level tab, and ignores clicks on any further ones.
		_personSubToggle = TransformUtil.getChildComponentByPreName<UIButton>(transform.FindChild("top"), "tab");
		_lvTitle = transform.Find("armyLabelLV").GetComponent<UILabel>();
		_technicalRankTitle = transform.Find("armyLabelTechnicalRank").GetComponent<UILabel>();
	}

	protected override void initEvent() {

		for (int i=0; i<_personSubToggle.Length; i++) {
			EventDelegate.Add(_personSubToggle[i].onClick, btnHandler);
		}

	}

	/// <summary>
	/// Sends a new request only when the clicked tab differs from curType, so clicking the active
	/// tab does nothing.
	/// </summary>
	private void btnHandler()
    {

		if(UIButton.current == _personSubToggle[0]){
            if (curType != TYPE_DUANWEI)
            {
                curType = TYPE_DUANWEI;
                refreshInfo(null);
            }

		}else if(UIButton.current == _personSubToggle[1]){
            if (curType != TYPE_LV)
            {
                curType = TYPE_LV;
                refreshInfo(null);
            }
		}
	}

	/// <summary>
	/// Listener for "rank_info"; re-activates the grid before redrawing.
	/// </summary>
	void getRankInfo (EventBase e)
    {
        _grid.gameObject.SetActive(true);
        refreshRank();
	}

    /// <summary>
    /// Sizes the pool to the data, hides unused rows and fills the rest. With 5 pooled rows and 8
    /// entries, 3 clones are created and all 8 are shown; a later reply with 3 entries keeps all 8
    /// rows but hides rows 3 to 7.
    /// </summary>
    public void refreshRank()
    {
        int type = GameData.itn.mp.rankData.type;
        List<RankConfig> rankDatas = GameData.itn.mp.rankData.rankData;
        int datasCnt = rankDatas.Count;
        int itemCnt = _mainUiRankFightItems.Count;

        if (datasCnt > itemCnt)
        {
            for (int i = 0; i < datasCnt - itemCnt; i++)
            {
                GameObject go = NGUITools.AddChild(_grid.gameObject, _Item);
                MainUiRankItem item = new MainUiRankItem();
                item.initUI(go.transform);
                // NGUI delivers clicks only to objects with a collider, and the row's click
                // handler depends on that, so one is added if the clone has none.
                if (go.GetComponent<Collider>() == null)
                {
                    NGUITools.AddWidgetCollider(go);
                }

                _mainUiRankFightItems.Add(item);
                go.SetActive(true);
            }
        }

        for (int i = 0; i < _mainUiRankFightItems.Count; i++) {
            if (i < datasCnt)
            {
                _mainUiRankFightItems[i].gameObject.SetActive(true);
            }
            else { 
                _mainUiRankFightItems[i].gameObject.SetActive(false);
            }
        }

        // The column titles follow the type stored with the received data, not curType, so they
        // match the rows even if the tab changed after the request.
        _lvTitle.gameObject.SetActive(type == TYPE_LV);
        _technicalRankTitle.gameObject.SetActive(type == TYPE_DUANWEI);

        for (int i = 0; i < datasCnt; i++)
        {
            // The third argument is the 1-based list position; the row's background comes from
            // data.Rank instead.
            _mainUiRankFightItems[i].setData(rankDatas[i], type, i + 1);
        }
        // Asks the grid to lay the rows out again, since rows were added, hidden or shown.
        _grid.repositionNow = true;

        resetScrollView();

    }

    /// <summary>
    /// Puts the scroll panel back at a fixed position and clip offset, so each refreshed list
    /// starts at the same scroll position rather than where the last one was left.
    /// </summary>
    void resetScrollView() {
        _scrollViewPanel.transform.localPosition = new Vector3(-10, -3f, 0);
        _scrollViewPanel.clipOffset = new Vector2(31, -17);
    }
	
	/// <summary>
	/// Requests the list for curType; sender is not used, and nothing is redrawn here.
	/// </summary>
	public void refreshInfo (object sender)
    {
        NetManager.instance.sendProto(1251u, new Proto_MSG_RANK_GET_INFO(curType), true);
	}

	/// <summary>
	/// Must be paired with removeEvent, otherwise the listener stays registered with the
	/// dispatcher.
	/// </summary>
	public void addEvent ()
	{
		MvcEventDispatcher.instance.addEventListener ("rank_info", getRankInfo);
	}

	public void removeEvent ()
	{
		MvcEventDispatcher.instance.removeEventListener ("rank_info", getRankInfo);
	}

	/// <summary>
	/// Plain wrapper around one row object, not a component. initUI must run before setData, and
	/// one wrapper is reused for many entries over time.
	/// </summary>
	public class MainUiRankItem
	{
		private UILabel _name;
		private UISprite _headIcon;
		private UISprite _numIcon;
		private UILabel _numLab;
		public GameObject gameObject;
		private MilitaryRankConfig militaryRankConfig;
		private UISprite _bg;
		/// <summary>
		/// Tint used for the player's own row.
		/// </summary>
		private Color _myColor =  new Color (255 / 255f, 169.0f / 255, 0.7f, 0.7f);
		private Color _bgColor;
		private UISprite _sexIcon;
		private Transform _technicalRank;
		private UILabel _lv;
		private int _id;

		public void initUI(Transform tf)
		{
			gameObject = tf.gameObject;
			_name = tf.FindChild("heroName").GetComponent<UILabel>();
			_headIcon = tf.FindChild("heroIcon").GetComponent<UISprite>();
			_bg = tf.FindChild("BG").GetComponent<UISprite>();
			// The prefab's own background color is saved so that a reused row gets it back after
			// carrying the own-row tint.
			_bgColor = _bg.color;
			_numIcon = tf.FindChild("RankIcon").GetComponent<UISprite>();
			_numLab = tf.FindChild("RankLabel").GetComponent<UILabel>();
			_sexIcon = tf.Find ("sexIcon").GetComponent<UISprite> ();
			_technicalRank = tf.Find("technicalRank");
			_lv = tf.FindChild("lv/lv").GetComponent<UILabel>();
			initEvent();
		}

		private void initEvent()
		{
			// The whole row is clickable, and the handler opens the role window for the uid from
			// the latest setData.
			UIEventListener.Get(gameObject).onClick = onHeroIconClick;
		}

		private void onHeroIconClick(GameObject obGameObject)
		{
            UIManager.instance.loadWindow("pre_ui_role_information", _id, null, null, true, true, 0.5f, 3);

		}
			
		/// <summary>
		/// bgIndex is unused for the row background; parity of Rank picks the sprite instead. The
		/// player's own row gets a tint, and other rows get the original background color back.
		/// </summary>
		public void setData(RankConfig data, int type ,int bgIndex)
		{
			int index = bgIndex % 2;
            _id = data.Uid;
			// The own row is tinted and forced visible, keeping its sprite. Other rows get the
			// color restored and a sprite picked by rank parity, so rank 4 gets pic_hang1 and rank
			// 7 gets pic_hang2.
			if (GameData.itn.isMeUid(_id))
            {
				_bg.color = _myColor;
				_bg.gameObject.SetActive (true);
			}
            else {
                _bg.color = _bgColor;
                _bg.spriteName = "pic_hang" + (data.Rank % 2 + 1);
			}

            _name.text = data.Name;
            _numLab.text = data.Rank.ToString();
            // Object name is the rank padded to two digits, so 7 becomes "07"; ranks of 100 or
            // more keep all their digits.
            gameObject.transform.name = data.Rank.ToString("D2");
            _numLab.enabled = false;
            _numIcon.enabled = true;
            // Ranks 1 to 3 show a medal sprite and hide the label; any other rank shows the number
            // label instead.
            switch (_numLab.text)
            {
                case "1":
                    _numIcon.spriteName = "pic_paiming1";
                    break;
                case "2":
                    _numIcon.spriteName = "pic_paiming2";
                    break;
                case "3":
                    _numIcon.spriteName = "pic_paiming3";
                    break;
                default:
                    _numLab.enabled = true;
                    _numIcon.enabled = false;
                    break;

            }

			// 5 is the same tier code as TYPE_DUANWEI in the panel: tier rows show the tier badge,
			// and any other type shows the level taken from rValue.
			if (type == 5) {
				_technicalRank.gameObject.SetActive (true);
				IconMananger.instance.updateTechnicalRank (_technicalRank, data.technicalRankID);
				_lv.gameObject.SetActive (false);
			} 
			else {
				_technicalRank.gameObject.SetActive (false);
				_lv.gameObject.SetActive (true);
				IconMananger.instance.updateRoleLv(_lv, data.rValue);
			}

            IconMananger.instance.updateRoleIcon(_headIcon, data.Face + "", data.pictureID);
			IconMananger.instance.updateRoleSex(_sexIcon, data.sex);

		}
			
	}
}
