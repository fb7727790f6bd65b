/*
 * Binds one entry of the private-chat contact list: the constructor finds its child widgets, hides
 * the rank stars and routes clicks on the root object to onClick with the item itself. setData
 * stores the conversation's messages, shows the new-message tip when any is unread, fills name,
 * sex and face from the other party and resets the entry to unselected. updateSelect toggles
 * between the selected and unselected backgrounds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;


public class PrivateChatPlayerItem
{
    /// <summary>
    /// Callback type that receives the clicked item.
    /// </summary>
    public delegate void Action(PrivateChatPlayerItem item);

    private UILabel _name;
    private GameObject _newTipObj;
    private UISprite _sexIcon;
    private UISprite _headIcon;
    private UILabel _armyLab;
    private UISprite _armyIcon;
    private Transform[] _rankStar;
    public GameObject gameObject;
    private UISprite wxzBg;
    private UISprite xzBg;
    /// <summary>
    /// Uid of the other party, set only by setData.
    /// </summary>
    private int _id;
    public int id => _id;
    private List<PlayerChatData> _dataList = new List<PlayerChatData>();
    public List<PlayerChatData> dataList
    {
        get
        {
            return _dataList;
        }
    }
    public PrivateChatPlayerItem.Action onClick;
    public PrivateChatPlayerItem(Transform tf)
    {
        gameObject = tf.gameObject;
        _name = tf.FindChild("Name").GetComponent<UILabel>();
        _newTipObj = tf.FindChild("NewTip").gameObject;
        _headIcon = tf.FindChild("heroIcon").GetComponent<UISprite>();
        _armyLab = tf.FindChild("ArmyLab").GetComponent<UILabel>();
        _armyIcon = tf.FindChild("ArmyIcon").GetComponent<UISprite>();
        _sexIcon = tf.Find("SexIcon").GetComponent<UISprite>();
        xzBg = tf.Find("XZBG").GetComponent<UISprite>();
        wxzBg = tf.Find("WXZBG").GetComponent<UISprite>();
        // Stars are collected by name prefix and all start hidden; nothing in this class shows
        // them again.
        _rankStar= TransformUtil.getChildsByPreName(tf.Find("star"), "star", 0);
        for (int i = 0; i < _rankStar.Length; i++)
        {
            _rankStar[i].gameObject.SetActive(false);
        }
        initEvent();
    }
    /// <summary>
    /// 更新选中状态
    /// </summary>
    /// <param name="value"></param>
    public void updateSelect(bool value)
    {
        // The two sprites are toggled together, so exactly one background is enabled at a time.
        xzBg.enabled = value;
        wxzBg.enabled = !value;
    }
    private void initEvent()
    {
        UIEventListener.Get(gameObject).onClick = onItemClick;
    }
    /// <summary>
    /// 设置NewTip显示状态
    /// </summary>
    /// <param name="value"></param>
    public void setNewTipState(bool value)
    {
        _newTipObj.SetActive(value);
    }
    /// <summary>
    /// 点击事件
    /// </summary>
    /// <param name="obGameObject"></param>
    private void onItemClick(GameObject obGameObject)
    {
        // onClick is read at click time, so setData can replace the handler after construction.
        if (onClick != null)
        {
            onClick(this);
        }
    }

    public void upDateNewTipObj(bool isShow)
    {
        _newTipObj.SetActive(isShow);
    }

    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="playerChatData"></param>
    /// <param name="clickEvent"></param>
    public void setData(List<PlayerChatData> playerChatData, PrivateChatPlayerItem.Action clickEvent)
    {
        // Only the first message supplies the id, name, sex and face, those of the other party
        // (the target when the first message is the player's own). With an empty list these
        // stay unchanged from any earlier data, and the entry is always reset to unselected.
        onClick = clickEvent;
        _dataList = playerChatData;
        // checkHadNew reads dataList, which already refers to the new list here.
        _newTipObj.SetActive(checkHadNew());
        if (playerChatData.Count > 0)
        {
            PlayerChatData pcData = playerChatData[0];
            bool isMe = GameData.itn.isMeUid(pcData.Uid);
            // Example: a first message sent by the player with TargetId 500 gives id 500 and uses
            // the target's social info.
            _id = isMe ? pcData.TargetId : pcData.Uid;
            PlayerSNSInfo snsInfo = isMe ? pcData.targetSnsInfo : pcData.snsInfo;
            _name.text = snsInfo.pInfo.name;
            IconMananger.instance.updateRoleSex(_sexIcon, snsInfo.pInfo.sex);
            IconMananger.instance.updatePlayerFaceIcon(_headIcon, snsInfo.pInfo.face + string.Empty,true);
        }
        updateSelect(false);
    }

    public bool checkHadNew()
    {
        // True as soon as one message is flagged isNew; an empty list gives false.
        for (int i = 0; i < dataList.Count; i++)
        {
            if (dataList[i].isNew)
            {
                return true;
            }
        }
        return false;
    }
}
