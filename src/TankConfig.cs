/*
 * Parses one '|'-separated line of 47 columns into a tank's config, reading each column by
 * position with a DataUtil converter that matches the field's type. The fields are declared in the
 * same order as the columns, from id at 0 to des at 46. A new column therefore has to go in at the
 * matching index in both places, with later indexes shifted.
 */
using UnityEngine;

/// <summary>
/// 坦克配置
/// </summary>
[System.Reflection.ObfuscationAttribute(Exclude = true)]
[System.Serializable] 
public class TankConfig
{
    public int id;
    public string name;
    public int tankType;
    public int shootRange;
    public int[] upgradeProperty;
    /// <summary>
    /// Unlike the int shootRange in column 3, this is read as a float from column 5.
    /// </summary>
    public float autoShootRange;
    public int weaponLv;
    public int tankTree;
    public int[] weaponUpArr;
    public int tankSkill;
    public int tankSkill2;
    public int moveSpeed;
    public int turboSpeed;
    public int shootMoveSpeedRate;
    public int inShootTimeRate;
    public int speedUpEnergy;

    public int attackTough;
    public int iconID;
    public int armorDmg;
    public int tankHp;
    public int hpRecover;
    public int tankRange;

    public float cameraSize;
    public float[] hpBarScare;
    public int[] tankMdole;
    public int skinID;

    public int bindPos;
    public int shootInterval;
    public int sendShootInterval;
    /// <summary>
    /// cannonID is the only jagged array and is read from column 29 with strToIntArrs.
    /// </summary>
    public int[][] cannonID;

    public int tankGrow;
    public int moveSpeedGrow;
    public float driverScale;
    
    //坦克拾取技能特效

    public string pickEffect;
    //为了保持比例，武器和坦克需要有对应的缩放系数才能等比缩放
    public float relativeScale;
    //坦克基础缩放值
    public float baseScale;

    public string beCrashSound;
    public string behitEff;
    public int behitAniPower;

    public string behitSound;

    public string killEff;
    public string killSound;

    public int killAniType;

    public string walkEff;
    public string walkSound;
    public string[] bindEffects;
    public string des;
    public static TankConfig instance(string str)
    {
        TankConfig conf = new TankConfig();

        // A line with fewer than 47 fields throws IndexOutOfRangeException at the first missing
        // index. Extra fields are ignored.
        string[] strArr = str.Split('|');
        conf.id = DataUtil.strToInt(strArr[0]);
        // String columns are 1, 33, 36, 37, 39 to 41, 43, 44 and 46, each read through strToStr.
        conf.name = DataUtil.strToStr(strArr[1]);
        conf.tankType = DataUtil.strToInt(strArr[2]);
        conf.shootRange = DataUtil.strToInt(strArr[3]);
        // Int array columns are 4, 8 and 24. Float columns are 5, 22, 32, 34 and 35, and column 23
        // is a float array.
        conf.upgradeProperty = DataUtil.strToIntArr(strArr[4]);
        conf.autoShootRange = DataUtil.strToFloat(strArr[5]);
        conf.weaponLv = DataUtil.strToInt(strArr[6]);
        conf.tankTree = DataUtil.strToInt(strArr[7]);
        conf.weaponUpArr = DataUtil.strToIntArr(strArr[8]);
        conf.tankSkill = DataUtil.strToInt(strArr[9]);
        conf.tankSkill2 = DataUtil.strToInt(strArr[10]);
        conf.moveSpeed = DataUtil.strToInt(strArr[11]);
        conf.turboSpeed = DataUtil.strToInt(strArr[12]);
        conf.shootMoveSpeedRate = DataUtil.strToInt(strArr[13]);
        conf.inShootTimeRate = DataUtil.strToInt(strArr[14]);
        conf.speedUpEnergy = DataUtil.strToInt(strArr[15]);
        conf.attackTough = DataUtil.strToInt(strArr[16]);
        conf.iconID = DataUtil.strToInt(strArr[17]);
        conf.armorDmg = DataUtil.strToInt(strArr[18]);
        conf.tankHp = DataUtil.strToInt(strArr[19]);
        conf.hpRecover = DataUtil.strToInt(strArr[20]);
        conf.tankRange = DataUtil.strToInt(strArr[21]);
        conf.cameraSize = DataUtil.strToFloat(strArr[22]);
        conf.hpBarScare = DataUtil.strToFloatArr(strArr[23]);
        conf.tankMdole = DataUtil.strToIntArr(strArr[24]);
        conf.skinID = DataUtil.strToInt(strArr[25]);
        conf.bindPos = DataUtil.strToInt(strArr[26]);
        conf.shootInterval = DataUtil.strToInt(strArr[27]);
        conf.sendShootInterval = DataUtil.strToInt(strArr[28]);
        conf.cannonID = DataUtil.strToIntArrs(strArr[29]);
        conf.tankGrow = DataUtil.strToInt(strArr[30]);
        conf.moveSpeedGrow = DataUtil.strToInt(strArr[31]);
        conf.driverScale = DataUtil.strToFloat(strArr[32]);
        conf.pickEffect = DataUtil.strToStr(strArr[33]);
        conf.relativeScale = DataUtil.strToFloat(strArr[34]);
        conf.baseScale = DataUtil.strToFloat(strArr[35]);
        conf.beCrashSound = DataUtil.strToStr(strArr[36]);
        conf.behitEff = DataUtil.strToStr(strArr[37]);
        conf.behitAniPower = DataUtil.strToInt(strArr[38]);
        conf.behitSound = DataUtil.strToStr(strArr[39]);
        conf.killEff = DataUtil.strToStr(strArr[40]);
        conf.killSound = DataUtil.strToStr(strArr[41]);
        conf.killAniType = DataUtil.strToInt(strArr[42]);
        conf.walkEff = DataUtil.strToStr(strArr[43]);
        conf.walkSound = DataUtil.strToStr(strArr[44]);
        // Column 45 is the only string array.
        conf.bindEffects = DataUtil.strToStrArr(strArr[45]);
        conf.des = DataUtil.strToStr(strArr[46]);

        return conf;
    }
}
