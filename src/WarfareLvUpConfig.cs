/*
 * Parses an eight-column '|'-separated line into one level's config. Every column is an int, read
 * by position in declaration order.
 */
using UnityEngine;

/// <summary>
/// 等级的配置
/// </summary>
[System.Reflection.ObfuscationAttribute(Exclude = true)]
[System.Serializable] 

public class WarfareLvUpConfig 
{
    public int id;
    public int lvupExp;
    public int ptPoint;
    public int deadPoint;
    public int deadExp;
    public int deadScore;
    public int maxWeaponLv;
    public int deadSelfScore;

    public static WarfareLvUpConfig instance(string str)
    {
        WarfareLvUpConfig conf = new WarfareLvUpConfig();
        // Columns 0 to 7 map in order from id to deadSelfScore. A line with fewer fields throws
        // IndexOutOfRangeException.
        string[] strArr = str.Split('|');
        conf.id = DataUtil.strToInt(strArr[0]);
        conf.lvupExp = DataUtil.strToInt(strArr[1]);
        conf.ptPoint = DataUtil.strToInt(strArr[2]);
        conf.deadPoint = DataUtil.strToInt(strArr[3]);
        conf.deadExp = DataUtil.strToInt(strArr[4]);
        conf.deadScore = DataUtil.strToInt(strArr[5]);
        conf.maxWeaponLv = DataUtil.strToInt(strArr[6]);
        conf.deadSelfScore = DataUtil.strToInt(strArr[7]);

        return conf;
    }
}
