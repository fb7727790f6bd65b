/*
 * Defines row types for tabular game configuration. Most classes hold one record as public fields
 * and offer a static instance(string) factory that builds it from a single '|'-delimited line. The
 * factory splits the line, then converts each part by position through the DataUtil helper that
 * matches the field's type: int, float, string, or their one- and two-level arrays. The column
 * order in the data must therefore match the order of the assignments exactly. The factories keep
 * no state of their own and return a new object on each call, and DataClass has no members at all.
 */
using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Has no members, and none of the config classes in this file inherit from it.
/// </summary>
[System.Reflection.ObfuscationAttribute(Exclude = true)]
public class DataClass
{
}

/// <summary>
/// Seven columns, 0 to 6. instance throws IndexOutOfRangeException when a line has fewer
/// '|'-separated parts, and it ignores any parts past the seventh.
/// </summary>
[System.Serializable]
[System.Reflection.ObfuscationAttribute(Exclude = true)]
public class AiConfig
{
	public int id;
	public int tank_id;
	public int type;
	public int lv;
	public int reliveTime;
	public int skin_id;
	public string name;


	/// <summary>
	/// Example: "3|101|2|5|10|7|Scout" sets id from "3", tank_id from "101" and so on through
	/// skin_id from "7", and name from strToStr("Scout"). A null str throws NullReferenceException
	/// at Split.
	/// </summary>
	public static AiConfig instance(string str)
	{
		AiConfig instance = new AiConfig();

		// A plain split on every '|' with no escaping, so a '|' typed inside name cuts the name at
		// that point and the rest is dropped as an extra part.
		string[] strs = str.Split(new char[]{'|'});

		// strToInt is applied to each numeric column on its own; what it returns for text that is
		// not a number is decided in DataUtil, not here.
		instance.id = DataUtil.strToInt(strs[0]);
		instance.tank_id = DataUtil.strToInt(strs[1]);
		instance.type = DataUtil.strToInt(strs[2]);
		instance.lv = DataUtil.strToInt(strs[3]);
		instance.reliveTime = DataUtil.strToInt(strs[4]);
		instance.skin_id = DataUtil.strToInt(strs[5]);
		instance.name = DataUtil.strToStr(strs[6]);



		// The object is returned only after every column has been read, and the method keeps no
		// reference to it, so each call yields an independent instance.
		return instance;

	}
}


/// <summary>
/// Nine columns, 0 to 8. name and description are the text columns, and a '|' inside either shifts
/// every numeric column after it into the wrong field.
/// </summary>
[System.Serializable]
[System.Reflection.ObfuscationAttribute(Exclude = true)]
public class AchievementConfig
{
	public int id;
	public string name;
	public string description;
	public int totalAmount;
	public int rewards;
	public int unlockAmount;
	public int actionIndex;
	public int sortFactor;
	public int isSecret;


	/// <summary>
	/// Fills the record in one pass over strs. If an index is missing, the exception leaves the
	/// method before return, so the caller never receives a partly filled object.
	/// </summary>
	public static AchievementConfig instance(string str)
	{
		AchievementConfig instance = new AchievementConfig();

		string[] strs = str.Split(new char[]{'|'});

		instance.id = DataUtil.strToInt(strs[0]);
		instance.name = DataUtil.strToStr(strs[1]);
		instance.description = DataUtil.strToStr(strs[2]);
		instance.totalAmount = DataUtil.strToInt(strs[3]);
		instance.rewards = DataUtil.strToInt(strs[4]);
		instance.unlockAmount = DataUtil.strToInt(strs[5]);
		instance.actionIndex = DataUtil.strToInt(strs[6]);
		instance.sortFactor = DataUtil.strToInt(strs[7]);
		instance.isSecret = DataUtil.strToInt(strs[8]);



		return instance;

	}
}


/// <summary>
/// Four columns: two ints, then one text column (effectName), then one more int.
/// </summary>
[System.Serializable]
[System.Reflection.ObfuscationAttribute(Exclude = true)]
public class AuruConfig
{
	public int id;
	public string effectName;
	public int haveParent;
	public int effect;


	public static AuruConfig instance(string str)
	{
		AuruConfig instance = new AuruConfig();

		string[] strs = str.Split(new char[]{'|'});

		instance.id = DataUtil.strToInt(strs[0]);
		instance.effectName = DataUtil.strToStr(strs[1]);
		instance.haveParent = DataUtil.strToInt(strs[2]);
		instance.effect = DataUtil.strToInt(strs[3]);



		return instance;

	}
}


/// <summary>
/// Two columns. content is kept as whatever strToStr returns, and any structure inside that text is
/// not examined here.
/// </summary>
[System.Serializable]
[System.Reflection.ObfuscationAttribute(Exclude = true)]
public class AwardConfig
{
	public int id;
	public string content;


	public static AwardConfig instance(string str)
	{
		AwardConfig instance = new AwardConfig();

		string[] strs = str.Split(new char[]{'|'});

		instance.id = DataUtil.strToInt(strs[0]);
		instance.content = DataUtil.strToStr(strs[1]);



		return instance;

	}
}


/// <summary>
/// Six columns, with text at index 2 (name) and index 5 (attr_name); the rest are ints.
/// </summary>
[System.Serializable]
[System.Reflection.ObfuscationAttribute(Exclude = true)]
public class PropertyGrowConfig
{
	public int id;
	public int lv;
	public string name;
	public int type;
	public int value;
	public string attr_name;


	public static PropertyGrowConfig instance(string str)
	{
		PropertyGrowConfig instance = new PropertyGrowConfig();

		string[] strs = str.Split(new char[]{'|'});

		instance.id = DataUtil.strToInt(strs[0]);
		instance.lv = DataUtil.strToInt(strs[1]);
		instance.name = DataUtil.strToStr(strs[2]);
		instance.type = DataUtil.strToInt(strs[3]);
		instance.value = DataUtil.strToInt(strs[4]);
		instance.attr_name = DataUtil.strToStr(strs[5]);



		return instance;

	}
}


/// <summary>
/// Ten columns mixing ints, text, one int array (lvRang, index 5) and one float (lvAddRate, index
/// 7).
/// </summary>
[System.Serializable]
[System.Reflection.ObfuscationAttribute(Exclude = true)]
public class PropertyGrowSelectConfig
{
	public int id;
	public string pName;
	public string desc;
	public int elvRateEveryPro;
	public string icon;
	public int[] lvRang;
	public int maxAdd;
	public float lvAddRate;
	public string addProEff;
	public string acceptProEff;


	public static PropertyGrowSelectConfig instance(string str)
	{
		PropertyGrowSelectConfig instance = new PropertyGrowSelectConfig();

		string[] strs = str.Split(new char[]{'|'});

		instance.id = DataUtil.strToInt(strs[0]);
		instance.pName = DataUtil.strToStr(strs[1]);
		instance.desc = DataUtil.strToStr(strs[2]);
		instance.elvRateEveryPro = DataUtil.strToInt(strs[3]);
		instance.icon = DataUtil.strToStr(strs[4]);
		// lvRang comes from a single column, so its inner separator, whatever strToIntArr expects,
		// can never be '|', because the split above already consumed every '|'.
		instance.lvRang = DataUtil.strToIntArr(strs[5]);
		instance.maxAdd = DataUtil.strToInt(strs[6]);
		// lvAddRate is parsed with strToFloat, while every other scalar numeric column in this row
		// uses strToInt.
		instance.lvAddRate = DataUtil.strToFloat(strs[7]);
		instance.addProEff = DataUtil.strToStr(strs[8]);
		instance.acceptProEff = DataUtil.strToStr(strs[9]);



		return instance;

	}
}


/// <summary>
/// Twelve columns, 0 to 11, with two int arrays (equipOut, elements) and one jagged int array
/// (researchCost).
/// </summary>
[System.Serializable]
[System.Reflection.ObfuscationAttribute(Exclude = true)]
public class BoxConfig
{
	public int id;
	public int numberRate;
	public string elementName;
	public int coinOut;
	public int equipCount;
	public int[] equipOut;
	public int openTime;
	public int[] elements;
	public string iconName;
	public string boxModelName;
	/// <summary>
	/// Unity's built-in serializer does not store jagged arrays. Despite the Serializable
	/// attribute, this field keeps its value only when the object is rebuilt through instance, not
	/// through Unity serialization.
	/// </summary>
	public int[][] researchCost;
	public string des;


	/// <summary>
	/// Layout of the twelve parts: parts 5 and 7 go to strToIntArr, part 10 to strToIntArrs, and
	/// parts 2, 8, 9 and 11 to strToStr; every other part is an int.
	/// </summary>
	public static BoxConfig instance(string str)
	{
		BoxConfig instance = new BoxConfig();

		string[] strs = str.Split(new char[]{'|'});

		instance.id = DataUtil.strToInt(strs[0]);
		instance.numberRate = DataUtil.strToInt(strs[1]);
		instance.elementName = DataUtil.strToStr(strs[2]);
		instance.coinOut = DataUtil.strToInt(strs[3]);
		instance.equipCount = DataUtil.strToInt(strs[4]);
		instance.equipOut = DataUtil.strToIntArr(strs[5]);
		instance.openTime = DataUtil.strToInt(strs[6]);
		instance.elements = DataUtil.strToIntArr(strs[7]);
		instance.iconName = DataUtil.strToStr(strs[8]);
		instance.boxModelName = DataUtil.strToStr(strs[9]);
		instance.researchCost = DataUtil.strToIntArrs(strs[10]);
		instance.des = DataUtil.strToStr(strs[11]);



		return instance;

	}
}


/// <summary>
/// Eight columns, five of them text. The int type column is last, at index 7.
/// </summary>
[System.Serializable]
[System.Reflection.ObfuscationAttribute(Exclude = true)]
public class ItemElementConfig
{
	public int id;
	public string elementName;
	public int quality;
	public string typeDesc;
	public string iconName;
	public string messageGet;
	public string des;
	public int type;


	public static ItemElementConfig instance(string str)
	{
		ItemElementConfig instance = new ItemElementConfig();

		string[] strs = str.Split(new char[]{'|'});

		instance.id = DataUtil.strToInt(strs[0]);
		instance.elementName = DataUtil.strToStr(strs[1]);
		instance.quality = DataUtil.strToInt(strs[2]);
		instance.typeDesc = DataUtil.strToStr(strs[3]);
		instance.iconName = DataUtil.strToStr(strs[4]);
		instance.messageGet = DataUtil.strToStr(strs[5]);
		instance.des = DataUtil.strToStr(strs[6]);
		instance.type = DataUtil.strToInt(strs[7]);



		return instance;

	}
}


/// <summary>
/// Seven columns. buffEffect at index 2 is a jagged int array, and delayTime at index 6 is the
/// row's only float.
/// </summary>
[System.Serializable]
[System.Reflection.ObfuscationAttribute(Exclude = true)]
public class BuffConfig
{
	public int id;
	public int buffTarget;
	public int[][] buffEffect;
	public int time;
	public string effectName;
	public int haveParent;
	public float delayTime;


	public static BuffConfig instance(string str)
	{
		BuffConfig instance = new BuffConfig();

		string[] strs = str.Split(new char[]{'|'});

		instance.id = DataUtil.strToInt(strs[0]);
		instance.buffTarget = DataUtil.strToInt(strs[1]);
		instance.buffEffect = DataUtil.strToIntArrs(strs[2]);
		instance.time = DataUtil.strToInt(strs[3]);
		instance.effectName = DataUtil.strToStr(strs[4]);
		instance.haveParent = DataUtil.strToInt(strs[5]);
		// delayTime goes through strToFloat, while time at index 3 goes through strToInt, so the
		// two are read with different converters.
		instance.delayTime = DataUtil.strToFloat(strs[6]);



		return instance;

	}
}


/// <summary>
/// Five int columns, read in the order the fields are declared.
/// </summary>
[System.Serializable]
[System.Reflection.ObfuscationAttribute(Exclude = true)]
public class DataColor
{
	public int id;
	public int r;
	public int g;
	public int b;
	public int a;


	public static DataColor instance(string str)
	{
		DataColor instance = new DataColor();

		string[] strs = str.Split(new char[]{'|'});

		instance.id = DataUtil.strToInt(strs[0]);
		instance.r = DataUtil.strToInt(strs[1]);
		instance.g = DataUtil.strToInt(strs[2]);
		instance.b = DataUtil.strToInt(strs[3]);
		instance.a = DataUtil.strToInt(strs[4]);



		return instance;

	}
}


/// <summary>
/// Fourteen columns, 0 to 13. Float arrays sit at indices 5 (monSpawnDelay) and 10 (modelScale);
/// every other column is a single int or float.
/// </summary>
[System.Serializable]
[System.Reflection.ObfuscationAttribute(Exclude = true)]
public class ConstantConfig
{
	public int							spinSpped;
	public float						userShootDistance;
	public float						autoShootRange;
	public float						manualShootRange;
	public float						autoScane;
	public float[]						monSpawnDelay;
	public float						moveSpeed;
	public float						moveSpeedRage;
	public float						animiMoveSpeedFactor;
	public float						animiSkillSpeed;
	public float[]						modelScale;
	public int							weaponUpStarCost;
	public float						shootModifiedAngle;
	public float						bornIdleTime;

	/// <summary>
	/// Every column except indices 0 and 11 is parsed with a float converter, and those two use
	/// strToInt.
	/// </summary>
	public static ConstantConfig instance(string str)
	{
		ConstantConfig instance = new ConstantConfig();

		string[] strs = str.Split(new char[]{'|'});

		// spinSpped keeps its spelling. As with every field here, its column is found by position,
		// so the name never has to match anything in the data.
		instance.spinSpped = DataUtil.strToInt(strs[0]);
		instance.userShootDistance = DataUtil.strToFloat(strs[1]);
		instance.autoShootRange = DataUtil.strToFloat(strs[2]);
		instance.manualShootRange = DataUtil.strToFloat(strs[3]);
		instance.autoScane = DataUtil.strToFloat(strs[4]);
		instance.monSpawnDelay = DataUtil.strToFloatArr(strs[5]);
		instance.moveSpeed = DataUtil.strToFloat(strs[6]);
		instance.moveSpeedRage = DataUtil.strToFloat(strs[7]);
		instance.animiMoveSpeedFactor = DataUtil.strToFloat(strs[8]);
		instance.animiSkillSpeed = DataUtil.strToFloat(strs[9]);
		instance.modelScale = DataUtil.strToFloatArr(strs[10]);
		instance.weaponUpStarCost = DataUtil.strToInt(strs[11]);
		instance.shootModifiedAngle = DataUtil.strToFloat(strs[12]);
		instance.bornIdleTime = DataUtil.strToFloat(strs[13]);


		return instance;

	}
}


/// <summary>
/// Nine columns. After ID they hold, in order: text, int, int array, jagged int array, text, float,
/// float array and jagged float array.
/// </summary>
[System.Serializable]
[System.Reflection.ObfuscationAttribute(Exclude = true)]
public class CommonConfig
{
	public int							ID;
	public string						desc;
	public int							p1;
	public int[]						p2;
	public int[][]						p3;
	public string						p4;
	public float						p5;
	public float[]						p6;
	public float[][]					p7;

	public static CommonConfig instance(string str)
	{
		CommonConfig instance = new CommonConfig();

		string[] strs = str.Split(new char[]{'|'});

		instance.ID = DataUtil.strToInt(strs[0]);
		instance.desc = DataUtil.strToStr(strs[1]);
		instance.p1 = DataUtil.strToInt(strs[2]);
		instance.p2 = DataUtil.strToIntArr(strs[3]);
		instance.p3 = DataUtil.strToIntArrs(strs[4]);
		instance.p4 = DataUtil.strToStr(strs[5]);
		instance.p5 = DataUtil.strToFloat(strs[6]);
		instance.p6 = DataUtil.strToFloatArr(strs[7]);
		instance.p7 = DataUtil.strToFloatArrs(strs[8]);


		return instance;

	}
}


/// <summary>
/// Two int columns: id, then type.
/// </summary>
[System.Serializable]
[System.Reflection.ObfuscationAttribute(Exclude = true)]
public class ConditionConfig
{
	public int id;
	public int type;


	public static ConditionConfig instance(string str)
	{
		ConditionConfig instance = new ConditionConfig();

		string[] strs = str.Split(new char[]{'|'});

		instance.id = DataUtil.strToInt(strs[0]);
		instance.type = DataUtil.strToInt(strs[1]);



		return instance;

	}
}


/// <summary>
/// Has no fields. instance still needs a non-null str to split, but it keeps nothing from it, so
/// every line gives an equivalent empty object.
/// </summary>
[System.Serializable]
[System.Reflection.ObfuscationAttribute(Exclude = true)]
public class data_config
{
	public static data_config instance(string str)
	{
		data_config instance = new data_config();

		string[] strs = str.Split(new char[]{'|'});



		return instance;

	}
}


/// <summary>
/// Three columns. text is last, so a '|' inside it keeps only the part before it.
/// </summary>
[System.Serializable]
[System.Reflection.ObfuscationAttribute(Exclude = true)]
public class SpeakConfig
{
	public int id;
	public int channel;
	public string text;


	public static SpeakConfig instance(string str)
	{
		SpeakConfig instance = new SpeakConfig();

		string[] strs = str.Split(new char[]{'|'});

		instance.id = DataUtil.strToInt(strs[0]);
		instance.channel = DataUtil.strToInt(strs[1]);
		instance.text = DataUtil.strToStr(strs[2]);



		return instance;

	}
}


/// <summary>
/// Eight columns: three ints (id, count, gmTYpe) and five text columns.
/// </summary>
[System.Serializable]
[System.Reflection.ObfuscationAttribute(Exclude = true)]
public class gmConfig
{
	public int id;
	public int count;
	public string desc;
	public string gmCode;
	public int gmTYpe;
	public string keyboard;
	public string operateType;
	public string suffix;


	public static gmConfig instance(string str)
	{
		gmConfig instance = new gmConfig();

		string[] strs = str.Split(new char[]{'|'});

		instance.id = DataUtil.strToInt(strs[0]);
		instance.count = DataUtil.strToInt(strs[1]);
		instance.desc = DataUtil.strToStr(strs[2]);
		instance.gmCode = DataUtil.strToStr(strs[3]);
		instance.gmTYpe = DataUtil.strToInt(strs[4]);
		instance.keyboard = DataUtil.strToStr(strs[5]);
		instance.operateType = DataUtil.strToStr(strs[6]);
		instance.suffix = DataUtil.strToStr(strs[7]);



		return instance;

	}
}


/// <summary>
/// Twelve columns. reward and cost at indices 1 and 2 are jagged int arrays; the rest are single
/// ints or text.
/// </summary>
[System.Serializable]
[System.Reflection.ObfuscationAttribute(Exclude = true)]
public class GuidConfig
{
	public int id;
	public int[][] reward;
	public int[][] cost;
	public string name;
	public int needPre;
	public int startDungeon;
	public int needDungeon;
	public int needLv;
	public int lockBtn;
	public string lockUI;
	public string starUI;
	public int starCheck;


	public static GuidConfig instance(string str)
	{
		GuidConfig instance = new GuidConfig();

		string[] strs = str.Split(new char[]{'|'});

		instance.id = DataUtil.strToInt(strs[0]);
		instance.reward = DataUtil.strToIntArrs(strs[1]);
		instance.cost = DataUtil.strToIntArrs(strs[2]);
		instance.name = DataUtil.strToStr(strs[3]);
		instance.needPre = DataUtil.strToInt(strs[4]);
		instance.startDungeon = DataUtil.strToInt(strs[5]);
		instance.needDungeon = DataUtil.strToInt(strs[6]);
		instance.needLv = DataUtil.strToInt(strs[7]);
		instance.lockBtn = DataUtil.strToInt(strs[8]);
		instance.lockUI = DataUtil.strToStr(strs[9]);
		instance.starUI = DataUtil.strToStr(strs[10]);
		instance.starCheck = DataUtil.strToInt(strs[11]);



		return instance;

	}
}


/// <summary>
/// Twenty-one columns, 0 to 20, with no id field: the first two columns fill gid and idx.
/// </summary>
[System.Serializable]
[System.Reflection.ObfuscationAttribute(Exclude = true)]
public class GuidStepConfig
{
	public int gid;
	public int idx;
	public int type;
	public int tipIdx;
	public int tipBind;
	public int group;
	public int shield;
	public string path;
	public string openUI;
	public int isMainUI;
	public int canNextStep;
	public string pName;
	public string[] pValue;
	public string[][] dialog;
	public string eventName;
	public float[][] monsters;
	public float[] range;
	public int sendFinish;
	public string forceFinishEvent;
	public float skipTime;
	public string stepSound;


	/// <summary>
	/// The only factory in this file that uses the string-array converters: strToStrArr for pValue
	/// (index 12) and strToStrArrs for dialog (index 13).
	/// </summary>
	public static GuidStepConfig instance(string str)
	{
		GuidStepConfig instance = new GuidStepConfig();

		string[] strs = str.Split(new char[]{'|'});

		instance.gid = DataUtil.strToInt(strs[0]);
		instance.idx = DataUtil.strToInt(strs[1]);
		instance.type = DataUtil.strToInt(strs[2]);
		instance.tipIdx = DataUtil.strToInt(strs[3]);
		instance.tipBind = DataUtil.strToInt(strs[4]);
		instance.group = DataUtil.strToInt(strs[5]);
		instance.shield = DataUtil.strToInt(strs[6]);
		instance.path = DataUtil.strToStr(strs[7]);
		instance.openUI = DataUtil.strToStr(strs[8]);
		instance.isMainUI = DataUtil.strToInt(strs[9]);
		instance.canNextStep = DataUtil.strToInt(strs[10]);
		instance.pName = DataUtil.strToStr(strs[11]);
		instance.pValue = DataUtil.strToStrArr(strs[12]);
		instance.dialog = DataUtil.strToStrArrs(strs[13]);
		instance.eventName = DataUtil.strToStr(strs[14]);
		// monsters is a jagged float array read from column 15, and range is a flat float array
		// read from column 16.
		instance.monsters = DataUtil.strToFloatArrs(strs[15]);
		instance.range = DataUtil.strToFloatArr(strs[16]);
		instance.sendFinish = DataUtil.strToInt(strs[17]);
		instance.forceFinishEvent = DataUtil.strToStr(strs[18]);
		instance.skipTime = DataUtil.strToFloat(strs[19]);
		instance.stepSound = DataUtil.strToStr(strs[20]);



		return instance;

	}
}


/// <summary>
/// Six columns. rank at index 4 is the only int besides id.
/// </summary>
[System.Serializable]
[System.Reflection.ObfuscationAttribute(Exclude = true)]
public class KillShowWordConfig
{
	public int id;
	public string killShowWord;
	public string effectName;
	public string sound;
	public int rank;
	public string description;


	public static KillShowWordConfig instance(string str)
	{
		KillShowWordConfig instance = new KillShowWordConfig();

		string[] strs = str.Split(new char[]{'|'});

		instance.id = DataUtil.strToInt(strs[0]);
		instance.killShowWord = DataUtil.strToStr(strs[1]);
		instance.effectName = DataUtil.strToStr(strs[2]);
		instance.sound = DataUtil.strToStr(strs[3]);
		instance.rank = DataUtil.strToInt(strs[4]);
		instance.description = DataUtil.strToStr(strs[5]);



		return instance;

	}
}


/// <summary>
/// Three columns: id, followed by two text columns that are read independently.
/// </summary>
[System.Serializable]
[System.Reflection.ObfuscationAttribute(Exclude = true)]
public class TipsDescConfig
{
	public int id;
	public string descCn;
	public string descEn;


	public static TipsDescConfig instance(string str)
	{
		TipsDescConfig instance = new TipsDescConfig();

		string[] strs = str.Split(new char[]{'|'});

		instance.id = DataUtil.strToInt(strs[0]);
		instance.descCn = DataUtil.strToStr(strs[1]);
		instance.descEn = DataUtil.strToStr(strs[2]);



		return instance;

	}
}


/// <summary>
/// Four columns. map_id at index 2 is an int array; the rest are single ints.
/// </summary>
[System.Serializable]
[System.Reflection.ObfuscationAttribute(Exclude = true)]
public class SceneConfig
{
	public int id;
	public int type;
	public int[] map_id;
	public int game_time;


	public static SceneConfig instance(string str)
	{
		SceneConfig instance = new SceneConfig();

		string[] strs = str.Split(new char[]{'|'});

		instance.id = DataUtil.strToInt(strs[0]);
		instance.type = DataUtil.strToInt(strs[1]);
		instance.map_id = DataUtil.strToIntArr(strs[2]);
		instance.game_time = DataUtil.strToInt(strs[3]);



		return instance;

	}
}


/// <summary>
/// Six columns. minPoints and maxPoints are parsed separately, and instance does not check that one
/// is below the other.
/// </summary>
[System.Serializable]
[System.Reflection.ObfuscationAttribute(Exclude = true)]
public class MilitaryRankConfig
{
	public int id;
	public string rank;
	public int minPoints;
	public int maxPoints;
	public int star;
	public int iconID;


	public static MilitaryRankConfig instance(string str)
	{
		MilitaryRankConfig instance = new MilitaryRankConfig();

		string[] strs = str.Split(new char[]{'|'});

		instance.id = DataUtil.strToInt(strs[0]);
		instance.rank = DataUtil.strToStr(strs[1]);
		instance.minPoints = DataUtil.strToInt(strs[2]);
		instance.maxPoints = DataUtil.strToInt(strs[3]);
		instance.star = DataUtil.strToInt(strs[4]);
		instance.iconID = DataUtil.strToInt(strs[5]);



		return instance;

	}
}


/// <summary>
/// Fourteen columns: id and model, then two floats at indices 2 and 3, three text columns at 4 to
/// 6, and seven ints at 7 to 13.
/// </summary>
[System.Serializable]
[System.Reflection.ObfuscationAttribute(Exclude = true)]
public class RoleConfig
{
	public int id;
	public int model;
	public float modelScale;
	public float hpBarScale;
	public string name;
	public string des;
	public string deathSound;
	public int hp;
	public int att;
	public int def;
	public int crit;
	public int critGrow;
	public int hitAdd;
	public int hitSub;


	public static RoleConfig instance(string str)
	{
		RoleConfig instance = new RoleConfig();

		string[] strs = str.Split(new char[]{'|'});

		instance.id = DataUtil.strToInt(strs[0]);
		instance.model = DataUtil.strToInt(strs[1]);
		// modelScale and hpBarScale are this row's only floats. The field named modelScale in
		// ConstantConfig holds a float array instead, so the two types do not share a shape.
		instance.modelScale = DataUtil.strToFloat(strs[2]);
		instance.hpBarScale = DataUtil.strToFloat(strs[3]);
		instance.name = DataUtil.strToStr(strs[4]);
		instance.des = DataUtil.strToStr(strs[5]);
		instance.deathSound = DataUtil.strToStr(strs[6]);
		instance.hp = DataUtil.strToInt(strs[7]);
		instance.att = DataUtil.strToInt(strs[8]);
		instance.def = DataUtil.strToInt(strs[9]);
		instance.crit = DataUtil.strToInt(strs[10]);
		instance.critGrow = DataUtil.strToInt(strs[11]);
		instance.hitAdd = DataUtil.strToInt(strs[12]);
		instance.hitSub = DataUtil.strToInt(strs[13]);



		return instance;

	}
}


/// <summary>
/// Eight columns. star, showStar and starSum are three separate ints, and no relation between them
/// is checked.
/// </summary>
[System.Serializable]
[System.Reflection.ObfuscationAttribute(Exclude = true)]
public class TechnicalRankConfig
{
	public int id;
	public string name;
	public int star;
	public int showStar;
	public int starSum;
	public string iconName;
	public string upDec;
	public string downDec;


	public static TechnicalRankConfig instance(string str)
	{
		TechnicalRankConfig instance = new TechnicalRankConfig();

		string[] strs = str.Split(new char[]{'|'});

		instance.id = DataUtil.strToInt(strs[0]);
		instance.name = DataUtil.strToStr(strs[1]);
		instance.star = DataUtil.strToInt(strs[2]);
		instance.showStar = DataUtil.strToInt(strs[3]);
		instance.starSum = DataUtil.strToInt(strs[4]);
		instance.iconName = DataUtil.strToStr(strs[5]);
		instance.upDec = DataUtil.strToStr(strs[6]);
		instance.downDec = DataUtil.strToStr(strs[7]);



		return instance;

	}
}


/// <summary>
/// Like data_config, it has no fields, so the content of the line is discarded.
/// </summary>
[System.Serializable]
[System.Reflection.ObfuscationAttribute(Exclude = true)]
public class RewardConfig
{
	public static RewardConfig instance(string str)
	{
		RewardConfig instance = new RewardConfig();

		string[] strs = str.Split(new char[]{'|'});



		return instance;

	}
}


/// <summary>
/// Thirty-one columns, 0 to 30, the widest row in this file. A line with 30 parts or fewer throws
/// at the first missing index, after earlier fields were already set on an object that is then
/// lost.
/// </summary>
[System.Serializable]
[System.Reflection.ObfuscationAttribute(Exclude = true)]
public class SkillConfig
{
	public int id;
	public int skillType;
	public string name;
	public string btnIcon;
	public string activeEff;
	public int activeDelay;
	public int unActiveDelay;
	public int btnType;
	public int skillCD;
	public string dirEff;
	public string hitEff;
	public float dirEffScaleRate;
	public int hitBack;
	public int hitBackDis;
	public int[] hitRang;
	public int shootType;
	public int[][] cannonID;
	public int aura;
	public int buffID;
	public int[][] effect;
	public int objecttype;
	public int castStayTime;
	public int skillTime;
	public string warnEff;
	public int castSkill;
	public string castEff;
	public string castSound;
	public int moveType;
	public int moveTime;
	public int useRange;
	public string desc;


	/// <summary>
	/// Text columns are at 2, 3, 4, 9, 10, 23, 25, 26 and 30, and dirEffScaleRate at 11 is the only
	/// float. Shifting any one column misreads all the columns after it.
	/// </summary>
	public static SkillConfig instance(string str)
	{
		SkillConfig instance = new SkillConfig();

		string[] strs = str.Split(new char[]{'|'});

		instance.id = DataUtil.strToInt(strs[0]);
		instance.skillType = DataUtil.strToInt(strs[1]);
		instance.name = DataUtil.strToStr(strs[2]);
		instance.btnIcon = DataUtil.strToStr(strs[3]);
		instance.activeEff = DataUtil.strToStr(strs[4]);
		instance.activeDelay = DataUtil.strToInt(strs[5]);
		instance.unActiveDelay = DataUtil.strToInt(strs[6]);
		instance.btnType = DataUtil.strToInt(strs[7]);
		instance.skillCD = DataUtil.strToInt(strs[8]);
		instance.dirEff = DataUtil.strToStr(strs[9]);
		instance.hitEff = DataUtil.strToStr(strs[10]);
		instance.dirEffScaleRate = DataUtil.strToFloat(strs[11]);
		instance.hitBack = DataUtil.strToInt(strs[12]);
		instance.hitBackDis = DataUtil.strToInt(strs[13]);
		// hitRang (index 14) is an int array, while cannonID (16) and effect (19) are jagged int
		// arrays. Each is read from a single column that contains no '|'.
		instance.hitRang = DataUtil.strToIntArr(strs[14]);
		instance.shootType = DataUtil.strToInt(strs[15]);
		instance.cannonID = DataUtil.strToIntArrs(strs[16]);
		instance.aura = DataUtil.strToInt(strs[17]);
		instance.buffID = DataUtil.strToInt(strs[18]);
		instance.effect = DataUtil.strToIntArrs(strs[19]);
		instance.objecttype = DataUtil.strToInt(strs[20]);
		instance.castStayTime = DataUtil.strToInt(strs[21]);
		instance.skillTime = DataUtil.strToInt(strs[22]);
		instance.warnEff = DataUtil.strToStr(strs[23]);
		instance.castSkill = DataUtil.strToInt(strs[24]);
		instance.castEff = DataUtil.strToStr(strs[25]);
		instance.castSound = DataUtil.strToStr(strs[26]);
		instance.moveType = DataUtil.strToInt(strs[27]);
		instance.moveTime = DataUtil.strToInt(strs[28]);
		instance.useRange = DataUtil.strToInt(strs[29]);
		// desc is the last column, so any text after a stray '|' in it is dropped rather than
		// reported.
		instance.desc = DataUtil.strToStr(strs[30]);



		return instance;

	}
}


/// <summary>
/// Nine columns. compoundCost at index 7 is the only jagged array.
/// </summary>
[System.Serializable]
[System.Reflection.ObfuscationAttribute(Exclude = true)]
public class SkinConfig
{
	public int id;
	public int type;
	public string goodsName;
	public string iconName;
	public int tankId;
	public int buffId;
	public int dollID;
	public int[][] compoundCost;
	public string des;


	public static SkinConfig instance(string str)
	{
		SkinConfig instance = new SkinConfig();

		string[] strs = str.Split(new char[]{'|'});

		instance.id = DataUtil.strToInt(strs[0]);
		instance.type = DataUtil.strToInt(strs[1]);
		instance.goodsName = DataUtil.strToStr(strs[2]);
		instance.iconName = DataUtil.strToStr(strs[3]);
		instance.tankId = DataUtil.strToInt(strs[4]);
		instance.buffId = DataUtil.strToInt(strs[5]);
		instance.dollID = DataUtil.strToInt(strs[6]);
		instance.compoundCost = DataUtil.strToIntArrs(strs[7]);
		instance.des = DataUtil.strToStr(strs[8]);



		return instance;

	}
}


/// <summary>
/// Six columns. cost, reward and condition at indices 2 to 4 are all jagged int arrays, parsed by
/// the same converter.
/// </summary>
[System.Serializable]
[System.Reflection.ObfuscationAttribute(Exclude = true)]
public class StoreConfig
{
	public int id;
	public int type;
	public int[][] cost;
	public int[][] reward;
	public int[][] condition;
	public string text;


	public static StoreConfig instance(string str)
	{
		StoreConfig instance = new StoreConfig();

		string[] strs = str.Split(new char[]{'|'});

		instance.id = DataUtil.strToInt(strs[0]);
		instance.type = DataUtil.strToInt(strs[1]);
		// The three jagged arrays are parsed independently, so their outer lengths need not match
		// one another.
		instance.cost = DataUtil.strToIntArrs(strs[2]);
		instance.reward = DataUtil.strToIntArrs(strs[3]);
		instance.condition = DataUtil.strToIntArrs(strs[4]);
		instance.text = DataUtil.strToStr(strs[5]);



		return instance;

	}
}


/// <summary>
/// Two columns: id, then a jagged int array of rewards.
/// </summary>
[System.Serializable]
[System.Reflection.ObfuscationAttribute(Exclude = true)]
public class DailySignInAwardConfig
{
	public int id;
	public int[][] reward;


	public static DailySignInAwardConfig instance(string str)
	{
		DailySignInAwardConfig instance = new DailySignInAwardConfig();

		string[] strs = str.Split(new char[]{'|'});

		instance.id = DataUtil.strToInt(strs[0]);
		instance.reward = DataUtil.strToIntArrs(strs[1]);



		return instance;

	}
}


/// <summary>
/// Three columns. dayCouont keeps its spelling; renaming it changes the name that Unity
/// serialization stores it under.
/// </summary>
[System.Serializable]
[System.Reflection.ObfuscationAttribute(Exclude = true)]
public class AccumulateSignInAwardConfig
{
	public int id;
	public int dayCouont;
	public int[][] reward;


	public static AccumulateSignInAwardConfig instance(string str)
	{
		AccumulateSignInAwardConfig instance = new AccumulateSignInAwardConfig();

		string[] strs = str.Split(new char[]{'|'});

		instance.id = DataUtil.strToInt(strs[0]);
		instance.dayCouont = DataUtil.strToInt(strs[1]);
		instance.reward = DataUtil.strToIntArrs(strs[2]);



		return instance;

	}
}
