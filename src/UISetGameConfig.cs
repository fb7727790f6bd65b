//Create By MakeCSScript.lua IN 2014-06-30 11:41:33
using UnityEngine;

//du wan yin ping shezhi
public class UISetGameConfig : WindowBase
{

    /// <summary>
    /// Each frame-rate choice node carries both a trigger, used for clicks, and a toggle, used to
    /// show the current choice.
    /// </summary>
    protected UIEventTrigger _channeltrigger0;
    protected UIEventTrigger _channeltrigger1;
    protected UIEventTrigger _channeltrigger2;
    protected UIToggle _channeltoggle0;
    protected UIToggle _channeltoggle1;
    protected UIToggle _channeltoggle2;


    /// <summary>
    /// Off and on toggles for background music; updatemusicBar sets the one that matches the
    /// current volume.
    /// </summary>
    protected UIToggle _blackMusicclo;
    protected UIToggle _blackMusicopen;
    private UIEventTrigger _bbarTri;//black bar  trigger

    /// <summary>
    /// The volume slider and the collider on its bot child. The collider carries the drag trigger,
    /// so disabling it blocks dragging.
    /// </summary>
    protected UISlider _Bcontrolbar;
    protected Collider _blackbot;


    protected UIToggle _GameMusicclo;
    protected UIToggle _GameMusicopen;
    private UIEventTrigger _gbarTri;
    protected UISlider _Gcontrolbar;
    protected Collider _gamebot;

    /// <summary>
    /// Clicks on these toggle rows mute or restore their channel.
    /// </summary>
    public UIEventTrigger _blackMusicbtn;
    public UIEventTrigger _GameMusicbtn;

    private float _lastbgVolum;
    /// <summary>
    /// The volume to restore when background music is unmuted, persisted under lastbgsound with a
    /// default of 1. The getter rereads PlayerPrefs on every call and only mirrors the result into
    /// the field.
    /// </summary>
    public float LastbgVolum
    {
        get
        {
            return _lastbgVolum = PlayerPrefs.GetFloat("lastbgsound", 1);
        }
        set
        {
            _lastbgVolum = value;
            PlayerPrefs.SetFloat("lastbgsound", value);
        }
    }

    private float _lastUIvolum;
    /// <summary>
    /// Same as LastbgVolum, for UI sound under lastuisound.
    /// </summary>
    public float LastUIVolum
    {
        get
        {
            return _lastUIvolum = PlayerPrefs.GetFloat("lastuisound", 1);
        }
        set
        {
            _lastUIvolum = value;
            PlayerPrefs.SetFloat("lastuisound", value);
        }
    }

    public override void initComponent()
    {
        base.initComponent();
        _channeltrigger0 = _transform.Find("framesSet/channeltoggle0").GetComponent<UIEventTrigger>();
        _channeltrigger1 = _transform.Find("framesSet/channeltoggle1").GetComponent<UIEventTrigger>();
        _channeltrigger2 = _transform.Find("framesSet/channeltoggle2").GetComponent<UIEventTrigger>();
        _channeltoggle0 = _transform.Find("framesSet/channeltoggle0").GetComponent<UIToggle>();
        _channeltoggle1 = _transform.Find("framesSet/channeltoggle1").GetComponent<UIToggle>();
        _channeltoggle2 = _transform.Find("framesSet/channeltoggle2").GetComponent<UIToggle>();

        _blackMusicclo = _transform.Find("musicSet/blackMusic/Toggle/clo").GetComponent<UIToggle>();
        _blackMusicopen = _transform.Find("musicSet/blackMusic/Toggle/open").GetComponent<UIToggle>();
        _blackMusicbtn = _transform.Find("musicSet/blackMusic/Toggle").GetComponent<UIEventTrigger>();
        _Bcontrolbar = _transform.Find("musicSet/blackMusic/Bar").GetComponent<UISlider>();
        _blackbot = _transform.Find("musicSet/blackMusic/Bar/bot").GetComponent<Collider>();
        // The drag trigger is taken from the bot collider's own object.
        _bbarTri = _blackbot.GetComponent<UIEventTrigger>();

        _GameMusicclo = _transform.Find("musicSet/GameMusic/Toggle/clo").GetComponent<UIToggle>();
        _GameMusicopen = _transform.Find("musicSet/GameMusic/Toggle/open").GetComponent<UIToggle>();
        _GameMusicbtn = _transform.Find("musicSet/GameMusic/Toggle").GetComponent<UIEventTrigger>();
        _Gcontrolbar = _transform.Find("musicSet/GameMusic/Bar").GetComponent<UISlider>();
        _gamebot = _transform.Find("musicSet/GameMusic/Bar/bot").GetComponent<Collider>();
        _gbarTri = _gamebot.GetComponent<UIEventTrigger>();
    }

    public override void initEvent()
    {
        base.initEvent();
        EventDelegate.Add(_channeltrigger0.onClick, btnClickHandler);
        EventDelegate.Add(_channeltrigger1.onClick, btnClickHandler);
        EventDelegate.Add(_channeltrigger2.onClick, btnClickHandler);
        EventDelegate.Add(_blackMusicbtn.onClick, btnClickHandler);
        EventDelegate.Add(_GameMusicbtn.onClick, btnClickHandler);

        EventDelegate.Add(_bbarTri.onDrag, bBarValueChange);
        EventDelegate.Add(_gbarTri.onDrag, gBarValueChange);
    }

    /// <summary>
    /// Keeps dragged values above zero, so dragging to 0 stores 0.01. Zero would read as muted in
    /// updatemusicBar and would be saved as the restore volume, so a later unmute would stay
    /// silent.
    /// </summary>
    public void bBarValueChange()
    {
        if (_Bcontrolbar.value <= 0)
            _Bcontrolbar.value = 0.01f;
        SoundController.instance.bgVolum = _Bcontrolbar.value;
        LastbgVolum = _Bcontrolbar.value;
    }

    /// <summary>
    /// Same clamp and save, for UI sound.
    /// </summary>
    public void gBarValueChange()
    {
        if (_Gcontrolbar.value <= 0)
            _Gcontrolbar.value = 0.01f;
        SoundController.instance.UIvolum = _Gcontrolbar.value;
        LastUIVolum = _Gcontrolbar.value;
    }

    public override void updateByModle(object obj = null)
    {
        base.updateByModle(obj);
        // Maps the current cap to a toggle. 30 or less, including Unity's default of -1, picks the
        // first; 60 or more picks the third; anything between, such as 45, picks the second.
        int value = Application.targetFrameRate;
        if (value <= 30)
        {
            _channeltoggle0.value = true;
        }
        else if (value >= 60)
        {
            _channeltoggle2.value = true;
        }
        else
        {
            _channeltoggle1.value = true;
        }

        updatemusicBar();
    }

    /// <summary>
    /// Virtual, so a subclass can handle extra triggers; the three frame choices set 30, 45 or 60.
    /// </summary>
    protected virtual void btnClickHandler()
    {
        if (UIEventTrigger.current == _channeltrigger0)
        {
            SetFrames(30);
        }
        else if (UIEventTrigger.current == _channeltrigger1)
        {
            SetFrames(45);
        }
        else if (UIEventTrigger.current == _channeltrigger2)
        {
            SetFrames(60);
        }
        else if(UIEventTrigger.current==_blackMusicbtn)
        {

            setBgvolum();
        }
        else if(UIEventTrigger.current==_GameMusicbtn)
        {
            setGmvolum();
        }
    }

    private void setBgvolum()
    {
        // A click mutes when the volume is above zero; otherwise it restores the last saved slider
        // value, which is 1 if none was saved.
        SoundController.instance.bgVolum = SoundController.instance.bgVolum > 0 ? 0 : LastbgVolum;
        updatemusicBar();
    }

    private void setGmvolum()
    {
        SoundController.instance.UIvolum = SoundController.instance.UIvolum > 0 ? 0 : LastUIVolum;
        updatemusicBar();
    }

    /// <summary>
    /// Syncs the sliders and on/off toggles with the live volumes, then dims and locks the bar of
    /// each muted channel. ui_gscan tracks the background volume and is applied to the background
    /// bar; ui_bscan tracks the UI volume and is applied to the game bar.
    /// </summary>
    private void updatemusicBar()
    {
        _Bcontrolbar.value = SoundController.instance.bgVolum;
        _Gcontrolbar.value = SoundController.instance.UIvolum;
        bool ui_bscan = true;
        bool ui_gscan = true;
        if (SoundController.instance.bgVolum > 0)
        {
            _blackMusicopen.value = true;
        }
        else
        {
            _blackMusicclo.value = true;
            ui_gscan = false;
        }


        if (SoundController.instance.UIvolum > 0)
        {
            _GameMusicopen.value = true;
        }
        else
        {
            _GameMusicclo.value = true;
            ui_bscan = false;
        }

        SetBar(_Gcontrolbar, _gamebot, ui_bscan);
        SetBar(_Bcontrolbar, _blackbot, ui_gscan);

    }

    
    /// <summary>
    /// Half alpha and a disabled collider mark the bar as unusable until its channel is unmuted.
    /// </summary>
    private void SetBar(UISlider sd, Collider dot, bool iscan)
    {
        sd.alpha = iscan ? 1 : 0.5f;
        dot.enabled = iscan;

    }

    /// <summary>
    /// Applies the cap at once and stores it under the targetFrameRate key.
    /// </summary>
    private void SetFrames(int value)
    {
        Application.targetFrameRate = value;
        PlayerPrefs.SetInt("targetFrameRate", value);
    }


   

 


}
