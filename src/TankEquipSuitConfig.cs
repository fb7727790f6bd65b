/*
 * Parses an eight-column '|'-separated line into a suit's id, its name and three pairs of int
 * array and text.
 */
using UnityEngine;

[System.Reflection.ObfuscationAttribute(Exclude = true)]
[System.Serializable] 
public class TankEquipSuitConfig{
	public int id;
	public string name;
	public int[]pt2;
	public string des2;
	public int[]pt4;
	public string des4;
	public int[]pt6;
	public string des6;
	public static TankEquipSuitConfig instance(string str){
		TankEquipSuitConfig conf = new TankEquipSuitConfig ();
		string[] strArr = str.Split ('|');
		conf.id = DataUtil.strToInt (strArr[0]);
		conf.name = DataUtil.strToStr (strArr [1]);
		// The columns alternate array then text: pt2 and des2 at 2 and 3, pt4 and des4 at 4 and 5,
		// and pt6 and des6 at 6 and 7.
		conf.pt2 = DataUtil.strToIntArr (strArr [2]);
		conf.des2 = DataUtil.strToStr (strArr [3]);
		conf.pt4 = DataUtil.strToIntArr (strArr [4]);
		conf.des4 = DataUtil.strToStr(strArr[5]);
		conf.pt6 = DataUtil.strToIntArr (strArr [6]);
		conf.des6 = DataUtil.strToStr (strArr[7]);
		return conf;
	}
}
