/*
 * Shows a rank change with a star progress bar. updateByModle passes a TechnicalRankData to a
 * nested panel, which computes the bar's start and end fractions from rank configs. The panel
 * plays a tip tween, then the bar tween, and on a rank change it swaps the rank icon and shows an
 * up or down banner. The static data field acts as a gate: the window updates only while it is
 * non-null, and closeWin sets it back to null, so it must be set before each opening.
 */
using UnityEngine;

public class MilitaryRankUpShow : WindowBase
{
    /// <summary>
    /// Gate checked by updateByModle; the star values shown come from initData, not from this
    /// field.
    /// </summary>
    public static TechnicalRankData data;
    UIButton _closeBtn;
    /// <summary>
    /// 加星条
    /// </summary>
    FightResultAddStarPanel _addstar;
    TechnicalRankData _data;
    int _curRankID;
    public override void initComponent()
    {
        base.initComponent();
        _closeBtn = this.transform.Find("addStar/closeBtn").GetComponent<UIButton>();    
        // The panel is built by hand and bound to the addStar child rather than fetched as a
        // component.
        _addstar = new FightResultAddStarPanel();
        _addstar.initTransform(transform.Find("addStar"));

        EventDelegate.Add(_closeBtn.onClick, closeWin);
    }
    public override void updateByModle(object initData = null)
    {
        base.updateByModle(initData);
        if (data == null)
        {
            return;
        }
        if (initData is TechnicalRankData)
        {
            _data = initData as TechnicalRankData;
            _addstar.updateStar(_data);
        }
    }
    protected override void closeWin()
    {
        base.closeWin();
        // Drops the panel's data and resets the static gate so the next opening needs fresh data.
        _addstar.clear();
        data = null;
    }
    public class FightResultAddStarPanel : UIItemBase
    {
        UIProgressBar _bar;
        Transform _duanParent;
        UILabel _barMessage;
        TweenProgressBar _tweenBar;
        TechnicalRankData _data;
        UILabel _showMessage;
        TweenScale _starTipTween;
        UILabel _progressTip;
        TweenScale _topTween;
        UILabel _topTipUp;
        UILabel _topTipDown;
        UISprite _topTipBgDown;
        UISprite _topTipBgUp;
        TweenScale _TechnicalRankTween;
        /// <summary>
        /// Configs for the new and previous rank; each range is the next rank id's star threshold
        /// minus this rank's, or 1 when no next config exists.
        /// </summary>
        TechnicalRankConfig newConfig;
        TechnicalRankConfig oldConfig;
        int newRankLevelRange;
        int oldRankLevelRange;
        float delayTime = 1.0f;

        protected override void initUI()
        {
            base.initUI();
            _bar = this.transform.Find("bar").GetComponent<UIProgressBar>();
            _duanParent = this.transform.Find("technicalRank");
            _barMessage = this.transform.Find("bar/message").GetComponent<UILabel>();
            _tweenBar = _bar.GetComponent<TweenProgressBar>();
            _topTween = transform.Find("bg/top").GetComponent<TweenScale>();
            _topTipUp = transform.Find("bg/top/topTipUp").GetComponent<UILabel>();
            _topTipDown = transform.Find("bg/top/topTipDown").GetComponent<UILabel>();
            _topTipBgDown = transform.Find("bg/top/topTipBgDown").GetComponent<UISprite>();
            _topTipBgUp = transform.Find("bg/top/topTipBgUp").GetComponent<UISprite>();
            _TechnicalRankTween = _duanParent.GetComponent<TweenScale>();
            _topTipUp.gameObject.SetActive(false);
            _topTipDown.gameObject.SetActive(false);
            _topTween.gameObject.SetActive(false);
            // The bar tween is added when missing and kept disabled until startMoveBar plays it.
            if (_tweenBar == null)
            {
                _tweenBar = _bar.gameObject.AddComponent<TweenProgressBar>();
            }
            _tweenBar.enabled = false;
            _showMessage = transform.Find("bg/message").GetComponent<UILabel>();
            _starTipTween = transform.Find("bg/addStarTip").GetComponent<TweenScale>();
            _progressTip = _starTipTween.transform.FindChild("count").GetComponent<UILabel>();
        }
        public void updateStar(TechnicalRankData data)
        {
            _data = data;

            // newConfig is read below without a null check, so curRankID must have a config.
            newConfig = GameData.itn.cfg.getTechnicalRankConfigByid(_data.curRankID);
            oldConfig = GameData.itn.cfg.getTechnicalRankConfigByid(_data.lastRandkID);
            // Example: rank 5 starting at 10 stars and rank 6 at 15 give a range of 5; with no
            // rank 6 config the range is 1.
            newRankLevelRange = GameData.itn.cfg.getTechnicalRankConfigByid(data.curRankID + 1) != null ? GameData.itn.cfg.getTechnicalRankConfigByid(data.curRankID + 1).star - newConfig.star : 1 ;
            oldRankLevelRange = oldConfig != null && GameData.itn.cfg.getTechnicalRankConfigByid(data.lastRandkID+ 1) != null ? GameData.itn.cfg.getTechnicalRankConfigByid(data.lastRandkID + 1).star - oldConfig.star : 1 ;
            // Shows the previous rank's icon first; onBarMoveFinish switches it to the current
            // rank.
            IconMananger.instance.updateTechnicalRank(_duanParent, _data.lastRandkID);

            // With no previous config the bar is shown full as 1/1 and no tip, bar or banner
            // animation is set up.
            if(oldConfig == null)
            {
                _bar.value = 1;
                _barMessage.text = "1/1";
            }
            else {

                // Example: lastStar 12, oldConfig.star 10 and range 5 give 0.4; curStar 14,
                // newConfig.star 10 and range 5 give star 0.8.
                float oldStar = ((float)(data.lastStar - oldConfig.star)) / oldRankLevelRange;
                float star = ((float)(data.curStar - newConfig.star)) / newRankLevelRange;

                _tweenBar.progressBar.value = oldStar;
                _tweenBar.duration = delayTime;
                // The sign of the rank change picks the target: a rise fills to 1, a drop aims at
                // star - 1 (0.8 gives -0.2), the same rank moves to star.
                int dt = data.curRankID - data.lastRandkID;

                if (dt > 0)
                {
                    _tweenBar.from = oldStar;
                    _tweenBar.to = 1;
                }
                else if (dt < 0)
                {
                    _tweenBar.from = oldStar;
                    _tweenBar.to = star - 1;
                }
                else
                {
                    _tweenBar.from = oldStar;
                    _tweenBar.to = star;
                }
                // Stars inside the current rank over its range, for example 4/5 with the numbers
                // above.
                _barMessage.text = string.Format("{0}/{1}", _data.curStar - newConfig.star, newRankLevelRange);
                // Equal star counts set neither message and leave the tip object as it was.
                if (data.curStar > data.lastStar)
                {
                    _showMessage.text = newConfig.upDec;
                    _starTipTween.gameObject.SetActive(true);
                    _progressTip.text = "+1";
                }
                if (data.curStar < data.lastStar)
                {
                    _showMessage.text = newConfig.downDec;
                    _starTipTween.gameObject.SetActive(true);
                    _progressTip.text = "-1";
                }
                // The tip tween's finish starts the bar tween, so the bar moves only after the tip
                // animation.
                _starTipTween.AddOnFinished(startMoveBar);
                _starTipTween.resetToPlay();
                // A rise shows the up text and background and hides the down pair; a drop does the
                // reverse; both keep the top tween hidden until onBarMoveFinish.
                if (dt > 0)
                {
                    _topTween.gameObject.SetActive(false);
                    _topTipUp.gameObject.SetActive(true);
                    _topTipBgUp.gameObject.SetActive(true);
                    _topTipDown.gameObject.SetActive(false);
                    _topTipBgDown.gameObject.SetActive(false);
                }
                else if (dt < 0)
                {
                    _topTween.gameObject.SetActive(false);
                    _topTipUp.gameObject.SetActive(false);
                    _topTipBgUp.gameObject.SetActive(false);
                    _topTipDown.gameObject.SetActive(true);
                    _topTipBgDown.gameObject.SetActive(true);
                }
                else
                {
                    _topTween.gameObject.SetActive(false);
                }
            }

		}

        void startMoveBar()
        {
            // Clears earlier finish handlers so only onBarMoveFinish follows this play.
            _tweenBar.onFinished.Clear();
            _tweenBar.onFinished.Add(new EventDelegate(onBarMoveFinish));
            _tweenBar.resetToPlay();
        }
        void onBarMoveFinish()
        {

            // With no rank change nothing more happens; the bar stays at its end value.
            if (_data.lastRandkID != _data.curRankID)
            {

                // Sprite names are compared before and after the update so the icon pulse plays
                // only when the rank change gives a different icon.
                var icon = (_duanParent.Find("icon")).GetComponent<UISprite>();
                string oldSpriteName = icon.spriteName;
                IconMananger.instance.updateTechnicalRank(_duanParent,_data.curRankID);
                string newSpirteName = icon.spriteName;
                if (oldSpriteName != newSpirteName)
                {
                    icon.GetComponent<TweenScale>().resetToPlay();
                }
                // On a rise the bar restarts empty for the new rank, for example 0/5.
                if (_data.curRankID > _data.lastRandkID)
                {
                    _tweenBar.progressBar.value = 0;
                    var selfConfig = GameData.itn.cfg.getMilitaryRankConfigById(_data.curRankID - 1).star;
                    _barMessage.text = string.Format("0/{0}", newRankLevelRange);
                }
                _topTween.gameObject.SetActive(true);
                _topTween.resetToPlay();
                // startMoveBar is removed before reversing the tip so the reverse play does not
                // start the bar again.
                _starTipTween.onFinished.Clear();
                _starTipTween.PlayReverse();
            }
        }
        /// <summary>
        /// Dispatches fight_result_duanwei_up with the data after a rise and unregisters itself
        /// from TimerUtil.
        /// </summary>
        void addStarFinish()
        {
            if (_data.curRankID > _data.lastRandkID)
            {
                MvcEventDispatcher.instance.dispatch(new EventSimpleParam("fight_result_duanwei_up", _data));
            }
            TimerUtil.instance.unregistRepeatFunc(addStarFinish);
        }
        public void clear()
        {
            _data = null;
        }
    }

    /// <summary>
    /// Previous and current rank ids and star totals; totals are measured against each rank
    /// config's star threshold.
    /// </summary>
    public class TechnicalRankData
    {
        public int lastRandkID;
        public int curRankID;
        public int lastStar;
        public int curStar;
    }
}
