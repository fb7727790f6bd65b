/*
 * Parses a three-column '|'-separated line into an id with exp and coin values, all ints. A
 * shorter line throws IndexOutOfRangeException.
 */
using UnityEngine;

[System.Reflection.ObfuscationAttribute(Exclude = true)]
[System.Serializable] 
public class TankEquipConstConfig{
	public int id;
	public int exp;
	public int coin;
	public static TankEquipConstConfig instance(string str){
		TankEquipConstConfig conf = new TankEquipConstConfig ();
		string[] strArr = str.Split ('|');
		conf.id = DataUtil.strToInt (strArr [0]);
		conf.exp = DataUtil.strToInt (strArr [1]);
		conf.coin = DataUtil.strToInt (strArr [2]);
		return conf;
	}
}
