/*
 * Holds the mailbox as a list of PlayerMailData. addMail builds an entry and appends it without
 * checking for an existing id. getMail returns the first entry with a matching id or null, and
 * getAllMail hands out the live list.
 */
using System.Collections.Generic;
/// <summary>
/// 邮件管理组件
/// </summary>
public class PlayerMail
{
    private List<PlayerMailData> _mails;

    public PlayerMail()
    {
        _mails = new List<PlayerMailData>();
    }

    public PlayerMailData addMail(uint pMailID, string pTitle, string pSender, System.DateTime pSendTime, int PRead_State)
    {
        PlayerMailData mail = new PlayerMailData(pMailID, pTitle, pSender, pSendTime, PRead_State);
        _mails.Add(mail);
        return mail;
    }

    public void clearMail()
    {
        _mails.Clear();
    }

    public PlayerMailData getMail(uint mailID)
    {
        for (int i = 0; i < _mails.Count; i++)
        {
            if (_mails[i].mailID == mailID)
            {
                return _mails[i];
            }
        }
        return null;
    }

    public List<PlayerMailData> getAllMail()
    {
        return _mails;
    }
}
