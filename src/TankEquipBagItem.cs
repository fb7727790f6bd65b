/*
 * Refreshes a bag slot for one tank equipment entry: with data it shows the icon, frame, level and
 * experience widgets and hides the empty background, and with null it does the reverse.
 */
using XLua;
using UnityEngine;

/// <summary>
/// 坦克配件的背包子项
/// </summary>
[XLua.Hotfix]
public class TankEquipBagItem : TankEquipItem
{
    protected UISprite _nullBg;
    protected UISprite[] _iconBgSpriets;
    protected override void initUI()
    {
        base.initUI();
        _nullBg = TransformUtil.tryGetCompoent<UISprite>(transform, "nullBg");

        Transform iconBg = _iconParent.Find("_iconBg");
        if (iconBg != null)
        {
            // Collects the sprites under _iconBg whose names start with "part"; the array stays
            // null when that child is missing, and the config update checks for that.
            _iconBgSpriets = TransformUtil.getChildComponentByPreName<UISprite>(iconBg, "part", 0);
        }
    }

    public override void updateByData(TankEquipData data)
    {
        base.updateByData(data);
        TransformUtil.setComponentsActive(data != null, _iconParent, _bg, _expLabel, _expBar,
                _expLabel, _icon, _iconBg, _frame, _level, _levelBg, _highLight);
        TransformUtil.setComponentsActive(data == null, _nullBg);
    }
    protected override void updateByConfig(TankEquipConfig config)
    {
        base.updateByConfig(config);
        if (_iconBgSpriets != null)
        {
            for (int i = 0; i < _iconBgSpriets.Length; i++)
            {
                // Each part sprite takes the combined background name indexed by the quality of
                // the current data's config.
                _iconBgSpriets[i].spriteName= ICON_BG_COMBINE_NAMES[data.config.quality];
            }
        }
    }
}
