/*
 * Wraps one store entry: the StoreConfig looked up by ID, its purchase state and remaining time,
 * and a display Goods built from the first reward pair with a count of 1.
 */
using UnityEngine;

public class GoodsBase
{
    public int curState; // 0未购买  1已购买(-1未初始化)
    public int residueTime; // 剩余购买时间
    public StoreConfig config;
    public Goods goods;//显示的效果

    public GoodsBase(int configID, int curState, int residueTime)
    {
        config = GameData.itn.cfg.getStoreConfigById(configID);
        this.curState = curState;
        this.residueTime = residueTime;
        goods = GoodsFactory.createGood(config.reward[0][0], config.reward[0][1], 1);
    }
}
