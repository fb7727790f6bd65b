/*
 * Parses a six-column '|'-separated line into an equipment attribute's id, name, float scale and
 * three text descriptions.
 */
using UnityEngine;

/// <summary>
/// 坦克装备属性配置
/// </summary>
[System.Reflection.ObfuscationAttribute(Exclude = true)]
[System.Serializable]
public class TankEquipAttributeConfig
{
	//对应attconfig中的attrType
	public int id;
	public string name;
	public float scale;//百端比
	public string des;//效果描述
	public string des2;//大效果描述
	public string upDes;//升级描述
	public static TankEquipAttributeConfig instance(string str)
	{
		TankEquipAttributeConfig conf = new TankEquipAttributeConfig();
		// Only column 2 is a float. A line with fewer than six fields throws
		// IndexOutOfRangeException.
		string[] strArr = str.Split('|');
		conf.id = DataUtil.strToInt(strArr[0]);
		conf.name = DataUtil.strToStr(strArr[1]);
		conf.scale = DataUtil.strToFloat(strArr[2]);
		conf.des = DataUtil.strToStr(strArr[3]);
		conf.des2 = DataUtil.strToStr(strArr[4]);
		conf.upDes = DataUtil.strToStr(strArr[5]);
		return conf;
	}
}
