/*
 * One equipment slot for a fixed part within a selectable panel. init fixes panel and part and
 * shows the empty look, and updateByPanel asks the equip manager for the equipment in that slot
 * and redraws. The updateByData override switches between the equipment widgets and the part icon
 * and name.
 */
using XLua;

[Hotfix]
public class TankEquipSlotItem : TankEquipItem
{
    public int panel
    {
        get;
        private set;
    }

    public int part
    {
        get;
        private set;
    }

    protected UILabel _partName;
    protected UISprite _partIcon;
    protected UISprite _iconBg2;
    protected UIToggle _toggle;

    public UIToggle toggle
    {
        get
        {
            return _toggle;
        }
    }

    protected override void initUI()
    {
        base.initUI();

        _partIcon = TransformUtil.tryGetCompoent<UISprite>(transform, "partIcon");
        _iconBg2 = TransformUtil.tryGetCompoent<UISprite>(transform, "bg");
        // Same child as the base class button, read here as a toggle so the screen can mark the
        // selected part.
        _toggle = TransformUtil.tryGetCompoent<UIToggle>(transform, "btn");
        _partName = TransformUtil.tryGetCompoent<UILabel>(_iconParent, "partName");
    }

    public void init(int panel, int part)
    {
        this.panel = panel;
        this.part = part;
        updateByData(null);

        if (_partIcon)
        {
            // Part 1 maps to letter 'a', so part 3 yields "pic_c2".
            _partIcon.spriteName = string.Format("pic_{0}2", (char)('a' + part - 1));
        }
        if (_partName)
        {
            _partName.text = PARTS[part - 1];
        }
    }

    public void updateByPanel(int panel)
    {
        this.panel = panel;
        data = GameData.itn.mp.tankEquipMan.getEquipBySlot(panel, part);
        updateByData(data);
    }

    protected override void updateByConfig(TankEquipConfig config)
    {
        base.updateByConfig(config);
        if (_partIcon)
        {
            _partIcon.spriteName = string.Format("pic_{0}2", (char)('a' + config.part - 1));
        }
    }

    public override void updateByData(TankEquipData data)
    {
        // With null data the base returns early, so the part icon set in init stays.
        base.updateByData(data);
        TransformUtil.setComponentsActive(data != null, _iconBg2, _expBar, _expLabel, _icon, _level, _levelBg, _frame, _configLevel);
        TransformUtil.setComponentsActive(data == null, _partIcon, _partName);

        if (data == null)
        {
            // Empty slots use a plain background instead of the quality-based one; this relies on
            // _iconBg existing.
            _iconBg.spriteName = "pic_ButtonBottomStyle2";
        }
    }
}
