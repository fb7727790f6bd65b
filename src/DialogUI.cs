/// <summary>
/// 剧情对话UI
/// </summary>
using System;
using System.Collections.Generic;
using UnityEngine;

public class DialogUI : WindowBase
{
    public DialogUI() { }

    TextShowTween _mes;
    UILabel _pName;
    UISprite _icon;
    UIEventListener _area;

    public override void initComponent()
    {
        // Clicks on the "area" child advance the dialog.
        base.initComponent();
        _area = _transform.Find("area").GetComponent<UIEventListener>();
        _icon = _transform.Find("con/icon").GetComponent<UISprite>();
        _mes = _transform.Find("con/mes").GetComponent<TextShowTween>();
        _pName = _transform.Find("con/pName").GetComponent<UILabel>();
        _area.onClick = clickHandler;
        _area.gameObject.SetActive(true);
    }

    int _curIdx;
    string[][] _datas;
    int _lastIcon;

    /// <summary>
    /// Expects each row to hold at least three entries: icon id, speaker name and message. A fifth
    /// entry, when present, selects a voice sound. Input that is not a string[][] leaves the window
    /// as it was.
    /// </summary>
    public override void updateByModle(object initData)
    {
        base.updateByModle(initData);
        _datas = initData as string[][];
        if(_datas == null) {
            return;
        }
        // Starting at -1 makes the following showNext display row 0.
        _curIdx = -1;
        _lastIcon = 0;
        showNext();
    }

    private void showNext(){
        _curIdx++;
        // Moving past the last row closes the window and dispatches "dialog_finish".
        if(_curIdx >= _datas.Length){
            //对话完
            closeWin();
            MvcEventDispatcher.instance.dispatch(new EventBase("dialog_finish"));
        }else{
            string[] dialogData = _datas[_curIdx];
            if (dialogData[0] == "0") {
                // Icon id "0" stands for the player's own character. Example: a role config id of
                // 2 gives "npc_32".
                _icon.spriteName = "npc_"+ (30 + GameData.itn.mp.role.roleConfig.id);
            } else {
                _icon.spriteName = "npc_" + dialogData[0];
            }
            // A sound id of "0" means no sound. Otherwise the sound plays on a 50/50 roll, and at
            // most once every 3 seconds through _soundEnd.
            if (dialogData.Length >= 5 && dialogData[4] != "0" && CollectionUtil.hitInRandom(50, 100) && Time.time >= _soundEnd) { 
                SoundController.instance.playUI("sound_npc" + dialogData[4]);
                _soundEnd = Time.time + 3;
            }
            // Convert.ToInt32 throws on an icon id that is not numeric.
            _lastIcon = Convert.ToInt32(dialogData[0]);
            _pName.text = parseStr(dialogData[1]);
            _mes.showStr(parseStr(dialogData[2]));
        }
    }

    private string parseStr(string input){
        string mStr = GameData.itn.mp.name;
        // Replaces every "%name" with the player's name.
        string result = input.Replace("%name", mStr);
        return result;
    }

    void clickHandler(GameObject go){
        showNext();
    }

    public static List<string[]> _chatBeforDungeon = new List<string[]>();

    private float _soundEnd;
}
