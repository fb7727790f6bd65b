/*
 * Shows the player's coin and diamond totals in two labels and refreshes them from GameData when
 * the dispatcher raises its coin or diamond change events. The labels and buttons are looked up by
 * child path, and every later write checks the looked-up component first, so a prefab missing one
 * of them still works.
 */
using UnityEngine;

public class CoinDiamondView : UIItemBase
{
    UILabel _coinCount;
    UIButton _coinBtn;
    UILabel _diamondCount;
    UIButton _diamondBtn;

    public CoinDiamondView()
        : base()
    {

    }

    protected override void autoInitUI()
    {
        base.initUI();
        _coinCount = TransformUtil.tryGetCompoent<UILabel>(transform, "`coin/coinCount");
        _coinBtn = TransformUtil.tryGetCompoent<UIButton>(transform, "`coin/coinBtn");
        _diamondCount = TransformUtil.tryGetCompoent<UILabel>(transform, "`diamond/diamondCount");
        _diamondBtn = TransformUtil.tryGetCompoent<UIButton>(transform, "`diamond/diamondBtn");
    }

    protected override void autoInitEvent()
    {
        base.initEvent();

        if (_coinBtn)
        {
            EventDelegate.Add(_coinBtn.onClick, btnClickHandler);
        }

        if (_diamondBtn)
        {
            EventDelegate.Add(_diamondBtn.onClick, btnClickHandler);
        }
    }

    protected virtual void btnClickHandler()
    {
        if (UIButton.current == _coinBtn)
        {

        }
        else if (UIButton.current == _diamondBtn)
        {

        }
    }

    protected override void initEvent()
    {
        base.initEvent();
        // The model listeners are added here, while button clicks are wired separately in
        // autoInitEvent.
        MvcEventDispatcher.instance.addEventListener("diamondChange", diamondChange);
        MvcEventDispatcher.instance.addEventListener("gold_change", coinChange);
    }

    public void updateByModle()
    {
        // Returns without writing anything while mp is null.
        if (GameData.itn.mp == null)
        {
            return;
        }
        if (_coinCount)
        {
            _coinCount.text = GameData.itn.mp.role.coin.ToString();
        }
        if (_diamondCount)
        {
            _diamondCount.text = GameData.itn.mp.diamond.ToString();
        }
    }

    public void coinChange(EventBase eb)
    {
        // Coin updates are skipped while the view is inactive in the hierarchy, unlike diamond
        // updates, so a coin change raised while hidden is not shown until updateByModle runs.
        if (!transform.gameObject.activeInHierarchy)
        {
            return;
        }
        if (_coinCount)
        {
            _coinCount.text = GameData.itn.mp.role.coin.ToString();
        }
    }

    private void diamondChange(EventBase param)
    {
        if (_diamondCount)
        {
            _diamondCount.text = GameData.itn.mp.diamond.ToString();
        }
    }


}
