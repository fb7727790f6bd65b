/*
 * Displays one entry of the tank tree: it finds its child widgets by name, fills them from a
 * TankUnlockConfig, and once bound to PlayerTankData shows the lock only while the tank is locked.
 * Clicks on its button are passed to onTreeItemClick along with the item itself; TankFactoryUI
 * calls updateByConfig when it builds the tree and updateByData once player data is available.
 */
using UnityEngine;
using System;

/// <summary> 坦克科技树中某个类型坦克的数据结构描述方式 </summary>
//根据PlayerTankData数据做图像显示的UI(数据PlayerTankData，图像依据PlayerTankdata中静态数据信息)
[XLua.Hotfix(XLua.HotfixFlag.Stateless)]
public class TankTreeItemBase : UIItemBase
{

    protected UISprite _icon;
    protected UILabel _name;
    protected UILabel _waepon;
    protected UILabel _location;
    protected UIButton _btn;
    protected UISprite _lock;

    /// <summary>
    /// When no callback is set, clicks are ignored.
    /// </summary>
    public SimpleDelegate.Action<TankTreeItemBase> onTreeItemClick;

    public PlayerTankData data;
    public TankUnlockConfig config;

    public UIToggle tog;

    //UI控件初始化(必须实现)
    protected override  void autoInitUI()
    {
        base.initUI();

        _icon = TransformUtil.FindChildComponent<UISprite>(transform, "icon", true);
        _icon = TransformUtil.FindChildComponent<UISprite>(transform, "icon", true);
        _name = TransformUtil.FindChildComponent<UILabel>(transform, "name", true);
        _waepon = TransformUtil.FindChildComponent<UILabel>(transform, "weapon", true);
        _location = TransformUtil.FindChildComponent<UILabel>(transform, "location", true);
        _btn = TransformUtil.FindChildComponent<UIButton>(transform, "btn", true);
        _lock = TransformUtil.FindChildComponent<UISprite>(transform, "lock", true);
    }

    //事件初始化
    protected override void autoInitEvent()
    {
        base.initEvent();
        EventDelegate.Add(_btn.onClick, btnClickHandler);
    }

    protected virtual void btnClickHandler()
    {
        if (UIButton.current == this._btn)
        {
            if (onTreeItemClick != null)
            {
                onTreeItemClick(this);
            }
        }
    }


    /// <summary>
    /// tog comes from the button's UIToggle and is set by TankFactoryUI when the item is selected.
    /// </summary>
    protected override void initUI()
    {
        base.initUI();
        doAfterInit();
        tog = _btn.GetComponent<UIToggle>();
    }

    /// <summary>
    /// Each widget is optional and missing children are skipped. The lock is always shown here, and
    /// updateByData corrects it.
    /// </summary>
    public void updateByConfig(TankUnlockConfig config)
    {
        this.config = config;
        this.config = config;

        if (_name)
        {
            _name.text = config.name;
        }
        if (_icon)
        {
            _icon.spriteName = this.config.icon;
        }


        if (_lock)
        {
            _lock.gameObject.SetActive(true) ;
        }
        if (_location)
        {
            _location.text = config.position;
        }
        if (_waepon)
        {
            _waepon.text = config.weaponType;
        }

    }

    /// <summary>
    /// data must not be null. The config is replaced by the one held in the data and applied again;
    /// the lock is set last so that it overrides the lock shown by updateByConfig.
    /// </summary>
    public void updateByData(PlayerTankData data)
    {
        this.data = data;
        config = data.config;
        updateByConfig(config);
        if (_lock)
        {
            _lock.gameObject.SetActive(!data.isUnlocked);
        }
    }
}
