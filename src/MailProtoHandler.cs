/*
 * Keeps the client mailbox in step with server mail messages. mailList rebuilds
 * GameData.itn.mp.mail from a full list, drops repeated ids through the shared static idList, and
 * then opens the mail window. mailContent later fills the body and attachments into a mail that
 * the list already created, so the list must arrive before any content for its ids. Unread counts
 * and attachment claims are only forwarded as events.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using AutoProtoClass;

public class MailProtoHandler
{
    /// <summary>
    /// Holds the ids seen in the current list message; it is reset at the start of every mailList
    /// call.
    /// </summary>
    private static List<uint> idList;

    private static NetManager.HandlProtoDelegate2 mailListHandler;

    private static NetManager.HandlProtoDelegate2 mailContentHandler;

    private static NetManager.HandlProtoDelegate2 attachOkHandler;

    private static NetManager.HandlProtoDelegate2 mailUnreadNumHandler;

    public MailProtoHandler()
	{
	}

    static MailProtoHandler()
    {
        MailProtoHandler.idList = new List<uint>();
        MailProtoHandler.mailListHandler = new NetManager.HandlProtoDelegate2(MailProtoHandler.mailList);
        MailProtoHandler.mailContentHandler = new NetManager.HandlProtoDelegate2(MailProtoHandler.mailContent);
        MailProtoHandler.attachOkHandler = new NetManager.HandlProtoDelegate2(MailProtoHandler.attachOk);
        MailProtoHandler.mailUnreadNumHandler = new NetManager.HandlProtoDelegate2(MailProtoHandler.mailUnreadNum);
    }

    public static void regist()
    {
        NetManager.instance.registProtoCallback(664u, MailProtoHandler.mailListHandler);
        NetManager.instance.registProtoCallback(666u, MailProtoHandler.mailContentHandler);
        NetManager.instance.registProtoCallback(668u, MailProtoHandler.attachOkHandler);
        NetManager.instance.registProtoCallback(662u, MailProtoHandler.mailUnreadNumHandler);
    }

    private static void attachOk(ProtoDataClass msg)
    {
        // The event carries no payload, so listeners refresh from their own state.
        MvcEventDispatcher.instance.dispatch(new EventSimpleParam("get_mail_attach", (DynamicObj)null));
    }

    private static void mailUnreadNum(ProtoDataClass msg)
    {
        Proto_MSG_MAIL_UNREAD_NUM proto_MSG_MAIL_UNREAD_NUM = msg as Proto_MSG_MAIL_UNREAD_NUM;
        int num = proto_MSG_MAIL_UNREAD_NUM.num;
        MvcEventDispatcher.instance.dispatch(new EventSimpleParam("mail_unread_num", num));
    }

    private static void mailList(ProtoDataClass obj)
    {
        // Both idList and the stored mail are cleared, so each list message replaces the mailbox
        // as a whole.
        MailProtoHandler.idList.Clear();
        Proto_MSG_MAIL_LIST mailListMsg = obj as Proto_MSG_MAIL_LIST;
        Proto_MSG_MAIL_LIST_count[] count = mailListMsg.count;
        GameData.itn.mp.mail.clearMail();
        if (count.Length > 0)
        {
            for (int i = 0; i < count.Length; i++)
            {
                uint mailId = count[i].id;
                // A mail id repeated within one message is kept only once, and the first
                // occurrence wins. For example, ids 5, 7, 5 add two mails.
                if (!MailProtoHandler.idList.Contains(mailId))
                {
                    string sender = count[i].sender;
                    string title = count[i].title;
                    int time = Convert.ToInt32(count[i].time);
                    int readState = Convert.ToInt32(count[i].read_state);
                    GameData.itn.mp.mail.addMail(mailId, title, sender, DateUtil.ConvertIntDateTime(time), readState);
                    MailProtoHandler.idList.Add(mailId);
                }
            }
        }
        MvcEventDispatcher.instance.dispatch(new EventBase("mail_change"));
        // The window is loaded after the store is rebuilt and mail_change is sent, so it opens on
        // the new list.
        UIManager.instance.loadWindow("pre_ui_mail_ui", null, null, null, true, true, 0.5f, 3);
    }

    private static void mailContent(ProtoDataClass msg)
    {
        Proto_MSG_MAIL_CONTENT contentMsg = msg as Proto_MSG_MAIL_CONTENT;
        Proto_MSG_MAIL_CONTENT_attach_count[] attach_count = contentMsg.attach_count;
        // Stays null when the mail has no attachments. Otherwise each row is {type, id, num}; for
        // example, one attachment of type 1, id 2001 and num 3 gives [[1, 2001, 3]].
        int[][] array = null;
        if (attach_count.Length > 0)
        {
            array = new int[attach_count.Length][];
            for (int i = 0; i < attach_count.Length; i++)
            {
                int[] value = new int[]
                {
                    Convert.ToInt32(attach_count[i].attach_type),
                    Convert.ToInt32(attach_count[i].attach_id),
                    Convert.ToInt32(attach_count[i].attach_num)
                };
                array[i] = value;
            }
        }
        uint id = contentMsg.id;
        string content = contentMsg.content;
        // Relies on mailList having already added this id. The same mail object is updated in
        // place and sent with both events.
        PlayerMailData mail = GameData.itn.mp.mail.getMail(id);
        mail.content = content;
        mail.others = array;
        MvcEventDispatcher.instance.dispatch(new EventSimpleParam("mail_read", mail));
        MvcEventDispatcher.instance.dispatch(new EventSimpleParam("mail_detial_change", mail));
    }
}
