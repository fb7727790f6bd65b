// Stand-in for the game server (stubs/GameServer): not the game's server. The chat and mail handlers: the
// channels the player speaks in and hears the other players of the player file in, and the mails with
// their attachments.
using System.Collections.Generic;
using AutoProtoClass;

public static partial class Handlers
{
    /// <summary>
    /// The channels of the player file's lines, as the client numbers them.
    /// </summary>
    const int chatWorld = 0;
    const int chatPrivate = 1;
    const int chatTeam = 3;

    /// <summary>
    /// CHAT_OTHER_MSG res: 1 when the other side has the speaker on its blacklist.
    /// </summary>
    const int chatResBlocked = 1;

    /// <summary>
    /// MAIL_LIST read_state: 0 unread, 1 unread with attachments, 2 read with attachments, 3 read.
    /// </summary>
    static int mailReadState(PlayerFile p, PlayerFile.Mail mail)
    {
        bool attach = p.mailAttachs.Exists(a => a.mailId == mail.id && !a.taken);
        if (mail.read)
        {
            return attach ? 2 : 3;
        }
        return attach ? 1 : 0;
    }

    /// <summary>
    /// The chat login, then what the other players have said: the world lines in one message, the
    /// private and team lines one by one.
    /// </summary>
    static void loginChat(ClientLink link, ProtoDataClass msg)
    {
        PlayerFile p = link.player;
        link.send(new Proto_MSG_SYS_LOGIN_CHAT_OK());
        List<Proto_MSG_CHAT_WORLD_MSG_count> world = new List<Proto_MSG_CHAT_WORLD_MSG_count>();
        foreach (PlayerFile.ChatLine line in p.chatLines)
        {
            if (line.channel == chatWorld)
            {
                world.Add(new Proto_MSG_CHAT_WORLD_MSG_count(line.uid, line.content, 0));
            }
            else if (line.channel == chatPrivate)
            {
                link.send(new Proto_MSG_CHAT_OTHER_MSG(0, line.uid, p.uid, line.content, 0));
            }
            else if (line.channel == chatTeam)
            {
                link.send(new Proto_MSG_CHAT_TEAM_MSG(line.uid, line.content, 0));
            }
        }
        if (world.Count > 0)
        {
            link.send(new Proto_MSG_CHAT_WORLD_MSG(world.ToArray()));
        }
    }

    /// <summary>
    /// A line the server refuses: while the player is silenced (the silence's end), or holding an
    /// illegal word. False when it may be said.
    /// </summary>
    static bool chatRefused(ClientLink link, string content)
    {
        PlayerFile p = link.player;
        if (p.silenceEnd > now())
        {
            link.send(new Proto_MSG_CHAT_SILENCE(p.silenceEnd));
            return true;
        }
        if (p.illegalWords.Exists(w => content.Contains(w)))
        {
            link.send(new Proto_MSG_SYS_ILLEGAL_WORD());
            return true;
        }
        return false;
    }

    static void chatToWorld(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_CHAT_TO_WORLD req = msg as Proto_MSG_CHAT_TO_WORLD;
        if (chatRefused(link, req.content))
        {
            return;
        }
        link.send(new Proto_MSG_CHAT_WORLD_MSG(new Proto_MSG_CHAT_WORLD_MSG_count[] {
            new Proto_MSG_CHAT_WORLD_MSG_count(link.player.uid, req.content, 0) }));
    }

    /// <summary>
    /// To a player of the file: an offline one is not found; one who blocks the player refuses it;
    /// otherwise the line comes back to the speaker as said.
    /// </summary>
    static void chatToOther(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_CHAT_TO_OTHER req = msg as Proto_MSG_CHAT_TO_OTHER;
        PlayerFile p = link.player;
        if (chatRefused(link, req.content))
        {
            return;
        }
        PlayerFile.OtherPlayer other = p.findPlayer(req.target_id);
        if (other == null || other.state == 0)
        {
            link.send(new Proto_MSG_CHAT_OTHER_OFFLINE());
            return;
        }
        int res = p.blockedBy.Contains(other.uid) ? chatResBlocked : 0;
        link.send(new Proto_MSG_CHAT_OTHER_MSG(res, p.uid, other.uid, req.content, 0));
    }

    static void chatToTeam(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_CHAT_TO_TEAM req = msg as Proto_MSG_CHAT_TO_TEAM;
        if (chatRefused(link, req.content))
        {
            return;
        }
        link.send(new Proto_MSG_CHAT_TEAM_MSG(link.player.uid, req.content, 0));
    }

    static void getMailList(ClientLink link, ProtoDataClass msg)
    {
        PlayerFile p = link.player;
        List<Proto_MSG_MAIL_LIST_count> list = new List<Proto_MSG_MAIL_LIST_count>();
        foreach (PlayerFile.Mail mail in p.mails)
        {
            list.Add(new Proto_MSG_MAIL_LIST_count((uint)mail.id, mail.sender, mail.title, mail.time, mailReadState(p, mail)));
        }
        link.send(new Proto_MSG_MAIL_LIST(list.ToArray()));
    }

    /// <summary>
    /// Reading marks the mail read; its content comes with the attachments not taken yet.
    /// </summary>
    static void readMail(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_MAIL_READ req = msg as Proto_MSG_MAIL_READ;
        PlayerFile p = link.player;
        PlayerFile.Mail mail = p.mails.Find(m => m.id == req.id);
        if (mail == null)
        {
            link.send(new Proto_MSG_MAIL_ERROR_MAIL_ID());
            return;
        }
        mail.read = true;
        List<Proto_MSG_MAIL_CONTENT_attach_count> attachs = new List<Proto_MSG_MAIL_CONTENT_attach_count>();
        foreach (PlayerFile.MailAttach a in p.mailAttachs)
        {
            if (a.mailId == mail.id && !a.taken)
            {
                attachs.Add(new Proto_MSG_MAIL_CONTENT_attach_count(a.type, (uint)a.id, (uint)a.num));
            }
        }
        link.send(new Proto_MSG_MAIL_CONTENT(req.id, mail.content, attachs.ToArray()));
        getMailUnread(link, null);
    }

    /// <summary>
    /// The mail's attachments go to the player: diamonds, coins and items, each kind's new count
    /// told to the client.
    /// </summary>
    static void getMailAttach(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_MAIL_GET_ATTACH req = msg as Proto_MSG_MAIL_GET_ATTACH;
        PlayerFile p = link.player;
        List<PlayerFile.MailAttach> attachs = p.mailAttachs.FindAll(a => a.mailId == req.id && !a.taken);
        if (!p.mails.Exists(m => m.id == req.id) || attachs.Count == 0)
        {
            link.send(new Proto_MSG_MAIL_ERROR_MAIL_ID());
            return;
        }
        foreach (PlayerFile.MailAttach a in attachs)
        {
            a.taken = true;
            if (a.type == kindDiamond)
            {
                p.diamond += (uint)a.num;
            }
            else if (a.type == kindCoin)
            {
                p.coin += (uint)a.num;
            }
            else if (a.type == kindItem)
            {
                addItem(p, a.id, a.num);
            }
        }
        link.send(new Proto_MSG_MAIL_GET_ATTACH_OK());
        if (attachs.Exists(a => a.type == kindDiamond))
        {
            sendMoney(link, kindDiamond);
        }
        if (attachs.Exists(a => a.type == kindCoin))
        {
            sendMoney(link, kindCoin);
        }
        if (attachs.Exists(a => a.type == kindItem))
        {
            getMakeItemsInfo(link, null);
        }
    }
}
