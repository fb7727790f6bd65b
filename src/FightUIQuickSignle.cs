/*
 * Shows the team quick-signal panel in 5v5 team battles. A toggle button opens a row of signal
 * buttons, and each one sends a team-signal request with its 1-based index. All signal buttons
 * share a single 5-second cooldown timer, which advances only when frameUpdate is called. Incoming
 * signals are shown through a center tip manager that reuses one tip item.
 */
using System.Collections.Generic;
using UnityEngine;

public class FightUIQuickSignle
{

    #region 快捷信号

    private Transform _quickSinalRight;
    private UIButton _quickSignalBtn;
    private Transform _quickSignalObj;
    private Transform _transform;
    private UISprite _cdShield;

    private List<SignalButtonItem> _btnItems = new List<SignalButtonItem>();

    private Transform _signalTipParent;
    private GameObject _signalTipPre;
    /// <summary>
    /// A single tip instance is reused for every incoming signal; initComponent replaces it, and it
    /// is marked not to be destroyed when its display finishes.
    /// </summary>
    private SignalTipItem _item = new SignalTipItem();
    public FightUICenterTipManager displayManager;

    public FightUIQuickSignle(Transform tf)
    {
        _transform        = tf;
        initComponent();
    }

    /// <summary>
    /// The panel is hidden outside 5v5 team mode and while watching.
    /// </summary>
    public void updateByModle ()
    {
	    bool iswatch = TeamDungeonController.instance.isWatchMode;

	    _transform.gameObject.SetActive(DungeonSceneMan.instance.isTeam5V5Type && !iswatch);   
    }

    
    

    private void initComponent()
    {
        _quickSinalRight = _transform.Find("quickSinalRight");
        _quickSignalBtn = _quickSinalRight.Find("quickSignalBtn").GetComponent<UIButton>();
        _quickSignalObj = _quickSinalRight.Find("quickSignalObj");
            
        _signalTipParent = _transform.Find("centerTipParent");
        displayManager   = new FightUICenterTipManager(_signalTipParent);
        _signalTipPre    = _signalTipParent.FindChild("centerSignalTipPre").gameObject;
        _signalTipPre.SetActive(false);

        // Buttons are found by the signalItem prefix and numbered from 1. These ids match the tid
        // values SignalTipItem expects, where tid 1 maps to array index 0.
        Transform[] trans = TransformUtil.getChildsByPreName(_quickSignalObj, "signalItem", 0);
        for (int i = 0; i < trans.Length; i++)
        {
            SignalButtonItem item = new SignalButtonItem();
            item.initTransform(trans[i]);
            item.setData(i + 1);
            item.onItemClick += sendSignal;
            _btnItems.Add(item);
        }

        _item = new SignalTipItem();
        _item.initTransform(_signalTipPre.transform);

        EventDelegate.Add(_quickSignalBtn.onClick, btnClickHandler);
    }

    public void addSignalTip(int oid, int tid)
    {
        // The shared item's ids are overwritten before it is handed to the display manager.
        _item.update(oid, tid);
        displayManager.addDisplayItem(_item);
    }

    private void btnClickHandler()
    {
        // Only clicks raised by the toggle button itself flip the list's visibility.
        if (UIButton.current == _quickSignalBtn)
        {
            _quickSignalObj.gameObject.SetActive(!_quickSignalObj.gameObject.activeSelf);
            return;
        }
    }
       
    private void sendSignal(int id)
    {
        Proto_MSG_BATTLE_SEND_TEAM_SIGNAL proto = new Proto_MSG_BATTLE_SEND_TEAM_SIGNAL(id);
        proto.isConfirm = false;
        NetManager.instance.sendProto(1783, proto);
    }
    #endregion
    public void frameUpdate()
    {
        for (int i = 0; i < _btnItems.Count; i++)
        {
            _btnItems[i].update();
        }
    }

    /// <summary>
    /// _cd and _cdFrame are static, so every button shares one timer and shows the same shield
    /// fill. Only the clicked button is disabled, and it is re-enabled once the timer drops below
    /// zero.
    /// </summary>
    private class SignalButtonItem : UIItemBase
    {
        public int id { get; private set; }

        private UIButton _button;
        private UISprite _cdShield;
        private static float _cd;
        private static int _cdFrame = -1;
        private const  float CD_TIME = 5;

        protected override void initUI()
        {
            _button    = transform.GetComponent<UIButton>();
            _cdShield = transform.FindChild("cdShield").GetComponent<UISprite>();
            EventDelegate.Add(_button.onClick, onClick);
        }

        public void setData(int id)
        {
            this.id = id;
        }

        public void update()
        {
            // The shared timer is decremented only once per frame, whichever button updates first.
            if (_cdFrame != Time.frameCount)
            {
                _cdFrame = Time.frameCount;
                _cd -= Time.deltaTime;
            }
            // For example, 2 s after a click _cd is 3, giving a fill of 0.6. Before any click, _cd
            // is 0 or negative, and the clamp keeps the fill at 0.
            _cdShield.fillAmount = Mathf.Clamp01(_cd / CD_TIME);
            // _cd keeps falling without a floor, so once below zero it stays there until the next
            // click resets it.
            if (_cd < 0 && !_button.enabled)
            {
                _button.enabled = true;
            }
        }

        public void onClick()
        {
            _cd = CD_TIME;
            _button.enabled = false;
            if (onItemClick != null)
            {
                onItemClick(id);
            }
        }

        public delegate void OnItemClick(int id);
        public OnItemClick onItemClick;
    }

    public class SignalTipItem : FightUICenterTipManager.MsgItem
    {
        private int oid;
        private int tid;
        private UISprite _playerIcon;
        private Transform[] _signalIcons;
        private UILabel _signalLabel;

        /// <summary>
        /// Both arrays are indexed by tid minus one, so tid must be between 1 and 3.
        /// </summary>
        private static readonly string[] signalStr = new string[] {"集合" , "撤退", "进攻"};
        private static readonly Color[] colors = new Color[] { UIUtil.calColor6(0xA06818), UIUtil.calColor6(0x2B70BC), UIUtil.calColor6(0x9E330E) };

        protected override void initUI()
        {
            base.initUI();
            distroyOnFinished = false;
            _playerIcon       = transform.Find("tankIcon").GetComponent<UISprite>();
            _signalIcons      = TransformUtil.getChildsByPreName(transform, "signalIcon", 0);
            _signalLabel      = transform.Find("signalLabel").GetComponent<UILabel>();
        }

        public void update(int oid, int tid)
        {
            this.oid = oid;
            this.tid = tid;
        }

        public override void refresh()
        {
            base.refresh();
            // The player icon is looked up by oid at display time, not when the signal arrived.
            string faceUrl = TeamDungeonController.instance.getPlayerInfo(oid).faceUrl;
            IconMananger.instance.updatePlayerFaceIcon(_playerIcon, faceUrl, true);
            _signalLabel.text        = signalStr[tid - 1];
            _signalLabel.effectColor = colors[tid - 1];
            for (int i = 0; i < _signalIcons.Length; i++)
            {
                // Only the icon at index tid minus one stays visible; the others are hidden.
                _signalIcons[i].gameObject.SetActive(i == tid - 1);
            }
        }

        public delegate void OnTipShowFinished(SignalTipItem item);
    }
}
