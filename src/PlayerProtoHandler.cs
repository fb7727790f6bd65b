/*
 * Applies the server's player messages to the shared player model in GameData.itn.mp and tells the
 * UI through named MvcEventDispatcher events. regist binds each player message id to one static
 * handler here, so it has to run before those messages can reach this class. Most handlers cast
 * the payload to its message type, copy fields into the role, store manager or leaderboard state,
 * and then dispatch an event that views listen for. The name and signature success handlers ask
 * the server for a fresh base info message, and the reply comes back through baseInfo. The static
 * fields keep state between messages for other code to read.
 */
using System;
using UnityEngine;
using AutoProtoClass;

public class PlayerProtoHandler
{
    /// <summary>
    /// needName sets this to true. Nothing in this class sets it back to false, so whoever reads it
    /// is responsible for resetting it.
    /// </summary>
    public static bool isNeedNewName = false;
    public static bool isGuidStart = false;
    /// <summary>
    /// Holds the most recent record payload so that code which missed the update_player_record
    /// event can still read it.
    /// </summary>
    public static ProtoDataClass recordInfo;

    public PlayerProtoHandler()
	{
	}
    /// <summary>
    /// Adds one NetManager callback per player message id. A message that arrives before this runs
    /// gets no handling from this class.
    /// </summary>
    public static void regist()
    {
        NetManager.instance.registProtoCallback((uint)ProtoClientMessageId.MSG_PLAYER_GET_BASE_INFO_OK, baseInfo);
        NetManager.instance.registProtoCallback((uint)ProtoClientMessageId.MSG_PLAYER_NEED_ROLE_NAME,needName);
        NetManager.instance.registProtoCallback((uint)ProtoClientMessageId.MSG_PLAYER_SET_SEX_NAME_OK, changeNameOK);
        NetManager.instance.registProtoCallback((uint)ProtoClientMessageId.MSG_PLAYER_SET_SEX_NAME_ERROR, changeNameError);
        NetManager.instance.registProtoCallback((uint)ProtoClientMessageId.MSG_PLAYER_CHANGE_SIGNATURE_OK, updateSignatureOk);
        NetManager.instance.registProtoCallback((uint)ProtoClientMessageId.MSG_PLAYER_CHANGE_FACE_OK, playerFaceChangeOk);
        NetManager.instance.registProtoCallback((uint)ProtoClientMessageId.MSG_PLAYER_LIKE_OK, playerLikeOk);
        NetManager.instance.registProtoCallback((uint)ProtoClientMessageId.MSG_PLAYER_UNLIKE_OK, playerUnlikeOk);
        NetManager.instance.registProtoCallback((uint)ProtoClientMessageId.MSG_PLAYER_UPDATE_RECORD, updateRecord);
        NetManager.instance.registProtoCallback((uint)ProtoClientMessageId.MSG_PLAYER_DIAMOND, updateDiamond);
        NetManager.instance.registProtoCallback((uint)ProtoClientMessageId.MSG_PLAYER_SIGN_INFO, sighInfo);
        NetManager.instance.registProtoCallback((uint)ProtoClientMessageId.MSG_PLAYER_SIGN_RESULT, signResult);
        NetManager.instance.registProtoCallback((uint)ProtoClientMessageId.MSG_PLAYER_CREATE_ROLE_OK, createRoleOk);
        NetManager.instance.registProtoCallback((uint)ProtoClientMessageId.MSG_PLAYER_CHANGE_5_INFO_OK, remarkName);
        NetManager.instance.registProtoCallback((uint)ProtoClientMessageId.MSG_PLAYER_FN_SHARE_AWARD, shareAward);
        NetManager.instance.registProtoCallback((uint)ProtoClientMessageId.MSG_PLAYER_UPDATE_SCORE, updateRoleScore);
        NetManager.instance.registProtoCallback((uint)ProtoClientMessageId.MSG_MSG_PLAYER_UPDATE_DAN, updateRoleDan);
        NetManager.instance.registProtoCallback((uint)ProtoClientMessageId.MSG_PLAYER_UPDATE_COIN, updateCoin);
    }

    /// <summary>
    /// Only the cached coin value changes here. No event fires, whereas baseInfo raises gold_change
    /// when the coin amount differs.
    /// </summary>
    static void updateCoin(ProtoDataClass protoData)
    {
        Proto_MSG_PLAYER_UPDATE_COIN msg = protoData as Proto_MSG_PLAYER_UPDATE_COIN;
        GameData.itn.mp.role.coin = (int)msg.num;
    }

    /// <summary>
    /// msg.value is a star count. It is turned into a rank id through the technical rank config,
    /// and MilitaryRankUpShow.data is filled with the before and after pair.
    /// </summary>
    static void updateRoleDan(ProtoDataClass protoData)
    {
        Proto_MSG_PLAYER_UPDATE_DAN msg = protoData as Proto_MSG_PLAYER_UPDATE_DAN;

        var techConfig = GameData.itn.cfg.getTechnicalRankConfigByStar((int)msg.value);
        MilitaryRankUpShow.TechnicalRankData data = new MilitaryRankUpShow.TechnicalRankData();
        // The old star value must be read before the role is overwritten below. Otherwise lastStar
        // and curStar would match. For example, going from 7 stars to 9 gives lastStar 7 and
        // curStar 9, each mapped to its own rank id.
        data.lastStar = GameData.itn.mp.role.technicalRankStar;
        var lastConfig = GameData.itn.cfg.getTechnicalRankConfigByStar(data.lastStar);
        data.lastRandkID = lastConfig.id;

        GameData.itn.mp.role.technicalRankStar = (int)msg.value;
        GameData.itn.mp.role.technicalRank = techConfig.id;

        // These are read back from the role after the write, so they always match what was stored.
        data.curRankID = GameData.itn.mp.role.technicalRank;
        data.curStar = GameData.itn.mp.role.technicalRankStar;
        // Only the shared data slot is set here. No event is dispatched, so the rank-up display
        // has to pick it up itself.
        MilitaryRankUpShow.data = data;
    }
    static void updateRoleScore(ProtoDataClass protoData)
    {
        Proto_MSG_PLAYER_UPDATE_SCORE msg = protoData as Proto_MSG_PLAYER_UPDATE_SCORE;
        Debug.Log(msg.value);
        GameData.itn.mp.role.score = (int)msg.value;
        // The event carries no payload. Listeners read the new score from the role.
        MvcEventDispatcher.instance.dispatch(new EventBase("update_mianui_role_info"));
    }

    static void remarkName(ProtoDataClass protoData)
    {
        // Uses the same event name as changeNameOK, so the same listeners react to both messages.
        MvcEventDispatcher.instance.dispatch(new EventSimpleParam("player_change_info_res", protoData));
    }

    static void shareAward(ProtoDataClass protoData)
    {
        MyLog.LogWarning(protoData.ToString());

        Proto_MSG_PLAYER_FN_SHARE_AWARD msg = protoData as Proto_MSG_PLAYER_FN_SHARE_AWARD;
        // today and the accumulated total are copied into the model before the event fires, so
        // listeners see the new values.
        GameData.itn.mp.shareDiamondDay = msg.today;
        GameData.itn.mp.shareDiamondTotal = (int)msg.acc;
        MvcEventDispatcher.instance.dispatch(new EventSimpleParam("share_diamond_update", protoData));
    }

    static void signResult(ProtoDataClass protoData)
    {
        MvcEventDispatcher.instance.dispatch(new EventSimpleParam("signin_return", protoData));
    }

    static void createRoleOk(ProtoDataClass protoData)
    {
        // Sets only a flag on LoginControl and reads nothing from the message.
        LoginControl.instance.isNewRoleCreated = true;
    }

    static void sighInfo(ProtoDataClass protoData)
    {
        // The raw payload goes out first. The signed-today check below only drives the main UI
        // tip.
        MvcEventDispatcher.instance.dispatch(new EventSimpleParam("signin_update", protoData));

        //计算当天是否已经签到 
        Proto_MSG_PLAYER_SIGN_INFO msg = protoData as Proto_MSG_PLAYER_SIGN_INFO;
        bool isSign = false;
        for (int i = 0; i < 31; ++i)
        {
            // msg.date is a bit mask in which bit i means day i+1 of the month was signed. With
            // date 5 (binary 101) days 1 and 3 are signed, so if serverTime.Day is 3 then isSign
            // becomes true. The loop covers days 1 to 31.
            if (((msg.date >> i) & 1) == 1)
            {
                if (i + 1 == GameData.itn.serverTime.Day)
                {
                    isSign = true;
                }
            }
        }

        MesTip tip = new MesTip();
        tip.type = (int)MessageTipType.SignTip;
        // The sign tip is shown only while today is still unsigned.
        tip.show = !isSign;
        MvcEventDispatcher.instance.dispatch(new EventSimpleParam("update_mainui_message_tip",tip));
    }

    static void updateDiamond(ProtoDataClass protoData)
    {
        Proto_MSG_PLAYER_DIAMOND msg = protoData as Proto_MSG_PLAYER_DIAMOND;
        int oldDiamond = GameData.itn.mp.storeManager.diamondCount;
        GameData.itn.mp.storeManager.diamondCount = (int)msg.value;
        // diamondChange fires only when the value actually changes, so a repeated value does not
        // trigger a UI refresh.
        if (GameData.itn.mp.storeManager.diamondCount != oldDiamond)
        {
            MvcEventDispatcher.instance.dispatch(new EventBase("diamondChange"));
        }
    }

    static void updateRecord(ProtoDataClass msg)
    {
        recordInfo = msg;
        MvcEventDispatcher.instance.dispatch(new EventSimpleParam("update_player_record",msg));
    }

    static void playerUnlikeOk(ProtoDataClass msg)
    {
        MvcEventDispatcher.instance.dispatch(new EventSimpleParam("player_unlike_ok", msg));
    }

    static void playerLikeOk(ProtoDataClass msg)
    {
        MvcEventDispatcher.instance.dispatch(new EventSimpleParam("player_like_ok", msg));
    }

    static void playerFaceChangeOk(ProtoDataClass msg)
    {
        Proto_MSG_PLAYER_CHANGE_FACE_OK proto = msg as Proto_MSG_PLAYER_CHANGE_FACE_OK;
        // If the cast fails, the model is left unchanged but player_icon_change is still
        // dispatched.
        if (proto != null)
        {
            GameData.itn.mp.face = Convert.ToInt32(proto.faceid);
            GameData.itn.mp.role.faceUrl = proto.face_url;
            // When the URL is empty, the face id as text is used instead. For example, faceid 12
            // with an empty URL stores "12".
            if (string.IsNullOrEmpty(GameData.itn.mp.role.faceUrl))
            {
                GameData.itn.mp.role.faceUrl = GameData.itn.mp.face + "";
            }
        }
        MvcEventDispatcher.instance.dispatch(new EventBase("player_icon_change"));
    }

    static void isUsedName(DynamicObj obj)
    {
        ToolTipManager.instance.showNormalMes(UIUtil.getLanguageTip(131));
    }

    static void needName(DynamicObj obj)
    {
       
        // The window opens right away only in the NORMAL game state. The flags are set in every
        // state, so other code can open the window later through openChangeNameUI.
        if (GameModeController.instance.curState == GAME_STATE.NORMAL)
            openChangeNameUI();
        isNeedNewName = true;
        isGuidStart = true;
    }

    public static void openChangeNameUI()
    {
        UIManager.instance.loadWindow("pre_ui_role_create", null, null, null, true, true, 0.5f);
    }

    static void changeNameError(ProtoDataClass msg)
    {
       // {1:已被使用，2：非法字符，3：没有改名卡，4性别错误}
        Proto_MSG_PLAYER_SET_SEX_NAME_ERROR proto = msg as Proto_MSG_PLAYER_SET_SEX_NAME_ERROR;
        // Only reasons 1 to 4 have a tip. Any other value shows nothing.
        if (proto.reason == 1)
        {
            ToolTipManager.instance.showNormalMes("名字已被使用");
        }
        else if (proto.reason == 2)
        {
            ToolTipManager.instance.showNormalMes("非法字符");
           
        }
        else if (proto.reason == 3)
        {
            ToolTipManager.instance.showNormalMes("没有改名卡");
        }
        else if (proto.reason == 4)
        {
            ToolTipManager.instance.showNormalMes("性别错误");
        }
    }

    static void changeNameOK(ProtoDataClass msg)
    {
        Proto_MSG_PLAYER_SET_SEX_NAME_OK proto= (msg as Proto_MSG_PLAYER_SET_SEX_NAME_OK);
        // userName stores the display form from RoleInfoUI.getShowName, not the raw name from the
        // message.
        GameData.itn.mp.role.userName = RoleInfoUI.getShowName(proto.name);
        GameData.itn.mp.role.sex = proto.sex;
        ToolTipManager.instance.showNormalMes(UIUtil.getLanguageTip(107));
        MvcEventDispatcher.instance.dispatch(new EventSimpleParam("player_change_info_res", msg));
        // The follow-up base info request refreshes the rest of the role through baseInfo.
        NetManager.instance.sendProto((uint)ProtoClientMessageId.MSG_PLAYER_GET_BASE_INFO, new Proto_MSG_PLAYER_GET_BASE_INFO((uint)GameData.itn.mp.id), true); //update info
    }

    static void updateSignatureOk(ProtoDataClass msg)
    {
        // The signature text itself is not read from this message. The new value arrives with the
        // base info requested next.
        ToolTipManager.instance.showNormalMes(UIUtil.getLanguageTip(107));
        NetManager.instance.sendProto((uint)ProtoClientMessageId.MSG_PLAYER_GET_BASE_INFO, new Proto_MSG_PLAYER_GET_BASE_INFO((uint)GameData.itn.mp.id), true); //update info
    }
    /// <summary>
    /// 玩家的基础信息
    /// </summary>
    /// <param name="msg"></param>
    static void baseInfo(ProtoDataClass msg)
    {
        // One message type serves both the local player and other players. A failed cast makes the
        // whole handler do nothing, including the final event.
        Proto_MSG_PLAYER_BASE_INFO proto = (msg as Proto_MSG_PLAYER_BASE_INFO);
        int myUid = GameData.itn.mp.id;
        if (proto != null)
        {
            // A stored id of 0 means no id is known yet. In that case the incoming message is
            // taken as the player's own data, and its uid becomes GameData.itn.mp.id.
            if (myUid == 0 || proto.uid == myUid)
            {
                if (! Application.isEditor)
                    MyLog.LogWarning("my base info :" + proto);

                uint uid = proto.uid;
                int marineid = proto.marines_id;
                // userName gets the calUserName form, while fullName below keeps the raw name from
                // the message.
                string userName = UIUtil.calUserName(proto.name);
                string playerDesc = proto.desc;
                int like = proto.like;
                int liked = proto.liked;
                int follow = proto.follow;
                int fans = proto.fans;
                int playerLv = proto.lv;
                int gold = (int)proto.coin;
                int type = proto.type;
                int faceID = proto.face;
                int roleID = proto.role_id;

                // The old values are captured before any writes, so the checks at the end can fire
                // their change events only when the values differ.
                int oldGold = GameData.itn.mp.role.coin;
                int oldDiamond = GameData.itn.mp.diamond;

                GameData.itn.mp.id =(int) uid;
                GameData.itn.mp.marines_id = marineid;
                GameData.itn.mp.role.userName = userName;
                GameData.itn.mp.role.fullName = proto.name;
                GameData.itn.mp.playerLevel = playerLv;
                GameData.itn.mp.oldPlayerLevel = playerLv;
                GameData.itn.mp.role.like = like;
                GameData.itn.mp.role.liked = liked;
                GameData.itn.mp.role.coin = gold;
                GameData.itn.mp.role.follow = follow;
                GameData.itn.mp.role.fans = fans;
                GameData.itn.mp.role.region = proto.region;
                GameData.itn.mp.role.sex = proto.sex;
                GameData.itn.mp.role.pictureID = (int)proto.picture_id;
                // dan is a star count. The config lookup turns it into a rank id, and the star
                // count is stored as well.
                var TechnicalRankConfig = GameData.itn.cfg.getTechnicalRankConfigByStar((int)(proto.dan));
                GameData.itn.mp.role.technicalRank = TechnicalRankConfig.id;
                GameData.itn.mp.role.technicalRankStar = (int)proto.dan;
                GameData.itn.mp.role.score = (int)proto.score;
                GameData.itn.mp.role.personalitySignature = playerDesc;
                GameData.itn.mp.baseType = type;
                GameData.itn.mp.role.roleConfig = GameData.itn.cfg.getRole(roleID);
           
                // An unknown role id falls back to role config 1, so roleConfig is always set
                // whenever getRole(1) returns a value.
                if (GameData.itn.mp.role.roleConfig == null)
                {
                    GameData.itn.mp.role.roleConfig = GameData.itn.cfg.getRole(1);
                }
                
                GameData.itn.mp.role.face = faceID;
                GameData.itn.mp.role.faceUrl = proto.face_url;
                if (string.IsNullOrEmpty(GameData.itn.mp.role.faceUrl))
                {
                    GameData.itn.mp.role.faceUrl = faceID + "";
                }
                GameData.itn.mp.storeManager.diamondCount = (int)proto.diamond;

                //玩家当前的坦克皮肤
                int skin = 6;
                for (int i = 0; i < proto.skin_count.Length; i++)
                {
                    var skinconfig = GameData.itn.cfg.getSkinConfigByid(proto.skin_count[i].skin_id);
                    if (skinconfig.type == (int)TankSkinType.main)//只要主皮肤id
                    {
                        skin = skinconfig.tankId;
                    }
                }

                GameData.itn.mp.role.curTankSkin = skin;
                MvcEventDispatcher.instance.dispatch(new EventBase("update_mianui_role_info"));

                // These comparisons use the raw values from the message against the values
                // captured before the writes.
                if (proto.coin != oldGold)
                {
                    MvcEventDispatcher.instance.dispatch(new EventBase("gold_change"));
                }

                if (proto.diamond != oldDiamond)
                {
                    MvcEventDispatcher.instance.dispatch(new EventBase("diamondChange"));
                }
            }
            else  //其他玩家信息
            {


                // Data for other players goes into the entry that getOtherRole returns for this
                // uid. Here userName takes the raw name, without calUserName.
                Richer role = GameData.itn.mp.getOtherRole((int)proto.uid, true);
                role.rid = (int)proto.uid;
                role.userName = proto.name;
                role.fullName = proto.name;
                role.lv = proto.lv;
                role.basePlayerLv = proto.lv;
                role.like = proto.like;
                role.liked = proto.liked;
                role.follow = proto.follow;
                role.fans = proto.fans;
                role.region = proto.region;
                role.sex = proto.sex;
                role.pictureID = (int)proto.picture_id;
                var TechnicalRankConfig = GameData.itn.cfg.getTechnicalRankConfigByStar((int)(proto.dan));
                role.technicalRank = TechnicalRankConfig.id;
                role.technicalRankStar = (int)proto.dan;
                role.score = (int)proto.score;
                role.roleConfig = GameData.itn.cfg.getRole(proto.role_id);
                // Uses the same role-config and face-URL fallbacks as the local-player branch.
                if (role.roleConfig == null)
                {
                    role.roleConfig = GameData.itn.cfg.getRole(1);
                }
                role.face = proto.face;
                role.faceUrl = proto.face_url;
                if (string.IsNullOrEmpty(role.faceUrl))
                {
                    role.faceUrl = proto.face + "";
                }
                MvcEventDispatcher.instance.dispatch(new EventBase("update_other_role_info"));
            }
            // Dispatched for both branches, with the original payload, after the model has been
            // updated.
            MvcEventDispatcher.instance.dispatch(new EventSimpleParam("player_base_info", msg));
        }
    }

}
