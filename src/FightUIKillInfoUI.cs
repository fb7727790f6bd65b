/*
 * Shows a center-screen tip when a battle death event arrives. The outer class listens for
 * kill_info_occupy events and drops self-kills. It forwards a death only if the local player is
 * the killer, or is the victim in a free-type battle. It keeps one reusable KillTip, overwrites
 * that tip's data through update, and hands it to the fight UI's center message manager. KillTip's
 * refresh then fills in names, icons, outline colours, sound and the effect picked by the kill
 * type's config.
 */
using System.Collections.Generic;
using UnityEngine;
using AutoProtoClass;

public class FightUIKillInfoUI : UIItemBase
{
	/// <summary>
	/// A reusable tip item. update must be called before refresh, because refresh reads curData and
	/// looks up the config, players and tanks from it.
	/// </summary>
	public class KillTip : FightUICenterTipManager.MsgItem
	{
		private Proto_MSG_BATTLE_DIE curData;

		private KillShowWordConfig configData;

		private Transform _baseInfo;

		private UISprite _killerIcon;

		private UISprite _deadIcon;

		private UISprite _killerFrame;

		private UISprite _deadFrame;

		private UILabel _killerName;

		private UILabel _deadName;

		private Transform _effects;

		private UISprite[] _baseEffectSprites;

		private GameObject _baseEffect;

		private GameObject _normaleffect;

		private GameObject _multikillEffect;

		private GameObject _shutDownEffect;

		private GameObject _legendEffect;

		private GameObject _firstBloodEffect;

		private GameObject _aceEffect;

		private UILabel _normalLabel;

		private UILabel _multiKillLabel;

		/// <summary>
		/// Effect roots keyed by the effectName strings used in the kill config; updateKillEffect
		/// picks one of them by that key.
		/// </summary>
		private Dictionary<string, GameObject> _killGos;

		/// <summary>
		/// Desc label for each effect root except base, which has no entry here.
		/// </summary>
		private Dictionary<GameObject, UILabel> _killLabels;

		protected override void initUI()
		{
			base.initUI();
			_baseInfo = transform.Find("baseInfo");
			_killerName = _baseInfo.Find("killerName").GetComponent<UILabel>();
			_deadName = _baseInfo.Find("deadName").GetComponent<UILabel>();
			_killerIcon = _baseInfo.Find("killerIcon").GetComponent<UISprite>();
			_deadIcon = _baseInfo.Find("deadIcon").GetComponent<UISprite>();
			_killerFrame = _baseInfo.Find("killerIconFrame").GetComponent<UISprite>();
			_deadFrame = _baseInfo.Find("deadIconFrame").GetComponent<UISprite>();
			_effects = transform.Find("effects");
			_baseEffect = _effects.Find("base").gameObject;
			_normaleffect = _effects.Find("normal").gameObject;
			_multikillEffect = _effects.Find("multikill").gameObject;
			_shutDownEffect = _effects.Find("shutDown").gameObject;
			_legendEffect = _effects.Find("legend").gameObject;
			_aceEffect = _effects.Find("ace").gameObject;
			_firstBloodEffect = _effects.Find("firstBlood").gameObject;
			// UISprite components found under the base effect by
			// TransformUtil.getChildComponentByPreName; updateKillEffect sets their sprite name by
			// team.
			_baseEffectSprites = TransformUtil.getChildComponentByPreName<UISprite>(_baseEffect.transform, "Sprite", 0);
			_killGos = new Dictionary<string, GameObject>();
			_killGos.Add("base", _baseEffect);
			_killGos.Add("normal", _normaleffect);
			_killGos.Add("multikill", _multikillEffect);
			_killGos.Add("shutDown", _shutDownEffect);
			_killGos.Add("legend", _legendEffect);
			_killGos.Add("ace", _aceEffect);
			_killGos.Add("firstBlood", _firstBloodEffect);
			_killLabels = new Dictionary<GameObject, UILabel>();
			_killLabels.Add(_normaleffect, _normaleffect.transform.Find("desc").GetComponent<UILabel>());
			_killLabels.Add(_multikillEffect, _multikillEffect.transform.Find("desc").GetComponent<UILabel>());
			_killLabels.Add(_shutDownEffect, _shutDownEffect.transform.Find("desc").GetComponent<UILabel>());
			_killLabels.Add(_legendEffect, _legendEffect.transform.Find("desc").GetComponent<UILabel>());
			_killLabels.Add(_aceEffect, _aceEffect.transform.Find("desc").GetComponent<UILabel>());
			_killLabels.Add(_firstBloodEffect, _firstBloodEffect.transform.Find("desc").GetComponent<UILabel>());
		}

		public override void refresh()
		{
			base.refresh();
			// The config is looked up by kill_type and kept in configData for the sound below and
			// for updateKillEffect.
			configData = GameData.itn.cfg.getKillShowConfigById(curData.kill_type);
			TeamDungeonPlayerInfo playerInfo = TeamDungeonController.instance.getPlayerInfo(curData.kill_id);
			TeamDungeonPlayerInfo playerInfo2 = TeamDungeonController.instance.getPlayerInfo(curData.id);
			IconMananger.instance.updateWarefareFaceFrame(_killerFrame, curData.kill_id);
			IconMananger.instance.updateWarefareFaceFrame(_deadFrame, curData.id);
			TankConfig tankConfigByID = GameData.itn.cfg.getTankConfigByID(playerInfo.tankId);
			TankConfig tankConfigByID2 = GameData.itn.cfg.getTankConfigByID(playerInfo2.tankId);
			// A tank config id below 100 shows the player's own name and face icon. An id of 100
			// or above shows the tank config's name and tank icon instead. The dead side below
			// follows the same rule.
			if (tankConfigByID.id < 100)
			{
				_killerName.text = playerInfo.uName;
				IconMananger.instance.updatePlayerFaceIcon(_killerIcon, playerInfo.faceUrl, true);
			}
			else
			{
				_killerName.text = tankConfigByID.name;
				IconMananger.instance.updateTankIcon(_killerIcon, tankConfigByID);
			}
			if (tankConfigByID2.id < 100)
			{
				_deadName.text = playerInfo2.uName;
				IconMananger.instance.updatePlayerFaceIcon(_deadIcon, playerInfo2.faceUrl, true);
			}
			else
			{
				_deadName.text = tankConfigByID2.name;
				IconMananger.instance.updateTankIcon(_deadIcon, tankConfigByID2);
			}
			Color color = UIUtil.calColor6(355527u);
			Color color2 = UIUtil.calColor6(13052165u);
			Color color3 = UIUtil.calColor6(375701u);
			// Outline colour priority: a match from isMeWatchOID comes first, then the local
			// player's team, and otherwise the second colour. The watch check uses the id from the
			// message, while the team check uses playerInfo.oid.
			_killerName.effectColor = (TeamDungeonController.instance.isMeWatchOID(curData.kill_id) ? color3 : (TeamDungeonController.instance.isMeTeamOid(playerInfo.oid) ? color : color2));
			_deadName.effectColor = (TeamDungeonController.instance.isMeWatchOID(curData.id) ? color3 : (TeamDungeonController.instance.isMeTeamOid(playerInfo2.oid) ? color : color2));
			SoundController.instance.playUI(configData.sound);
			updateKillEffect(curData.kill_type);
		}

		public void update(Proto_MSG_BATTLE_DIE data)
		{
			curData = data;
		}

		private void updateKillEffect(int killType)
		{
			// Every effect root is turned off first, so only the one named by the config stays
			// visible. An effectName missing from _killGos throws on the lookup below, and so does
			// base, because it has no label entry.
			TransformUtil.setActives<string>(_killGos, false);
			GameObject gameObject = _killGos[configData.effectName];
			UILabel uILabel = _killLabels[gameObject];
			gameObject.SetActive(value: true);
			uILabel.text = configData.killShowWord;
			// Some effect prefabs carry a nested Panel/desc label that mirrors the same text;
			// effects without it skip this step.
			Transform transform = uILabel.transform.Find("Panel");
			if (transform != null)
			{
				UILabel component = transform.Find("desc").GetComponent<UILabel>();
				component.text = uILabel.text;
			}
			// Config id 5 hides the base effect and both names and icons; other types show the
			// base effect and the baseInfo block again.
			if (configData.id == 5)
			{
				_baseEffect.gameObject.SetActive(value: false);
				_baseInfo.gameObject.SetActive(value: false);
				return;
			}
			_baseEffect.gameObject.SetActive(value: true);
			_baseInfo.gameObject.SetActive(value: true);
			// The side is judged from the killer's id: the base sprites use one sprite name when
			// the killer is on the local team and the other one otherwise.
			bool meTeam = TeamDungeonController.instance.isMeTeamOid(curData.kill_id);
			string spriteName = (meTeam ? "pic_5v5wofangxian" : "pic_5v5difangxian");
			for (int i = 0; i < _baseEffectSprites.Length; i++)
			{
				_baseEffectSprites[i].spriteName = spriteName;
			}
		}
	}

	private GameObject _killTipPre;

	private KillTip _killTip;

	public FightUIKillInfoUI(Transform tf)
	{
		initTransform(tf);
	}

	protected override void initUI()
	{
		base.initUI();
		// The whole transform serves as the tip prefab and starts hidden. The single KillTip wraps
		// it, with distroyOnFinished cleared, so the same object is handed out again for later
		// deaths.
		_killTipPre = transform.gameObject;
		_killTipPre.SetActive(value: false);
		_killTip = new KillTip();
		_killTip.initTransform(_killTipPre.transform);
		_killTip.distroyOnFinished = false;
		MvcEventDispatcher.instance.addEventListener("kill_info_occupy", addKillInfoRecordMessage, false);
	}

	public void addKillInfoRecordMessage(EventBase eb)
	{
		ProtoDataClass param = (eb as EventSimpleParam).objParams as ProtoDataClass;
		Proto_MSG_BATTLE_DIE proto_MSG_BATTLE_DIE = param as Proto_MSG_BATTLE_DIE;
		// Deaths where the victim id equals the killer id are dropped.
		if (proto_MSG_BATTLE_DIE.id != proto_MSG_BATTLE_DIE.kill_id)
		{
			addKillTip(proto_MSG_BATTLE_DIE);
		}
	}

	private void addKillTip(Proto_MSG_BATTLE_DIE info)
	{
		bool show = false;
		int oid = TeamDungeonController.instance.curMePlayerInfo.oid;
		// Shown when the local player is the killer, or is the victim in a free-type battle.
		// Example: with a local oid of 7, a message with kill_id 7 shows in any battle type, while
		// one with id 7 shows only when isBattleFreeType is set.
		if ((DungeonSceneMan.instance.isBattleFreeType && info.id == oid) || info.kill_id == oid)
		{
			show = true;
		}
		if (show)
		{
			_killTip.update(info);
			DungeonSceneMan.instance.fightUI.centerMsgManager.addDisplayItem(_killTip);
		}
	}
}
