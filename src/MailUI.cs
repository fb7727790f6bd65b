/*
 * initComponent looks up every widget once, lifts both templates out of their grids, and hooks up
 * the buttons and the two reply events; updateByModle then hides the detail and builds the list. A
 * row click finds its mail in _mails by the index in the row's name and sends the request. The
 * reply handlers then update read_state, redraw the detail for _curMail and rebuild the list. All
 * handlers share _mails and _curMail, so _mails must still match the rows on screen when a row is
 * clicked.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Mail window, opened by MailProtoHandler once the list (664) has arrived. Picking a mail asks for
/// its content (665); the reply comes back as "mail_read". The attachment button takes the
/// attachments (667); the reply comes back as "get_mail_attach".
/// read_state: 0 unread, 1 unread with attachment, 2 read with attachment, 3 read.
/// </summary>
public class MailUI : WindowBase
{
    private UIScrollView _mailView;
    private UIGrid _mailGrid;
    private GameObject _mailItemPre;
    private GameObject _isNull;
    private GameObject _detail;
    private UILabel _detailTitle;
    private UILabel _detailSender;
    private UILabel _detailContent;
    private UIGrid _awardGrid;
    private GameObject _awardItemPre;
    private UIButton _getAttachBtn;
    private UIButton _closeDetailBtn;
    /// <summary>
    /// Rows made so far; the list only grows, and after updateList row i always shows _mails[i].
    /// </summary>
    private List<GameObject> _mailItems = new List<GameObject>();
    private List<PlayerMailData> _mails;
    /// <summary>
    /// Mail shown in the detail panel, or null while the panel is closed; the attachment button and
    /// attachOk act on it.
    /// </summary>
    private PlayerMailData _curMail;

    public override void initComponent()
    {
        base.initComponent();
        _mailView = _transform.Find("mailView").GetComponent<UIScrollView>();
        _mailGrid = _transform.Find("mailView/mailGrid").GetComponent<UIGrid>();
        _mailItemPre = _transform.Find("mailView/mailGrid/mailItem").gameObject;
        // The templates leave their grids so the grids hold only real rows.
        _mailItemPre.transform.parent = _mailView.transform;
        // Copies made from the hidden template start hidden too, which is why updateList and
        // updateDetail switch them on.
        _mailItemPre.SetActive(false);
        _isNull = _transform.Find("isNull").gameObject;
        _detail = _transform.Find("detail").gameObject;
        _detailTitle = _transform.Find("detail/title").GetComponent<UILabel>();
        _detailSender = _transform.Find("detail/sender").GetComponent<UILabel>();
        _detailContent = _transform.Find("detail/content").GetComponent<UILabel>();
        _awardGrid = _transform.Find("detail/awardGrid").GetComponent<UIGrid>();
        _awardItemPre = _transform.Find("detail/awardGrid/awardItem").gameObject;
        // Keeping this template outside awardGrid lets updateDetail destroy every grid child
        // without losing it.
        _awardItemPre.transform.parent = _detail.transform;
        _awardItemPre.SetActive(false);
        _getAttachBtn = _transform.Find("detail/getAttachBtn").GetComponent<UIButton>();
        _closeDetailBtn = _transform.Find("detail/closeDetailBtn").GetComponent<UIButton>();

        EventDelegate.Add(_getAttachBtn.onClick, btnClickHandler);
        EventDelegate.Add(_closeDetailBtn.onClick, btnClickHandler);

        this.addUpdateEvent("mail_read", mailRead);
        this.addUpdateEvent("get_mail_attach", attachOk);
    }

    public override void updateByModle(object initData)
    {
        base.updateByModle(initData);
        _curMail = null;
        _detail.SetActive(false);
        updateList();
    }

    /// <summary>
    /// Rows are reused; a row's name carries its index in the mail list.
    /// </summary>
    private void updateList()
    {
        _mails = GameData.itn.mp.mail.getAllMail();
        _isNull.SetActive(_mails.Count <= 0);
        // Only missing rows are built: with 3 rows and 5 mails it adds mail3 and mail4, and rows
        // are never destroyed.
        for (int i = _mailItems.Count; i < _mails.Count; i++)
        {
            GameObject item = NGUITools.AddChild(_mailGrid.gameObject, _mailItemPre);
            item.name = "mail" + i;
            EventDelegate.Add(item.GetComponent<UIButton>().onClick, mailClick);
            _mailItems.Add(item);
        }
        for (int i = 0; i < _mailItems.Count; i++)
        {
            // Surplus rows are hidden rather than removed, so 5 rows with 2 mails leave mail2 to
            // mail4 inactive.
            _mailItems[i].SetActive(i < _mails.Count);
            if (i < _mails.Count)
            {
                PlayerMailData mail = _mails[i];
                Transform tf = _mailItems[i].transform;
                tf.Find("title").GetComponent<UILabel>().text = mail.title;
                tf.Find("sender").GetComponent<UILabel>().text = mail.senderName;
                tf.Find("time").GetComponent<UILabel>().text = mail.delTime.ToString("yyyy-MM-dd HH:mm");
                tf.Find("unread").gameObject.SetActive(!mail.isRead);
                tf.Find("attach").gameObject.SetActive(mail.hasAttachment);
            }
        }
        _mailGrid.repositionNow = true;
        _mailView.ResetPosition();
    }

    private void mailClick()
    {
        // Substring(4) drops the four letters of the "mail" prefix, so row mail12 picks
        // _mails[12].
        int idx = System.Convert.ToInt32(UIButton.current.name.Substring(4));
        _curMail = _mails[idx];
        NetManager.instance.sendProtoParams(665u, new object[] { _curMail.mailID });
    }

    /// <summary>
    /// Reading marks the mail read; an unread mail with attachments keeps them (state 2).
    /// </summary>
    private void mailRead(EventBase e)
    {
        PlayerMailData mail = (e as EventSimpleParam).objParams as PlayerMailData;
        _curMail = mail;
        // So 0 becomes 3 and 1 becomes 2, while 2 and 3 stay as they are.
        if (mail.read_state == 0)
        {
            mail.read_state = 3;
        }
        else if (mail.read_state == 1)
        {
            mail.read_state = 2;
        }
        updateDetail();
        updateList();
    }

    private void attachOk(EventBase e)
    {
        // If the detail was closed before the reply arrived, only the list is redrawn; otherwise
        // the mail is set to 3, read with nothing left to take.
        if (_curMail != null)
        {
            _curMail.read_state = 3;
            updateDetail();
        }
        updateList();
    }

    /// <summary>
    /// Attachment rows are [type, id, num], as MailProtoHandler builds them.
    /// </summary>
    private void updateDetail()
    {
        _detail.SetActive(true);
        _detailTitle.text = _curMail.title;
        _detailSender.text = _curMail.senderName;
        _detailContent.text = _curMail.content;
        // Old award rows are removed first, so opening another mail never shows the previous
        // attachments.
        TransformUtil.destroyAllChild(_awardGrid.transform);
        int[][] others = _curMail.others;
        if (others != null)
        {
            for (int i = 0; i < others.Length; i++)
            {
                GameObject item = NGUITools.AddChild(_awardGrid.gameObject, _awardItemPre);
                item.SetActive(true);
                IconMananger.instance.updateRewardIcon(item.transform.Find("icon").GetComponent<UISprite>(), others[i][0], others[i][1]);
                // A row [1, 1001, 5] draws the icon for type 1 and id 1001 and the label x5.
                item.transform.Find("count").GetComponent<UILabel>().text = "x" + others[i][2];
            }
        }
        _awardGrid.repositionNow = true;
        // The button shows only when the attachment array is non-null and hasAttachment is true.
        _getAttachBtn.gameObject.SetActive(others != null && _curMail.hasAttachment);
    }

    private void btnClickHandler()
    {
        if (UIButton.current == _getAttachBtn)
        {
            if (_curMail != null)
            {
                NetManager.instance.sendProtoParams(667u, new object[] { _curMail.mailID });
            }
        }
        else if (UIButton.current == _closeDetailBtn)
        {
            _curMail = null;
            _detail.SetActive(false);
        }
    }
}
