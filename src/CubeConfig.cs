/*
 * Parses one '|'-separated config line into a CubeConfig, reading fifteen columns by position in
 * the same order the fields are declared.
 */
using UnityEngine;

[System.Reflection.ObfuscationAttribute(Exclude = true)]
[System.Serializable] 
public class CubeConfig {
	public int id;
	public int o_type;
	public int relive_time;
	public int hp;
	public int speed;
    public int exp;
	public int score;
	public int exploseRange;
	public int exploseHurt;
	public string dResName;
    public string exploseEff;
	public int modelScale;
	public string hpBarResName;
    public float[] hpBarModelScale;
    public int[] hitRange;
	public static CubeConfig instance(string str)
	{
        CubeConfig conf = new CubeConfig();
		// A line shorter than 15 fields throws IndexOutOfRangeException at the first missing
		// index.
		string[] arr = str.Split('|');
		conf.id = DataUtil.strToInt(arr[0]);
		conf.o_type = DataUtil.strToInt(arr[1]);
		conf.relive_time = DataUtil.strToInt(arr[2]);
		conf.hp = DataUtil.strToInt(arr[3]);
		conf.speed = DataUtil.strToInt(arr[4]);
        conf.exp = DataUtil.strToInt(arr[5]);
        conf.score = DataUtil.strToInt(arr[6]);
        conf.exploseRange = DataUtil.strToInt(arr[7]);
        conf.exploseHurt = DataUtil.strToInt(arr[8]);
        // Columns 9, 10 and 12 are read as strings.
        conf.dResName = DataUtil.strToStr(arr[9]);
        conf.exploseEff = DataUtil.strToStr(arr[10]);
        conf.modelScale = DataUtil.strToInt(arr[11]);
        conf.hpBarResName = DataUtil.strToStr(arr[12]);
        // Columns 13 and 14 become arrays: floats for hpBarModelScale and ints for hitRange.
        conf.hpBarModelScale = DataUtil.strToFloatArr(arr[13]);
        conf.hitRange = DataUtil.strToIntArr(arr[14]);
		return conf;
	}
}
