/*
 * Parses a four-column '|'-separated line into an int id and three strings: sname, desc and
 * iconName.
 */
using UnityEngine;

/// <summary>
/// 测试用道具配置
/// </summary>
[System.Reflection.ObfuscationAttribute(Exclude = true)]
[System.Serializable] 
public class TestGoodsConfig
{
    public int id;
    public string sname;
    public string desc;
    public string iconName;

    public static TestGoodsConfig instance(string str)
    {
        TestGoodsConfig conf = new TestGoodsConfig();

        // A line with fewer than four fields throws IndexOutOfRangeException, and extra fields are
        // ignored.
        string[] strArr = str.Split('|');
        conf.id = DataUtil.strToInt(strArr[0]);
        conf.sname = DataUtil.strToStr(strArr[1]);
        conf.desc = DataUtil.strToStr(strArr[2]);
        conf.iconName = DataUtil.strToStr(strArr[3]);
        return conf;
    }
}
