/*
 * Parses a nine-column '|'-separated line into a tank equipment piece's config, reading columns by
 * position.
 */
using UnityEngine;

[System.Reflection.ObfuscationAttribute(Exclude = true)]
[System.Serializable] 
public class TankEquipConfig{
	public int id;
	public string eName;
	public string des;
	public string icon;
	public int part;
	public int level;
	public int quality;
	public int[][] attrs;
	public int suitPt;
	public static TankEquipConfig instance(string str){
		TankEquipConfig conf = new TankEquipConfig ();
		string[] strArr = str.Split ('|');
		conf.id = DataUtil.strToInt (strArr [0]);
		conf.eName = DataUtil.strToStr (strArr [1]);
		conf.des = DataUtil.strToStr (strArr [2]);
		conf.icon = DataUtil.strToStr (strArr[3]);
		conf.part = DataUtil.strToInt (strArr [4]);
		conf.level = DataUtil.strToInt (strArr [5]);
		conf.quality = DataUtil.strToInt (strArr [6]);
		// attrs in column 7 is the only jagged int array. The other columns are ints, except the
		// three strings in columns 1 to 3.
		conf.attrs = DataUtil.strToIntArrs (strArr [7]);
		conf.suitPt = DataUtil.strToInt (strArr [8]);
		return conf;
	}
}
