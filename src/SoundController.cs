/*
 * Plays game audio through four AudioSources on one object, two for background music and two for
 * UI, plus pooled positional sources for 3D sounds. Awake registers a single instance and loads
 * saved volumes from PlayerPrefs; the volume setters clamp to 0..1 and push volumes to the
 * sources, while quiet mutes them. Named clips come from ResManager and play at once if cached,
 * otherwise after an async load whose callback receives the source and flags in an object array.
 * 3D sounds are throttled per name and dropped when too far away; each pooled source is recycled
 * through DelayDo after its clip ends.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/**
 * 游戏音效控制
 * 此东西要放在一个独立的gameobject 不能是resoucemanager 因为有友盟的音效
 * 
 * 创建新的AudioSource0  音效文件夹(可以改变音量设置等 主音量也可以) 
 * name 管理使用  关键
 * */
public class SoundController : MonoBehaviour 
{
    /// <summary>
    /// Shared parent for every pooled 3D sound object, created on first use.
    /// </summary>
    private static Transform __poolParnet;
    //单例
    public static SoundController instance = null;
	
	public AudioSource _bgSource;
	AudioSource _bgSource2;
	AudioSource _uiSource;
    AudioSource _uiSource2;
	private float _bgVolum;
	
	private bool _isQuit = false;


    /// <summary>
    /// 3D sources use linear rolloff from minDis to MaxDis; MaxDis is also the camera distance
    /// beyond which 3D sounds are dropped.
    /// </summary>
    public float minDis = 8;
    public float MaxDis = 25;

    //玩家角色播放音效最大距离
    public float ActorMaxDis = 35;

    /// <summary>
    /// Scales sounds that are not flagged normal volume, and the second UI source; with UI volume 1
    /// and master 1, _uiSource2 gets 0.6.
    /// </summary>
    public float otherVolumScale = 0.6f;
	/**
	 * 音效中UI的音量
	 * */
	private float _UIvolum;
	/**
	 *语音记录 音量 
	 * */
	private float _recordVolum;
	/**
	 * 声音播放控制 
	 * */
	public float allVolumScale
	{
        get { return _allVolumScale; }
        // Clamps to 0..1, snaps values under 0.001 to 0 and reapplies source volumes; unlike the
        // other volume setters it is not saved to PlayerPrefs.
        set 
		{
            _allVolumScale = value;

            if (_allVolumScale >= 1)
            {
                _allVolumScale = 1;
            }

            if (_allVolumScale < 0.001f)
            {
                _allVolumScale = 0;
            }

            MyLog.LogWarning("sound allVoluamScale " + _allVolumScale);

            this.updateVolumEnble();
		}
	}

    private float _allVolumScale = 1;

    private bool _recordState = true;

	/**
	 * 音乐播放上层游戏看到的控制 
	 * */
	public float bgVolum{
		get{
			return _bgVolum;
		}
		set{
			//设置音乐背景
			_bgVolum = value;
	
			if (_bgVolum >= 1) {
				_bgVolum = 1;
			}

            if (_bgVolum < 0.001f)
            {
                _bgVolum = 0;
            }

            // Saved under "sound_bg" so Awake restores it on the next launch.
            PlayerPrefs.SetFloat("sound_bg", _bgVolum);

			this.updateVolumEnble();			
		}
	} 
	
	public float UIvolum
	{
		get{
			
			return _UIvolum;		
		}
		set{
			_UIvolum = value;
			
			if (_UIvolum >= 1) 
            {
				_UIvolum = 1;
			}
            if (_UIvolum < 0.001f)
            {
                _UIvolum = 0;
            }
			
			PlayerPrefs.SetFloat ("sound_ui", _UIvolum);
			
			this.updateVolumEnble();
		}
	}

    public bool recordSate
    {
        get { return _recordState; }
        set
        {
            _recordState = value;
        }
    }

	/**
	 * 录音认为提示音音量 
	 * */
	public float recordVolum
	{
		get
		{
            // Reads as 0 while quiet or while recording is switched off; the stored value is kept
            // for when both clear.
            if (_isQuit)
            {
                return 0;
            }
            //录音被取消了
            if (!_recordState)
            {
                return 0;
            }

			return _recordVolum;			
		}
		set
		{
			// This setter saves the value but changes no AudioSource.
			_recordVolum = value;
			
			if (_recordVolum >= 1)
			{
				_recordVolum = 1;
			}
            if (_recordVolum < 0.001f)
            {
                _recordVolum = 0;
            }
			
			PlayerPrefs.SetFloat ("sound_rd", _recordVolum);
		}
	}

	/**
	 * 是否播放
	 * */
    private bool _isPlaying = true;

    public bool isPlaying 
	{
        get {
	        return _isPlaying;
        }
    }
	
	private GameObject _DefaultObj;


	void Awake()
	{
        // A second SoundController logs an error and does not register, so the first one stays the
        // instance.
        if (instance != null)
        {
            MyLog.LogError("soundcontrol is instance");
            return;
        }

		instance = this;
        _audioPool = new PoolObjSimpleGobj<CacheAudio>();

        _mTransform = transform;
		
		_DefaultObj = gameObject;
		
		// Keeps a listener on this object until SetCamera moves it to a camera.
		if(_DefaultObj.GetComponent<AudioListener>() == null)
        {
			_DefaultObj.AddComponent<AudioListener>();
		}
		
		AudioSource[] sss = GetComponents<AudioSource>();

		// Expects four AudioSources in this order: background, UI, second background, second UI;
		// fewer than four would break the indexing below.
		MyLog.Asset(sss.Length == 4,"AudioSource Length is not enough");

		    _bgSource = sss[0];
            // A spatialBlend of 0 makes the main background and UI sources play as 2D wherever
            // they are.
            _bgSource.spatialBlend = 0;
		    _uiSource = sss[1];
            _uiSource.spatialBlend = 0;

            _bgSource2 = sss[2];
            _uiSource2 = sss[3];
		
		// Going through the setters clamps, re-saves and applies each value; record volume is read
		// straight into the field, so it is not re-saved.
		bgVolum = PlayerPrefs.GetFloat ("sound_bg", 1);
		UIvolum = PlayerPrefs.GetFloat ("sound_ui", 1);
        _recordVolum = PlayerPrefs.GetFloat ("sound_rd", 1);

		this.updateVolumEnble();
	}

    void LateUpdate()
    {
        // Moves this object onto the camera after other updates each frame, so the default
        // listener and 2D sources follow the view.
        if (mCameraTF != null)
        {
            _mTransform.position = this.mCameraTF.position;
        }
    }

	/**
	 * 播放背景音乐
	 * */
	public void playBG(string resName,bool loop = true)
	{
		// With background volume 0 the request is skipped outright, so raising the volume later
		// does not start the skipped track.
		if (_bgVolum <=  0)
        {
			return;
		}

        playSoundBySource(_bgSource,resName, loop,false);
	}

    public void playBG2(string resName, bool loop = true)
    {
        if (_bgVolum <= 0)
        {
            return;
        }

        playSoundBySource(_bgSource2, resName, loop,false);
    }

    void playSoundBySource(AudioSource src, string resName, bool loop,bool playOneShot)
    {
        // Empty names are ignored. A clip already held by ResManager plays immediately; otherwise
        // it plays when loading finishes.
        if (string.IsNullOrEmpty(resName))
        {
            return;
        }

        AudioClip ac = ResManager.instance.getRes(resName) as AudioClip;
        if (ac != null)
        {
            playSoundNow(ac,src, loop,playOneShot);
        }
        else
        {
            // The source, loop and one-shot flags travel as a three-element object array that
            // loadedAudio unpacks in the same order.
            ResManager.instance.load(resName, loadedAudio, new object[] { src, loop ,playOneShot}, null, null, true);
        }
    }

    private void loadedAudio(object res,object info)
    {
        // Null results and results that are not AudioClips are dropped without playing.
        if (res == null)
        {
            return;
        }
        AudioClip ac = res as AudioClip;
        if (ac == null)
        {
            return;
        }

        object[] objs = info as object[];

        AudioSource src = objs[0] as AudioSource;
        bool loop = (bool)objs[1];
        bool playOneShot = (bool)objs[2];

        playSoundNow(ac,src,loop,playOneShot);
    }

    void playSoundNow(AudioClip clip, AudioSource src, bool loop ,bool playOneShot)
    {
        // Re-enables a disabled source and its object before playing.
        if(!src.isActiveAndEnabled)
        {
            src.enabled = true;
            src.gameObject.SetActive(true);
        }
        // A one-shot plays over whatever the source is playing; otherwise the source's clip is
        // replaced and restarted.
        if (playOneShot)
        {
            src.PlayOneShot(clip); 
        }
        else
        {
            src.clip = clip;
            src.loop = loop;
            src.Play();
        }
    }
	
	/**
	 * 播放UI音效
	 * */
    Dictionary<string, float> _uiSoundLastPlayTime = new Dictionary<string, float>();
	public void playUI(string resName)
	{
		// Each UI sound name plays at most once per 0.2 s: requests at 1.00 s and 1.15 s play only
		// the first, and one at 1.25 s plays again. New names start at 0, so they play once game
		// time passes 0.2 s.
		if (_UIvolum <= 0f){
			return;
		}


        //保护UI音效等下触发多次
        if (!_uiSoundLastPlayTime.ContainsKey(resName))
        {
            _uiSoundLastPlayTime.Add(resName, 0);
        }

        float last = _uiSoundLastPlayTime[resName];

        if (Time.time - last > 0.2f)
        {
            _uiSoundLastPlayTime[resName] = Time.time;
        }
        else
        {
            return;
        }

        playSoundBySource(_uiSource, resName, false,true);
	}
  
    /// <summary>
    /// No throttle here; plays on the second UI source, whose volume includes otherVolumScale.
    /// </summary>
    public void playUI2(string resName)
    {
        if (_UIvolum <= 0f)
        {
            return;
        }

        playSoundBySource(_uiSource2, resName, false, true);
    }
	
	public void playUI(AudioClip clip)
	{
		// Plays the clip directly, with no UI-volume check or throttle, and does nothing while the
		// UI source is inactive.
		if(clip != null && _uiSource.isActiveAndEnabled)
		{
			_uiSource.PlayOneShot(clip);
		}
	}
	
	/**
	 * 停止UI play
	 * */
	public bool stopUIPlay()
	{
		_uiSource.Stop();
		return true;
	}
	
	/**
	 * 停止背景播放
	 * */
	public bool stopBGPlay()
	{
		_bgSource.Stop();
        return true;
	}

    public bool stopBGPlay2()
    {
        if (_bgSource2 != null)
        {
            _bgSource2.Stop();
        }
        return true;
    }

	
	public void quiet(bool isQuiet)
	{
		// Muting zeroes the background sources and the first UI source; unmuting rebuilds all
		// volumes from the stored values.
		_isQuit = isQuiet;
		
		if (!isQuiet)
		{
			updateVolumEnble();
		}
		else
		{
			_bgSource.volume = 0;
            _bgSource2.volume = 0;
			_uiSource.volume = 0;
		}
	}
	
    /// <summary>
    /// 更新音量
    /// </summary>
	private void updateVolumEnble()
    {
        // Each source volume is its category volume times the master scale; for example,
        // background 0.5 with master 0.8 gives 0.4.
        _bgSource.volume = _bgVolum * _allVolumScale;
        _bgSource2.volume = _bgVolum * _allVolumScale;
        _uiSource.volume = _UIvolum * _allVolumScale;
        _uiSource2.volume = _UIvolum * _allVolumScale * otherVolumScale;
        
	}

    private Dictionary<string, float> _3dSoundLastPlayTime = new Dictionary<string, float>();


    GameObject sourcePre;
    Transform sourceParent;

    Camera m_camera;

    private GameCameraAction _cameraAction;
	
    /// <summary>
    /// Checks run in this order: quiet, zero volume, empty name, the 0.2 s per-name throttle, then
    /// distance. The throttle time is recorded before the distance check, so an out-of-range sound
    /// still holds off that name for 0.2 s.
    /// </summary>
    public void play3D(string resName, Vector3 pos, float volum, bool noramlVolum)
    {
        if (_isQuit)
        {
            return;
        }

        if (volum <= 0f)
        {
            return;
        }

        if (string.IsNullOrEmpty(resName))
        {
            return;
        }

        if (!_3dSoundLastPlayTime.ContainsKey(resName))
        {
            _3dSoundLastPlayTime.Add(resName, 0);
        }

        float last = _3dSoundLastPlayTime[resName];

        if (Time.time - last > 0.2f)
        {
            _3dSoundLastPlayTime[resName] = Time.time;
        }
        else
        {
            return;
        }

        if (!check3DPos(pos))
        {
            return;
        }

        if (!noramlVolum)
        {
            volum *= otherVolumScale;
        }

        play3DSoundBySource(resName, pos, volum);

    }

    public bool check3DPos(Vector3 pos)
    {
        // A sound fails when it is farther than MaxDis from the camera or farther than ActorMaxDis
        // from the camera action's actor; a missing camera or actor skips that test. With MaxDis
        // 25, a sound 30 units from the camera is dropped.
        if (mCameraTF != null)
        {
            //如果和摄像机的距离 大于MaxDis则直接不播放
            if (Vector3.Distance(pos, mCameraTF.position) > MaxDis)
            {
                return false;
            }
        }

        if (_cameraAction != null && _cameraAction.actor != null)
        {
            if (Vector3.Distance(pos, _cameraAction.actor.position) > ActorMaxDis)
            {
                return false;
            }
        }

        return true;

    }

    public void play3DSoundBySource(string resName, Vector3 pos, float volum)
    {
           
        // The pooled object is placed and given a 1 s recycle before any check, so it still
        // returns to the pool when the early returns below fire; playback later moves the deadline
        // to the clip's length.
        createSoundPre();
        CacheAudio soundgo = _audioPool.getGameObj(sourcePre, null);

        soundgo.mTransform.parent = getPoolParent();
        soundgo.mTransform.position = pos;
        soundgo.recycleDelay(1f);

        AudioSource source = soundgo.audioSource;
        if (source == null)
        {
            return;
        }
        if (ResManager.instance.getResConfig(resName) == null)
        {
            return;
        }
        AudioClip ac = ResManager.instance.getRes(resName) as AudioClip;
        if (ac != null)
        {
            play3DSoundNow(ac, soundgo, volum);
        }
        else
        {
            //make prefab run finish before res loaded
            ResManager.instance.load(resName, loaded3DAudio, new object[] { soundgo }, null, null, true);
        }
    }

    void createSoundPre()
    {
        // Builds, once, the template object with an AudioSource and a DelayDo that is passed to
        // the pool.
        if (sourcePre == null)
        {
            sourcePre = new GameObject("AudioSource3d");
            sourcePre.AddComponent<AudioSource>();
            sourcePre.AddComponent<DelayDo>();
            sourceParent = sourcePre.transform;
        }
    }
    static Transform getPoolParent()
    {
        if (__poolParnet == null)
        {
            GameObject go = new GameObject("poolParent_sound");
            __poolParnet = go.transform;
        }

        return __poolParnet;
    }

    /// <summary>
    /// The clip-based variant checks quiet and distance but has no per-name throttle, and plays as
    /// 2D when spatialBlend is 0.
    /// </summary>
    public void play3DSoundBySource(AudioClip clip,  Vector3 pos, float volum,int spatialBlend = 1,bool normalVolum = true)
    {
        

        if (_isQuit)
        {
            return;
        }

        if (clip == null)
        {
            return;
        }

        if (!check3DPos(pos))
        {
            return;
        }

        if (!normalVolum)
        {
            volum *= otherVolumScale;
        }

        createSoundPre();
        CacheAudio soundgo = _audioPool.getGameObj(sourcePre, null);

        soundgo.mTransform.parent = getPoolParent();
        soundgo.mTransform.position = pos;
        soundgo.recycleDelay(1f);

        AudioSource source = soundgo.audioSource;
        if (source == null)
        {
            return;
        }

        play3DSoundNow(clip, soundgo, volum, spatialBlend);

        
    }

    void loaded3DAudio(object res, object info)
    {
        object[] objs = info as object[];

        CacheAudio source = objs[0] as CacheAudio;

        // A failed load returns the pooled object after 0.1 s.
        if (res == null)
        {
            source.recycleDelay(0.1f);
            return;
        }

        AudioClip ac = res as AudioClip;
        if (ac == null)
        {
            return;
        }

        // Clips loaded this way play at a fixed 0.5 before the master scale, because the callback
        // data carries only the pooled object.
        play3DSoundNow(ac, source, 0.5f);
    }

    /// <summary>
    /// Pooled wrapper for one 3D sound object; recycleDelay only moves the recycle deadline, so the
    /// latest call wins.
    /// </summary>
    public class CacheAudio : PoolGameObject
    {
        public AudioSource audioSource;
        public DelayDo delayDo;

        public override void initTF(Transform tf)
        {
            base.initTF(tf);
            this.audioSource = mGameObject.GetComponent<AudioSource>();
            this.delayDo = mGameObject.GetComponent<DelayDo>();
            // Links the object's DelayDo callback to recycleSelf, which hands the wrapper back to
            // the controller's pool.
            this.delayDo.callback = recycleSelf;
        }

        public void recycleDelay(float delay)
        {
            this.delayDo.doEndTime = Time.time + delay;
        }

        void recycleSelf(object info)
        {
            SoundController.instance._audioPool.recycleGameObj(this);
        }
    }

    /// <summary>
    /// 3d声音不需要指定声音片源 微排
    /// </summary>
    /// <param name="clip"></param>
    /// <param name="source"></param>
    void play3DSoundNow(AudioClip clip, CacheAudio source, float volum,int spatialBlend = 1)
    {
        // Sets linear rolloff between minDis and MaxDis, no looping and volume times the master
        // scale, then keeps the object until the clip ends plus 0.2 s; a 1.5 s clip is recycled
        // 1.7 s later.
        if (!source.audioSource.isActiveAndEnabled)
        {
            source.audioSource.enabled = true;
            source.audioSource.gameObject.SetActive(true);
        }

        source.audioSource.rolloffMode = AudioRolloffMode.Linear;
        source.audioSource.minDistance = minDis;
        source.audioSource.maxDistance = MaxDis;
        source.audioSource.clip = clip;
        source.audioSource.loop = false;
        source.audioSource.volume = volum * _allVolumScale;
        source.audioSource.spatialBlend = spatialBlend;
        source.audioSource.Play();

        source.recycleDelay(clip.length + 0.2f);
    }

    Transform mCameraTF;
    /// <summary>
    /// camera
    /// </summary>
    /// <param name="camera"></param>
    public void SetCamera(Camera camera)
    {
        // Moves the single AudioListener. It is destroyed on the old camera, or on the default
        // object when no camera was set; the new camera gets one, and a null camera puts it back
        // on this object. Passing the same camera again changes nothing.
        if (m_camera != camera)
        {
            if (m_camera != null)
            {
                ClearCameraAudio(m_camera);
            }
            else
            {
                AudioListener listener = _DefaultObj.GetComponent<AudioListener>();
                if (listener != null)
                {
                    UnityEngine.Object.Destroy(listener);
                }
            }

            m_camera = camera;
            if (camera == null)
            {
                if (_DefaultObj == null)
                {
                    //application closed, _defaultObj destryoed
                    return;
                }

                if (_DefaultObj.GetComponent<AudioListener>() == null)
                {
                    _DefaultObj.AddComponent<AudioListener>();
                }
            }
            else
            {
                mCameraTF = camera.transform;

                if (m_camera.gameObject.GetComponent<AudioListener>() == null)
                {
                    m_camera.gameObject.AddComponent<AudioListener>();
                }
            }
        }
    }

    private void ClearCameraAudio(Camera camera)
    {
        if (camera != null)
        {
            AudioListener listener = camera.GetComponent<AudioListener>();
            if (listener != null)
            {
                UnityEngine.Object.Destroy(listener);
            }
        }
    }

    PoolObjSimpleGobj<CacheAudio> _audioPool;
    Transform _mTransform;
}
