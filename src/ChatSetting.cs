/*
 * A settings window with four on/off toggles whose state lives in static flags, so it outlives
 * each window instance and other code can read it. initComponent collects the four toggle
 * listeners in a fixed order, along with their "click" markers, and the list position links each
 * toggle to its flag. Each opening redraws the markers from the flags. A click flips both marker
 * and flag, then shows a language tip.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// 聊天设置
/// </summary>
public class ChatSetting : WindowBase {
    /// <summary>
    /// Flag order matches the listener order built in initComponent, index 0 to 3 in the order
    /// declared here.
    /// </summary>
    public static bool ALLCHANNEL = true;
    public static bool GETTEAMCHANNEL = true;
    public static bool UNIONCHANNEL = true;
    public static bool TEAMCHANNEL = true;

    private List<UIEventListener> _allChannels;
    private List<GameObject> _channels;
    private GameObject _currObj;

    /// <summary>
    /// 初始化组件
    /// </summary>
    public override void initComponent() {
        base.initComponent();
        _channels = new List<GameObject>();
        _allChannels = new List<UIEventListener>();
        _allChannels.Add(_transform.Find("Container/allChannel").GetComponent<UIEventListener>());
        _allChannels.Add(_transform.Find("Container/getTeamChannel").GetComponent<UIEventListener>());
        _allChannels.Add(_transform.Find("Container/unionChannel").GetComponent<UIEventListener>());
        _allChannels.Add(_transform.Find("Container/teamChannel").GetComponent<UIEventListener>());

        // A missing listener is skipped and gets neither a handler nor a marker.
        for (int i = 0; i < _allChannels.Count; i++) {
            if(_allChannels[i] != null) {
                _allChannels[i].onClick = settingClickHanlder;
                _channels.Add(_allChannels[i].transform.Find("click").gameObject);
            }
        }
    }

    /// <summary>
    /// 每次打开动态赋值
    /// </summary>
    /// <param name="initData"></param>
    public override void updateByModle(object initData) {
        base.updateByModle(initData);
        // isShow keeps its previous value for indexes beyond 3, because the default case does not
        // set it.
        bool isShow = true;
        for (int i = 0; i < _channels.Count; i++) {
            switch (i) { 
                case 0 :
                    isShow = ALLCHANNEL;
                    break;
                case 1:
                    isShow = GETTEAMCHANNEL;
                    break;
                case 2:
                    isShow = UNIONCHANNEL;
                    break;
                case 3:
                    isShow = TEAMCHANNEL;
                    break;
                default:
                    break;
            }
            _channels[i].SetActive(isShow);
        }
    }

    /// <summary>
    /// Linear search that returns the clicked object's list position, or -1 when it is not one of
    /// the toggles.
    /// </summary>
    private int getindexByObj(GameObject obj) {
        for (int i = 0; i < _allChannels.Count; i++) {
            if(_allChannels[i].gameObject == obj) {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// 各类设置按钮执行
    /// </summary>
    /// <param name="obj"></param>
    private void settingClickHanlder(GameObject obj) {        
        int tc = getindexByObj(obj);
        // Unknown objects, and indexes without a marker, return without showing the tip.
        if(tc < 0 || _channels.Count <= tc) {
            return;
        }
        _currObj = _channels[tc];
        switch (tc) { 
            case 0 :
                // The new flag is the inverse of the marker's current state, so flag and marker
                // stay in step. For example, a visible marker sets ALLCHANNEL to false and hides
                // itself.
                ALLCHANNEL = !_currObj.activeSelf;
                _currObj.SetActive(ALLCHANNEL);
                break;
            case 1 :
                GETTEAMCHANNEL = !_currObj.activeSelf;
                _currObj.SetActive(GETTEAMCHANNEL);
                break;
            case 2:
                UNIONCHANNEL = !_currObj.activeSelf;
                _currObj.SetActive(UNIONCHANNEL);
                break;
            case 3:
                TEAMCHANNEL = !_currObj.activeSelf;
                _currObj.SetActive(TEAMCHANNEL);
                break;
            default:
                break;
        }
        // Tip 39 is shown after every accepted toggle.
        ToolTipManager.instance.showNormalMes(GameData.itn.cfg.getLanguageTip(39, MainUI.LanguageType));
    }
}
