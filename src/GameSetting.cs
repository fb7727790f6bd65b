using UnityEngine;

public class GameSetting : MonoBehaviour
{
	
	private static GameSetting _instance;
	public bool debugProto = true;
	public int[] debugProtos = new int[]{  };
	public bool debugProtoTime = true;

	public int[] unDebugProto = new int[]{  };
	public float maxWaitProto = 15;

	public bool enableDebug = true;

	public bool loadResFromBundle;
	public bool loadFromDataPath;
	public bool mobileLogin;
	public bool loadDelay;
	public bool skipAllGuid;
	

	/// <summary>
	/// 测试摇杆
	/// </summary>
	public bool useJoystick = true;
	
	/// <summary>
	/// 加载延迟时间
	/// </summary>
	public float loadDelayTime = 0.5f;
	/// <summary>
	/// 显示FPS信息
	/// </summary>
	public bool showFps = true;
	
	/// <summary>
	/// 伤害文字
	/// </summary>
	public bool effect_hurtFloat = true;
	

	/// <summary>
	/// 伤害闪白
	/// </summary>
	public bool effect_hurtShader = true;
	/// <summary>
	/// 连击数提示
	/// </summary>
	public bool effect_comboNum = true;
	/// <summary>
	/// 血量变化
	/// </summary>
	public bool effect_hp_bar = true;
	/// <summary>
	/// 光照
	/// </summary>
	public bool effect_bulletcast = true;
	/// <summary>
	/// 环境色
	/// </summary>
	public bool effect_bulletLight = true;
	/// <summary>
	/// 子弹打中效果
	/// </summary>
	public bool effect_bulletHitEffect = true;
	/// <summary>
	/// 受伤效果
	/// </summary>
	public bool effect_hurtEffect = true;
	/// <summary>
	/// BUFF浮字
	/// </summary>
	public bool effect_bufferFloat = true;

	public bool effect_bufferEffect = true;
	/// <summary>
	/// 技能释放
	/// </summary>
	public bool effect_skillHit = true;
	

	public bool htc = true;

	public GameSetting ()
	{
	}
	
	public static GameSetting instance{
		get {
			return _instance;
		}
	}
	
	
	public void Awake(){
		
		// The last GameSetting to wake replaces any earlier instance, and instance stays null
		// before any Awake runs.
		_instance = this;
		
		// Saved preferences override the inspector values, so debugProto and showFps are true only
		// when the stored string is exactly "1"; a missing key reads as "0" and turns them off.
		string hStr = PlayerPrefs.GetString("debugproto", "0");
		debugProto = (hStr == "1");
		string showFps = PlayerPrefs.GetString("showfps", "0");
		this.showFps = (showFps == "1");
		
		MyLog.levelFiltArr[0] = false;
		// The saved mobilelogin value is read only when the inspector flag is already set, so a
		// saved preference can turn it off but never on; a missing key keeps it on.
		if(mobileLogin){
			int hIntComputerLogin = PlayerPrefs.GetInt("mobilelogin", 1);
			mobileLogin = hIntComputerLogin != 0;
		}
		
		// Copied once at wake, so later changes to enableDebug do not reach MyLog.
		MyLog.enableDebug = enableDebug;
	}
	
}
