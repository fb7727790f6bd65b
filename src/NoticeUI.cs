/*
 * Shows a notice text fetched from the notice URL in GameResUpdateMan's game info. An update with
 * no stored text shows a loading text and starts the request, and loadedContent stores the reply
 * or shows a failure text. Later updates reuse the stored text, and the OK button closes the
 * window.
 */
using UnityEngine;

class NoticeUI : WindowBase  {
	private GameObject _noticeObj;
	private UIScrollView _cView;
	private UILabel _content;
	private UIButton _OkBtn;
	private string _noticestr = null;

	public override void initComponent()
	{
		base.initComponent();
		
		this._noticeObj = _transform.Find("noticeObj").gameObject;
		this._cView = _transform.Find("noticeObj/cView").GetComponent<UIScrollView>();
		this._content = _transform.Find("noticeObj/cView/content").GetComponent<UILabel>();
		this._OkBtn = _transform.Find("noticeObj/OkBtn").GetComponent<UIButton>();

		EventDelegate.Add (this._OkBtn.onClick, this.btnClickHandler);
	}
	public override void updateByModle(object initData = null){
		base.updateByModle (initData);
		// A failed or empty reply leaves _noticestr empty, so the next update requests the notice
		// again.
		if (string.IsNullOrEmpty (this._noticestr)) {
			_content.text = "获取公告中";
			string serverlistUrl = GameResUpdateMan.instance.gameInfo.noticeUrl;
			ResManager.instance.loadSimple(serverlistUrl,loadedContent,null,null);
		}
	}
	private void loadedContent(WWW www,object info){
		if (string.IsNullOrEmpty (www.error)) {
			_noticestr = www.text;
			_content.text = _noticestr;
		}
		else{
			_content.text = "获取公告失败";
		}
	}



	/*
	 关闭按钮
	 */
	private void btnClickHandler(){
		// Only a click from the OK button closes the window.
		if (UIButton.current == this._OkBtn) {

			base.closeWin();
		}
	}




}
