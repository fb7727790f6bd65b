/*
 * Lays out a message-board tab. initUI finds the label, input, buttons and a row grid. refreshInfo
 * sizes a pool of WarDetailMessageItem rows to the message count, calls setData on each row and
 * repositions the grid.
 */
using System.Collections.Generic;
using UnityEngine;

public class WarTeamDetailMessagePanel : UIItemBase, IWarSystemPanel
{
    private UILabel _warTeamMessageLab;
    private UIInput _uiInput;
    private GameObject _tipBtn;
    private GameObject _sendBtn;
    private GameObject _otherBtn;
    private UIGrid _grid;
    private GameObject _item;
    private List<WarDetailMessageItem> _warDetailMessageItems;

    #region 生命周期函数
    /// <summary>
    /// Child paths must match the prefab. FindChild returns null for a missing child, and the
    /// GetComponent call that follows then throws.
    /// </summary>
    protected override void initUI()
    {
        this._warTeamMessageLab = transform.FindChild("WarTeamMessageLab").GetComponent<UILabel>();
       
        this._uiInput = transform.FindChild("InputMessage/UiInput").GetComponent<UIInput>();
        this._tipBtn = transform.FindChild("TipBtn").gameObject;
        this._sendBtn = transform.FindChild("SendBtn").gameObject;
        this._otherBtn = transform.FindChild("OtherBtn").gameObject;

        this._grid = transform.FindChild("ScrollView/Grid").GetComponent<UIGrid>();
        this._item = transform.FindChild("Item").gameObject;
        // Row pool that UIUtil.CreateItemByCount reuses across refreshInfo calls.
        _warDetailMessageItems = new List<WarDetailMessageItem>();
    }
    protected override void initEvent()
    {
        UIEventListener.Get(_tipBtn).onClick = onTipBtnClick;
        UIEventListener.Get(_sendBtn).onClick = onSendBtnClick;
        UIEventListener.Get(_otherBtn).onClick = onOtherBtnClick;
    }
    #endregion

    #region 方法

    private void onTipBtnClick(GameObject gameObject)
    {

    }
    private void onSendBtnClick(GameObject gameObject)
    {

    }
    private void onOtherBtnClick(GameObject gameObject)
    {

    }
    /// <summary>
    /// SwitchPanel calls this each time the tab is shown. messageData is a new list on every call,
    /// and rows are filled up to its count.
    /// </summary>
    public void refreshInfo(object sender)
    {
        List<string> messageData = new List<string>();
        UIUtil.CreateItemByCount(messageData.Count, _warDetailMessageItems, _grid.gameObject, _item);
        for (int i = 0; i < messageData.Count;i++)
        {
            _warDetailMessageItems[i].setData();
        }
        _grid.repositionNow = true;
    }
    public void addEvent()
    {

    }
    public void removeEvent()
    {

    }
    /// <summary>
    /// One message row. initUI looks up its labels, icons, the hot marker and a button under the
    /// row's transform.
    /// </summary>
    private class WarDetailMessageItem : UIItemBase
    {
        private UILabel _name;
        private UISprite _headIcon;
        private UISprite _sexIcon;
        private UILabel _playerInfoLab;
        private UILabel _timeLab;
        private UILabel _zuanLab;
        private GameObject _hotObj;
        private GameObject _zuanBtn;

        protected override void initUI()
        {
            _name = transform.FindChild("PlayerName").GetComponent<UILabel>();
            this._headIcon = transform.FindChild("HeadIcon").GetComponent<UISprite>();
            this._sexIcon = transform.FindChild("SexIcon").GetComponent<UISprite>();
            this._playerInfoLab = transform.FindChild("PlayerInfoLab").GetComponent<UILabel>();
            this._timeLab = transform.FindChild("TimeLab").GetComponent<UILabel>();
            this._zuanLab = transform.FindChild("ZuanLab").GetComponent<UILabel>();
            this._hotObj = transform.FindChild("HotObj").gameObject;
            this._zuanBtn = transform.FindChild("ZuanBtn").gameObject;
        }
        protected override void initEvent()
        {
            UIEventListener.Get(_zuanBtn).onClick = onZuanBtnClick;
        }

        private void onZuanBtnClick(GameObject gameObject)
        {

        }
        public void setData()
        {

        }
    }
    #endregion
}
