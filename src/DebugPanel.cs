/*
 * Runs an in-game debug overlay with an FPS readout, a message log, a text command console and
 * buttons that nudge the scene camera. Start looks up every child widget by path, wires click and
 * long-press handlers, publishes the instance in the static _panel and hides the overlay. Other
 * code feeds text through addStr, which only queues it; Update moves queued text into the log each
 * frame, refreshes the FPS label, watches the editor shortcut and drives any scene load started by
 * the "loadscene" command. Camera buttons edit cached distance and angle values, which are re-read
 * from the camera each time the panel is shown.
 */
using LitJson;
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;
using AutoProtoClass;

public class DebugPanel : MonoBehaviour
{
    /// <summary>
    /// Set at the end of Start, so addStr drops text sent before any panel has started.
    /// </summary>
    public static DebugPanel _panel;
    bool _setPos;
    float _fpsFrame;
    /// <summary>
    /// Length in seconds of each FPS sampling window.
    /// </summary>
    public float checkTime = 1.0f;
    float _lastCheckTime;
    float _curFrame;
    float _lastMouseInputTime;
    List<Vector2> _mouseInputPoints;
    /// <summary>
    /// Text waiting for the next Update to be copied into _textList.
    /// </summary>
    List<string> _mesToAdd;
    SceneLoader _scenLoad;
    Transform _transform;
    UITextList _textList;
    UILabel _fps;
    GameObject _fpsLabelObj;
    UIInput _input;
    UIButton _close;
    UIButton _send;
    public GameObject _mes;
    UIProgressBar _mesBar;
    GameObject _camObj;
    UIButton _add1;
    UIButton _add2;
    UILabel _curD0;
    UILabel _curD1;
    UILabel _curD2;
    UIButton _rd0;
    UIButton _add0;
    UIButton _rd1;
    UIButton _rd2;
    UIButton _showBtn;
    UILabel _cMes;
    UISprite _cMotion;
    public UITexture _tTexture;
    /// <summary>
    /// Working copies of camera distance, x angle and y angle. updateCamInfo seeds them and
    /// changeCam adds to them.
    /// </summary>
    float _camInfo0;
    float _camInfo1;
    float _camInfo2;
    /// <summary>
    /// Never read in this class.
    /// </summary>
    private float _clearListTime = 0.5f;

    public static void addStr(string str)
    {
        // A silent no-op while no panel exists.
        if (_panel != null)
        {
            _panel.addDebugStr(str);
        }
    }

    void Start()
    {
        _transform = transform;
        _mes = _transform.Find("mes").gameObject;

        _input = _transform.Find("mes/input").GetComponent<UIInput>();
        _textList = _transform.Find("mes/mesArea").GetComponent<UITextList>();

        _close = _transform.Find("mes/close").GetComponent<UIButton>();
        _send = _transform.Find("mes/send").GetComponent<UIButton>();
        _mesBar = _transform.Find("mes/mesBar").GetComponent<UIProgressBar>();

        _fps = _transform.Find("fps").GetComponent<UILabel>();

        _camObj = _transform.Find("camObj").gameObject;
        _add1 = _transform.Find("camObj/add1").GetComponent<UIButton>();
        _add2 = _transform.Find("camObj/add2").GetComponent<UIButton>();
        _curD0 = _transform.Find("camObj/curD0").GetComponent<UILabel>();
        _curD1 = _transform.Find("camObj/curD1").GetComponent<UILabel>();
        _curD2 = _transform.Find("camObj/curD2").GetComponent<UILabel>();
        _rd0 = _transform.Find("camObj/rd0").GetComponent<UIButton>();
        _add0 = _transform.Find("camObj/add0").GetComponent<UIButton>();
        _rd1 = _transform.Find("camObj/rd1").GetComponent<UIButton>();
        _rd2 = _transform.Find("camObj/rd2").GetComponent<UIButton>();
        _showBtn = _transform.Find("showBtn").GetComponent<UIButton>();

        _cMes = _transform.Find("camObj/cMes").GetComponent<UILabel>();
        _cMotion = _transform.Find("camObj/cMotion").GetComponent<UISprite>();
        _tTexture = _transform.Find("mes/tTexture").GetComponent<UITexture>();

        _mouseInputPoints = new List<Vector2>();
        NGUITools.SetActive(_mes, false);

        _fpsLabelObj = _fps.gameObject;

        EventDelegate.Add(_close.onClick, new EventDelegate(closeHandler));
        EventDelegate.Add(_send.onClick, new EventDelegate(sendHandler));
        EventDelegate.Add(_input.onSubmit, new EventDelegate(sendHandler));

        EventDelegate.Add(_close.onClick, btnClickHandler);
        EventDelegate.Add(_send.onClick, btnClickHandler);
        EventDelegate.Add(_add1.onClick, btnClickHandler);
        EventDelegate.Add(_add2.onClick, btnClickHandler);
        EventDelegate.Add(_rd0.onClick, btnClickHandler);
        EventDelegate.Add(_add0.onClick, btnClickHandler);
        EventDelegate.Add(_rd1.onClick, btnClickHandler);
        EventDelegate.Add(_rd2.onClick, btnClickHandler);
        CustomUIEvent.Get(_add0.gameObject).longPress = longPressHandler;
        CustomUIEvent.Get(_add1.gameObject).longPress = longPressHandler;
        CustomUIEvent.Get(_add2.gameObject).longPress = longPressHandler;
        CustomUIEvent.Get(_rd0.gameObject).longPress = longPressHandler;
        CustomUIEvent.Get(_rd1.gameObject).longPress = longPressHandler;
        CustomUIEvent.Get(_rd2.gameObject).longPress = longPressHandler;
        EventDelegate.Add(_showBtn.onClick, btnClickHandler);
        _mesToAdd = new List<string>();
        _panel = this;

        // A stored "showfps" of "1" shows the label and any other non-"0" value hides it. The
        // default "0" defers to GameSetting.instance.showFps.
        string s1 = PlayerPrefs.GetString("showfps", "0");
        if (s1 != "0")
        {
            _fps.gameObject.SetActive(s1 == "1");
        }
        else
        {
            _fps.gameObject.SetActive(GameSetting.instance.showFps);
        }
        // Also hides the show button, so in the editor the overlay can next be opened with
        // LeftShift+T.
        showOrHide(false);
        // The debug menu dispatches this event when its FPS toggle changes.
        MvcEventDispatcher.instance.addEventListener("debug_panel_update", DebugPanelUpdate);
    }
    private void DebugPanelUpdate(EventBase e)
    {
        _fps.gameObject.SetActive(GameSetting.instance.showFps);
    }
    GameCameraAction _curCam;
    GameCameraAction curCam
    {
        // Looked up lazily and cached. Unity's null check also treats a destroyed camera as null,
        // so the next access searches the scene again.
        get
        {
            if(_curCam == null)
            {
                _curCam = FindObjectOfType<GameCameraAction>();
            }
            return _curCam;
        }
    }
    void btnClickHandler()
    {
        // The send button's work is done by sendHandler, which is registered separately, so this
        // branch does nothing.
        if (UIButton.current == _send)
        {

        }
        else if (UIButton.current == _add1)
        {
            changeCam(1, 1);
        }else if(UIButton.current == _add2)
        {
            changeCam(2, 1);
        }
        else if (UIButton.current == _rd0)
        {
            changeCam(0, -0.1f);
        }
        else if (UIButton.current == _add0)
        {
            changeCam(0, 0.1f);
        }
        else if (UIButton.current == _rd1)
        {
            changeCam(1, -1);
        }
        else if (UIButton.current == _rd2)
        {
            changeCam(2, -1);
        }
        else if (UIButton.current == _showBtn)
        {
            // Flips the whole overlay, then forces the show button back on so it stays clickable
            // after hiding.
            showOrHide(!_mes.activeSelf);
            _showBtn.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Acts only when state is true, applying the same step as the matching click in
    /// btnClickHandler. Any other state is ignored.
    /// </summary>
    void longPressHandler(GameObject go, bool state, object info)
    {
        if (state)
        {
            if (go == _add1.gameObject)
            {
                changeCam(1, 1);
            }
            else if (go == _add2.gameObject)
            {
                changeCam(2, 1);
            }
            else if (go == _rd0.gameObject)
            {
                changeCam(0, -0.1f);
            }
            else if (go == _add0.gameObject)
            {
                changeCam(0, 0.1f);
            }
            else if (go == _rd1.gameObject)
            {
                changeCam(1, -1);
            }
            else if (go == _rd2.gameObject)
            {
                changeCam(2, -1);
            }
        }
    }
    public void showOrHide(bool state)
    {
        _mes.SetActive(state);
        _camObj.SetActive(state);
        _showBtn.gameObject.SetActive(state);
        if (state)
        {
            // Refreshes the cached camera values each time the panel opens, so later steps start
            // from the camera's current pose.
            updateCamInfo();
        }
    }

    /// <summary>
    /// type 0 steps the camera Distance, 1 the x Euler angle and 2 the y Euler angle. Other types
    /// change nothing but still refresh the labels. Example: if the cached distance is 10, two add0
    /// clicks give 10.2. Does nothing while no GameCameraAction exists in the scene.
    /// </summary>
    void changeCam(int type, float d)
    {
        if(curCam == null)
        {
            return;
        }
        if(type == 0)
        {
            _camInfo0 += d;
            curCam.Distance = _camInfo0;
        }else if(type == 1)
        {
            _camInfo1 += d;
            // Rebuilds the angles from the cached x value while keeping the current y and z.
            curCam.transform.eulerAngles = new Vector3(_camInfo1, curCam.transform.eulerAngles.y, curCam.transform.eulerAngles.z);
        }
        else if (type == 2)
        {
            _camInfo2 += d;
            curCam.transform.eulerAngles = new Vector3(curCam.transform.eulerAngles.x, _camInfo2, curCam.transform.eulerAngles.z);
        }
        _curD0.text = _camInfo0 + string.Empty;
        _curD1.text = _camInfo1 + string.Empty;
        _curD2.text = _camInfo2 + string.Empty;
    }
    void updateCamInfo()
    {
        if (curCam == null)
        {
            return;
        }
        _camInfo0 = curCam.Distance;
        // Unity reports Euler angles in 0 to 360, so a pitch of -10 shows as 350.
        _camInfo1 = curCam.transform.eulerAngles.x;
        _camInfo2 = curCam.transform.eulerAngles.y;
        _curD0.text = _camInfo0 + string.Empty;
        _curD1.text =_camInfo1 + string.Empty;
        _curD2.text = _camInfo2 + string.Empty;
    }

    public void addDebugStr(string str)
    {
        _mesToAdd.Add(str);
    }

    void Update()
    {
        // Counts every frame, even while the label is hidden. _lastCheckTime is not advanced then,
        // so the first reading after re-showing averages over the whole hidden period.
        _fpsFrame++;
        if (_fpsLabelObj.activeSelf && Time.realtimeSinceStartup - _lastCheckTime >= checkTime)
        {
            // Average frame rate over the elapsed window. Example: 55 frames in 1.1 s gives 50,
            // shown as "FPS:50".
            _curFrame = _fpsFrame / (Time.realtimeSinceStartup - _lastCheckTime);
            _lastCheckTime = Time.realtimeSinceStartup;
            _fpsFrame = 0;
            _fps.text = $"FPS:{_curFrame:f0}";
        }

        if (_mesToAdd.Count > 0)
        {
            for (int i = 0; i < _mesToAdd.Count; i++)
            {
                _textList.Add(_mesToAdd[i]);
            }
            _mesToAdd.Clear();
        }

        // Only in the Windows editor: holding LeftShift and pressing T toggles the overlay.
        if (Input.GetKey(KeyCode.LeftShift) && Input.GetKeyDown(KeyCode.T) && Application.platform == RuntimePlatform.WindowsEditor)
        {
            _panel.showOrHide(!_panel._mes.gameObject.activeSelf);
        }

        if (_scenLoad != null)
        {
            // Drives the active scene load each frame until finishLoaded clears the loader.
            _scenLoad.update();
        }
    }

    /// <summary>
    /// True only when the first six recorded points alternate left, right, right, left, left, right
    /// about the screen's horizontal midpoint. Fewer than six points returns false.
    /// </summary>
    private bool isTestTouchClick()
    {
        if (_mouseInputPoints.Count < 6)
        {
            return false;
        }
        // Integer division: on a 1081-pixel-wide screen half is 540.
        float half = Screen.width / 2;
        if (_mouseInputPoints[0].x < half)
        {
            if (_mouseInputPoints[1].x > half)
            {
                if (_mouseInputPoints[2].x > half)
                {
                    if (_mouseInputPoints[3].x < half)
                    {
                        if (_mouseInputPoints[4].x < half)
                        {
                            if (_mouseInputPoints[5].x > half)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Used by both the send button and the input's submit. It echoes the typed line into the log,
    /// clears the field, then runs it as a command.
    /// </summary>
    void sendHandler()
    {
        string text = _input.value;
        _textList.Add(text);
        _input.value = string.Empty;
        cmdHandler(text);
    }

    /// <summary>
    /// Splits the line on single spaces and dispatches on the first word. A missing argument or
    /// unparsable number throws, and the catch prints the command with the exception message.
    /// Example: "timespeed 0.5" sets Time.timeScale to 0.5, while "timespeed" alone hits an index
    /// error and is reported in the log.
    /// </summary>
    public void cmdHandler(string cmdStr)
    {
        try
        {
            string[] list = cmdStr.Split(' ');
            switch (list[0])
            {
                case "loadtest":
                    // Example: "loadtest 3" checks scene "level_3" and, if it can be loaded,
                    // dispatches "enter_test" with that name as testName.
                    string level = "level_" + list[1];
                    if (!Application.CanStreamedLevelBeLoaded(level))
                    {
                        cmdStr = cmdStr + "\n can not find secene " + level;
                    }
                    else
                    {
                        MvcEventDispatcher.instance.dispatch(new EventSimpleParam("enter_test", new string[] { "testName" }, new object[] { level }));
                    }
                    break;
                case "quit":
                    Application.Quit();
                    break;
                case "openui":
                    // Without a window key the command is silently ignored.
                    if (list.Length >= 2)
                    {
                        string _uiKey = list[1];
                        UIManager.instance.loadWindow(_uiKey);
                    }
                    break;
                case "mobilecall":
                    // Every token after the function name is passed on as a string argument.
                    string fuctionStr = list[1];
                    List<string> strList = new List<string>();
                    for (int i = 2; i < list.Length; i++)
                    {
                        strList.Add(list[i]);
                    }
                    MobileControl.callCurActivity(fuctionStr, strList.ToArray());
                    break;
                case "userinfo":
                    string info = "sdkUserInfo:" + JsonMapper.ToJson(GameData.itn.mp.sdkUserInfo) + "\nuserid:" + GameData.itn.mp.id;
                    _textList.Add(info);
                    break;
                case "showfps":
                    if (list.Length >= 2)
                    {
                        // The argument is optional. The current target frame rate is saved either
                        // way and the FPS label is forced on.
                        Application.targetFrameRate = Convert.ToInt32(list[1]);
                    }
                    PlayerPrefs.SetInt("targetFrameRate", Application.targetFrameRate);
                    _fps.gameObject.SetActive(true);
                    break;
                case "loadscene":
                    if (_scenLoad == null)
                    {
						_scenLoad = new SceneLoader();
                    }
                    // Reuses a loader that is still running. finishLoaded is passed as the
                    // completion callback that releases it.
                    _scenLoad.loadScene(list[1], finishLoaded, UnityEngine.SceneManagement.LoadSceneMode.Single);
                    break;
                case "showdebug":
                    int debug = Convert.ToInt32(list[1]);
                    GameSetting.instance.debugProto = debug == 1;
                    break;
                case "sendplayer":
                    int playerId = Convert.ToInt32(list[1]);
                    UIUtil.sendRoleInfoAndCallBack(playerId);
                    break;
                case "relogin":
                    UIUtil.getGameMode().returnLogin("");
                    break;
                case "gameInfo":
                    string gameInfo = JsonMapper.ToJson(GameResUpdateMan.instance.gameInfo);
                    addStr(gameInfo);
                    break;
                case "savekey":
                    if (list.Length >= 3)
                    {
                        PlayerPrefs.SetString(list[1], list[2]);
                        PlayerPrefs.Save();
                    }
                    break;
                case "unact":
                    GameObject obj = GameObject.Find(list[1]);
                    if (obj != null)
                    {
                        obj.SetActive(false);
                    }
                    break;
                case "timespeed":
                    float speed = Convert.ToSingle(list[1]);
                    Time.timeScale = speed;
                    break;
                case "gset":
                    // list[2] must be exactly "1" to enable a flag; any other value disables it.
                    // Unknown keys change nothing.
                    if (list[1] == "skillallguid")
                    {
                        GameSetting.instance.skipAllGuid = list[2] == "1";
                    }else if(list[1] == "debugproto")
                    {
                        GameSetting.instance.debugProto = list[2] == "1";
                    }
                    else if (list[1] == "effecthurtfloat")
                    {
                        GameSetting.instance.effect_hurtFloat = list[2] == "1";
                    }
                    else if (list[1] == "effecthurtshader")
                    {
                        GameSetting.instance.effect_hurtShader = list[2] == "1";
                    }
                    else if (list[1] == "effectcombonum")
                    {
                        GameSetting.instance.effect_comboNum = list[2] == "1";
                    }
                    else if (list[1] == "effecthpbar")
                    {
                        GameSetting.instance.effect_hp_bar = list[2] == "1";
                    }
                    else if (list[1] == "effectbulletcast")
                    {
                        GameSetting.instance.effect_bulletcast = list[2] == "1";
                    }
                    else if (list[1] == "effectbulletlight")
                    {
                        GameSetting.instance.effect_bulletHitEffect = list[2] == "1";
                    }
                    else if (list[1] == "effectbullethiteffect")
                    {
                        GameSetting.instance.effect_bulletHitEffect = list[2] == "1";
                    }
                    else if (list[1] == "effecthurteffect")
                    {
                        GameSetting.instance.effect_hurtEffect = list[2] == "1";
                    }
                    else if (list[1] == "effectbufferfloat")
                    {
                        GameSetting.instance.effect_bufferFloat = list[2] == "1";
                    }
                    else if (list[1] == "effectbuffereffect")
                    {
                        GameSetting.instance.effect_bufferEffect = list[2] == "1";
                    }
                    else if (list[1] == "effectskillhit")
                    {
                        GameSetting.instance.effect_skillHit = list[2] == "1";
                    }
                    break;
                case "disconnect":
                    NetManager.instance.close();
                    break;
                case "kick":
                    NetManager.instance.kick();
                    // After kicking, shows a message box whose confirm action returns to the login
                    // screen.
                    MessageBoxManager.instance.addMes("你的账号已在异地登录，点击确定返回登录界面", (int p1, object info) => { UIUtil.getGameMode().returnLogin(""); });
                    break;
                case "protocount":
                    string str = string.Empty;
                    int[] protoCountArr = NetManager.instance.protoCounts;
                    List<int[]> list1 = new List<int[]>();
                    // Keeps only protocol ids whose counter is above zero, as {id, count} pairs.
                    for (int i = 0; i < protoCountArr.Length; i++)
                    {
                        if (protoCountArr[i] > 0)
                        {
                            list1.Add(new int[] { i, protoCountArr[i] });
                        }
                    }
                    // Sorted by count, largest first. Example: counts {5:3, 9:10} print "9:10"
                    // then "5:3".
                    list1.Sort(sortHandler);
                    for (int i = 0; i < list1.Count; i++)
                    {
                        str += list1[i][0] + ":" + list1[i][1] + "\n";
                    }
                    // The combined text is shown in the log and also written as a warning.
                    str += LoginControl.getlastProtoIDStr();
                    _textList.Add(str);
                    MyLog.LogWarning(str);
                    break;
                case "paramdelegate":
                    if (ParamMono.paramDelegateDic.ContainsKey(list[1]))
                    {
                        // Runs only when a delegate is registered under list[1], passing list[2]
                        // as its argument.
                        ParamMono.paramDelegateDic[list[1]](list[2]);
                    }
                    break;
                case "fnchat":
                    // Passes the tokens from index 2 on to the call named by list[1].
                    string[] subList = CollectionUtil.subArr(list, 2, -1);
                    FnChat.instance.CallFnChatAndroidFunction(list[1], subList);
                    break;
                case "echo":
                    byte[] b = new byte[18000];
                    for (int i = 0; i < b.Length; i++)
                    {
                        // Fills a fixed, repeatable byte pattern. Example: i = 300 gives (44 + 1)
                        // % 256 = 45.
                        b[i] = (byte)((i % 256 + i / 256) % 256);
                    }
                    Proto_MSG_SYS_ECHO echp = new Proto_MSG_SYS_ECHO(b);
                    NetManager.instance.sendProto(99, echp, false);
                    break;
                default:
                    _textList.Add("unknow " + list[0]);
                    break;
            }
        }
        catch (Exception e)
        {
            // Shows the failing command together with the error in the log, and also logs the full
            // exception.
            cmdStr = cmdStr + "\n" + e.Message;
            _textList.Add(cmdStr);
            Debug.LogException(e);
        }
    }

    /// <summary>
    /// Comparison for List.Sort that orders pairs by their second element, descending. Example: b1
    /// = {5, 3} and b2 = {9, 10} returns 7, so b2 sorts first.
    /// </summary>
    int sortHandler(int[] b1, int[] b2)
    {
        return b2[1] - b1[1];
    }

    private void ttt1(EventBase e)
    {
        MvcEventDispatcher.instance.dispatch(new EventBase("ttt2"));
    }

    private void ttt2(EventBase e)
    {
        MvcEventDispatcher.instance.dispatch(new EventBase("ttt1"));
    }

    void finishLoaded()
    {
        // Dropping the loader stops Update from pumping it.
        _scenLoad = null;
    }

    void closeHandler()
    {
        // Hides only the message area; the camera controls and show button keep their state.
        NGUITools.SetActive(_mes, false);
    }
}
