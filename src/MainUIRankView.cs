/*
 * Ranking window: initComponent hands the window transform to initUI. initUI builds a RankViewInfo
 * over the "Panel" child, passes it to a RankViewManager built over the "tab" child, and wires the
 * close button to closeWin.
 */
using UnityEngine;

public class MainUIRankView : WindowBase {

	private GameObject _closeBtn;

	private RankViewManager _manager;

	private RankViewInfo _info;

    public override void initComponent()
    {
        base.initComponent();
        initUI(_transform);
    }
	public void initUI(Transform tf)
	{
        _transform = tf;
		_closeBtn = tf.FindChild("closeBtn/closeBtn").gameObject;

		_info = new RankViewInfo();
		_info.initTransform(base.transform.FindChild("Panel"));
		_manager = new RankViewManager(_info);

		_manager.initTransform(base.transform.FindChild("tab"));
		
		initEvent();
	}

	public override void initEvent()
	{
		UIEventListener.Get(_closeBtn).onClick = onCloseBtnClick;
	}

	private void onCloseBtnClick(GameObject ob)
	{
		closeWin();
	}

}
