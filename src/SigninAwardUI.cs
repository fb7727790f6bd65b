/*
 * Shows a monthly sign-in calendar, with daily reward cells on the left and accumulated sign-in
 * reward tiers on the right, and draws it from server replies. initComponent wires every button to
 * one handler and subscribes updateUI and signReturn to the "signin_update" and "signin_return"
 * events. The page buttons and updateByModle request sign info for month type 1 (current month) or
 * 2 (previous month). updateUI stores the two bitmasks, then setDate derives the month, year, day
 * count and sign count that updateLeft, updateRight and updateOther read, so that call order
 * matters. Signing in and claiming a tier both send proto 169, and a successful result reloads the
 * current month.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AutoProtoClass;

public class SigninAwardUI : WindowBase
{
    /// <summary>
    /// Month shown (1–12), set by setDate from server time and _curMonthType.
    /// </summary>
    private int _curMonth;
    private int _curYear;
    /// <summary>
    /// 1 selects the current server month and 2 the previous one; only the page buttons,
    /// updateByModle and signReturn change it.
    /// </summary>
    private int _curMonthType;
    /// <summary>
    /// Days in the shown month; starts at 28 and is replaced by setDate before any grid is built.
    /// </summary>
    private int _curMonthDays = 28;
    /// <summary>
    /// Bit i set means day i+1 of the shown month was signed; e.g. 0b101 marks days 1 and 3.
    /// </summary>
    private uint _signInfo;
    /// <summary>
    /// Number of set bits among the first _curMonthDays bits of _signInfo, which is the progress
    /// compared against each tier's day count.
    /// </summary>
    private int _signCount;
    private bool _todayIsSign;
    /// <summary>
    /// Bit i set means accumulated tier i+1 is already claimed; updateRight treats a clear bit as
    /// still claimable.
    /// </summary>
    private int _accumulateSignInfo;
    private UILabel _dateLabel;
    private UILabel _signinCountLabel;
    private UIScrollView _leftSV;
    private UIScrollView _rightSV;
    private GameObject _leftParent;
    private GameObject _rightParent;
    private GameObject _leftPre;
    private GameObject _rightPre;
    private UILabel _clickDayAward;
    private UIButton _leftPage;
    private UIButton _rightPage;
    private UIButton _signBtn;
    private GameObject _awardPanel;
    private UIScrollView _awardSV;
    private GameObject _awardParent;
    private GameObject _awardPre;
    private UIButton _lingquBtn;
    private UIButton _lingquShieldBtn;
    private UILabel _lingquTitle;
    /// <summary>
    /// Config id of the last claimable tier opened in the award panel; the claim button maps it to
    /// a sign index.
    /// </summary>
    private int _curAccConfigID;
    private UIButton _closeBtn;
    /// <summary>
    /// Pooled in creation order, so list index i is grid child i and shows day i+1.
    /// </summary>
    private List<DailySignIcon> _allDailyIcon = new List<DailySignIcon>();
    private List<ASignIcon> _allASignIcon = new List<ASignIcon>();

    public override void initComponent()
    {
        base.initComponent();

        this._dateLabel = this._transform.Find("label/dateLabel").GetComponent<UILabel>();
        this._signinCountLabel = this._transform.Find("label/signINCountLabel").GetComponent<UILabel>();
        this._leftSV = this._transform.Find("leftScroll").GetComponent<UIScrollView>();
        this._rightSV = this._transform.Find("rightScroll").GetComponent<UIScrollView>();
        this._leftParent = this._transform.Find("leftScroll/Grid").gameObject;
        this._rightParent = this._transform.Find("rightScroll/Grid").gameObject;
        this._leftPre = this._transform.Find("leftScroll/Grid/dailySignPre").gameObject;
        this._rightPre = this._transform.Find("rightScroll/Grid/AccumulateSignPre").gameObject;
        // The templates are moved out of the grids so each grid's childCount counts only created
        // icons and stays equal to the pooled list length.
        this._rightPre.transform.parent = this._transform;
        this._leftPre.transform.parent = this._transform;
        _rightPre.SetActive(false);
        _leftPre.SetActive(false);
        _leftPage = this._transform.Find("pageLeftBtn").GetComponent<UIButton>();
        _rightPage = this._transform.Find("pageRightBtn").GetComponent<UIButton>();
        _signBtn = this._transform.Find("signinBtn").GetComponent<UIButton>();
        _awardPanel = this._transform.Find("awardPanel").gameObject;
        _awardSV = this._transform.Find("awardPanel/awardScroll").GetComponent<UIScrollView>();
        _awardParent = this._transform.Find("awardPanel/awardScroll/Grid").gameObject;
        _awardPre = this._transform.Find("awardPanel/awardScroll/Grid/awardPre").gameObject;
        // Moved out so DestroyChildren in openAwardPanel clears old rows without destroying the
        // template.
        _awardPre.transform.parent = _transform;
        _awardPre.SetActive(false);
        _awardPanel.SetActive(false);
        _lingquBtn = this._transform.Find("awardPanel/lingquBtn").GetComponent<UIButton>();
        _lingquShieldBtn = this._transform.Find("awardPanel/shieldBtn").GetComponent<UIButton>();
        _lingquTitle = this._transform.Find("awardPanel/title").GetComponent<UILabel>();
        _clickDayAward = this._transform.Find("label/awardCount").GetComponent<UILabel>();
        this._closeBtn = this._transform.Find("closeBtn").GetComponent<UIButton>();

        EventDelegate.Add(this._leftPage.onClick, this.btnHandler);
        EventDelegate.Add(this._rightPage.onClick, this.btnHandler);
        EventDelegate.Add(this._signBtn.onClick, this.btnHandler);
        EventDelegate.Add(this._closeBtn.onClick, this.btnHandler);
        EventDelegate.Add(this._lingquBtn.onClick, this.btnHandler);
        EventDelegate.Add(this._lingquShieldBtn.onClick, this.btnHandler);

        // Server replies arrive through these events, not as return values of sendProto.
        this.addUpdateEvent("signin_update", this.updateUI);
        this.addUpdateEvent("signin_return", this.signReturn);
    }

    public override void updateByModle(object initData)
    {
        // Opening always starts on the current month.
        this._curMonthType = 1;
        NetManager.instance.sendProto(167u,
                                      new Proto_MSG_PLAYER_GET_SIGN_INFO(this._curMonthType), true);
    }

    /// <summary>
    /// 按钮监听
    /// </summary>
    private void btnHandler()
    {
        // All six buttons share this handler and are told apart by UIButton.current.
        if (UIButton.current == this._leftPage)
        {
            // Paging has only two states: left goes from current to previous, right goes back, and
            // a second press in the same direction sends nothing.
            if (this._curMonthType == 1)
            {
                this._curMonthType = 2;
                NetManager.instance.sendProto(167u,
                                              new Proto_MSG_PLAYER_GET_SIGN_INFO(this._curMonthType), true);
            }
        }
        else if (UIButton.current == this._rightPage)
        {
            if (this._curMonthType == 2)
            {
                this._curMonthType = 1;
                NetManager.instance.sendProto(167u,
                                              new Proto_MSG_PLAYER_GET_SIGN_INFO(this._curMonthType), true);
            }
        }
        else if (UIButton.current == this._signBtn)
        {
            // Signs in for today's day of the month as given by server time.
            NetManager.instance.sendProto(169u,
                                      new Proto_MSG_PLAYER_SIGN(GameData.itn.serverTime.Day), true);
        }
        else if (UIButton.current == this._lingquBtn)
        {
            // Claiming reuses the sign proto with index 32, 33 or 34 for tier ids 1, 2 and 3; any
            // other id returns without sending and leaves the panel open.
            int index = 0;
            switch (_curAccConfigID)
            {
                case 1:
                    index = 32;
                    break;
                case 2:
                    index = 33;
                    break;
                case 3:
                    index = 34;
                    break;
                default:
                    return;
            }
            NetManager.instance.sendProto(169u,
                                      new Proto_MSG_PLAYER_SIGN(index), true);
            // The panel closes at once, without waiting for the result.
            _awardPanel.SetActive(false);
        }
        else if (UIButton.current == this._lingquShieldBtn)
        {
            _awardPanel.SetActive(false);
        }
        else if (UIButton.current == this._closeBtn)
        {
            this.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 签到返回
    /// </summary>
    private void signReturn(EventBase param)
    {
        Proto_MSG_PLAYER_SIGN_RESULT ptl = (param as EventSimpleParam).objParams as Proto_MSG_PLAYER_SIGN_RESULT;
        if(ptl == null) return;
        // On res 0 the current month is requested again, which reaches updateUI and redraws
        // everything; any other res only shows a tip and nothing is refreshed.
        if(ptl.res == 0)
        {
            ToolTipManager.instance.showNormalMes("操作成功");
            // Switches back to the current month even if the previous month was on screen.
            _curMonthType = 1;
            NetManager.instance.sendProto(167u,
                                      new Proto_MSG_PLAYER_GET_SIGN_INFO(this._curMonthType), true);
        }
        else
        {
            ToolTipManager.instance.showNormalMes("操作失败");
        }
    }

    /// <summary>
    /// 数据返回
    /// </summary>
    private void updateUI(EventBase param)
    {
        // The window becomes visible only once data has arrived.
        this._transform.gameObject.SetActive(true);
        Proto_MSG_PLAYER_SIGN_INFO ptl = (param as EventSimpleParam).objParams as Proto_MSG_PLAYER_SIGN_INFO;
        this._signInfo = ptl.date;
        _accumulateSignInfo = ptl.acc_date;
        // setDate must run first because the three render methods read _curMonthDays, _curMonth
        // and _signCount.
        this.setDate();
        this.updateLeft();
        this.updateRight();
        this.updateOther();
    }

    /// <summary>
    /// 左边更新
    /// </summary>
    private void updateLeft()
    {
        // Equals the number of pooled icons because the template was moved out of the grid.
        int childCount = _leftParent.transform.childCount;

        // Enough icons exist: refresh the first _curMonthDays and hide the rest; e.g. going from a
        // 31-day month to a 28-day month hides days 29–31.
        if (childCount >= _curMonthDays)
        {
            for (int i = 0; i < _curMonthDays; i++)
            {
                _allDailyIcon[i].update(i + 1, ((this._signInfo >> (i)) & 1) == 1);
                _allDailyIcon[i].setVisible(true);
            }

            for (int i = _curMonthDays; i < childCount; i++)
            {
                _allDailyIcon[i].setVisible(false);
            }
        }

        // Too few icons: refresh the existing ones, then create the rest from the template,
        // appending in order so list index stays day minus one.
        if (childCount < _curMonthDays)
        {
            for (int i = 0; i < childCount; i++)
            {
                _allDailyIcon[i].update(i + 1, ((this._signInfo >> (i)) & 1) == 1);
                _allDailyIcon[i].setVisible(true);
            }

            for (int i = childCount; i < _curMonthDays; i++)
            {
                // Only new icons get the click handler; reused ones keep the one set at creation.
                GameObject go = NGUITools.AddChild(_leftParent, _leftPre);
                go.SetActive(true);
                DailySignIcon dsIcon = new DailySignIcon(go.transform);
                dsIcon.update(i + 1, ((this._signInfo >> (i)) & 1) == 1);
                dsIcon.onclick = dailyAwardOnclick;
                _allDailyIcon.Add(dsIcon);
            }
        }

        // The grid is repositioned after visibility changes and the scroll view is reset to its
        // start.
        _leftParent.GetComponent<UIGrid>().repositionNow = true;
        _leftSV.ResetPosition();
    }

    private void dailyAwardOnclick(DailySignIcon icon)
    {
        // Shows element 2 of the clicked day's first reward entry, the same slot AwardIcon uses as
        // the count.
        _clickDayAward.text = "x  " + icon.config.reward[0][2];
    }

    /// <summary>
    /// 右边更新
    /// </summary>
    private void updateRight()
    {
        int childCount = _rightParent.transform.childCount;
        // The number of tiers comes from config, not from the server.
        int count = GameData.itn.cfg.getAccumulateSignInAwardConfigCount();

        // Same pooling scheme as updateLeft: reuse and hide when enough cells exist, otherwise
        // create the missing ones.
        if (childCount >= count)
        {
            for (int i = 0; i < count; i++)
            {
                // The claimable flag is true only when bit i of _accumulateSignInfo is not set
                // and the shown month is the current server month. A previous
                // month is never claimable.
                _allASignIcon[i].update(i + 1, _signCount, _curMonth, (((this._accumulateSignInfo >> (i)) & 1) == 0 && GameData.itn.serverTime.Month == _curMonth));
                _allASignIcon[i].setVisible(true);
            }

            for (int i = count; i < childCount; i++)
            {
                _allASignIcon[i].setVisible(false);
            }
        }

        if (childCount < count)
        {
            for (int i = 0; i < childCount; i++)
            {
                _allASignIcon[i].update(i + 1, _signCount, _curMonth, ((((this._accumulateSignInfo >> i) & 1) == 0) && GameData.itn.serverTime.Month == _curMonth));
                _allASignIcon[i].setVisible(true);
            }

            for (int i = childCount; i < count; i++)
            {
                GameObject go = NGUITools.AddChild(_rightParent, this._rightPre);
                go.SetActive(true);
                ASignIcon aSignIcon = new ASignIcon(go.transform);
                aSignIcon.update(i + 1, _signCount, _curMonth, (((this._accumulateSignInfo >> i) & 1) == 0 && GameData.itn.serverTime.Month == _curMonth));
                // New tier cells open the award panel on click.
                aSignIcon.onclick = openAwardPanel;
                _allASignIcon.Add(aSignIcon);
            }
        }

        _rightParent.GetComponent<UIGrid>().repositionNow = true;
        _rightSV.ResetPosition();
    }

    /// <summary>
    /// 打开小界面
    /// </summary>
    private void openAwardPanel(ASignIcon icon)
    {
        // Rebuilds the panel on each open: old rows are destroyed and one AwardIcon is added per
        // reward entry, each read as type, id, count.
        AccumulateSignInAwardConfig config = icon.config;
        int count = config.reward.Length;
        NGUITools.DestroyChildren(_awardParent.transform);
        for (int i = 0; i < count; i++)
        {
            GameObject go = NGUITools.AddChild(this._awardParent, this._awardPre);
            go.SetActive(true);
            AwardIcon awardIcon = new AwardIcon(go.transform);
            awardIcon.updaete(config.reward[i][0], config.reward[i][1], config.reward[i][2]);
        }

        _awardParent.GetComponent<UIGrid>().repositionNow = true;
        _awardSV.ResetPosition();
        this._awardPanel.SetActive(true);
        // A claimable tier enables the claim button and records its config id for btnHandler;
        // otherwise the button is disabled.
        if (icon.canLingqu)
        {
            _lingquBtn.enabled = true;
            _curAccConfigID = icon.config.id;
        }
        else
        {
            _lingquBtn.enabled = false;
            _lingquBtn.SetState(UIButtonColor.State.Disabled, true);
        }
        // The "cg" child is shown exactly when the tier cannot be claimed.
        _lingquBtn.transform.Find("cg").gameObject.SetActive(!icon.canLingqu);

        _lingquTitle.text = string.Format("{0}月签到{1}天", GameData.itn.serverTime.Month, icon.config.dayCouont);
    }

    private void setDate()
    {
        if (_curMonthType == 1)
        {
            _curMonth = GameData.itn.serverTime.Month;
            _curYear = GameData.itn.serverTime.Year;
            _curMonthDays = DateTime.DaysInMonth(_curYear, _curMonth);
        }
        else
        {
            // The previous month wraps January to 12 and takes the year before; e.g. server month
            // 1 gives month 12 of the prior year.
            _curMonth = (GameData.itn.serverTime.Month - 1) <= 0 ? 12 : (GameData.itn.serverTime.Month - 1); ;
            _curYear = (_curMonth) == 12 ? (GameData.itn.serverTime.Year - 1) : GameData.itn.serverTime.Year;
            _curMonthDays = DateTime.DaysInMonth(_curYear, _curMonth);
        }

        // Counts the signed days of the shown month and sets _todayIsSign when the bit for today's
        // server day is among them.
        int num = 0;
        _todayIsSign = false;
        for (int i = 0; i < _curMonthDays; i++)
        {
            if (((this._signInfo >> i) & 1) == 1)
            {
                num += 1;
                if (i + 1 == GameData.itn.serverTime.Day)
                    _todayIsSign = true;
            }
        }
        this._signCount = num;
    }

    private void updateOther()
    {
        this._dateLabel.text = string.Format("{0}年 {1} 月", this._curYear, this._curMonth);
        this._signinCountLabel.text = this._signCount.ToString();

        // Signing is allowed only when today is unsigned and the shown month is the server month,
        // so the previous-month page always has the button disabled.
        if (this._todayIsSign || this._curMonth != GameData.itn.serverTime.Month)
        {
            _signBtn.enabled = false;
            _signBtn.SetState(UIButtonColor.State.Disabled, true);
        }
        else
        {
            _signBtn.enabled = true;
            _signBtn.SetState(UIButtonColor.State.Normal, true);
        }
        // The "cg" child is shown exactly when today is already signed.
        this._signBtn.transform.Find("cg").gameObject.SetActive(_todayIsSign);

        // On every refresh the reward label is reset to today's daily reward count, replacing any
        // earlier click selection.
        _clickDayAward.text = "x  " + GameData.itn.cfg.getDailySignInAwardConfigByid(GameData.itn.serverTime.Day).reward[0][2];
    }

    /// <summary>
    /// One day cell: a day label, an award sprite, a signed marker and a button whose clicks go to
    /// onclick.
    /// </summary>
    public class DailySignIcon
    {
        public delegate void iconOnclick(DailySignIcon icon);
        /// <summary>
        /// 和view交互的代理
        /// </summary>
        public iconOnclick onclick;

        /// <summary>
        /// The award sprite is shown when the first reward's count is at least this value.
        /// </summary>
        private const int maxCount = 5;
        /// <summary>
        /// 日数
        /// </summary>
        private int day;
        /// <summary>
        /// 有没有签到
        /// </summary>
        private bool sign;
        /// <summary>
        /// 配置信息
        /// </summary>
        public DailySignInAwardConfig config;

        private Transform _transform;
        private UILabel _dayLabel;
        private UIButton _iconBtn;
        private UISprite _awardIcon;
        private GameObject _haveSign;

        public DailySignIcon(Transform tr)
        {
            this._transform = tr;
            this._dayLabel = this._transform.Find("day").GetComponent<UILabel>();
            this._iconBtn = this._transform.GetComponent<UIButton>();
            this._awardIcon = this._transform.Find("awardIcon").GetComponent<UISprite>();
            this._haveSign = this._transform.Find("haveSignin").gameObject;

            EventDelegate.Add(this._iconBtn.onClick, icoOnclick);
        }

        public void update(int day, bool sign)
        {
            this.day = day;
            this.sign = sign;
            // Config is looked up by day number; when none exists, day and sign are stored but the
            // visuals keep their earlier state.
            this.config = GameData.itn.cfg.getDailySignInAwardConfigByid(day);
            if (config == null) return;
            _awardIcon.gameObject.SetActive(config.reward[0][2] >= maxCount);
            // Only today's cell has its toggle turned on; this method never turns a toggle off.
            if (GameData.itn.serverTime.Day == day)
                _transform.GetComponent<UIToggle>().value = true;
            _haveSign.SetActive(sign);
            this._dayLabel.text = day.ToString();
        }

        private void icoOnclick()
        {
            if(onclick != null) onclick(this);
        }

        public void setVisible(bool v)
        {
            _transform.gameObject.SetActive(v);
        }
    }

    /// <summary>
    /// One accumulated tier cell; update computes canLingqu, which openAwardPanel reads to enable
    /// claiming.
    /// </summary>
    public class ASignIcon
    {
        public delegate void iconOnclick(ASignIcon icon);
        private Transform _transform;
        private UILabel _dataLabel;
        private UIButton _iconBtn;
        public iconOnclick onclick;
        public AccumulateSignInAwardConfig config;
        public bool canLingqu;

        public ASignIcon(Transform tr)
        {
            this._transform = tr;
            this._dataLabel = this._transform.Find("dateLabel").GetComponent<UILabel>();
            this._iconBtn = this._transform.Find("btn").GetComponent<UIButton>();

            EventDelegate.Add(this._iconBtn.onClick, onclickHandler);
        }


        public void update(int id, int signCount, int month, bool sign)
        {
            this.config = GameData.itn.cfg.getAccumulateSignInAwardConfigByid(id);
            if (config == null) return;
            // Claimable when the caller's flag (unclaimed and current month) holds and the sign
            // count has reached the tier's day count; e.g. a 7-day tier with 5 signed days is not
            // claimable.
            canLingqu = sign && (config.dayCouont <= signCount);
            _dataLabel.text = string.Format("{0}月签到{1}天", month, config.dayCouont);
        }

        private void onclickHandler()
        {
            if(onclick != null)
                onclick(this);
        }

        public void setVisible(bool v)
        {
            _transform.gameObject.SetActive(v);
        }
    }

    /// <summary>
    /// One reward row in the award panel.
    /// </summary>
    public class AwardIcon
    {
        public Transform _transform;
        private UISprite _icon;
        private UILabel _count;

        public AwardIcon(Transform tr)
        {
            this._transform = tr;
            this._icon = _transform.Find("icon").GetComponent<UISprite>();
            this._count = this._transform.Find("count").GetComponent<UILabel>();
        }

        public void updaete(int type, int id, int count)
        {
            // Type 0 and unknown types change nothing; type 1 shows the count; type 2 loads the
            // skin icon and shows count / 24 in integer division as days, e.g. 72 gives 3 and 30
            // gives 1.
            switch (type)
            {
                case 0:
                    break;
                case 1:
                    this._count.text = "x  " + count;
                    break;
                case 2:
                    SkinConfig config = GameData.itn.cfg.getSkinConfigByid(id);
                    IconMananger.instance.updateSkin(_icon, config.iconName);
                    this._count.text = "x  " + (count / 24) + "天";
                    break;
                default:
                    break;
            }
        }
    }
}
