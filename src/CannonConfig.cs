/*
 * Builds a cannon shell config from one text line whose fields are split on '|' and read by
 * position, each converted through a DataUtil helper.
 */
using UnityEngine;

/// <summary>
/// 炮弹配置
/// </summary>
[System.Reflection.ObfuscationAttribute(Exclude = true)]
[System.Serializable] 
public class CannonConfig
{
    public int id;//（炮弹）配置id
    public int bOwn;
    public int bulletType;//（炮弹）类型
    public int bulletMdole;//（炮弹）模型
    public string shootSound;//效果音

    public int modelID;
    public int cannonLen;//管子长度
    public float[] muzzlePos;//炮口坐标
    public int shootDelay;//发弹延迟
    public int hitRange;
    public int attDmg;
    public int bulletHp;
    public int shootRange;
    public int aniSPower;

    public static CannonConfig instance(string str)
    {
        CannonConfig conf = new CannonConfig();

        // The fourteen columns 0 to 13 follow the field declaration order. A line with fewer
        // fields throws IndexOutOfRangeException, and extra fields are ignored.
        string[] strArr = str.Split('|');
        conf.id = DataUtil.strToInt(strArr[0]);
        conf.bOwn = DataUtil.strToInt(strArr[1]);
        conf.bulletType = DataUtil.strToInt(strArr[2]);
        conf.bulletMdole = DataUtil.strToInt(strArr[3]);
        conf.shootSound = DataUtil.strToStr(strArr[4]);
        conf.modelID = DataUtil.strToInt(strArr[5]);
        conf.cannonLen = DataUtil.strToInt(strArr[6]);
        // Column 7 is the only array in this class and is read as floats; column 4 is the only
        // string.
        conf.muzzlePos = DataUtil.strToFloatArr(strArr[7]);
        conf.shootDelay = DataUtil.strToInt(strArr[8]);
        conf.hitRange = DataUtil.strToInt(strArr[9]);
        conf.attDmg = DataUtil.strToInt(strArr[10]);
        conf.bulletHp = DataUtil.strToInt(strArr[11]);
        conf.shootRange = DataUtil.strToInt(strArr[12]);
        conf.aniSPower = DataUtil.strToInt(strArr[13]);
        return conf;
    }
}
