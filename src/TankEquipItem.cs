/*
 * Renders one tank equipment entry: level text and colors, a configured-level sprite, an
 * experience bar and label, an upgrade arrow and icon sprites. initUI looks each widget up once by
 * child name, and every widget is optional, so each update step checks its widget first.
 * updateByData stores the data and sets the exp, color and arrow state, then passes the config to
 * updateByConfig, which subclasses override to add their own sprites. A button click is forwarded
 * to the onClick delegate with this item, and playExpUpAnimation tweens the bar between two data
 * snapshots.
 */
using UnityEngine;
using XLua;

[Hotfix]
public class TankEquipItem : UIItemBase
{
    /// <summary>
    /// Indexed by config.quality, so the four entries cover quality 0 to 3; shared by the level
    /// text, the frame and the level background.
    /// </summary>
    public static readonly Color[] COLORS = new[]
    {
        UIUtil.calColor6(0xffffff), UIUtil.calColor6(0xaeffc), UIUtil.calColor6(0xcf41f9), UIUtil.calColor6(0xff7f27)
    };
    public static readonly string[] PARTS = new string[] { "炮弹", "炮管", "装甲", "防护罩", "发射器", "推进器" };
    public static readonly string[] LEVELS = new string[] { "Ⅰ", "Ⅱ", "Ⅲ", "Ⅳ" };
    /// <summary>
    /// Indexed by config.level - 1, so a config level of 1 picks the first sprite.
    /// </summary>
    public static readonly string[] CONFIG_LEVEL_SPRITE_NAMES = new[] { "pic_RomanNumber1", "pic_RomanNumber2", "pic_RomanNumber3" };
    /// <summary>
    /// Icon background sprites, indexed by config.quality in the same order as COLORS.
    /// </summary>
    public static readonly string[] ICON_BG_NAMES = new[]
    {
        "pic_ButtonBottomStyle2White", "pic_ButtonBottomStyle2Blue", "pic_ButtonBottomStyle2Purple", "pic_ButtonBottomStyle2Orange"
    };
    public static readonly string[] ICON_BG_COMBINE_NAMES = new[]
    {
        "pic_ButtonBottomStyle1White", "pic_ButtonBottomStyle1Blue", "pic_ButtonBottomStyle1Purple", "pic_ButtonBottomStyle1Orange"
    };

    public delegate void OnEquipClick(TankEquipItem item);

    /// <summary>
    /// Invoked with the clicked item from onEquipClick; while it is null, clicks do nothing.
    /// </summary>
    public OnEquipClick onClick;
    /// <summary>
    /// Last value passed to updateByData, possibly null; the screen reads it to learn which
    /// equipment this item shows.
    /// </summary>
    public TankEquipData data;


    protected Transform _iconParent;
    protected UISprite _bg;
    protected UISprite _iconBg;
    protected UISprite _frame;
    protected UIButton _btn;

    protected UISprite _icon;
    protected UISprite _configLevel;
    protected UILabel _level;
    protected TweenProgressBar _expBar;
    protected UISprite _expBarFore;
    protected UISprite _levelBg;
    protected UILabel _expLabel;
    protected UISprite _arrow;
    protected UITweener[] _arrowTweeners;
    protected UISprite _highLight;

    /// <summary>
    /// Widgets under iconParent are only searched when that child exists, and the bar fill and
    /// arrow only under ExpBar, so any of these fields may stay null.
    /// </summary>
    protected override void initUI()
    {
        base.initUI();
        _iconParent = transform.Find("iconParent");
        if (_iconParent)
        {
            _highLight = TransformUtil.tryGetCompoent<UISprite>(_iconParent, "highLight");
            _frame = TransformUtil.tryGetCompoent<UISprite>(_iconParent, "frame");
            _iconBg = TransformUtil.tryGetCompoent<UISprite>(_iconParent, "iconBg");
            _icon = TransformUtil.tryGetCompoent<UISprite>(_iconParent, "icon");
            _level = TransformUtil.tryGetCompoent<UILabel>(_iconParent, "level");
            _levelBg = TransformUtil.tryGetCompoent<UISprite>(_iconParent, "levelBg");
            _configLevel = TransformUtil.tryGetCompoent<UISprite>(_iconParent, "configLevel");
        }
        _bg = TransformUtil.tryGetCompoent<UISprite>(transform, "bg");
        _btn = TransformUtil.tryGetCompoent<UIButton>(transform, "btn");
        _expBar = TransformUtil.tryGetCompoent<TweenProgressBar>(transform, "ExpBar");
        _expLabel = TransformUtil.tryGetCompoent<UILabel>(transform, "expLabel");
        if (_expBar)
        {
            _expBarFore = TransformUtil.tryGetCompoent<UISprite>(_expBar.transform, "-fore");
            _arrow = TransformUtil.tryGetCompoent<UISprite>(_expBar.transform, "arrow");
        }
        if (_arrow)
        {
            // All tweeners on the arrow object, started or reset together by updateByData.
            _arrowTweeners = _arrow.GetComponents<UITweener>();
        }
        if (_btn)
        {
            EventDelegate.Add(_btn.onClick, onEquipClick);
        }
    }

    void onEquipClick()
    {
        if (onClick != null)
        {
            onClick(this);
        }
    }

    public virtual void updateByData(TankEquipData data)
    {
        // Null data is stored and returns before any widget changes, leaving the previous visuals
        // for subclasses to hide.
        this.data = data;
        if (data == null)
            return;

        bool upgradeable = data.canUpgrade;
        if (_level)
        {
            _level.text = string.Format("{0}级", data.level);
            _level.color = COLORS[data.config.quality];
        }
        if (_configLevel)
        {
            _configLevel.spriteName = CONFIG_LEVEL_SPRITE_NAMES[data.config.level - 1];
        }
        // Only written when the tween component is not active and enabled; otherwise the bar is
        // left to the tween. Max level fills it, else exp over upgradeExp clamped to 0..1, e.g. 30
        // of 120 gives 0.25.
        if (_expBar && !_expBar.isActiveAndEnabled)
        {
            _expBar.progressBar.value = data.isMaxLevel ? 1 : Mathf.Clamp01(data.exp / (float)(data.upgradeExp));
        }
        if (_btn)
        {
            _btn.enabled = true;   
        }
        if (_expLabel)
        {
            // A negative upgradeCoin shows fixed text instead of a ratio such as "30 / 120".
            _expLabel.text = data.upgradeCoin >= 0 ? string.Format("{0} / {1}", data.exp, data.upgradeExp) : "已满级";
            
        }

        if (_frame)
        {
            _frame.color = COLORS[data.config.quality];
        }
        // Both branches write _arrow, _expBarFore and _expLabel, so they rely on those widgets
        // existing whenever the arrow carries tweeners.
        if (upgradeable && _arrowTweeners != null)
        {
            _arrow.color = UIUtil.calColor6(0xffc62d);
            _expBarFore.color = UIUtil.calColor6(0xffc62d);
            _expLabel.color = UIUtil.calColor6(0xf7f7d1);
            for (int i = 0; i < _arrowTweeners.Length; i++)
            {
                _arrowTweeners[i].resetToPlay();
            }
        }
        else if (_arrowTweeners != null)
        {
            _arrow.color = Color.white;
            _expBarFore.color = UIUtil.calColor6(0x77d2ff);
            _expLabel.color = UIUtil.calColor6(0x77d2ff);
            for (int i = 0; i < _arrowTweeners.Length; i++)
            {
                // Rewinding before disabling leaves the arrow at its start pose instead of frozen
                // mid-tween.
                _arrowTweeners[i].ResetToBeginning();
                _arrowTweeners[i].enabled = false;
            }
        }
        // Runs after both branches above, so this is the arrow's final color in either state.
        if (_arrow)
            _arrow.color = upgradeable ? UIUtil.calColor6(0xffc62d) : UIUtil.calColor6(0xbad9e8);

        // Done last, so an override sees the fields set above.
        updateByConfig(data.config);
    }

    protected virtual void updateByConfig(TankEquipConfig config)
    {
        if (_icon)
        {
            _icon.spriteName = config.icon;
        }

        if (_levelBg)
        {
            _levelBg.color = COLORS[config.quality];
        }

        if (_iconBg)
        {
            _iconBg.spriteName = (ICON_BG_NAMES[config.quality]);
        }
    }

    internal void playExpUpAnimation(TankEquipData oldData, TankEquipData newData)
    {
        if (oldData == null || newData == null)
            return;

        // Both ends divide by the old upgradeExp, keeping the bar on the old level's scale; exp 30
        // then 90 of 120 tweens from 0.25 to 0.75 with duration (0.75 - 0.25) * 0.5 = 0.25.
        _expBar.from = Mathf.Clamp01(oldData.exp / (float)(oldData.upgradeExp));
        _expBar.to = Mathf.Clamp01(newData.exp / (float)(oldData.upgradeExp));
        _expBar.duration = (_expBar.to - _expBar.from) * 0.5f;
        _expBar.resetToPlay();
    }
}
