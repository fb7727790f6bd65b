/*
 * Maps numeric protocol codes to factories that build message objects from a BinaryReader, so a
 * decoder holding only a code and a stream can get a typed ProtoDataClass back. A static
 * constructor fills two parallel tables of 0xC00 (3072) slots indexed by code: protoType tags each
 * registered code with 1 or 2, and protoCreateArr holds the matching factory. createProtoDataClass
 * reads only protoCreateArr: it bounds-checks the code, looks up the slot and invokes the factory
 * with the caller's reader. Both tables are static and shared by every caller, and the static
 * constructor has finished before createProtoDataClass can touch them.
 */
using System.IO;
using AutoProtoClass;

/// <summary>
/// 协议管理类
/// </summary>
public class ProtoDataUtil
{
    /// <summary>
    /// Factory signature stored in every table slot: it takes the reader the caller already
    /// positioned and returns the built message as its ProtoDataClass base, which lets one array
    /// hold factories for many different message classes. What each constructor does with the
    /// reader is up to that class.
    /// </summary>
    public delegate ProtoDataClass createProtoDeleage(BinaryReader br);

    /// <summary>
    /// Tag per code, indexed directly by code number over 0 to 3071. After the static constructor,
    /// a slot holds 1 for each code registered in the first factory block, 2 for each code in the
    /// second block plus code 0, and the int default 0 for any code never listed, e.g. protoType[9]
    /// == 0. createProtoDataClass does not consult this table, so tagging a code does not by itself
    /// make it decodable.
    /// </summary>
    public static int[] protoType = new int[0xC00];

    /// <summary>
    /// Factory per code, same size and indexing as protoType so one code addresses both tables.
    /// Slots not assigned in the static constructor stay null, which createProtoDataClass turns
    /// into a null result. The array is public and writable, so any caller can replace or add a
    /// factory at run time and later lookups will use it; the highest code registered here, 2403,
    /// leaves room up to 3071 without resizing.
    /// </summary>
    public static createProtoDeleage[] protoCreateArr = new createProtoDeleage[0xC00];

    /// <summary>
    /// Runs once, before the first use of any static member and after the field initializers have
    /// allocated both arrays, so the assignments below never hit a null array. The runtime blocks
    /// other threads until it finishes, so concurrent first callers see filled tables. No factory
    /// is invoked here; each lambda only wraps a constructor call, so no message object is built
    /// until a lookup asks for one.
    /// </summary>
    static ProtoDataUtil()
    {
        //此处自动生成包含全部协议编码
        protoType[1] = 1;protoType[3] = 1;protoType[5] = 1;protoType[7] = 1;protoType[10] = 1;protoType[61] = 1;protoType[62] = 1;protoType[63] = 1;protoType[65] = 1;protoType[99] = 1;protoType[101] = 1;protoType[104] = 1;protoType[135] = 1;protoType[155] = 1;protoType[157] = 1;protoType[159] = 1;protoType[160] = 1;protoType[162] = 1;protoType[164] = 1;protoType[167] = 1;protoType[169] = 1;protoType[171] = 1;protoType[203] = 1;protoType[301] = 1;protoType[303] = 1;protoType[402] = 1;protoType[405] = 1;protoType[408] = 1;protoType[410] = 1;protoType[412] = 1;protoType[415] = 1;protoType[418] = 1;protoType[419] = 1;protoType[421] = 1;protoType[424] = 1;protoType[426] = 1;protoType[428] = 1;protoType[430] = 1;protoType[431] = 1;protoType[433] = 1;protoType[434] = 1;protoType[438] = 1;protoType[440] = 1;protoType[442] = 1;protoType[449] = 1;protoType[450] = 1;protoType[452] = 1;protoType[455] = 1;protoType[501] = 1;protoType[503] = 1;protoType[551] = 1;protoType[553] = 1;protoType[555] = 1;protoType[557] = 1;protoType[560] = 1;protoType[561] = 1;protoType[563] = 1;protoType[565] = 1;protoType[567] = 1;protoType[641] = 1;protoType[642] = 1;protoType[643] = 1;protoType[644] = 1;protoType[651] = 1;protoType[653] = 1;protoType[661] = 1;protoType[663] = 1;protoType[665] = 1;protoType[667] = 1;protoType[681] = 1;protoType[683] = 1;protoType[684] = 1;protoType[685] = 1;protoType[690] = 1;protoType[692] = 1;protoType[696] = 1;protoType[698] = 1;protoType[701] = 1;protoType[703] = 1;protoType[704] = 1;protoType[706] = 1;protoType[708] = 1;protoType[711] = 1;protoType[712] = 1;protoType[716] = 1;protoType[801] = 1;protoType[803] = 1;protoType[805] = 1;protoType[807] = 1;protoType[809] = 1;protoType[811] = 1;protoType[813] = 1;protoType[815] = 1;protoType[817] = 1;protoType[818] = 1;protoType[819] = 1;protoType[821] = 1;protoType[822] = 1;protoType[901] = 1;protoType[903] = 1;protoType[905] = 1;protoType[914] = 1;protoType[917] = 1;protoType[1251] = 1;protoType[1701] = 1;protoType[1705] = 1;protoType[1714] = 1;protoType[1719] = 1;protoType[1721] = 1;protoType[1727] = 1;protoType[1742] = 1;protoType[1751] = 1;protoType[1773] = 1;protoType[1783] = 1;protoType[1790] = 1;protoType[1795] = 1;protoType[1797] = 1;protoType[1801] = 1;protoType[1804] = 1;protoType[1812] = 1;protoType[1816] = 1;protoType[1818] = 1;protoType[1820] = 1;protoType[1822] = 1;protoType[1826] = 1;protoType[1829] = 1;protoType[1830] = 1;protoType[1831] = 1;protoType[2001] = 1;protoType[2003] = 1;protoType[2005] = 1;protoType[2101] = 1;protoType[2103] = 1;protoType[2104] = 1;protoType[2105] = 1;protoType[2107] = 1;protoType[2108] = 1;protoType[2109] = 1;protoType[2201] = 1;protoType[2202] = 1;protoType[2203] = 1;protoType[2204] = 1;protoType[2205] = 1;protoType[2301] = 1;protoType[2302] = 1;protoType[2303] = 1;protoType[2304] = 1;protoType[2401] = 1;protoType[2402] = 1;protoType[0] = 2;protoType[2] = 2;protoType[4] = 2;protoType[6] = 2;protoType[8] = 2;protoType[11] = 2;protoType[13] = 2;protoType[21] = 2;protoType[22] = 2;protoType[40] = 2;protoType[41] = 2;protoType[50] = 2;protoType[60] = 2;protoType[64] = 2;protoType[66] = 2;protoType[102] = 2;protoType[103] = 2;protoType[105] = 2;protoType[108] = 2;protoType[126] = 2;protoType[136] = 2;protoType[145] = 2;protoType[156] = 2;protoType[158] = 2;protoType[161] = 2;protoType[163] = 2;protoType[165] = 2;protoType[166] = 2;protoType[168] = 2;protoType[170] = 2;protoType[172] = 2;protoType[173] = 2;protoType[174] = 2;protoType[175] = 2;protoType[176] = 2;protoType[177] = 2;protoType[204] = 2;protoType[302] = 2;protoType[304] = 2;protoType[403] = 2;protoType[404] = 2;protoType[406] = 2;protoType[407] = 2;protoType[409] = 2;protoType[411] = 2;protoType[413] = 2;protoType[414] = 2;protoType[416] = 2;protoType[417] = 2;protoType[420] = 2;protoType[422] = 2;protoType[423] = 2;protoType[425] = 2;protoType[427] = 2;protoType[429] = 2;protoType[432] = 2;protoType[435] = 2;protoType[436] = 2;protoType[437] = 2;protoType[439] = 2;protoType[441] = 2;protoType[443] = 2;protoType[444] = 2;protoType[448] = 2;protoType[451] = 2;protoType[453] = 2;protoType[454] = 2;protoType[456] = 2;protoType[502] = 2;protoType[504] = 2;protoType[505] = 2;protoType[552] = 2;protoType[554] = 2;protoType[556] = 2;protoType[558] = 2;protoType[559] = 2;protoType[562] = 2;protoType[566] = 2;protoType[645] = 2;protoType[646] = 2;protoType[647] = 2;protoType[649] = 2;protoType[650] = 2;protoType[652] = 2;protoType[654] = 2;protoType[656] = 2;protoType[662] = 2;protoType[664] = 2;protoType[666] = 2;protoType[668] = 2;protoType[669] = 2;protoType[682] = 2;protoType[686] = 2;protoType[687] = 2;protoType[688] = 2;protoType[689] = 2;protoType[691] = 2;protoType[693] = 2;protoType[694] = 2;protoType[695] = 2;protoType[697] = 2;protoType[702] = 2;protoType[705] = 2;protoType[707] = 2;protoType[709] = 2;protoType[710] = 2;protoType[713] = 2;protoType[714] = 2;protoType[715] = 2;protoType[717] = 2;protoType[802] = 2;protoType[804] = 2;protoType[806] = 2;protoType[808] = 2;protoType[810] = 2;protoType[812] = 2;protoType[814] = 2;protoType[816] = 2;protoType[820] = 2;protoType[902] = 2;protoType[906] = 2;protoType[912] = 2;protoType[913] = 2;protoType[915] = 2;protoType[916] = 2;protoType[1252] = 2;protoType[1264] = 2;protoType[1601] = 2;protoType[1702] = 2;protoType[1703] = 2;protoType[1704] = 2;protoType[1706] = 2;protoType[1707] = 2;protoType[1708] = 2;protoType[1709] = 2;protoType[1710] = 2;protoType[1711] = 2;protoType[1712] = 2;protoType[1713] = 2;protoType[1715] = 2;protoType[1716] = 2;protoType[1718] = 2;protoType[1720] = 2;protoType[1722] = 2;protoType[1723] = 2;protoType[1724] = 2;protoType[1725] = 2;protoType[1726] = 2;protoType[1728] = 2;protoType[1729] = 2;protoType[1730] = 2;protoType[1732] = 2;protoType[1733] = 2;protoType[1741] = 2;protoType[1748] = 2;protoType[1749] = 2;protoType[1750] = 2;protoType[1752] = 2;protoType[1766] = 2;protoType[1767] = 2;protoType[1768] = 2;protoType[1770] = 2;protoType[1771] = 2;protoType[1772] = 2;protoType[1774] = 2;protoType[1777] = 2;protoType[1781] = 2;protoType[1782] = 2;protoType[1784] = 2;protoType[1791] = 2;protoType[1792] = 2;protoType[1793] = 2;protoType[1794] = 2;protoType[1796] = 2;protoType[1798] = 2;protoType[1799] = 2;protoType[1803] = 2;protoType[1805] = 2;protoType[1813] = 2;protoType[1817] = 2;protoType[1819] = 2;protoType[1821] = 2;protoType[1823] = 2;protoType[1824] = 2;protoType[1825] = 2;protoType[1827] = 2;protoType[1828] = 2;protoType[1832] = 2;protoType[2002] = 2;protoType[2004] = 2;protoType[2102] = 2;protoType[2106] = 2;protoType[2403] = 2;
        // First block: every code tagged 1 in protoType gets its factory here, in the same order
        // as the tag list. Each lambda forwards the caller's reader unchanged; e.g.
        // createProtoDataClass(1, br) runs this entry and returns a new Proto_MSG_SYS_LOGIN built
        // from br. A code assigned twice would keep only the later factory, since each assignment
        // overwrites its slot.
        protoCreateArr[1] = (br)=>{ return new Proto_MSG_SYS_LOGIN(br); };
        protoCreateArr[3] = (br)=>{ return new Proto_MSG_SYS_GET_TIME(br); };
        protoCreateArr[5] = (br)=>{ return new Proto_MSG_SYS_GET_GUID_STEP(br); };
        protoCreateArr[7] = (br)=>{ return new Proto_MSG_SYS_SET_GUID_STEP(br); };
        protoCreateArr[10] = (br)=>{ return new Proto_MSG_SYS_RECONNECT(br); };
        protoCreateArr[61] = (br)=>{ return new Proto_MSG_SYS_GET_CHAT(br); };
        protoCreateArr[62] = (br)=>{ return new Proto_MSG_SYS_LOGIN_CHAT(br); };
        protoCreateArr[63] = (br)=>{ return new Proto_MSG_SYS_REQUEST_KEY(br); };
        protoCreateArr[65] = (br)=>{ return new Proto_MSG_SYS_ENTER_ACTIVE_CODE(br); };
        protoCreateArr[99] = (br)=>{ return new Proto_MSG_SYS_ECHO(br); };
        // Codes between 11 and 100 not listed in this block either appear in the second block or
        // stay null; code 9, for instance, has no entry in either, so its lookup returns null.
        protoCreateArr[101] = (br)=>{ return new Proto_MSG_PLAYER_GET_BASE_INFO(br); };
        protoCreateArr[104] = (br)=>{ return new Proto_MSG_PLAYER_SET_SEX_NAME(br); };
        protoCreateArr[135] = (br)=>{ return new Proto_MSG_PLAYER_CHANGE_FACE(br); };
        protoCreateArr[155] = (br)=>{ return new Proto_MSG_PLAYER_UPDATE_MOOD(br); };
        protoCreateArr[157] = (br)=>{ return new Proto_MSG_PLAYER_CHANGE_ACCOUNT(br); };
        protoCreateArr[159] = (br)=>{ return new Proto_MSG_PLAYER_SELF_BASE_INFO(br); };
        protoCreateArr[160] = (br)=>{ return new Proto_MSG_PLAYER_LIKE(br); };
        protoCreateArr[162] = (br)=>{ return new Proto_MSG_PLAYER_CANCEL_LIKE(br); };
        protoCreateArr[164] = (br)=>{ return new Proto_MSG_PLAYER_GET_BATTLE_INFO(br); };
        protoCreateArr[167] = (br)=>{ return new Proto_MSG_PLAYER_GET_SIGN_INFO(br); };
        protoCreateArr[169] = (br)=>{ return new Proto_MSG_PLAYER_SIGN(br); };
        protoCreateArr[171] = (br)=>{ return new Proto_MSG_PLAYER_SET_BACKUP_NAME(br); };
        // 203 is the only code this block registers in the 200s; 201 and 202 are in neither block
        // and return null.
        protoCreateArr[203] = (br)=>{ return new Proto_MSG_MALL_BUY(br); };
        protoCreateArr[301] = (br)=>{ return new Proto_MSG_ACHIVE_GET_LIST(br); };
        protoCreateArr[303] = (br)=>{ return new Proto_MSG_ACHIVE_GET_REWARD(br); };
        // Codes 402 to 455 here interleave with the second block's 403 to 456, so neighbouring
        // codes in this range usually resolve to classes from different blocks.
        protoCreateArr[402] = (br)=>{ return new Proto_MSG_MARINES_CREATE(br); };
        protoCreateArr[405] = (br)=>{ return new Proto_MSG_MARINES_JOIN(br); };
        protoCreateArr[408] = (br)=>{ return new Proto_MSG_MARINES_GET_PREPARE_LIST(br); };
        protoCreateArr[410] = (br)=>{ return new Proto_MSG_MARINES_FIND(br); };
        protoCreateArr[412] = (br)=>{ return new Proto_MSG_MARINES_KICK_PLAYER(br); };
        protoCreateArr[415] = (br)=>{ return new Proto_MSG_MARINES_REPLY_APPLIES(br); };
        protoCreateArr[418] = (br)=>{ return new Proto_MSG_MARINES_GET_APPLIES(br); };
        protoCreateArr[419] = (br)=>{ return new Proto_MSG_MARINES_GET_INFO(br); };
        protoCreateArr[421] = (br)=>{ return new Proto_MSG_MARINES_CHANGE_LEADER(br); };
        protoCreateArr[424] = (br)=>{ return new Proto_MSG_MARINES_CHANGE_INFO(br); };
        protoCreateArr[426] = (br)=>{ return new Proto_MSG_MARINES_INVITE(br); };
        protoCreateArr[428] = (br)=>{ return new Proto_MSG_MARINES_REPLY_INVITE(br); };
        protoCreateArr[430] = (br)=>{ return new Proto_MSG_MARINES_EXIT(br); };
        protoCreateArr[431] = (br)=>{ return new Proto_MSG_MARINES_DISSOLVE(br); };
        protoCreateArr[433] = (br)=>{ return new Proto_MSG_MARINES_REQUEST_SEND_MEMBER(br); };
        protoCreateArr[434] = (br)=>{ return new Proto_MSG_MARINES_FAN(br); };
        protoCreateArr[438] = (br)=>{ return new Proto_MSG_MARINES_EVENT(br); };
        protoCreateArr[440] = (br)=>{ return new Proto_MSG_MARINES_GET_LEAVE_MSG(br); };
        protoCreateArr[442] = (br)=>{ return new Proto_MSG_MARINES_FOCUS(br); };
        protoCreateArr[449] = (br)=>{ return new Proto_MSG_MARINES_LEAVE_MSG(br); };
        protoCreateArr[450] = (br)=>{ return new Proto_MSG_MARINES_DEAL_LEAVE_MSG(br); };
        protoCreateArr[452] = (br)=>{ return new Proto_MSG_MARINES_APPOINT_ASSISTANT(br); };
        protoCreateArr[455] = (br)=>{ return new Proto_MSG_MARINES_RESIGN(br); };
        // 501 and 503 register here while 502 and 504 sit in the second block; code 500 is
        // unregistered and returns null.
        protoCreateArr[501] = (br)=>{ return new Proto_MSG_SKIN_GET_LIST(br); };
        protoCreateArr[503] = (br)=>{ return new Proto_MSG_SKIN_USE(br); };
        protoCreateArr[551] = (br)=>{ return new Proto_MSG_MAKE_GET_ITEMS_INFO(br); };
        protoCreateArr[553] = (br)=>{ return new Proto_MSG_MAKE_GET_RESEARCH_INFO(br); };
        protoCreateArr[555] = (br)=>{ return new Proto_MSG_MAKE_OPEN_BOX(br); };
        protoCreateArr[557] = (br)=>{ return new Proto_MSG_MAKE_MAKE_SKIN(br); };
        protoCreateArr[560] = (br)=>{ return new Proto_MSG_MAKE_BEGIN_RESEARCH(br); };
        protoCreateArr[561] = (br)=>{ return new Proto_MSG_MAKE_GET_TIMEBOX_INFO(br); };
        protoCreateArr[563] = (br)=>{ return new Proto_MSG_MAKE_OPEN_TIMEBOX(br); };
        protoCreateArr[565] = (br)=>{ return new Proto_MSG_MAKE_GET_STARBOX_INFO(br); };
        protoCreateArr[567] = (br)=>{ return new Proto_MSG_MAKE_OPEN_STARBOX(br); };
        // 641 to 644 are four consecutive entries; 645 to 650 in this range belong to the second
        // block except 648, which is in neither, so createProtoDataClass(648, br) returns null.
        protoCreateArr[641] = (br)=>{ return new Proto_MSG_CHAT_TO_WORLD(br); };
        protoCreateArr[642] = (br)=>{ return new Proto_MSG_CHAT_TO_BATTLE(br); };
        protoCreateArr[643] = (br)=>{ return new Proto_MSG_CHAT_TO_OTHER(br); };
        protoCreateArr[644] = (br)=>{ return new Proto_MSG_CHAT_TO_TEAM(br); };
        protoCreateArr[651] = (br)=>{ return new Proto_MSG_CHAT_GM_CMD(br); };
        protoCreateArr[653] = (br)=>{ return new Proto_MSG_CHAT_GET_VOICE(br); };
        // Mail entries use the odd codes 661 to 667 here; the even neighbours 662 to 668 are
        // second-block entries.
        protoCreateArr[661] = (br)=>{ return new Proto_MSG_MAIL_GET_UNREAD(br); };
        protoCreateArr[663] = (br)=>{ return new Proto_MSG_MAIL_GET_LIST(br); };
        protoCreateArr[665] = (br)=>{ return new Proto_MSG_MAIL_READ(br); };
        protoCreateArr[667] = (br)=>{ return new Proto_MSG_MAIL_GET_ATTACH(br); };
        protoCreateArr[681] = (br)=>{ return new Proto_MSG_FRIEND_GET_LIST(br); };
        protoCreateArr[683] = (br)=>{ return new Proto_MSG_FRIEND_FOLLOW(br); };
        protoCreateArr[684] = (br)=>{ return new Proto_MSG_FRIEND_AGREE(br); };
        protoCreateArr[685] = (br)=>{ return new Proto_MSG_FRIEND_REFUSE(br); };
        protoCreateArr[690] = (br)=>{ return new Proto_MSG_FRIEND_GET_APPLY_INFO(br); };
        protoCreateArr[692] = (br)=>{ return new Proto_MSG_FRIEND_FIND_FRIEND(br); };
        protoCreateArr[696] = (br)=>{ return new Proto_MSG_FRIEND_REMOVE_FRIEND(br); };
        protoCreateArr[698] = (br)=>{ return new Proto_MSG_FRIEND_GET_PUSH(br); };
        // These codes interleave with the second block's 702, 705, 707, 709, 710, 713 to 715 and
        // 717 in the 700s.
        protoCreateArr[701] = (br)=>{ return new Proto_MSG_SNS_GET_LEAVE_MSG(br); };
        protoCreateArr[703] = (br)=>{ return new Proto_MSG_SNS_LEAVE_MSG(br); };
        protoCreateArr[704] = (br)=>{ return new Proto_MSG_SNS_LIKE_LEAVE_MSG(br); };
        protoCreateArr[706] = (br)=>{ return new Proto_MSG_SNS_DELETE_MSG(br); };
        protoCreateArr[708] = (br)=>{ return new Proto_MSG_SNS_SHIELD_USER(br); };
        protoCreateArr[711] = (br)=>{ return new Proto_MSG_SNS_GET_SHIELD_USER(br); };
        protoCreateArr[712] = (br)=>{ return new Proto_MSG_SNS_REPORT_MSG(br); };
        protoCreateArr[716] = (br)=>{ return new Proto_MSG_SNS_GET_PLAYER_INFO(br); };
        // Team codes here run 801 to 822, with 817, 818 and 819 all in this block; no code above
        // 822 in the 800s is registered in either block.
        protoCreateArr[801] = (br)=>{ return new Proto_MSG_TEAM_GET_LIST(br); };
        protoCreateArr[803] = (br)=>{ return new Proto_MSG_TEAM_CREATE(br); };
        protoCreateArr[805] = (br)=>{ return new Proto_MSG_TEAM_GET_CAN_INVITE(br); };
        protoCreateArr[807] = (br)=>{ return new Proto_MSG_TEAM_INVITE(br); };
        protoCreateArr[809] = (br)=>{ return new Proto_MSG_TEAM_JOIN(br); };
        protoCreateArr[811] = (br)=>{ return new Proto_MSG_TEAM_KICK(br); };
        protoCreateArr[813] = (br)=>{ return new Proto_MSG_TEAM_DISSOLVE(br); };
        protoCreateArr[815] = (br)=>{ return new Proto_MSG_TEAM_EXIT(br); };
        protoCreateArr[817] = (br)=>{ return new Proto_MSG_TEAM_GET_INFO(br); };
        protoCreateArr[818] = (br)=>{ return new Proto_MSG_TEAM_PANEL_HEART(br); };
        protoCreateArr[819] = (br)=>{ return new Proto_MSG_TEAM_MATCH(br); };
        protoCreateArr[821] = (br)=>{ return new Proto_MSG_TEAM_CANCEL_MATCH(br); };
        protoCreateArr[822] = (br)=>{ return new Proto_MSG_TEAM_UPDATE_PUBLIC(br); };
        // The 900s skip 904 and 907 to 911 in both blocks, so lookups for those codes return null.
        protoCreateArr[901] = (br)=>{ return new Proto_MSG_EQUIP_GET_LIST(br); };
        protoCreateArr[903] = (br)=>{ return new Proto_MSG_EQUIP_UPGRADE(br); };
        protoCreateArr[905] = (br)=>{ return new Proto_MSG_EQUIP_DO_EQUIP(br); };
        protoCreateArr[914] = (br)=>{ return new Proto_MSG_EQUIP_MANUAL_UNLOCK_TANK(br); };
        protoCreateArr[917] = (br)=>{ return new Proto_MSG_EQUIP_GET_TANK_UNLOCK_LIST(br); };
        // 1251 is the only code in this block between 918 and 1700; the second block adds 1252,
        // 1264 and 1601 in that range.
        protoCreateArr[1251] = (br)=>{ return new Proto_MSG_RANK_GET_INFO(br); };
        // Battle codes 1701 to 1799 are split between both blocks; e.g. 1714 is here while 1713
        // and 1715 are second-block entries.
        protoCreateArr[1701] = (br)=>{ return new Proto_MSG_BATTLE_REQUEST_ENTER(br); };
        protoCreateArr[1705] = (br)=>{ return new Proto_MSG_BATTLE_PLAYER_MOVE(br); };
        protoCreateArr[1714] = (br)=>{ return new Proto_MSG_BATTLE_HEART(br); };
        protoCreateArr[1719] = (br)=>{ return new Proto_MSG_BATTLE_EXIT(br); };
        protoCreateArr[1721] = (br)=>{ return new Proto_MSG_BATTLE_SKILL(br); };
        protoCreateArr[1727] = (br)=>{ return new Proto_MSG_BATTLE_SHOOT_STATE(br); };
        protoCreateArr[1742] = (br)=>{ return new Proto_MSG_BATTLE_TO_RELIVE(br); };
        protoCreateArr[1751] = (br)=>{ return new Proto_MSG_BATTLE_EMOTION(br); };
        protoCreateArr[1773] = (br)=>{ return new Proto_MSG_BATTLE_CHANGE_GUN(br); };
        protoCreateArr[1783] = (br)=>{ return new Proto_MSG_BATTLE_SEND_TEAM_SIGNAL(br); };
        protoCreateArr[1790] = (br)=>{ return new Proto_MSG_BATTLE_REQUEST_TALK(br); };
        protoCreateArr[1795] = (br)=>{ return new Proto_MSG_BATTLE_PROMOTE(br); };
        protoCreateArr[1797] = (br)=>{ return new Proto_MSG_BATTLE_FINISH_GUIDE_STEP(br); };
        // 1801 is here but 1802 is in neither block, so createProtoDataClass(1802, br) returns
        // null even though 1801 and 1803 both decode.
        protoCreateArr[1801] = (br)=>{ return new Proto_MSG_PVP_JOIN(br); };
        protoCreateArr[1804] = (br)=>{ return new Proto_MSG_PVP_CANCEL(br); };
        protoCreateArr[1812] = (br)=>{ return new Proto_MSG_PVP_WATCH_INFO(br); };
        protoCreateArr[1816] = (br)=>{ return new Proto_MSG_PVP_WATCH_ENTER(br); };
        protoCreateArr[1818] = (br)=>{ return new Proto_MSG_PVP_WATCH_JOIN_BATTLE(br); };
        protoCreateArr[1820] = (br)=>{ return new Proto_MSG_PVP_WATCH_EXIT(br); };
        protoCreateArr[1822] = (br)=>{ return new Proto_MSG_PVP_WATCH_SEND_MSG(br); };
        protoCreateArr[1826] = (br)=>{ return new Proto_MSG_PVP_NOR_SEL_TANK(br); };
        protoCreateArr[1829] = (br)=>{ return new Proto_MSG_PVP_SET_TANK_STATE(br); };
        protoCreateArr[1830] = (br)=>{ return new Proto_MSG_PVP_AI_TANK_LIST(br); };
        protoCreateArr[1831] = (br)=>{ return new Proto_MSG_PVP_GET_BATTLE_SIZE_INFO(br); };
        // This block registers 2001, 2003 and 2005 while 2002 and 2004 sit in the second block.
        protoCreateArr[2001] = (br)=>{ return new Proto_WEB_PLAYER_GET_INFO(br); };
        protoCreateArr[2003] = (br)=>{ return new Proto_WEB_PLAYER_GET_ONLINE_LIST(br); };
        protoCreateArr[2005] = (br)=>{ return new Proto_WEB_PLAYER_CHARGE(br); };
        protoCreateArr[2101] = (br)=>{ return new Proto_WEB_SRV_GET_INFO(br); };
        protoCreateArr[2103] = (br)=>{ return new Proto_WEB_SRV_FIN(br); };
        protoCreateArr[2104] = (br)=>{ return new Proto_WEB_SRV_GET_STATE(br); };
        protoCreateArr[2105] = (br)=>{ return new Proto_WEB_SRV_SET_STATE(br); };
        protoCreateArr[2107] = (br)=>{ return new Proto_WEB_SRV_KICK_ALL(br); };
        protoCreateArr[2108] = (br)=>{ return new Proto_WEB_SRV_SET_OPENTIME(br); };
        protoCreateArr[2109] = (br)=>{ return new Proto_WEB_SRV_GET_GATE_INFO(br); };
        // 2201 to 2205 are five consecutive entries with no second-block code anywhere in the
        // 2200s.
        protoCreateArr[2201] = (br)=>{ return new Proto_WEB_EDIT_SET_GM(br); };
        protoCreateArr[2202] = (br)=>{ return new Proto_WEB_EDIT_NAME(br); };
        protoCreateArr[2203] = (br)=>{ return new Proto_WEB_EDIT_SET_SHUT_UP(br); };
        protoCreateArr[2204] = (br)=>{ return new Proto_WEB_EDIT_SET_BAN(br); };
        protoCreateArr[2205] = (br)=>{ return new Proto_WEB_EDIT_SET_WHITE(br); };
        // 2301 to 2304 likewise have no second-block codes in the 2300s.
        protoCreateArr[2301] = (br)=>{ return new Proto_WEB_INFO_MAIL(br); };
        protoCreateArr[2302] = (br)=>{ return new Proto_WEB_INFO_MAIL_ATT(br); };
        protoCreateArr[2303] = (br)=>{ return new Proto_WEB_INFO_MAIL_SEND(br); };
        protoCreateArr[2304] = (br)=>{ return new Proto_WEB_INFO_MAIL_SEND_ON_TIME(br); };
        // 2401 and 2402 end this block; their only second-block neighbour is 2403, the highest
        // code registered anywhere, well under the 3072-slot bound.
        protoCreateArr[2401] = (br)=>{ return new Proto_WEB_FIND_BY_ACCOUNT(br); };
        protoCreateArr[2402] = (br)=>{ return new Proto_WEB_FIND_BY_NAME(br); };
        // Second block: every code tagged 2 in protoType except 0 gets its factory here, in the
        // same order as the tag list. Code 0 is tagged but has no factory, so
        // createProtoDataClass(0, br) returns null while protoType[0] reads 2.
        protoCreateArr[2] = (br)=>{ return new Proto_MSG_SYS_LOGIN_OK(br); };
        protoCreateArr[4] = (br)=>{ return new Proto_MSG_SYS_TIME(br); };
        protoCreateArr[6] = (br)=>{ return new Proto_MSG_SYS_GUID_STEP(br); };
        protoCreateArr[8] = (br)=>{ return new Proto_MSG_SYS_SET_GUID_STEP_OK(br); };
        // 11 follows first-block code 10; 12 is in neither block and returns null.
        protoCreateArr[11] = (br)=>{ return new Proto_MSG_SYS_RECONNET_OK(br); };
        protoCreateArr[13] = (br)=>{ return new Proto_MSG_SYS_SET_GUID_STEP_ERROR(br); };
        // 21 and 22 are adjacent; codes 14 to 20 have no entry in either table.
        protoCreateArr[21] = (br)=>{ return new Proto_MSG_SYS_ACC_BAN(br); };
        protoCreateArr[22] = (br)=>{ return new Proto_MSG_SYS_SERVER_CLOSE(br); };
        protoCreateArr[40] = (br)=>{ return new Proto_MSG_SYS_ILLEGAL_WORD(br); };
        protoCreateArr[41] = (br)=>{ return new Proto_MSG_SYS_DUPLI_LOGIN(br); };
        protoCreateArr[50] = (br)=>{ return new Proto_MSG_SYS_WEBCONFIG(br); };
        protoCreateArr[60] = (br)=>{ return new Proto_MSG_SYS_CHAT(br); };
        protoCreateArr[64] = (br)=>{ return new Proto_MSG_SYS_LOGIN_CHAT_OK(br); };
        protoCreateArr[66] = (br)=>{ return new Proto_MSG_SYS_ACTIVE_CODE_ERROR(br); };
        // 102 and 103 both register here, between first-block codes 101 and 104.
        protoCreateArr[102] = (br)=>{ return new Proto_MSG_PLAYER_BASE_INFO(br); };
        protoCreateArr[103] = (br)=>{ return new Proto_MSG_PLAYER_NEED_NAME(br); };
        protoCreateArr[105] = (br)=>{ return new Proto_MSG_PLAYER_SET_SEX_NAME_OK(br); };
        protoCreateArr[108] = (br)=>{ return new Proto_MSG_PLAYER_SET_SEX_NAME_ERROR(br); };
        protoCreateArr[126] = (br)=>{ return new Proto_MSG_PLAYER_CREATE_ROLE_OK(br); };
        protoCreateArr[136] = (br)=>{ return new Proto_MSG_PLAYER_CHANGE_FACE_OK(br); };
        protoCreateArr[145] = (br)=>{ return new Proto_MSG_PLAYER_UPDATE_NOTIFY(br); };
        protoCreateArr[156] = (br)=>{ return new Proto_MSG_PLAYER_UPDATE_MOOD_OK(br); };
        protoCreateArr[158] = (br)=>{ return new Proto_MSG_PLAYER_CHANG_ACCOUNT_OK(br); };
        protoCreateArr[161] = (br)=>{ return new Proto_MSG_PLAYER_LIKE_RETURN(br); };
        protoCreateArr[163] = (br)=>{ return new Proto_MSG_PLAYER_CANCEL_LIKE_OK(br); };
        protoCreateArr[165] = (br)=>{ return new Proto_MSG_PLAYER_BATTLE_INFO(br); };
        protoCreateArr[166] = (br)=>{ return new Proto_MSG_PLAYER_DIAMOND(br); };
        protoCreateArr[168] = (br)=>{ return new Proto_MSG_PLAYER_SIGN_INFO(br); };
        protoCreateArr[170] = (br)=>{ return new Proto_MSG_PLAYER_SIGN_RESULT(br); };
        protoCreateArr[172] = (br)=>{ return new Proto_MSG_PLAYER_SET_BACKUP_RESULT(br); };
        // 172 to 177 are six consecutive second-block codes, so a lookup anywhere in that run
        // finds a factory.
        protoCreateArr[173] = (br)=>{ return new Proto_MSG_PLAYER_FN_SHARE_AWARD(br); };
        protoCreateArr[174] = (br)=>{ return new Proto_MSG_PLAYER_UPDATE_SCORE(br); };
        protoCreateArr[175] = (br)=>{ return new Proto_MSG_PLAYER_UPDATE_ARENA_SCORE(br); };
        protoCreateArr[176] = (br)=>{ return new Proto_MSG_PLAYER_UPDATE_DAN(br); };
        protoCreateArr[177] = (br)=>{ return new Proto_MSG_PLAYER_UPDATE_COIN(br); };
        protoCreateArr[204] = (br)=>{ return new Proto_MSG_MALL_BUY_ERROR(br); };
        protoCreateArr[302] = (br)=>{ return new Proto_MSG_ACHIVE_LIST(br); };
        protoCreateArr[304] = (br)=>{ return new Proto_MSG_ACHIVE_UPDATE(br); };
        // 403 and 404 sit back to back right after first-block code 402.
        protoCreateArr[403] = (br)=>{ return new Proto_MSG_MARINES_CREATE_ERROR(br); };
        protoCreateArr[404] = (br)=>{ return new Proto_MSG_MARINES_CREATE_MARINS_OK(br); };
        protoCreateArr[406] = (br)=>{ return new Proto_MSG_MARINES_JOIN_ERROR(br); };
        protoCreateArr[407] = (br)=>{ return new Proto_MSG_MARINES_JOIN_OK(br); };
        protoCreateArr[409] = (br)=>{ return new Proto_MSG_MARINES_PREPARE_LIST(br); };
        protoCreateArr[411] = (br)=>{ return new Proto_MSG_MARINES_FIND_RESULT(br); };
        protoCreateArr[413] = (br)=>{ return new Proto_MSG_MARINES_KICK_ERROR(br); };
        protoCreateArr[414] = (br)=>{ return new Proto_MSG_MARINES_KICK_OK(br); };
        protoCreateArr[416] = (br)=>{ return new Proto_MSG_MARINES_REPLY_RESPONSE(br); };
        protoCreateArr[417] = (br)=>{ return new Proto_MSG_MARINES_APPLIES(br); };
        protoCreateArr[420] = (br)=>{ return new Proto_MSG_MARINES_INFO(br); };
        protoCreateArr[422] = (br)=>{ return new Proto_MSG_MARINES_CHANGE_LEADER_ERROR(br); };
        protoCreateArr[423] = (br)=>{ return new Proto_MSG_MARINES_CHANGE_LEADER_OK(br); };
        protoCreateArr[425] = (br)=>{ return new Proto_MSG_MARINES_CHANGE_INFO_RESULT(br); };
        protoCreateArr[427] = (br)=>{ return new Proto_MSG_MARINES_INVITE_INFO(br); };
        protoCreateArr[429] = (br)=>{ return new Proto_MSG_MARINES_REPLY_INVITE_ANSWER(br); };
        protoCreateArr[432] = (br)=>{ return new Proto_MSG_MARINES_SEND_MEMBER(br); };
        protoCreateArr[435] = (br)=>{ return new Proto_MSG_MARINES_SEND_MARINES_TO_FANS(br); };
        protoCreateArr[436] = (br)=>{ return new Proto_MSG_MARINES_DISSOLVE_RESULT(br); };
        protoCreateArr[437] = (br)=>{ return new Proto_MSG_MARINES_DISSOLVE_ERROR(br); };
        protoCreateArr[439] = (br)=>{ return new Proto_MSG_MARINES_SEND_EVENT(br); };
        protoCreateArr[441] = (br)=>{ return new Proto_MSG_MARINES_SEND_LEAVE_MSG(br); };
        protoCreateArr[443] = (br)=>{ return new Proto_MSG_MARINES_FOCUS_OK(br); };
        protoCreateArr[444] = (br)=>{ return new Proto_MSG_MARINES_EXIT_OK(br); };
        // 448 is registered, while 445 to 447 are in neither block and return null.
        protoCreateArr[448] = (br)=>{ return new Proto_MSG_MARINES_APPLIES_NOTIFY(br); };
        protoCreateArr[451] = (br)=>{ return new Proto_MSG_MARINES_APPLY_OK(br); };
        protoCreateArr[453] = (br)=>{ return new Proto_MSG_MARINES_APPOINT_RESPONSE(br); };
        protoCreateArr[454] = (br)=>{ return new Proto_MSG_MARINES_APPOINT_NOTICE(br); };
        protoCreateArr[456] = (br)=>{ return new Proto_MSG_MARINES_RESIGN_RESPONSE(br); };
        protoCreateArr[502] = (br)=>{ return new Proto_MSG_SKIN_LIST(br); };
        protoCreateArr[504] = (br)=>{ return new Proto_MSG_SKIN_UPDATE_SKIN(br); };
        protoCreateArr[505] = (br)=>{ return new Proto_MSG_SKIN_USE_ERROR(br); };
        protoCreateArr[552] = (br)=>{ return new Proto_MSG_MAKE_ITEMS_INFO(br); };
        protoCreateArr[554] = (br)=>{ return new Proto_MSG_MAKE_RESEARCH_INFO(br); };
        protoCreateArr[556] = (br)=>{ return new Proto_MSG_MAKE_GIVES(br); };
        protoCreateArr[558] = (br)=>{ return new Proto_MSG_MAKE_MAKE_ERROR(br); };
        protoCreateArr[559] = (br)=>{ return new Proto_MSG_MAKE_ADD_SKIN(br); };
        protoCreateArr[562] = (br)=>{ return new Proto_MSG_MAKE_TIME_BOX_INFO(br); };
        protoCreateArr[566] = (br)=>{ return new Proto_MSG_MAKE_STARBOX_INFO(br); };
        // 645 to 647 are consecutive, 648 is skipped in both blocks, then 649 and 650 follow.
        protoCreateArr[645] = (br)=>{ return new Proto_MSG_CHAT_WORLD_MSG(br); };
        protoCreateArr[646] = (br)=>{ return new Proto_MSG_CHAT_BATTLE_MSG(br); };
        protoCreateArr[647] = (br)=>{ return new Proto_MSG_CHAT_TEAM_MSG(br); };
        protoCreateArr[649] = (br)=>{ return new Proto_MSG_CHAT_OTHER_MSG(br); };
        protoCreateArr[650] = (br)=>{ return new Proto_MSG_CHAT_OTHER_OFFLINE(br); };
        protoCreateArr[652] = (br)=>{ return new Proto_MSG_CHAT_SILENCE(br); };
        protoCreateArr[654] = (br)=>{ return new Proto_MSG_CHAT_VOICE(br); };
        protoCreateArr[656] = (br)=>{ return new Proto_MSG_CHAT_NOTICE(br); };
        protoCreateArr[662] = (br)=>{ return new Proto_MSG_MAIL_UNREAD_NUM(br); };
        protoCreateArr[664] = (br)=>{ return new Proto_MSG_MAIL_LIST(br); };
        protoCreateArr[666] = (br)=>{ return new Proto_MSG_MAIL_CONTENT(br); };
        protoCreateArr[668] = (br)=>{ return new Proto_MSG_MAIL_GET_ATTACH_OK(br); };
        protoCreateArr[669] = (br)=>{ return new Proto_MSG_MAIL_ERROR_MAIL_ID(br); };
        protoCreateArr[682] = (br)=>{ return new Proto_MSG_FRIEND_INFO(br); };
        protoCreateArr[686] = (br)=>{ return new Proto_MSG_FRIEND_FOLLOW_OK(br); };
        protoCreateArr[687] = (br)=>{ return new Proto_MSG_FRIEND_AGREE_FRIEND_OK(br); };
        protoCreateArr[688] = (br)=>{ return new Proto_MSG_FRIEND_REFUSE_OK(br); };
        // 686 to 689 are four consecutive second-block codes.
        protoCreateArr[689] = (br)=>{ return new Proto_MSG_FRIEND_OFFLINE(br); };
        protoCreateArr[691] = (br)=>{ return new Proto_MSG_FRIEND_APPLY_INFO(br); };
        protoCreateArr[693] = (br)=>{ return new Proto_MSG_FRIEND_FIND_RESULT(br); };
        protoCreateArr[694] = (br)=>{ return new Proto_MSG_FRIEND_ALREADY_FRIEND(br); };
        protoCreateArr[695] = (br)=>{ return new Proto_MSG_FRIEND_APPLY_FULL(br); };
        protoCreateArr[697] = (br)=>{ return new Proto_MSG_FRIEND_REMOVE_OK(br); };
        protoCreateArr[702] = (br)=>{ return new Proto_MSG_SNS_GET_LEAVE_MSG_OK(br); };
        protoCreateArr[705] = (br)=>{ return new Proto_MSG_SNS_LIKE_LEAVE_MSG_OK(br); };
        protoCreateArr[707] = (br)=>{ return new Proto_MSG_SNS_DELETE_OK(br); };
        protoCreateArr[709] = (br)=>{ return new Proto_MSG_SNS_SHIELD_USER_OK(br); };
        protoCreateArr[710] = (br)=>{ return new Proto_MSG_SNS_SHIELD_USERS(br); };
        protoCreateArr[713] = (br)=>{ return new Proto_MSG_SNS_REPORT_OK(br); };
        protoCreateArr[714] = (br)=>{ return new Proto_MSG_SNS_BE_SHIELD(br); };
        protoCreateArr[715] = (br)=>{ return new Proto_MSG_SNS_NOTIFY(br); };
        protoCreateArr[717] = (br)=>{ return new Proto_MSG_SNS_PLAYER_INFO(br); };
        protoCreateArr[802] = (br)=>{ return new Proto_MSG_TEAM_LIST(br); };
        protoCreateArr[804] = (br)=>{ return new Proto_MSG_TEAM_INFO(br); };
        protoCreateArr[806] = (br)=>{ return new Proto_MSG_TEAM_CAN_INVITE(br); };
        protoCreateArr[808] = (br)=>{ return new Proto_MSG_TEAM_INVITE_INFO(br); };
        protoCreateArr[810] = (br)=>{ return new Proto_MSG_TEAM_JOIN_ERROR(br); };
        protoCreateArr[812] = (br)=>{ return new Proto_MSG_TEAM_KICK_INFO(br); };
        protoCreateArr[814] = (br)=>{ return new Proto_MSG_TEAM_DISSOLVED(br); };
        protoCreateArr[816] = (br)=>{ return new Proto_MSG_TEAM_EXIT_OK(br); };
        protoCreateArr[820] = (br)=>{ return new Proto_MSG_TEAM_MATCH_ERROR(br); };
        // 902 and 906 are the only second-block codes below 912 in the 900s.
        protoCreateArr[902] = (br)=>{ return new Proto_MSG_EQUIP_LIST(br); };
        protoCreateArr[906] = (br)=>{ return new Proto_MSG_EQUIP_EQUIP_INFO(br); };
        protoCreateArr[912] = (br)=>{ return new Proto_MSG_EQUIP_ERROR_POS_ID(br); };
        protoCreateArr[913] = (br)=>{ return new Proto_MSG_EQUIP_ERROR_EQUIP_ID(br); };
        protoCreateArr[915] = (br)=>{ return new Proto_MSG_EQUIP_MANUAL_UNLOCK_TANK_RET(br); };
        protoCreateArr[916] = (br)=>{ return new Proto_MSG_EQUIP_TANK_UNLOCK_LIST(br); };
        protoCreateArr[1252] = (br)=>{ return new Proto_MSG_RANK_INFO(br); };
        protoCreateArr[1264] = (br)=>{ return new Proto_MSG_RANK_MARINES_INFO(br); };
        // 1601 is the lone code between 1265 and 1700 in either block.
        protoCreateArr[1601] = (br)=>{ return new Proto_MSG_BATTLE_GO_TO_BATTLE(br); };
        protoCreateArr[1702] = (br)=>{ return new Proto_MSG_BATTLE_ENTER(br); };
        protoCreateArr[1703] = (br)=>{ return new Proto_MSG_BATTLE_PLAYER_INFO(br); };
        protoCreateArr[1704] = (br)=>{ return new Proto_MSG_BATTLE_PLAYER_BASE_INFO(br); };
        protoCreateArr[1706] = (br)=>{ return new Proto_MSG_BATTLE_PLAYER_POS(br); };
        protoCreateArr[1707] = (br)=>{ return new Proto_MSG_BATTLE_BORN_AREA(br); };
        protoCreateArr[1708] = (br)=>{ return new Proto_MSG_BATTLE_CAPTURE_AREA(br); };
        protoCreateArr[1709] = (br)=>{ return new Proto_MSG_BATTLE_DROP(br); };
        protoCreateArr[1710] = (br)=>{ return new Proto_MSG_BATTLE_DEL_DROP(br); };
        protoCreateArr[1711] = (br)=>{ return new Proto_MSG_BATTLE_DROP_FROM(br); };
        // 1706 through 1713 form an unbroken run of eight second-block codes; 1714 then comes from
        // the first block.
        protoCreateArr[1712] = (br)=>{ return new Proto_MSG_BATTLE_CUBE_HP(br); };
        protoCreateArr[1713] = (br)=>{ return new Proto_MSG_BATTLE_PLAYER_GET_DROP(br); };
        protoCreateArr[1715] = (br)=>{ return new Proto_MSG_BATTLE_MAP_POS(br); };
        protoCreateArr[1716] = (br)=>{ return new Proto_MSG_BATTLE_DMG(br); };
        protoCreateArr[1718] = (br)=>{ return new Proto_MSG_BATTLE_DIE(br); };
        protoCreateArr[1720] = (br)=>{ return new Proto_MSG_BATTLE_PLAYER_EXIT(br); };
        protoCreateArr[1722] = (br)=>{ return new Proto_MSG_BATTLE_UPDATE_ENERGY(br); };
        protoCreateArr[1723] = (br)=>{ return new Proto_MSG_BATTLE_UPDATE_SHOOT_STATE(br); };
        protoCreateArr[1724] = (br)=>{ return new Proto_MSG_BATTLE_UPDATE_SPEED(br); };
        protoCreateArr[1725] = (br)=>{ return new Proto_MSG_BATTLE_UPDATE_SIGHT(br); };
        protoCreateArr[1726] = (br)=>{ return new Proto_MSG_BATTLE_MON_BASE(br); };
        protoCreateArr[1728] = (br)=>{ return new Proto_MSG_BATTLE_SHOOT_DIR(br); };
        protoCreateArr[1729] = (br)=>{ return new Proto_MSG_BATTLE_SHOOT(br); };
        protoCreateArr[1730] = (br)=>{ return new Proto_MSG_BATTLE_BULLET_MOVE_DATA(br); };
        protoCreateArr[1732] = (br)=>{ return new Proto_MSG_BATTLE_BULLET_INFO(br); };
        protoCreateArr[1733] = (br)=>{ return new Proto_MSG_BATTLE_RAY_INFO(br); };
        protoCreateArr[1741] = (br)=>{ return new Proto_MSG_BATTLE_RELIVE(br); };
        protoCreateArr[1748] = (br)=>{ return new Proto_MSG_BATTLE_PLAYER_HP(br); };
        protoCreateArr[1749] = (br)=>{ return new Proto_MSG_BATTLE_CAPTURE_PROCESS(br); };
        protoCreateArr[1750] = (br)=>{ return new Proto_MSG_BATTLE_TEAM_CAP_PROCESS(br); };
        protoCreateArr[1752] = (br)=>{ return new Proto_MSG_BATTLE_P_EMOTION(br); };
        protoCreateArr[1766] = (br)=>{ return new Proto_MSG_BATTLE_PLAYER_DELETE(br); };
        // 1766 to 1768 run together, 1769 is in neither block, then 1770 to 1772 continue.
        protoCreateArr[1767] = (br)=>{ return new Proto_MSG_BATTLE_STATIC(br); };
        protoCreateArr[1768] = (br)=>{ return new Proto_MSG_BATTLE_RESULT(br); };
        protoCreateArr[1770] = (br)=>{ return new Proto_MSG_BATTLE_SCORE(br); };
        protoCreateArr[1771] = (br)=>{ return new Proto_MSG_BATTLE_UPDATE_EXP(br); };
        protoCreateArr[1772] = (br)=>{ return new Proto_MSG_BATTLE_UPDATE_LV(br); };
        protoCreateArr[1774] = (br)=>{ return new Proto_MSG_BATTLE_CHANGE_GUN_OK(br); };
        protoCreateArr[1777] = (br)=>{ return new Proto_MSG_BATTLE_DESTROY_BULLET(br); };
        protoCreateArr[1781] = (br)=>{ return new Proto_MSG_BATTLE_RUN_TIME(br); };
        protoCreateArr[1782] = (br)=>{ return new Proto_MSG_BATTLE_KICK(br); };
        protoCreateArr[1784] = (br)=>{ return new Proto_MSG_BATTLE_TEAM_SIGNAL(br); };
        // 1791 to 1794 are consecutive; 1795 and 1797 are first-block codes between the entries
        // that follow.
        protoCreateArr[1791] = (br)=>{ return new Proto_MSG_BATTLE_PLAYER_TALK(br); };
        protoCreateArr[1792] = (br)=>{ return new Proto_MSG_BATTLE_TALK_END(br); };
        protoCreateArr[1793] = (br)=>{ return new Proto_MSG_BATTLE_UPDATE_BUFF(br); };
        protoCreateArr[1794] = (br)=>{ return new Proto_MSG_BATTLE_PROMOTION(br); };
        protoCreateArr[1796] = (br)=>{ return new Proto_MSG_BATTLE_PLAYER_SKILL(br); };
        protoCreateArr[1798] = (br)=>{ return new Proto_MSG_BATTLE_EVENT(br); };
        protoCreateArr[1799] = (br)=>{ return new Proto_MSG_BATTLE_TRIGGER_GUIDE(br); };
        protoCreateArr[1803] = (br)=>{ return new Proto_MSG_PVP_JOIN_OK(br); };
        protoCreateArr[1805] = (br)=>{ return new Proto_MSG_PVP_CANCEL_OK(br); };
        // Watch codes alternate between blocks: 1812, 1816, 1818 and 1820 in the first, 1813,
        // 1817, 1819 and 1821 here.
        protoCreateArr[1813] = (br)=>{ return new Proto_MSG_PVP_WATCH_INFO_RETURN(br); };
        protoCreateArr[1817] = (br)=>{ return new Proto_MSG_PVP_WATCH_ENTER_OK(br); };
        protoCreateArr[1819] = (br)=>{ return new Proto_MSG_PVP_WATCH_JOIN_BATTLE_OK(br); };
        protoCreateArr[1821] = (br)=>{ return new Proto_MSG_PVP_WATCH_EXIT_OK(br); };
        protoCreateArr[1823] = (br)=>{ return new Proto_MSG_PVP_WATHC_RECV_MSG(br); };
        protoCreateArr[1824] = (br)=>{ return new Proto_MSG_PVP_WATCH_NUM(br); };
        protoCreateArr[1825] = (br)=>{ return new Proto_MSG_PVP_WATCHER_ENTER(br); };
        protoCreateArr[1827] = (br)=>{ return new Proto_MSG_PVP_SEL_TANK_RET(br); };
        protoCreateArr[1828] = (br)=>{ return new Proto_MSG_PVP_SEL_TANK_BRD(br); };
        // 1832 is the last code below 2000; 1833 to 2000 stay null in both blocks.
        protoCreateArr[1832] = (br)=>{ return new Proto_MSG_PVP_BATTLE_SIZE_INFO(br); };
        protoCreateArr[2002] = (br)=>{ return new Proto_WEB_PLAYER_INFO(br); };
        protoCreateArr[2004] = (br)=>{ return new Proto_WEB_PLAYER_ONLINE_LIST_INFO(br); };
        protoCreateArr[2102] = (br)=>{ return new Proto_WEB_SRV_INFO(br); };
        protoCreateArr[2106] = (br)=>{ return new Proto_WEB_SRV_REPLY_STATE(br); };
        // 2403 is the highest slot filled; indices 2404 to 3071 stay null.
        protoCreateArr[2403] = (br)=>{ return new Proto_WEB_FIND_REPLY_UID(br); };

    }

    //根据协议号得到协议文件
    public static ProtoDataClass createProtoDataClass( uint proto, BinaryReader br)
    {
        // Rejects codes past the table end. proto is unsigned, so no negative check is needed, and
        // a value such as 3072 or 0xFFFFFFFF returns null instead of throwing
        // IndexOutOfRangeException.
        if (proto >= protoCreateArr.Length)
        {
            // Null signals a code with no factory; callers must check for it before using the
            // result.
            return null;
        }
        // Reads the slot once into a local, so the null check and the call use the same factory
        // even if another thread replaces the slot in between.
        createProtoDeleage create = protoCreateArr[proto];
        // Unregistered codes inside the range, such as 9 or 648, reach here with a null slot.
        if (create == null)
        {
            // Same null result as an out-of-range code, so a caller cannot tell the two cases
            // apart from the return value alone.
            return null;
        }
        // Invokes the factory with the caller's reader as given; br is not checked for null here,
        // and any exception thrown by the message constructor propagates to the caller. Trace:
        // proto 4 passes the bound check, finds the entry registered for 4 and returns a new
        // Proto_MSG_SYS_TIME built from br.
        return create(br);
    }
}
