/*
 * Shows fixed tip messages for dungeon entry and answers two dungeon type checks; both checks
 * return false for any input.
 */
using UnityEngine;

/// <summary>
/// 副本关卡用的工具包
/// </summary>
public class DungeonUtils
{
	public DungeonUtils ()
	{
	}
    
    /// <summary>
    /// 显示副本进入次数到达最大的提示
    /// </summary>
    public static void showEnterTimesUseUpTips()
    {
        ToolTipManager.instance.showNormalMes("今日次数已用完");
    }
    
    public static void showCDUnfinishTips()
    {
        ToolTipManager.instance.showNormalMes("冷却时间未到，无法进入");
    }

    /// <summary>
    /// 判断副本的类型是不是金币本
    /// </summary>
    public static bool testIfIDIsMoneyDungeon(int id)
    {
       
        return false;
    }

    public static bool CheckTypeIsSinglePersonType(int t)
    {
        return false;
    }
}

public class DungeonRewardData
{ 
    /// <summary>
    /// Defaults to 0 until a caller sets it.
    /// </summary>
    public int goldReward = 0;
}
