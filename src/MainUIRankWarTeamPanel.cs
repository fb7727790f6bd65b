/*
 * Shows the war team ranking. refreshInfo sends the rank request with type 4, and the reply is
 * expected as a "warTeam_rank_info" event whose EventSimpleParam carries a
 * Proto_MSG_RANK_MARINES_INFO. refreshRank then builds rows from the hidden CommonCell template
 * through UIUtil.CreateItemByCount and fills each WarTeamRankItem. A row click opens the war
 * system window for that team's id. addEvent and removeEvent subscribe and unsubscribe
 * refreshRank, and the panel starts hidden.
 */
using UnityEngine;
using System.Collections.Generic;
using AutoProtoClass;

public class MainUIRankWarTeamPanel : UIItemBase, IRankView {

	private GameObject _Item;
	private UIGrid _grid;
    private UIPanel _scrollViewPanel;
	private List<WarTeamRankItem> _mainUiRankFightItems;
    /// <summary>
    /// Request type for war teams, next to the 3 and 5 used by the personal panel.
    /// </summary>
    private const int TYPE = 4;

    protected override void initUI () {
        _mainUiRankFightItems = new List<WarTeamRankItem>();
        _Item = transform.FindChild("CommonCell").gameObject;
        _Item.SetActive(false);
        _scrollViewPanel = transform.FindChild("view").GetComponent<UIPanel>();
		_grid = 	_scrollViewPanel.transform.FindChild("grid").GetComponent<UIGrid>();

        // The panel hides itself once built and stays hidden until something activates it.
        SetActive(false);
	}


	protected override void initEvent() {
	
	}

	/// <summary>
	/// Expects an EventSimpleParam whose objParams is a Proto_MSG_RANK_MARINES_INFO; with any other
	/// event the casts give null and the following lines throw.
	/// </summary>
	public void refreshRank (EventBase e)
    {
        EventSimpleParam eventSimpleParam = e as EventSimpleParam;
        Proto_MSG_RANK_MARINES_INFO data = eventSimpleParam.objParams as Proto_MSG_RANK_MARINES_INFO;
        List<Proto_MSG_RANK_MARINES_INFO_count> datas = new List<Proto_MSG_RANK_MARINES_INFO_count>(data.count);
        // The item count follows datas, and the loop after it reads datas[i] for every entry in datas.
        UIUtil.CreateItemByCount<WarTeamRankItem>(datas.Count, _mainUiRankFightItems, _grid.gameObject, _Item, onItemClick);

        // Bounded by both counts, so this never indexes past the row list or the data list.
        for (int i = 0; i < _mainUiRankFightItems.Count && i < datas.Count; i++)
        {
            _mainUiRankFightItems[i].setData(datas[i], i);
        }
        _grid.repositionNow = true;
    }

    /// <summary>
    /// sender is the clicked row; the window receives the team id as an int inside an object array.
    /// </summary>
    private void onItemClick(object sender) {
        WarTeamRankItem item = sender as WarTeamRankItem;
        UIManager.instance.loadWindow("pre_ui_war_system", new object[] { (int)item._id }, null, null, true, true, 0.5f, 3);
    }
	
	public void refreshInfo (object sender)
    {
        NetManager.instance.sendProto(1251u, new Proto_MSG_RANK_GET_INFO(TYPE), true);
	}

	public void addEvent ()
	{
        MvcEventDispatcher.instance.addEventListener("warTeam_rank_info", refreshRank);
	}

	public void removeEvent ()
	{
        MvcEventDispatcher.instance.removeEventListener("warTeam_rank_info", refreshRank);
	}

	/// <summary>
	/// Row for one team; _id is public so onItemClick can read it from the clicked row.
	/// </summary>
	public class WarTeamRankItem : UIItemBase
	{
		private UILabel _name;
		private UISprite _headIcon;
		private UISprite _numIcon;
		private UILabel _numLab;
		private MilitaryRankConfig militaryRankConfig;
		private UISprite _bg;
		private UISprite _sexIcon;
		private UILabel _armyLab1;
		private UISprite _armyIcon;
		private UILabel _warTeamNameLab;
		private UILabel _scoreLab;
		public uint _id;
		private uint _leaderId;
        private UISprite _warTeamFlagBg;
        private UISprite _warTeamFlagLogo;

		protected override void initUI() {
			gameObject = transform.gameObject;
			_name = transform.FindChild("heroName").GetComponent<UILabel>();
			_headIcon = transform.FindChild("heroIcon").GetComponent<UISprite>();
			_bg = transform.FindChild("BG").GetComponent<UISprite>();
			_numIcon = transform.FindChild("RankIcon").GetComponent<UISprite>();
			_numLab = transform.FindChild("RankLabel").GetComponent<UILabel>();
			_warTeamNameLab = transform.FindChild("WarTeamNameLab").GetComponent<UILabel>();
			_scoreLab = transform.FindChild("Score").GetComponent<UILabel>();
			_sexIcon = transform.Find ("sexIcon").GetComponent<UISprite> ();
            _warTeamFlagBg = transform.FindChild("Item/WarTeamFlagBg").GetComponent<UISprite>();
            _warTeamFlagLogo = transform.FindChild("Item/WarTeamFlagLogo").GetComponent<UISprite>();
		}
	
		protected override void initEvent() {
		}

		private void onHeroIconClick(GameObject obGameObject)
		{
            UIManager.instance.loadWindow("pre_ui_role_information", _id, null, null, true, true, 0.5f, 3);
		}
			
		public void setData(Proto_MSG_RANK_MARINES_INFO_count data, int bgIndex)
		{
			// Background shows only on odd ranks: rank 3 gives 1 and shows it, rank 4 gives 0 and
			// hides it.
			int index = data.rank % 2;
			_id = data.id;
			_leaderId = data.leader_id;
			_bg.gameObject.SetActive (index == 1);
			_name.text = data.leader_name;
			_numLab.text = data.rank.ToString();
            // Rank padded to two digits, so 7 becomes "07".
            gameObject.transform.name = data.rank.ToString("D2");
			_numLab.enabled = false;
			_numIcon.enabled = true;
			// Top three ranks get a medal sprite and hide the number; other ranks show the number
			// label.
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
			// The leader's face id is passed as a string.
			IconMananger.instance.updatePlayerFaceIcon(_headIcon, data.leader_face + "", true);
			IconMananger.instance.updateRoleSex(_sexIcon, data.leader_sex);
            // The team icon id picks the flag background color, the logo color and the logo
            // sprite.
            _warTeamFlagBg.color = WarTeamIconColorUtil.getBgColorById(data.icon);
            _warTeamFlagLogo.color = WarTeamIconColorUtil.getLogoColorById(data.icon);
            _warTeamFlagLogo.spriteName = WarTeamIconColorUtil.getLogoIconById(data.icon);

			_warTeamNameLab.text = data.name;
			_scoreLab.text = data.score.ToString ();
		}
	}

}
