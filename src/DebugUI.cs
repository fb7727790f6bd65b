/*
 * Runs a debug window that sends GM command text to the server, opens item and dungeon sub-pages,
 * and edits a few GameSetting flags through toggles. initComponent finds the widgets by path,
 * builds the two sub-page helpers and routes every button to BtnHandler and every toggle to
 * ToggleHandler. updateByModle re-syncs toggle states from GameSetting, resets the level field and
 * closes both sub-pages each time the window is filled. A change to the FPS toggle is broadcast as
 * "debug_panel_update", which DebugPanel listens for to show or hide its FPS label.
 */
using UnityEngine;
using AutoProtoClass;

public class DebugUI : WindowBase
{
    public static int fightMonId = 0;
    private UIButton _goldBtn;
    private UIButton _diamondBtn;
    private UIButton _pinkDiamondBtn;
    private UIButton _resetBtn;
    private UIButton _lvSureBtn;
    private UIButton _gainGoodBtn;
    private UIButton _dungeonBtn;
    private UIButton _dungeonBtn2;
    private UIToggle _skillCD;
    private UIToggle _fps;
    private UIToggle _sceneId;
    private UIToggle _autoShoot;
    private UIToggle _skipGuid;
    private UIToggle _monInfo;
    private UIInput _lvInput;
    private DebugDungeonUI _dungeonUI;
    private DebugGainGoodUI _gainGoodUI;

    public DebugUI()
    {

    }


    public override void initComponent()
    {
        base.initComponent();
        _goldBtn = _transform.Find("mainPage/addMoney/grid/gold").GetComponent<UIButton>();
        _diamondBtn = _transform.Find("mainPage/addMoney/grid/diamond").GetComponent<UIButton>();
        _pinkDiamondBtn = _transform.Find("mainPage/addMoney/grid/pinkDiamond").GetComponent<UIButton>();
        _resetBtn = _transform.Find("mainPage/resetBtn").GetComponent<UIButton>();
        _lvSureBtn = _transform.Find("mainPage/lvSureBtn").GetComponent<UIButton>();
        _gainGoodBtn = _transform.Find("mainPage/gainGoodBtn").GetComponent<UIButton>();
        _dungeonBtn = _transform.Find("mainPage/dungeonBtn").GetComponent<UIButton>();
        _dungeonBtn2 = _transform.Find("mainPage/dungeonBtn2").GetComponent<UIButton>();
        _skillCD = _transform.Find("mainPage/skillCD/skillCDToggle").GetComponent<UIToggle>();
        _fps = _transform.Find("mainPage/fps/fpsToggle").GetComponent<UIToggle>();
        _sceneId = _transform.Find("mainPage/sceneId/sceneIdToggle").GetComponent<UIToggle>();
        _autoShoot = _transform.Find("mainPage/autoShoot/autoShootToggle").GetComponent<UIToggle>();
        _skipGuid = _transform.Find("mainPage/skipGuid/skipGuidToggle").GetComponent<UIToggle>();
        _monInfo = _transform.Find("mainPage/monInfo/monInfoToggle").GetComponent<UIToggle>();
        _lvInput = _transform.Find("mainPage/lvInput").GetComponent<UIInput>();
        // Each sub-page wraps its own child transform and stays closed until its button is
        // pressed.
        _dungeonUI = new DebugDungeonUI(_transform.Find("dungeonPage"));
        _gainGoodUI = new DebugGainGoodUI(_transform.Find("gainGoodPage"));

        EventDelegate.Add(_goldBtn.onClick, this.BtnHandler);
        EventDelegate.Add(_diamondBtn.onClick, this.BtnHandler);
        EventDelegate.Add(_pinkDiamondBtn.onClick, this.BtnHandler);
        EventDelegate.Add(_resetBtn.onClick, this.BtnHandler);
        EventDelegate.Add(_lvSureBtn.onClick, this.BtnHandler);
        EventDelegate.Add(_gainGoodBtn.onClick, this.BtnHandler);
        EventDelegate.Add(_dungeonBtn.onClick, this.BtnHandler);
        EventDelegate.Add(_dungeonBtn2.onClick, this.BtnHandler);

        EventDelegate.Add(_skillCD.onChange, this.ToggleHandler);
        EventDelegate.Add(_fps.onChange, this.ToggleHandler);
        EventDelegate.Add(_sceneId.onChange, this.ToggleHandler);
        EventDelegate.Add(_autoShoot.onChange, this.ToggleHandler);
        EventDelegate.Add(_skipGuid.onChange, this.ToggleHandler);
        EventDelegate.Add(_monInfo.onChange, this.ToggleHandler);
    }

    public override void updateByModle(object initData)
    {
        base.updateByModle(initData);
        _fps.value = GameSetting.instance.showFps;
        _skipGuid.value = GameSetting.instance.skipAllGuid;
        // The level field is reset to "1" on every update.
        _lvInput.value = "1";
        _dungeonUI.Close();
        _gainGoodUI.Close();

    }
    /// <summary>
    /// Picks the action from the pressed button. The currency and reset buttons send fixed GM
    /// command strings, the level button sends "lv" plus the raw field text, and the dungeon
    /// buttons open the shared dungeon page with type 0 or 1.
    /// </summary>
    private void BtnHandler()
    {
        if(UIButton.current == _goldBtn)
        {
            NetManager.instance.sendProto(651, new Proto_MSG_CHAT_GM_CMD("give 1 1 99999"), true);
        }
        else if(UIButton.current == _diamondBtn)
        {
            NetManager.instance.sendProto(651, new Proto_MSG_CHAT_GM_CMD("give 2 1 99999"), true);
        }
        else if(UIButton.current == _pinkDiamondBtn)
        {
            NetManager.instance.sendProto(651, new Proto_MSG_CHAT_GM_CMD("give 14 1 99999"), true);
        }
        else if(UIButton.current == _resetBtn)
        {
            NetManager.instance.sendProto(651, new Proto_MSG_CHAT_GM_CMD("reset"), true);
        }
        else if(UIButton.current == _lvSureBtn)
        {
            // The field text is not checked here. For example, input "30" sends "lv 30".
            NetManager.instance.sendProto(651, new Proto_MSG_CHAT_GM_CMD("lv " + _lvInput.value), true);
        }
        else if(UIButton.current == _gainGoodBtn)
        {
            _gainGoodUI.Open();   
        }
        else if(UIButton.current == _dungeonBtn)
        {
            _dungeonUI.Open(0);
        }
        else if(UIButton.current == _dungeonBtn2)
        {
            _dungeonUI.Open(1);
        }
    }

    /// <summary>
    /// Only the FPS and skip-guide toggles write settings. The other registered toggles reach this
    /// handler but match no branch, so they have no effect here.
    /// </summary>
    private void ToggleHandler()
    {
        if (UIToggle.current == _fps)
        {
            GameSetting.instance.showFps = _fps.value;
            // DebugPanel reads GameSetting.instance.showFps when this event arrives, so the
            // setting must be written first.
            MvcEventDispatcher.instance.dispatch(new EventBase("debug_panel_update"));
        }else if(UIToggle.current == _skipGuid)
        {
            GameSetting.instance.skipAllGuid = _skipGuid.value;
        }
    }
}
