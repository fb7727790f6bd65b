/*
 * Wraps one card of the visitor list. It binds the card's child widgets, fills them from a
 * watch-info entry and forwards engage-button clicks through onclick. The class is marked for XLua
 * stateless hotfix.
 */
using UnityEngine;
using XLua;
using AutoProtoClass;
[Hotfix(HotfixFlag.Stateless)]
public class VisitorItem {
    public onclickHandle onclick;
    private UISprite _roleIcon;
    private UILabel _name;
	private UISprite _sexIcon;
    private UILabel _visitorCount;
	private UIButton _engageBtn;
	private TweenPosition _tweenPos;

	public Transform tform;
	public uint id;
	private UILabel _battleTypelab;
	private Transform _technicalRank;
	/// <summary>
	/// A null transform leaves every field unset; otherwise the button click is routed to
	/// onBtnClick and the card is made active.
	/// </summary>
	public VisitorItem(Transform tf) {
		if(tf == null)
			return;
		tform = tf;
		_roleIcon 			= 	tf.tryGetCompoent<UISprite>("roleIcon");
		_name 				= 	tf.tryGetCompoent<UILabel>("name");
		_visitorCount 		= 	tf.tryGetCompoent<UILabel>("visitorCount");
		_engageBtn 			= 	tf.tryGetCompoent<UIButton>("engageBtn");
		_tweenPos 			= 	tf.GetComponent<TweenPosition>();
		_sexIcon 			= 	tf.Find ("sexIcon").GetComponent<UISprite> ();
		_technicalRank		= 	tf.Find ("technicalRank");
		UIEventListener.Get(_engageBtn.gameObject).onClick = onBtnClick;

		_battleTypelab          =   tf.tryGetCompoent<UILabel>("BattleType");
        tform.gameObject.SetActive(true);
	}

    /// <summary>
    /// Icon, name, count and tween are each skipped when absent, while the battle-type, sex and
    /// rank widgets are used directly. The count text is formatted with msg.num, and battle_type 1
    /// picks one label text while any other value picks the other. dan is looked up as a star count
    /// in the technical-rank config, and that entry's id drives the rank display.
    /// </summary>
    public void updateByData(Proto_MSG_PVP_WATCH_INFO_RETURN_count msg) {
        if(_roleIcon) {
            IconMananger.instance.updateRoleIcon(_roleIcon, msg.face + string.Empty, (int)msg.picture_id);
        }
        if(_name) {
            _name.text = msg.name;
        }
        if(_visitorCount) {
			_visitorCount.text = string.Format("{0}人正在观战", msg.num);
        }
        if(_tweenPos) {
            _tweenPos.resetToPlay();
        }
		// Stored for the click receiver, which sends it in the watch-enter request.
		id = msg.uid;
		_battleTypelab.text = msg.battle_type == 1?"自由模式":"团队竞技";
		IconMananger.instance.updateRoleSex(_sexIcon,msg.sex);
		int levels = GameData.itn.cfg.getTechnicalRankConfigByStar((int)msg.dan).id;
		IconMananger.instance.updateTechnicalRank(_technicalRank,levels);

    }
    public delegate void onclickHandle(VisitorItem icon);

    /// <summary>
    /// Does nothing until onclick is assigned.
    /// </summary>
    public void onBtnClick(GameObject go) {
        if(onclick != null) {
            
            onclick(this);
        }
    }



}
