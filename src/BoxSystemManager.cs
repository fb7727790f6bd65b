/*
 * Keeps the client-side copy of the player's box slots, time box, star box and box elements,
 * rebuilding each from a server reply and sending the matching requests. Each init method replaces
 * one piece of state wholesale: initBoxData refills the slot list after comparing it with the old
 * one, initTimeBoxData and initStarBoxData build fresh objects, and initElementData regroups
 * elements and moves one item type into the bag. The query methods and the nested box classes read
 * the shared list through the singleton, so one box's state can depend on the other boxes.
 * Time-based values are recomputed from the server clock on every read.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AutoProtoClass;

public class BoxSystemManager
{

    //宝箱数据
    private List<BoxNormal> _baoxiangLst = new List<BoxNormal>();

    //配件数据
    private Dictionary<int, List<Element>> _elementDic = new Dictionary<int, List<Element>>(); //type_elelmentList
    /// <summary>
    /// The same elements as the dictionary in arrival order, used for lookup by id; change-name
    /// items are kept out of both collections.
    /// </summary>
    private List<Element> _elementLst = new List<Element>();
    #region 单例
    private static BoxSystemManager _instance;

    /// <summary>
    /// Created on first access and never replaced, so every caller and every nested box class reads
    /// the same lists.
    /// </summary>
    public static BoxSystemManager instance
    {
        get
        {
            if (_instance == null)
                _instance = new BoxSystemManager();
            return _instance;
        }
    }

    #endregion 单例

    #region 时间宝箱

    public const int TIME_BOX_CONFIG_ID = 3;
    /// <summary>
    /// Null until initTimeBoxData first runs; each later call replaces it with a new object.
    /// </summary>
    public TimeBox timeBox { get; private set; }

    #endregion 时间宝箱

    #region 积分宝箱

    public const int STAR_BOX_CONFIG_ID = 4;
    /// <summary>
    /// Null until initStarBoxData first runs; each later call replaces it with a new StarBox.
    /// </summary>
    public StarBox starBox { get; private set; }

    #endregion 积分宝箱

    /// <summary>
    /// Slot number of the most recently arrived box; it keeps its old value when a reply brings no
    /// new slot, and clear() does not reset it.
    /// </summary>
    public int NewBaoxiangIdx { get; private set; }

    public bool isFull
    {
        get
        {
            // Four is the same slot count that calNewBoxIdx scans.
            return (baoxiangLst.Count >= 4);
        }
    }

    /// <summary>
    /// Replaces the slot list with the reply's entries. The new-box scan must run before the Clear
    /// below, because it finds new slots by comparing the reply against the previous list. A reply
    /// with a null array leaves the list empty.
    /// </summary>
    public void initBoxData(Proto_MSG_MAKE_RESEARCH_INFO data)
    {
        Proto_MSG_MAKE_RESEARCH_INFO_count[] counts = data.count;
        // calNewBoxIdx reads counts, so it is skipped when the reply carries no array.
        if (counts != null)
            calNewBoxIdx(counts);
        _baoxiangLst.Clear();
        if (counts != null)
        {
            for (int i = 0; i < counts.Length; i++)
            {
                BoxNormal box = new BoxNormal();
                box.id = counts[i].id;
                box.index = counts[i].index;
                box.endTime = counts[i].finish_time;
                // Any nonzero is_researching value counts as researching.
                box.isResearching = (counts[i].is_researching == 0 ? false : true);
                box.config = GameData.itn.cfg.getBoxConfigByid(counts[i].id);
                _baoxiangLst.Add(box);
            }
        }
    }

    //计算最新获取到的宝箱的位置
    private void calNewBoxIdx(Proto_MSG_MAKE_RESEARCH_INFO_count[] infos)
    {
        // A slot counts as new when the reply has it and the cached list does not; later slots
        // overwrite earlier ones, so the highest new slot wins. Example: cache holds slots 1 and 3
        // and the reply holds 1, 2 and 3, so NewBaoxiangIdx becomes 2. On the first call the cache
        // is empty, so the highest slot in the reply is chosen.
        for (int i = 1; i <= 4; i++)
        {
            bool isInInfoArr = false;
            for (int j = 0; j < infos.Length; j++)
            {
                if (infos[j].index == i)
                {
                    isInInfoArr = true;
                    break;
                }
            }


            bool isInCache = false;
            for (int j = 0; j < _baoxiangLst.Count; j++)
            {
                if (_baoxiangLst[j].index == i)
                {
                    isInCache = true;
                    break;
                }
            }

            if (isInInfoArr && !isInCache)
            {
                NewBaoxiangIdx = i;
            }
        }
    }

    public void initTimeBoxData(Proto_MSG_MAKE_TIME_BOX_INFO data)
    {
        timeBox = new TimeBox();
        timeBox.count = data.count;
        timeBox.endTime = data.next_time;
        timeBox.config = GameData.itn.cfg.getBoxConfigByid(TIME_BOX_CONFIG_ID);
    }

    public void initStarBoxData(Proto_MSG_MAKE_STARBOX_INFO data)
    {
        starBox = new StarBox();
        // next_time is cast to uint to fit BoxBase.endTime.
        starBox.endTime = (uint)data.next_time;
        starBox.needStar = data.need_star;
        starBox.curStar = data.star;
        starBox.count = data.count;
        starBox.config = GameData.itn.cfg.getBoxConfigByid(STAR_BOX_CONFIG_ID);
    }

    /// <summary>
    /// Returns the live list rather than a copy, so callers see later refills, and any change they
    /// make alters this manager's state.
    /// </summary>
    public List<BoxNormal> baoxiangLst
    {
        get
        {
            return _baoxiangLst;
        }
    }

    /// <summary>
    /// Looks up by slot number, not by list position; an empty slot gives null.
    /// </summary>
    public BoxNormal getBoxDataByIndex(int index)
    {
        for (int i = 0; i < _baoxiangLst.Count; i++)
        {
            if (_baoxiangLst[i].index == index)
            {
                return _baoxiangLst[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the first box flagged researching, whether or not its time has run out;
    /// haveResearchBox also requires LeftTime above zero.
    /// </summary>
    public BoxNormal curResearchBox
    {
        get
        {
            for (int i = 0; i < _baoxiangLst.Count; i++)
            {
                if (_baoxiangLst[i].isResearching)
                {
                    return _baoxiangLst[i];
                }
            }
            return null;
        }
    }

    public bool haveResearchBox()
    {
        bool haveResearch = false;
        for (int i = 0; i < _baoxiangLst.Count; i++)
        {
            // Only a box still counting down counts here, so once research ends the idle boxes
            // stop reporting state 0.
            if (_baoxiangLst[i].isResearching && _baoxiangLst[i].LeftTime > 0)
            {
                haveResearch = true;
                break;
            }
        }
        return haveResearch;
    }

    /// <summary>
    /// Same search as curResearchBox, offered as a method.
    /// </summary>
    public BoxNormal getResearchBox()
    {
        for (int i = 0; i < _baoxiangLst.Count; i++)
        {
            if (_baoxiangLst[i].isResearching)
            {
                return baoxiangLst[i];
            }
        }
        return null;
    }

    public bool haveResearchFinsh()
    {
        for (int i = 0; i < _baoxiangLst.Count; i++)
        {
            // For a BoxNormal, state 2 means researching with LeftTime at or below zero, so this
            // is true once any research has used up its time.
            if (_baoxiangLst[i].CurState == 2)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Rebuilds both element collections from scratch. Ids with no item-element config come back
    /// null from createGood and are dropped. The role's change-name count is set from the reply, or
    /// reset to 0 below when none arrives.
    /// </summary>
    public void initElementData(Proto_MSG_MAKE_ITEMS_INFO data)
    {
        Proto_MSG_MAKE_ITEMS_INFO_count[] infos = data.count;
        _elementDic.Clear();
        _elementLst.Clear();

        BagManager.instance.clear(RewardTypeNew.BoxElement);
        bool haveChangeNameCar = false; 
        if (infos != null)
        {
            for (int i = 0; i < infos.Length; i++)
            {
                Goods goods = GoodsFactory.createGood(9, infos[i].id);

                //服务端不吭不响的乱给配件啊。
                //customer端这里做屏蔽。
                //仅显示V1配置表中存在的配件
                if (goods == null)
                {
                    continue;
                }

                Element elem = new Element();
                elem.goods = goods;
                elem.count = infos[i].num;
                goods.count = infos[i].num;
                // The list for the key is created before the type check, so key 9 can exist with
                // an empty list when only change-name items arrived.
                if (!_elementDic.ContainsKey(elem.goods.flag))
                {
                    _elementDic[elem.goods.flag] = new List<Element>();
                }

                // Type 2 items become permanent bag entries and set role.changeNameCard instead of
                // joining the element collections; the cast holds because createGood with flag 9
                // only returns goods whose config is an ItemElementConfig.
                if((goods.config as ItemElementConfig).type == 2)
                {
                    //改名卡
                    haveChangeNameCar = true;
                    goods.curState = 0;
                    goods.count = infos[i].num;
                    goods.residueTime = 0;
                    goods.isForever = true;
                    BagManager.instance.addBagData(goods);

                    GameData.itn.mp.role.changeNameCard = infos[i].num;
                    continue;
                }
                else
                {
                    _elementDic[elem.goods.flag].Add(elem);
                    _elementLst.Add(elem);
                }
            }
        }
        // Resetting here keeps the role from holding a stale change-name count after the reply
        // stops listing that item.
        if (!haveChangeNameCar)
        {
            GameData.itn.mp.role.changeNameCard = 0;
        }
    }

    /// <summary>
    /// Returns the stored list itself, or null when the type has no entry; with the flags set above
    /// only 9 can match.
    /// </summary>
    public List<Element> getElementsByType(int type)
    {
        if (_elementDic.ContainsKey(type))
        {
            return _elementDic[type];
        }
        return null;
    }

    /// <summary>
    /// Linear search by goods id; change-name items are never found here because they were not
    /// added.
    /// </summary>
    public Element getElementByID(int id)
    {
        for (int i = 0; i < _elementLst.Count; i++)
        {
            if (_elementLst[i].goods.id == id)
            {
                return _elementLst[i];
            }
        }
        return null;
    }

    #region 接口
    /// <summary>
    /// 发送获取研究分馆的列表数据
    /// </summary>
    public void sendGetResearchInfoProto()
    {
        // Requests the slot list, time box and star box together, so all three refresh in one
        // call.
        NetManager.instance.sendProto(553, new Proto_MSG_MAKE_GET_RESEARCH_INFO(), true);
        NetManager.instance.sendProto(561, new Proto_MSG_MAKE_GET_TIMEBOX_INFO(), true);
        NetManager.instance.sendProto(565, new Proto_MSG_MAKE_GET_STARBOX_INFO(), true);
    }

    /// <summary>
    /// 发送获取配件信息
    /// </summary>
    public void sendGetItemProto()
    {
        NetManager.instance.sendProto(551, new Proto_MSG_MAKE_GET_ITEMS_INFO(), true);
    }

    /// <summary>
    /// 发送打开宝箱
    /// </summary>
    public void sendOpenBox(int index)
    {      
        NetManager.instance.sendProto(555, new Proto_MSG_MAKE_OPEN_BOX(index), true);
    }

    /// <summary>
    /// 发送打开时间宝箱
    /// </summary>
    public void sendOpenTimeBox()
    {
        NetManager.instance.sendProto(563, new Proto_MSG_MAKE_OPEN_TIMEBOX(), true);
    }

    /// <summary>
    /// 发送打开积分宝箱
    /// </summary>
    public void sendOpenStarBox()
    {
        NetManager.instance.sendProto(567, new Proto_MSG_MAKE_OPEN_STARBOX(), true);
    }

    /// <summary>
    /// 发送合成皮肤
    /// </summary>
    /// <param name="skinID"></param>
    public void sendMakeSkin(int skinID)
    {
        NetManager.instance.sendProto(557, new Proto_MSG_MAKE_MAKE_SKIN(skinID), true);
    }

    /// <summary>
    /// 发送开始研究
    /// </summary>
    /// <param name="boxIndex"></param>
    public void startReserch(int boxIndex)
    {
        // The sound plays before the request goes out, whatever the server later answers.
        SoundController.instance.playUI("sound_fight_gunlaunch");
        NetManager.instance.sendProto(560, new Proto_MSG_MAKE_BEGIN_RESEARCH(boxIndex), true);
    }

    #endregion 接口

    /// <summary>
    /// 切换角色时清理数据
    /// </summary>
    public void clear()
    {
        // Clears the slot list and the element dictionary; timeBox, starBox and NewBaoxiangIdx
        // keep their values.
        _baoxiangLst.Clear();
        _elementDic.Clear();
    }

    /// <summary>
    /// Shared base: a config plus an absolute endTime, from which LeftTime derives the seconds
    /// remaining on each read.
    /// </summary>
    public abstract class BoxBase
    {
        public BoxConfig config;

        public uint endTime;

        public int LeftTime
        {
            get
            {
                // uint minus int is evaluated as long in C#, so an endTime already passed gives a
                // negative number rather than wrapping. Example: endTime 1000 against a converted
                // server time of 1200 gives -200.
                return (int)(endTime - (int)DateUtil.ConvertDateTimeInt(GameData.itn.serverTime));
            }
        }

        /// <summary>
        /// Each subclass defines its own numeric state codes.
        /// </summary>
        public abstract int CurState { get; }

        public abstract string desc { get; }
    }

    public class BoxNormal : BoxBase
    {
        public int id;
        public int index;
        public bool isResearching;

        public override int CurState
        {
            get
            {
                // 1 while research counts down and 2 once its time is out; an idle box reports 0
                // while another box is still counting down and 3 when none is. The idle cases read
                // the singleton's list, not this object alone.
                if (isResearching)
                {
                    if (LeftTime <= 0)
                    {
                        return 2;
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    if (BoxSystemManager.instance.haveResearchBox() && BoxSystemManager.instance.curResearchBox != null)
                    {
                        return 0;
                    }
                    else
                    {
                        return 3;
                    }
                }
            }
        }

        public override string desc
        {
            get
            {
                return string.Empty;
            }
        }
    }

    public class TimeBox : BoxBase
    {
        public int count;

        public override int CurState
        {
            get
            {
                // 2 when count is above zero, otherwise 1; LeftTime is not consulted.
                return count > 0 ? 2 : 1;
            }
        }

        public override string desc
        {
            get
            {
                return "时间宝箱每4小时可领取一次，最多可以累计两个哦！";
            }
        }
    }

    public class StarBox : BoxBase
    {
        public int count;

        /// <summary>
        /// 恢复时间  距离24点的秒数
        /// </summary>
        public int reset_time
        {
            get
            {
                // Takes serverTime in whole seconds, keeps the part within the current
                // 86400-second day and subtracts it from a full day. Example: 23:00:00 is 82800
                // seconds into the day, giving 3600; exactly midnight gives 86400, not 0.
                return (int)(24 * 60 * 60 - (GameData.itn.serverTime.Ticks / TimeSpan.TicksPerSecond) % (24 * 60 * 60));
            }
        }

        public int needStar;
        public int curStar;

        public override int CurState
        {
            get
            {
                // With count above zero: 4 while curStar is below needStar, 2 once it reaches
                // needStar. When count is 0 the result is 5, whatever the stars.
                if (count > 0)
                {
                    if (curStar < needStar)
                    {
                        return 4;
                    }
                    else
                    {
                        return 2;
                    }
                }
                else
                {
                    return 5;
                }
            }
        }

        public override string desc
        {
            get
            {
                // CurState is recomputed for each comparison; state 2 and any other value both
                // give an empty string.
                if (CurState == 4)
                {
                    return "推塔/推塔助攻时，分别可以获得2/1点积分。满10点时可以兑换积分宝箱哦！";
                }
                else if (CurState == 5)
                {
                    return "每天最多领取一个积分宝箱哦！";
                }
                else if (CurState == 2)
                {
                    return string.Empty;
                }
                else
                {
                    return string.Empty;
                }
            }
        }
    }
}
