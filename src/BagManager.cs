using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's bag: skins (flag 2) from the skin list and the other goods, such as rename cards
/// (flag 9), from the parts reply. Equipping goes to the server as message 503; the bag changes
/// when the reply (504) comes back through updateBagData.
/// </summary>
public class BagManager
{
    private List<Goods> _goodsLst = new List<Goods>();

    #region 单例
    private static BagManager _instance;

    public static BagManager instance
    {
        get
        {
            if (_instance == null)
                _instance = new BagManager();
            return _instance;
        }
    }
    #endregion 单例

    public void addBagData(Goods goods)
    {
        // GoodsFactory gives null for an id without a config row.
        if (goods == null)
        {
            return;
        }
        _goodsLst.Add(goods);
    }

    /// <summary>
    /// Replaces the entry with the same flag and id, or adds it. Only one skin of a type is in use
    /// at a time, so a skin put on (curState 1) takes the others of its type off.
    /// </summary>
    public void updateBagData(Goods goods)
    {
        if (goods == null)
        {
            return;
        }
        if (goods.flag == 2 && goods.curState == 1)
        {
            int type = (goods.config as SkinConfig).type;
            for (int i = 0; i < _goodsLst.Count; i++)
            {
                if (_goodsLst[i].flag == 2 && _goodsLst[i].curState == 1 && (_goodsLst[i].config as SkinConfig).type == type)
                {
                    _goodsLst[i].curState = 0;
                }
            }
        }
        for (int i = 0; i < _goodsLst.Count; i++)
        {
            if (_goodsLst[i].flag == goods.flag && _goodsLst[i].id == goods.id)
            {
                _goodsLst[i] = goods;
                return;
            }
        }
        _goodsLst.Add(goods);
    }

    /// <summary>
    /// 装备 : only an owned skin that is not in use is sent; rename cards are used from the bag
    /// window itself.
    /// </summary>
    public void equipBag(Goods goods)
    {
        if (goods == null || goods.flag != 2 || goods.curState != 0)
        {
            return;
        }
        NetManager.instance.sendProtoParams(503u, new object[] { goods.id, 1 });
    }

    /// <summary>
    /// 卸下 : only a skin in use is sent.
    /// </summary>
    public void unEquipBag(Goods goods)
    {
        if (goods == null || goods.flag != 2 || goods.curState != 1)
        {
            return;
        }
        NetManager.instance.sendProtoParams(503u, new object[] { goods.id, 0 });
    }

    /// <summary>
    /// Skins of one skin type (SkinConfig.type), as a new list the caller may sort.
    /// </summary>
    public List<Goods> getDataBySkinType(int type)
    {
        List<Goods> temp = new List<Goods>();
        for (int i = 0; i < _goodsLst.Count; i++)
        {
            SkinConfig config = _goodsLst[i].config as SkinConfig;
            if (_goodsLst[i].flag == 2 && config != null && config.type == type)
            {
                temp.Add(_goodsLst[i]);
            }
        }
        return temp;
    }

    /// <summary>
    /// Everything that is not a skin.
    /// </summary>
    public List<Goods> getOtherGoods()
    {
        List<Goods> temp = new List<Goods>();
        for (int i = 0; i < _goodsLst.Count; i++)
        {
            if (_goodsLst[i].flag != 2)
            {
                temp.Add(_goodsLst[i]);
            }
        }
        return temp;
    }

    /// <summary>
    /// Each compoundCost row is [?, elementID, requiredCount]. An element counts at most its own
    /// requirement, so a surplus of one part cannot cover a shortfall of another.
    /// </summary>
    public bool chekcSkinCanCompound(SkinConfig config)
    {
        if (config == null)
        {
            return false;
        }
        int needCount = 0;
        int haveCount = 0;
        for (int i = 0; i < config.compoundCost.Length; i++)
        {
            needCount += config.compoundCost[i][2];
            Element element = BoxSystemManager.instance.getElementByID(config.compoundCost[i][1]);
            if (element != null)
            {
                haveCount += element.count > config.compoundCost[i][2] ? config.compoundCost[i][2] : element.count;
            }
        }
        return haveCount >= needCount;
    }

    /// <summary>
    /// Drops the goods of one reward type before its list is sent again; the type's value is the
    /// Goods flag (skins 2, parts 9).
    /// </summary>
    public void clear(RewardTypeNew type)
    {
        _goodsLst.RemoveAll(g => g.flag == (int)type);
    }
}
