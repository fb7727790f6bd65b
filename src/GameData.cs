/*----------------------------------------------
	类型：GameData
	描述：游戏中数据的管理中心
	备注：
	文件：GameData.cs
-----------------------------------------------*/

using UnityEngine;
using System;
using System.Reflection;

public class GameData
{
	static GameData _instance;
	/// <summary>
	/// The instance is created on the first read of itn, and later reads return the same instance.
	/// </summary>
	public static GameData itn { get { if(_instance == null){_instance = new GameData();} return _instance;} private set { _instance = value; } }

	ConfigData _configData;
	public ConfigData cfg { get { return _configData; }private set{_configData = value;} }

	SvrData _svrData = new SvrData();
	public SvrData svrData { get {return _svrData;} set{_svrData = value;} }


	Landebex _myPlayer = new Landebex();
	public Landebex mp { get { return _myPlayer; } }


	private long _serverTimeOffset;

	public uint uid;
	public int curPing;
	public int curPing2;

	public static bool debugui = false;


	public bool showOther = true;

	public GameData()
	{
		init ();
	}

	void init() 
	{
		_configData = new ConfigData ();
	}

	/// <summary>
	/// Starts a fresh player record for a new login and carries over only tWebConfigStr, shareInfo,
	/// sdk_yuyintoken and sdkUserInfo. Every other field returns to its default.
	/// </summary>
	public void reLogin(){
		Landebex cleanMp = new Landebex ();
		cleanMp.tWebConfigStr = _myPlayer.tWebConfigStr;
		cleanMp.shareInfo = _myPlayer.shareInfo;
		cleanMp.sdk_yuyintoken = _myPlayer.sdk_yuyintoken;
		cleanMp.sdkUserInfo = _myPlayer.sdkUserInfo;
		_myPlayer = cleanMp;
	}

	public void setServerTime(uint time)
	{
		DateTime d1 = DateTime.Now;
		DateTime d2 = DateUtil.ConvertIntDateTime (time);
		
		// Stores server time minus local time in ticks. A server 10 seconds ahead gives
		// 100,000,000, since there are 10,000,000 ticks per second.
		_serverTimeOffset = d2.Ticks - d1.Ticks;
	}
	
	public DateTime serverTime
	{
		get{ 
			// Applies the stored offset to the current local clock. The offset is zero until
			// setServerTime runs.
			return DateTime.Now.AddTicks(_serverTimeOffset);
		}
	}

	public bool isMeUid(int uid)
	{
		// Compares against the player's id, not the uid field.
		return _myPlayer.id == uid;
	}

}

//server config
[System.Reflection.Obfuscation(Exclude = true)]
public class SvrData{

	public int sID = 0;
	public string sName = string.Empty;
	public string sIP = string.Empty;
	public string port = string.Empty;
	public int state = 0;
	
	public string apkversion;
}
