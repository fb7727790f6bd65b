/*
 * Holds one mail's header fields from the constructor, with content, read state and extra data set
 * later. read_state drives two flags: states 2 and 3 count as read, while 1 and 2 count as having
 * an attachment. So state 2 is both read and has an attachment, and state 0 is neither.
 */
using System;
/// <summary>
/// 邮件数据
/// </summary>
public class PlayerMailData
{

    private uint _mailID;
    private string _senderName;
    private string _title;
    private DateTime _delTime;
    private string _content;
    //邮件状态
    private int _read_state;
    //其他数据,针对协议MSG_MAIL_ALISTOFMAIL_ELEMENTS_INNER59
    private int[][] _others;
    //是否过期
    private bool _isTimeOut;

    /// <summary>
    /// Content, others and the timeout flag are not set here, so they start as null, null and
    /// false.
    /// </summary>
    public PlayerMailData(uint pMailID, string pTitle, string pSender, System.DateTime pDelTime,int PRead_State)
    {
        _mailID = pMailID;
        _title = pTitle;
        _senderName = pSender;
        _delTime = pDelTime;
        _read_state = PRead_State;
    }

    public uint mailID
    {
        get { return _mailID; }
    }

    public string senderName
    {
        get { return _senderName; }
    }

    public string title
    {
        get { return _title; }
    }

    public System.DateTime delTime
    {
        get { return _delTime; }
    }

    public string content
    {
        get { return _content; }
        set { this._content = value; }
    }

    public int read_state
    {
        get { return _read_state; }
        set { this._read_state = value; }
    }

    public bool isRead
    {
        get { return read_state == 3 || read_state == 2; }
    }

    public int[][] others
    {
        get { return _others; }
        set { _others = value; }
    }
    public bool hasAttachment
    {
        get
        {
            return read_state == 1
                            || read_state == 2;
        }
    }
    public bool isTimeOut { get; set; }
}
