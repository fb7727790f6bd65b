/*
 * Drives the occupy HUD: a progress bar for the current capture, a percentage for each of two
 * teams, and a countdown bar for the last minute. updateAllBar reads the controller's occupy data,
 * maps team ids to colour id 1 or 2, and feeds the results to updateOccupyBar and updateTeamBar.
 * onTick must run every frame so that capture bars hide two seconds after their last update.
 * Reaching 100% plays a sound, switches that team's label colour, shows its background and loads
 * its background effect once through ResManager, which calls loadedEffect with a tag string.
 * refreshViewData resets the whole HUD to its idle state.
 */
using UnityEngine;

public class FightUIOccupyUI
{
	public Transform mTransform;

	private GameObject _showBarObj;

	private UIProgressBar _blueOccupyBar;

	private UIProgressBar _redOccupyBar;

	/// <summary>
	/// The bar shown for colour 1; colour 2 uses _redOccupyBar.
	/// </summary>
	private UIProgressBar _occupyBar;

	private GameObject occupyBarObj;

	private UIProgressBar _timeBar;

	private GameObject timeBarObj;

	private GameObject timeBarEffectObj;

	private UILabel _occupyBarLab;

	private UISprite _hourglassIcon;

	private GameObject _blueBgObj;

	private GameObject _redBgObj;

	private UILabel _timeLabel;

	private UILabel _blueLab;

	private UILabel _redLab;

	private GameObject _timeBarEffect;

	private GameObject _blueTeamBgEffect;

	private GameObject _redTeamBgEffect;

	/// <summary>
	/// The first colour of each pair is used while a capture is below 100%, the second once the
	/// capture is complete.
	/// </summary>
	private Color _redTeamPrecentColor1 = new Color(0.8039216f, 0.05490196f, 0.19607843f);

	private Color _redTeamPrecentColor2 = new Color(0.5254902f, 0f, 0.10980392f);

	private Color _blueTeamPrecentColor1 = new Color(0.12941177f, 0.7411765f, 0.83137256f);

	private Color _blueTeamPrecentColor2 = new Color(0.043137256f, 0.30980393f, 0.5019608f);

	private string BLUETEAMBGEFFECTNAME = "effect_occupy_teambg1";

	private string REDTEAMBGEFFECTNAME = "effect_occupy_teambg2";

	private string TIMEBAREFFECT = "effect_occupy_timebar";

	/// <summary>
	/// Seconds left before each colour's capture bar hides. Each update sets it to 2, completion
	/// sets it to 0, and onTick counts it down.
	/// </summary>
	private float blueOccupyBarHideDelayTime;

	private float redOccupyBarHideDelayTime;

	public FightUIOccupyUI(Transform tf)
	{
		mTransform = tf;
		_showBarObj = mTransform.FindChild("ShowBarObj").gameObject;
		_blueOccupyBar = _showBarObj.transform.FindChild("BlueBar/Bar").GetComponent<UIProgressBar>();
		_redOccupyBar = _showBarObj.transform.FindChild("RedBar/Bar").GetComponent<UIProgressBar>();
		_occupyBar = _showBarObj.transform.FindChild("OccupyBar/Bar").GetComponent<UIProgressBar>();
		occupyBarObj = _showBarObj.transform.FindChild("OccupyBar").gameObject;
		_timeBar = _showBarObj.transform.FindChild("TimeBar/Bar").GetComponent<UIProgressBar>();
		_occupyBarLab = _showBarObj.transform.FindChild("OccupyBar/Mes").GetComponent<UILabel>();
		_hourglassIcon = _showBarObj.transform.FindChild("CommonPart/HourglassIcon").GetComponent<UISprite>();
		_blueBgObj = _showBarObj.transform.FindChild("CommonPart/BlueBg").gameObject;
		_redBgObj = _showBarObj.transform.FindChild("CommonPart/RedBg").gameObject;
		_timeLabel = _showBarObj.transform.FindChild("CommonPart/TimeLabel").GetComponent<UILabel>();
		timeBarObj = _showBarObj.transform.FindChild("TimeBar").gameObject;
		timeBarEffectObj = timeBarObj.transform.FindChild("EffectObj").gameObject;
		_redLab = _showBarObj.transform.FindChild("RedTeamPrecent").GetComponent<UILabel>();
		_blueLab = _showBarObj.transform.FindChild("BlueTeamPrecent").GetComponent<UILabel>();
	}

	public void refreshViewData()
	{
		// Resets to idle: the hourglass is shown instead of the countdown, both capture bars are
		// hidden, and both teams show 0% in their first colour with no background.
		_timeLabel.enabled = false;
		timeBarObj.SetActive(value: false);
		_hourglassIcon.enabled = true;
		occupyBarObj.SetActive(value: false);
		_redOccupyBar.gameObject.SetActive(value: false);
		_blueLab.text = "0%";
		_redLab.text = "0%";
		_blueLab.color = _blueTeamPrecentColor1;
		_redLab.color = _redTeamPrecentColor1;
		_blueBgObj.SetActive(value: false);
		_redBgObj.SetActive(value: false);
	}

	public void updateAllBar()
	{
		int colorID = TeamDungeonController.instance.calBulletTeamColorID(TeamDungeonController.instance._occupyFightData.curCapBarTeamId);
		// Progress values are percentages from 0 to 100 and are scaled to 0 to 1 here. Example: a
		// curCapBarProcess of 45 gives 0.45, and the label shows 45%.
		updateOccupyBar((float)TeamDungeonController.instance._occupyFightData.curCapBarProcess / 100f, colorID);
		// Teams 1 and 2 are fixed. A team missing from _teamToTeamCapProcess counts as 0.
		for (int i = 1; i <= 2; i++)
		{
			int b = 0;
			if (TeamDungeonController.instance._occupyFightData._teamToTeamCapProcess.ContainsKey(i))
			{
				b = TeamDungeonController.instance._occupyFightData._teamToTeamCapProcess[i];
			}
			int colorID2 = TeamDungeonController.instance.calBulletTeamColorID(i);
			updateTeamBar(colorID2, (float)b / 100f);
		}
	}

	public void updateTeamBar(int colorID, float bValue)
	{
		// Colour 1 writes the blue label; any other colour id writes the red one.
		if (colorID == 1)
		{
			// The cast truncates, so 0.999 shows as 99%.
			_blueLab.text = string.Format("{0}%", (int)(bValue * 100f));
		}
		else
		{
			_redLab.text = string.Format("{0}%", (int)(bValue * 100f));
		}
		// The minimap's occupy area is recoloured only when the team has some progress; a value of
		// 0 leaves it as it was.
		if (!(bValue == 0f))
		{
			DungeonSceneMan.instance.fightUI.miniMap.refreshOccupyRectColor(colorID);
		}
	}

	public void updateOccupyBar(float value, int colorID)
	{
		// Only colour ids 1 and 2 are handled; any other id changes nothing.
		if (colorID == 1)
		{
			if (!occupyBarObj.activeSelf)
			{
				occupyBarObj.SetActive(value: true);
			}
			// Each update restarts the two-second hide timer.
			blueOccupyBarHideDelayTime = 2f;
			_occupyBar.value = value;
			_occupyBarLab.text = string.Format("{0}%", (int)(value * 100f));
			// At 1 or more, the timer is cleared and the bar is hidden at once, the background is
			// shown, and the effect is requested only if none has been created yet.
			if (value >= 1f)
			{
				SoundController.instance.playUI("sound_zhanling");
				blueOccupyBarHideDelayTime = 0f;
				_blueLab.color = _blueTeamPrecentColor2;
				_blueBgObj.SetActive(value: true);
				occupyBarObj.SetActive(value: false);
				if (_blueTeamBgEffect == null)
				{
					ResManager.instance.load(BLUETEAMBGEFFECTNAME, loadedEffect, "blueTeam", null, null, true);
				}
			}
			else
			{
				_blueLab.color = _blueTeamPrecentColor1;
				_blueBgObj.SetActive(value: false);
			}
		}
		else if (colorID == 2)
		{
			if (!_redOccupyBar.gameObject.activeSelf)
			{
				_redOccupyBar.gameObject.SetActive(value: true);
			}
			redOccupyBarHideDelayTime = 2f;
			_redOccupyBar.value = value;
			if (value >= 1f)
			{
				SoundController.instance.playUI("sound_beizhanling");
				redOccupyBarHideDelayTime = 0f;
				_redLab.color = _redTeamPrecentColor2;
				_redBgObj.SetActive(value: true);
				_redOccupyBar.gameObject.SetActive(value: false);
				if (_redTeamBgEffect == null)
				{
					ResManager.instance.load(REDTEAMBGEFFECTNAME, loadedEffect, "redTeam", null, null, true);
				}
			}
			else
			{
				_redLab.color = _redTeamPrecentColor1;
				_redBgObj.SetActive(value: false);
			}
		}
	}

	private void loadedEffect(object res, object param)
	{
		if (res != null)
		{
			GameObject gameObject = res as GameObject;
			string text = param as string;
			// The param string passed to ResManager.load selects where the new copy is parented
			// and placed.
			if (text == "blueTeam")
			{
				_blueTeamBgEffect = Object.Instantiate(gameObject);
				_blueTeamBgEffect.transform.parent = _blueBgObj.transform;
				_blueTeamBgEffect.transform.localPosition = new Vector3(-104.75f, -1.73f, 0f);
				_blueTeamBgEffect.transform.localScale = new Vector3(0.2001f, 0.2001f, 0.2001f);
			}
			else if (text == "redTeam")
			{
				_redTeamBgEffect = Object.Instantiate(gameObject);
				_redTeamBgEffect.transform.parent = _redBgObj.transform;
				_redTeamBgEffect.transform.localPosition = new Vector3(102.03f, -1.5f, 0f);
				_redTeamBgEffect.transform.localScale = new Vector3(0.2001f, 0.2001f, 0.2001f);
			}
			else if (text == "timeBar")
			{
				_timeBarEffect = Object.Instantiate(gameObject);
				_timeBarEffect.transform.parent = timeBarEffectObj.transform;
				_timeBarEffect.transform.localPosition = Vector3.zero;
			}
			Object.DestroyImmediate(gameObject);
		}
	}

	public void onTick()
	{
		// Counts down by frame time. At zero the bar is hidden and its value reset, so the next
		// time it shows it starts empty.
		if (blueOccupyBarHideDelayTime > 0f)
		{
			blueOccupyBarHideDelayTime -= Time.deltaTime;
			if (blueOccupyBarHideDelayTime <= 0f)
			{
				blueOccupyBarHideDelayTime = 0f;
				occupyBarObj.SetActive(value: false);
				_occupyBar.value = 0f;
			}
		}
		if (redOccupyBarHideDelayTime > 0f)
		{
			redOccupyBarHideDelayTime -= Time.deltaTime;
			if (redOccupyBarHideDelayTime <= 0f)
			{
				redOccupyBarHideDelayTime = 0f;
				_redOccupyBar.gameObject.SetActive(value: false);
				_redOccupyBar.value = 0f;
			}
		}
	}

	public void refreshTimeLabel(int value)
	{
		// Below 60 seconds the countdown replaces the hourglass, and the bar shows the fraction of
		// a minute left. Example: 30 gives 0.5; 0 gives 0, so the bar is hidden again and only the
		// label remains.
		if (value < 60)
		{
			_timeLabel.text = value.ToString();
			_timeBar.value = (float)value / 60f;
			_timeLabel.enabled = true;
			_hourglassIcon.enabled = false;
			timeBarObj.SetActive(value: true);
			if (_timeBarEffect == null)
			{
				ResManager.instance.load(TIMEBAREFFECT, loadedEffect, "timeBar", null, null, true);
			}
			if (_timeBar.value == 0f)
			{
				timeBarObj.SetActive(value: false);
			}
		}
		else
		{
			// At 60 seconds or more, only the hourglass is shown.
			_timeLabel.enabled = false;
			_hourglassIcon.enabled = true;
			timeBarObj.SetActive(value: false);
		}
	}
}
