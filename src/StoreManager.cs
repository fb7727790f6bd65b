/*
 * Keeps store items grouped by config type in goodsDic. initData builds one GoodsBase per
 * StoreConfig with state -1 and time 0. updateGoods later finds items by reward ID and overwrites
 * their state and remaining time, and the getters read the groups. The diamond count is a plain
 * stored value that starts at 100.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class StoreManager {

    private List<int> goodsTypes;
    /// <summary>
    /// Maps a type to its items, kept in config order. A type key exists only after an item of that
    /// type has been added.
    /// </summary>
    private Dictionary<int, List<GoodsBase>> goodsDic;
    //-------------------------------store数据
    private int _diamondCount = 100;

    public StoreManager()
    {
        goodsTypes = new List<int>();
        goodsDic = new Dictionary<int, List<GoodsBase>>();
    }

    public int diamondCount
    {
        get {
            return _diamondCount;
        }
        set {
            _diamondCount = value;
        }

    }


    public void initData()//解析StoreConfig
    {
        StoreConfig[] configs = GameData.itn.cfg.getAllStoreConfigs();
        for (int i=0;i<configs.Length;i++)
        {
            
            addGoods(configs[i].id, configs[i].type, -1, 0);
        }
    }

    public void addGoods(int id, int type,int curState, int residueTime)
    {
       
        if (!goodsDic.ContainsKey(type))
        {
            goodsDic.Add(type,new List<GoodsBase>());
        }
        goodsDic[type].Add(new GoodsBase(id,curState,residueTime));
        
    }

    /// <summary>
    /// The id is a reward ID, not a config ID. Only configs whose first reward kind equals 2 are
    /// checked, and the last match sets the type: for example, configs of type 1 and type 4 that
    /// both reward id 7 give type 4. An unknown id or type returns without changes.
    /// </summary>
    public void updateGoods(int id, int curState, int residueTime)
    { 
        //数据显示，角色，神将，仙女
        int type = 0;

        StoreConfig[] configs = GameData.itn.cfg.getAllStoreConfigs();
        if (configs == null)
            return;

        bool isfind = false;
        for (int i = 0; i < configs.Length; i++)
        {
            if (configs[i].reward[0][1] == id && configs[i].reward[0][0] == 2)
            {
                type = configs[i].type;
                isfind = true;
            }
        }
        if (!isfind)
            return;

        if (!goodsDic.ContainsKey(type))
            return;

        List<GoodsBase> list = goodsDic[type];
        for (int i = 0; i < list.Count; i++)
        {
            // Within that type, every item whose first reward ID equals id is updated.
            if (list[i].config.reward[0][1] == id)
            {
                list[i].curState = curState;
                list[i].residueTime = residueTime;
            }
        }
    }

    public int[] getGoodsType()
    {
        if (goodsTypes == null)
            return null;
        return goodsTypes.ToArray();
    }

    public void clear()
    {
        goodsDic.Clear();
    }

    /// <summary>
    /// Type 3 always yields an empty list. Other types return the stored list itself, so changes
    /// made by the caller alter the store; a type with no entry gives a new empty list.
    /// </summary>
    public List<GoodsBase> getGoodsListByType(int type)
    {
        if (type == 3)
            return new List<GoodsBase>();
        if (goodsDic.ContainsKey(type))
        {
            return goodsDic[type];
        }
        return new List<GoodsBase>();
    }

    /// <summary>
    /// Matches the config ID within one type, and returns null when the type or the id is absent.
    /// </summary>
    public GoodsBase getGoodsByID(int type, int id)
    {
        if (goodsDic.ContainsKey(type))
        {
            List<GoodsBase> list = goodsDic[type];
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].config.id == id)
                    return list[i];
            }
        }
        return null;
    }
}
