/*
 * Parses an eight-column '|'-separated line into a drop item's config, reading columns by position
 * in declaration order.
 */
using UnityEngine;

[System.Reflection.ObfuscationAttribute(Exclude = true)]
[System.Serializable] 
public class DropConfig {
    public int id;
    public int type;
    public string dResName;
    public string absorbEff;
    public int score;
    public int hpRecover;
    public int range;
    public int relive_time;
    public static DropConfig instance(string str)
    {
        DropConfig conf = new DropConfig();
        string[] arr = str.Split('|');
        conf.id = DataUtil.strToInt(arr[0]);
        conf.type = DataUtil.strToInt(arr[1]);
        // Columns 2 and 3 are strings and every other column is an int. A line with fewer than
        // eight fields throws IndexOutOfRangeException.
        conf.dResName = DataUtil.strToStr(arr[2]);
        conf.absorbEff = DataUtil.strToStr(arr[3]);
        conf.score = DataUtil.strToInt(arr[4]);
        conf.hpRecover = DataUtil.strToInt(arr[5]);
        conf.range = DataUtil.strToInt(arr[6]);
        conf.relive_time = DataUtil.strToInt(arr[7]);
        return conf;
    }
}
