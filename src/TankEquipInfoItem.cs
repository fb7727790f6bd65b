/*
 * Shows the detail panel for one tank equipment piece and handles its equip, unequip, upgrade and
 * close buttons. updateByData fills the stats, suit rows and button states, adds a looping preview
 * of each stat's growth, and then shows the panel. Button clicks pass the current data to the
 * shared equipment manager. When the upgrade-ok event arrives, upgradeOk plays the experience bar,
 * the icon pulse and the rising growth numbers, and it blocks further upgrade clicks through
 * _upgrading. It also hooks the end of the first number fade to update, which reloads the piece
 * from the manager or closes the panel when the manager no longer returns it.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 坦克配件详情（点击机械臂物品时显示的）
/// </summary>
[XLua.Hotfix]
public class TankEquipInfoItem : TankEquipItem
{
    UILabel _part;
    UILabel[] _pts;
    UIGrid _suitGrid;
    UILabel _suitpt2;
    UILabel _suitpt4;
    UILabel _suitpt6;
    UIButton _puton;
    UILabel _putonLab;
    UIButton _putoff;
    UIButton _upgradeBtn;
    UILabel _upgradeLab;
    UISprite _upgradeSpr;
    UIButton _closeBtn;
    UIButton _shield;
    UILabel[] _suits;
    UIGrid _ptGrid;
    UILabel _suitName;
    UISprite _coinBg;
    UILabel _coin;
    UILabel _name;
    /// <summary>
    /// One entry per grow label: [0] and [1] move and fade the number, and [2] and [3] move and
    /// fade its "up" child.
    /// </summary>
    UITweener[][] _ptTweens;
    UILabel[] _tweenNums;
    GameObject _upgradeEffect;
    TweenScale _iconParentTween;
    TankEquipMan manager;
    /// <summary>
    /// True from an upgrade-ok animation until the next update or SetActive call; upgrade clicks
    /// are ignored while it is set.
    /// </summary>
    bool _upgrading;
    protected override void initUI()
    {
        base.initUI();
        _name = transform.Find("eName").GetComponent<UILabel>();
        _part = transform.Find("part").GetComponent<UILabel>();
        _upgradeEffect = _iconParent.Find("effect_exp").gameObject;
        _ptGrid = transform.Find("ptGrid").GetComponent<UIGrid>();
        _suitGrid = transform.Find("suitGrid").GetComponent<UIGrid>();
        _suitpt2 = transform.Find("suitpt2").GetComponent<UILabel>();
        _suitpt4 = transform.Find("suitpt4").GetComponent<UILabel>();
        _suitpt6 = transform.Find("suitpt6").GetComponent<UILabel>();
        _puton = transform.Find("geton").GetComponent<UIButton>();
        _putoff = transform.Find("getoff").GetComponent<UIButton>();
        _upgradeBtn = transform.Find("upgrade").GetComponent<UIButton>();
        _upgradeLab = _upgradeBtn.transform.Find("label").GetComponent<UILabel>();
        _upgradeSpr = _upgradeBtn.GetComponent<UISprite>();
        _closeBtn = transform.Find("closeBtn").GetComponent<UIButton>();
        _shield = transform.Find("Shield").GetComponent<UIButton>();
        _suitName = transform.Find("suitName").GetComponent<UILabel>();
        _coin = transform.Find("diamond").GetComponent<UILabel>();
        _coinBg = transform.Find("-diamondbg").GetComponent<UISprite>();
        _suits = TransformUtil.getChildComponentByPreName<UILabel>(_suitGrid.transform, "suit", 1);
        // Stat labels are the ptGrid children named with the "pt" prefix; the grow labels read
        // below are matched to them by index.
        _pts = TransformUtil.getChildComponentByPreName<UILabel>(_ptGrid.transform, "pt", 1);
        _putonLab = _puton.transform.Find("label").GetComponent<UILabel>();
        _iconParentTween = _iconParent.GetComponent<TweenScale>();

        EventDelegate.Add(_puton.onClick, btnClickHandler);
        EventDelegate.Add(_putoff.onClick, btnClickHandler);
        EventDelegate.Add(_upgradeBtn.onClick, btnClickHandler);
        EventDelegate.Add(_closeBtn.onClick, btnClickHandler);
        EventDelegate.Add(_shield.onClick, btnClickHandler);

        _tweenNums = TransformUtil.getChildComponentByPreName<UILabel>(_ptGrid.transform, "grow", 1);
        var upTransfroms = new Transform[_tweenNums.Length];
        _ptTweens = new UITweener[_tweenNums.Length][];
        for (int i = 0; i < _tweenNums.Length; i++)
        {
            _ptTweens[i] = new UITweener[4];
            upTransfroms[i] = _tweenNums[i].transform.Find("up");
            _ptTweens[i][0] = _tweenNums[i].GetComponent<TweenPosition>();
            _ptTweens[i][1] = _tweenNums[i].GetComponent<TweenAlpha>();
            _ptTweens[i][2] = upTransfroms[i].GetComponent<TweenPosition>();
            _ptTweens[i][3] = upTransfroms[i].GetComponent<TweenAlpha>();

            // Grow labels start hidden and are shown only by the upgrade preview or the upgrade-ok
            // animation.
            _tweenNums[i].gameObject.SetActive(false);
        }

        // The listener is added once here; the event carries the equipment data before and after
        // the upgrade.
        MvcEventDispatcher.instance.addEventListener("tanke_equip_upgrade_ok", upgradeOk, false);
        SetActive(false);

        manager = GameData.itn.mp.tankEquipMan;
    }
    void upgradeOk(EventBase e)
    {
        // objParams must be an array holding the old data at index 0 and the upgraded data at
        // index 1.
        TankEquipData[] datas = (e as EventSimpleParam).objParams as TankEquipData[];
        TankEquipData preData = datas[0];
        TankEquipData newData = datas[1];
        // The bar starts at the old fill and ends past 1 by the new fill, so it sweeps through the
        // level-up; e.g. old 30/100 and new 20/200 give from 0.3, to 1.1 and a duration of 0.8
        // seconds.
        _expBar.from = Mathf.Clamp01((float)preData.exp / preData.upgradeExp);
        _expBar.to = Mathf.Clamp(1 + (float)newData.exp / newData.upgradeExp, 0, 2);
        _expBar.duration = (_expBar.to - _expBar.from) * 1;
        _expBar.resetToPlay();

        updateUpgradeBtn(newData);
        SoundController.instance.playUI("sound_equip_upgrade");

        _iconParentTween.resetToPlay();

        for (int i = 0; i < _ptTweens.Length; i++)
        {
            TweenPosition upPos = _ptTweens[i][0] as TweenPosition;
            // Each rising number sits 50 units to the right of its stat label and drifts 7 units
            // up while it fades from 1 to 0 over 1.5 seconds.
            upPos.transform.localPosition = _pts[i].transform.localPosition + new Vector3(_pts[i].width + 50, 0);
            upPos.from = upPos.transform.localPosition;
            upPos.to = upPos.transform.localPosition + new Vector3(0, 7);

            string upDesc = preData.getptGrowDesc(i);
            // The first stat without a growth text hides its number and ends the loop, so the rows
            // after it are left as they were.
            if (upDesc == null)
            {
                _tweenNums[i].gameObject.SetActive(false);
                break;
            }
            _tweenNums[i].text = upDesc;

            TweenAlpha numAlpha = _ptTweens[i][1] as TweenAlpha;
            TweenAlpha upAlpha = _ptTweens[i][3] as TweenAlpha;
            numAlpha.ResetToBeginning();
            numAlpha.style = UITweener.Style.Once;
            numAlpha.method = UITweener.Method.EaseOut;
            numAlpha.duration = 1.5f;
            numAlpha.to = 0;
            numAlpha.from = 1;
            upAlpha.ResetToBeginning();
            upAlpha.style = UITweener.Style.Once;
            upAlpha.method = UITweener.Method.EaseOut;
            upAlpha.duration = 1.5f;
            upAlpha.to = 0;
            upAlpha.from = 1;
            _tweenNums[i].gameObject.SetActive(true);

            if (_ptTweens[i] == null) continue;
            for (int j = 0; j < _ptTweens[i].Length; j++)
            {
                if (_ptTweens[i][j] == null) continue;
                _ptTweens[i][j].resetToPlay();
            }
        }

        _upgradeEffect.SetActive(true);
        _upgrading = true;

        // When the first row's number fade ends, update reloads the piece; that clears _upgrading
        // and rebuilds the preview tweens.
        UITweener tweenAlpha = _ptTweens[0][1];
        tweenAlpha.onFinished = new List<EventDelegate> { new EventDelegate(update) };
    }

    public override void SetActive(bool isShow)
    {
        base.SetActive(isShow);
        // Any show or hide clears the upgrade lock; hiding also rewinds and disables every tween
        // so none keeps running on a hidden panel.
        _upgrading = false;
        if (!isShow)
        {
            for (int i = 0; i < _ptTweens.Length; i++)
            {
                if (_ptTweens[i] == null) continue;
                for (int j = 0; j < _ptTweens[i].Length; j++)
                {
                    if (_ptTweens[i][j] == null) continue;
                    _ptTweens[i][j].ResetToBeginning();
                    _ptTweens[i][j].enabled = false;
                }
            }
        }
    }

    public void update()
    {
        _upgrading = false;
        //如果是直接update，可以认为是界面没有关闭；如果当前没有穿戴这件配件了，就关闭当前界面。
        TankEquipData newData = manager.getEquipById(data.id);
        if (newData != null)
        {
            updateByData(newData);
        }
        else
        {
            SetActive(false);
        }
    }

    void btnClickHandler()
    {
        if (UIButton.current == _puton)
        {
            manager.puton(data);
        }
        else if (UIButton.current == _putoff)
        {
            manager.putoff(data);
        }
        else if (UIButton.current == _upgradeBtn)
        {
            // Checks run in order: a running upgrade returns silently, then max level (negative
            // upgradeCoin), too little gold and too little equipment experience each show a
            // tooltip and stop before the manager is asked to upgrade.
            if (_upgrading) return;
            if (data.upgradeCoin < 0)
            {
                ToolTipManager.instance.showNormalMes("已经满级");
                return;
            }
            else if (GameData.itn.mp.role.coin < data.upgradeCoin)
            {
                ToolTipManager.instance.showNormalMes("金币不足");
                return;
            }
            else if (data.exp < data.upgradeExp)
            {
                ToolTipManager.instance.showNormalMes("装备经验不足");
                return;
            }

            manager.upgrade(data);
        }
        else if (UIButton.current == _closeBtn)
        {
            // The close button and the background shield both just hide the panel.
            SetActive(false);
        }
        else if (UIButton.current == _shield)
        {
            SetActive(false);
        }
    }

    public override void updateByData(TankEquipData data)
    {
        base.updateByData(data);

        _upgradeEffect.SetActive(false);
        for (int i = 0; i < _pts.Length; i++)
        {
            // A stat label is blank when data.pt is shorter than the label list or holds null at
            // that index.
            _pts[i].text = data.pt.Length > i && data.pt[i] != null ? data.getPtDesc(i) : string.Empty;
        }

        bool hasSuit = data.suitData != null;
        TransformUtil.setComponentsActive(hasSuit, _suitpt2, _suitpt4, _suitpt6);

        for (int i = 0; i < _suits.Length; i++)
        {
            // Suit labels are visible only when the piece has suit data with a config list.
            _suits[i].gameObject.SetActive(data.suitData != null && data.suitData.equipConfigs != null);
        }

        if (data.suitData != null)
        {
            _suitName.text = data.suitData.name;
            _suitName.color = COLORS[data.config.quality];

            List<TankEquipConfig> curItems = data.suitData.equipConfigs;
            int wearedCount = 0;
            if (curItems != null)
            {
                // Walks six suit rows, so _suits needs at least six labels.
                for (int i = 0; i < 6; i++)
                {
                    //找到所有兄弟装备
                    _suits[i].text = i >= curItems.Count || curItems[i] == null ? string.Empty : curItems[i].eName;
                    // The lookup uses the suitPt and part of the sibling at index i; blank rows count as not worn.
                    TankEquipData siblingOne = i >= curItems.Count || curItems[i] == null ? null : manager.getEquipBySuitPart(curItems[i].suitPt, curItems[i].part);//已穿兄弟
                    _suits[i].color = siblingOne == null ? Color.gray : COLORS[data.config.quality];//已穿颜色变色
                    // wearedCount is the number of suit rows for which the manager reports a worn
                    // piece.
                    wearedCount += siblingOne == null ? 0 : 1;
                }
            }

            if (data.suitData != null)//更新兄弟属性，需要已装备多少件过滤颜色
            {
                _suitpt2.text = data.suitData.suitPt2 == null ? string.Empty : data.getSptDesc(2);
                _suitpt4.text = data.suitData.suitPt4 == null ? string.Empty : data.getSptDesc(4);
                _suitpt6.text = data.suitData.suitPt6 == null ? string.Empty : data.getSptDesc(6);

                // Set bonuses turn green once enough siblings are worn: with 3 worn, the 2-piece
                // text is green and the 4- and 6-piece texts stay gray.
                _suitpt2.color = wearedCount >= 2 ? Color.green : Color.gray;
                _suitpt4.color = wearedCount >= 4 ? Color.green : Color.gray;
                _suitpt6.color = wearedCount >= 6 ? Color.green : Color.gray;
            }
        }

        bool canUpgrade = data.canUpgrade;
        bool upgradeCoinEnough = data.upgradeCoin >= GameData.itn.mp.role.coin;
        bool maxLv = data.upgradeCoin < 0;
        updateUpgradeBtn(data);

        _puton.gameObject.SetActive(!data.isEquiped);
        _putoff.gameObject.SetActive(data.isEquiped);
        // The label reads "装备" when the slot for this config's level and part is empty, and "替换"
        // when another piece holds it.
        _putonLab.text = manager.getEquipBySlot(data.config.level, data.config.part) == null ? "装备" : "替换";

        // Upgradeable pieces get a looping preview: each non-empty stat shows its growth text 40
        // units to its right, with its alpha going back and forth between 0 and 0.8 over 1.5
        // seconds and the up arrow doing the same.
        for (int i = 0; i < _ptTweens.Length && i < _pts.Length; i++)
        {
            TweenAlpha numAlpha = _ptTweens[i][1] as TweenAlpha;
            TweenAlpha upAlpha = _ptTweens[i][3] as TweenAlpha;
            bool showTween = canUpgrade && !string.IsNullOrEmpty(_pts[i].text);
            if (numAlpha == null)
            {
                continue;
            }
            else if (showTween)
            {
                _tweenNums[i].gameObject.SetActive(showTween);
                _tweenNums[i].text = data.getptGrowDesc(i);
                numAlpha.transform.localPosition = _pts[i].transform.localPosition + new Vector3(_pts[i].width + 40, 0);
                upAlpha.transform.localPosition = new Vector3(-21.5f, 0);
                numAlpha.style = UITweener.Style.PingPong;
                numAlpha.method = UITweener.Method.EaseInOut;
                numAlpha.duration = 1.5f;
                numAlpha.resetToPlay();
                numAlpha.from = 0f;
                numAlpha.to = 0.8f;
                numAlpha.resetToPlay();
                upAlpha.style = UITweener.Style.PingPong;
                upAlpha.method = UITweener.Method.EaseInOut;
                upAlpha.duration = 1.5f;
                upAlpha.resetToPlay();
                upAlpha.from = 0f;
                upAlpha.to = 0.8f;
                upAlpha.resetToPlay();
            }
        }

        // Showing the panel last also clears _upgrading, so the refresh after an upgrade makes the
        // upgrade button usable again.
        SetActive(true);
    }

    private void updateUpgradeBtn(TankEquipData data)
    {
        _upgradeSpr.spriteName = data.canUpgrade ? "btn_newteshu" : "btn_newputong3";
        _upgradeBtn.normalSprite = data.canUpgrade ? "btn_newteshu" : "btn_newputong3";
        _upgradeLab.effectColor = data.canUpgrade ? UIUtil.calColor6(0xff8e00) : Color.gray;
        int coin = data.upgradeCoin;
        // Max-level pieces have a negative cost, which is shown as 0; the background is sized to
        // the text width plus 74.
        _coin.text = coin >= 0 ? coin.ToString() : "0";
        _coinBg.width = _coin.width + 74;
        _coin.color = data.canUpgrade ? Color.white : Color.red;
        // The outline colour compares the upgrade cost against the role's gold.
        _coin.effectColor = data.upgradeCoin >= GameData.itn.mp.role.coin ? UIUtil.calColor6(0xfbd500) : Color.gray;
    }

    protected override void updateByConfig(TankEquipConfig config)
    {
        base.updateByConfig(config);
        if (_name)
        {
            _name.text = config.eName;
            _name.color = COLORS[config.quality];
        }
        if (_part)
        {
            // PARTS is indexed by part - 1, so config.part counts from 1.
            _part.text = PARTS[config.part - 1];
        }
    }
}
