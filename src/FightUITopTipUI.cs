/*
 * Shows the countdown to the start of a fight and the effects around an occupy zone. An
 * update_occupytypeaddPanel event gives the end time in milliseconds. A one-second tick compares
 * it with the client fight play time and shows the seconds left as a label above 5, or as sprite
 * images at 5 and below. A fighting_load_effect event loads a light wall and three arrow effects
 * at the zone center. Once the time passes, countdownEnd hides the countdown, stops the wall,
 * shows the arrows, opens the area and schedules clear, which destroys the effects 4 seconds
 * later.
 */
using System;
using UnityEngine;

public class FightUITopTipUI: UIItemBase {
    
    private UILabel _gameTimeTip;
    private UISprite _gameTimeTip5;
    private GameObject _gameTimeTipParent;
    private GameObject _gameTimeTipHandler;
	private GameObject _gameScoreTipHandler;
    private GameObject _lightWallEffectObj;
    private ParticleSystem _lightWallEffect;
    private GameObject[] _arrowsEffectObj;
    /// <summary>
    /// Fight play time, in seconds, at which the countdown ends.
    /// </summary>
    private float _endTime;
    
    protected override void initUI()
    {
        base.initUI();
        _gameTimeTip = this.transform.Find("gameTimeTip/timeMessageBG/time").GetComponent<UILabel>();
        _gameTimeTipParent = this.transform.Find("gameTimeTip/timeMessageBG/").gameObject;
        _gameTimeTipHandler = this.transform.Find("gameTimeTip").gameObject;
        _gameTimeTip5 = this.transform.Find("gameTimeTip/timeMessage/").GetComponent<UISprite>();
        _gameScoreTipHandler = this.transform.Find("teamScore").gameObject;
        // Three arrow slots, filled when the arrow effect finishes loading.
        _arrowsEffectObj = new GameObject[3];
    }
	
	public void updateByModle()
	{
		// The message2 child shows only in 5v5 team mode.
		_gameScoreTipHandler.transform.Find("message2").gameObject.SetActive(DungeonSceneMan.instance.isTeam5V5Type);
		_gameScoreTipHandler.transform.Find("message3").gameObject.SetActive(false);
	}
    
    protected override void initEvent()
    {
        base.initEvent();
        MvcEventDispatcher.instance.addEventListener("fighting_load_effect", loadEffect);
        MvcEventDispatcher.instance.addEventListener("update_occupytypeaddPanel", updatePanel);
    }

    private void updatePanel(EventBase param)
    {
        SetActive(true);
        // Converts milliseconds to seconds; for example, 15000 becomes 15.
        float value = Convert.ToSingle((param as EventSimpleParam).objParams)/1000f;
        update(value);
    }

    public void update(float countDownTime)
    {
        _endTime = countDownTime;
        // If the end time has already passed, the countdown is skipped and the fight starts at
        // once.
        if (!checkTime())
        {
            TimerUtil.instance.registRepeatFunc(timeCountdownUpdate, 1f);
            _gameTimeTipHandler.SetActive(true);
			_gameScoreTipHandler.SetActive(true);
        }else
        {
            TimerUtil.instance.unregistRepeatFunc(timeCountdownUpdate);
            countdownEnd();
        }
    }

    private void loadEffect(EventBase eb)
    {
        // Both callbacks receive the event as info and read the OccupyShapeObj from its objParams.
        ResManager.instance.load("effect_fuhuodian_jiantou", loadedArrowsEffect, eb);
        ResManager.instance.load("effect_fuhuodian_guangqiang", loadedLightWallEffect, eb);
    }

    private void countdownEnd()
    {
        _gameTimeTipHandler.SetActive(false);
        _gameTimeTipParent.SetActive(false);
        _gameTimeTip5.gameObject.SetActive(false);

        if (_lightWallEffect != null)
        {
            _lightWallEffect.Stop();
        }
        if (_arrowsEffectObj != null)
        {
            for (int i = 0; i < _arrowsEffectObj.Length; i++)
            {
                if (_arrowsEffectObj[i] != null)
                {
                    _arrowsEffectObj[i].SetActive(true);
                }
            }
        }
        ToolTipManager.instance.showNormalMes("战斗开始！");

        _gameScoreTipHandler.SetActive(true);

        TeamDungeonController.instance.playOpenArea();

        //清除缓存数据
        TimerUtil.instance.registRepeatFunc(clear, 4f, 1);
    }

    private bool checkTime()
    {
        // True only once the play time is strictly past the end time.
        return TeamDungeonController.instance.curClientFightPlayTime > _endTime;
    }

    private void timeCountdownUpdate()
    {
        if (!checkTime())
        {
            // The seconds left are truncated. Example: end 15 and play time 9.4 give 5, which
            // switches to the sprite pic_daojishi5 and replays its scale tween.
            int val = (int)(_endTime - TeamDungeonController.instance.curClientFightPlayTime);
            _gameTimeTipParent.SetActive(val > 5);
            _gameTimeTip5.gameObject.SetActive(val <= 5);
            if (val > 5)
            {
                _gameTimeTip.text = val + string.Empty;
            } else
            {
                _gameTimeTip5.spriteName = "pic_daojishi" + val;
                _gameTimeTip5.GetComponent<TweenScale>().resetToPlay();
            }
        }
        else
        {
            TimerUtil.instance.unregistRepeatFunc(timeCountdownUpdate);
            countdownEnd();
        }
    }

    private void loadedLightWallEffect(object res, object info)
    {
	  if (res != null && res is GameObject)
	  {
		   _lightWallEffectObj = UnityEngine.Object.Instantiate<GameObject>(res as GameObject, Vector3.zero, Quaternion.identity);
		  if (_lightWallEffectObj != null)
		  {
		      OccupyShapeObj oso = ((info as EventSimpleParam).objParams as OccupyShapeObj);
		      // The zone rect's 2D center maps to world x and z, 0.1 above the ground.
		      _lightWallEffectObj.transform.position = new Vector3(oso.rect.center.x, 0.1f, oso.rect.center.y);
		_lightWallEffect = _lightWallEffectObj.GetComponentInChildren<ParticleSystem>();
		_lightWallEffect.Play();
		  }
	  }
    }

    private void loadedArrowsEffect(object res, object info)
    {
        if (res != null && res is GameObject)
        {
            OccupyShapeObj oso = ((info as EventSimpleParam).objParams as OccupyShapeObj);
            for (int i = 0; i < _arrowsEffectObj.Length; i++)
            {
                _arrowsEffectObj[i] = UnityEngine.Object.Instantiate<GameObject>(res as GameObject, Vector3.zero, Quaternion.identity);
                _arrowsEffectObj[i].transform.position = new Vector3(oso.rect.center.x, 0.1f, oso.rect.center.y);
                // Each arrow faces (j + i) times 45 degrees: colorid 2 gives 225, 270 and 315, and
                // any other colorid gives 45, 90 and 135.
                int j = oso.colorid == 2 ? 5 : 1;
                _arrowsEffectObj[i].transform.localEulerAngles = new Vector3(0, (j + i) * 45, 0);
                // The arrows stay hidden until countdownEnd shows them.
                _arrowsEffectObj[i].SetActive(false);
            }
        }
    }

    private void clear()
    {
        TimerUtil.instance.unregistRepeatFunc(timeCountdownUpdate);
        // Unregistering itself makes clear run only once after countdownEnd schedules it.
        TimerUtil.instance.unregistRepeatFunc(clear);
        if(_lightWallEffectObj != null)
        {
            UnityEngine.Object.Destroy(_lightWallEffectObj);
        }
        if(_arrowsEffectObj != null)
        {
            for (int i = 0; i < _arrowsEffectObj.Length; i++)
            {
                if (_arrowsEffectObj[i] != null)
                {
                    GameObject obj = _arrowsEffectObj[i];
                    // The slot is emptied before the destroy, so later passes over the array skip
                    // it.
                    _arrowsEffectObj[i] = null;
                    UnityEngine.Object.Destroy(obj);
                }
            }
        }
    }

    public void resetUI()
    {
    }
}
