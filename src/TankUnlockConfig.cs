using UnityEngine;
/// <summary>
/// 坦克解锁配置
/// </summary>
[System.Reflection.ObfuscationAttribute(Exclude = true)]
[System.Serializable] 
public class TankUnlockConfig
{
    /// <summary>
    /// 科技树ID
    /// </summary>
    public int tankTreeId;
    /// <summary>
    /// 名称
    /// </summary>
    public string name;
    /// <summary>
    /// 解锁条件
    /// </summary>
    public int[][] unlockCondition;
    /// <summary>
    /// 坦克Icon
    /// </summary>
    public string icon;
    /// <summary>
    /// 该科技树下的坦克IDs
    /// </summary>
    public int[] tankIds;
    /// <summary>
    /// 武器专精
    /// </summary>
    public string weaponType;
    /// <summary>
    /// 科技树在界面上的相对位置
    /// </summary>
    public string position;
    /// <summary>
    /// 提供科技点
    /// </summary>
    public int[][] pts;
    /// <summary>
    /// 获得坦克的方式
    /// </summary>
    public string getTankIcon;

    /// <summary>
    /// Parses a 9-column row; unlockCondition and pts are jagged arrays, while position and
    /// weaponType are kept as raw strings.
    /// </summary>
    public static TankUnlockConfig instance(string str)
    {
        TankUnlockConfig conf = new TankUnlockConfig();

        string[] strArr = str.Split('|');
        conf.tankTreeId = DataUtil.strToInt(strArr[0]);
        conf.name = DataUtil.strToStr(strArr[1]);
        conf.unlockCondition = DataUtil.strToIntArrs(strArr[2]);
        conf.icon = DataUtil.strToStr(strArr[3]);
        conf.tankIds = DataUtil.strToIntArr(strArr[4]);
        conf.weaponType = DataUtil.strToStr(strArr[5]);
        conf.position = DataUtil.strToStr(strArr[6]);
        conf.pts = DataUtil.strToIntArrs(strArr[7]);
        conf.getTankIcon = DataUtil.strToStr(strArr[8]);
        return conf;
    }
}
