/*
 * Keeps a top-five score board for free-battle mode. resortRankItems takes score events: it stores
 * the player's new score and adds the player to topPlayers when the score beats fifth place, then
 * sets a flag. update does work only when that flag is set: it sorts descending, trims to five,
 * redraws the five rows and the local player's row, and clears the flag. WarfareRankItem binds one
 * row, with a medal sprite for the top three and a number label below that.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AutoProtoClass;

public class FightUIRankUI : UIItemBase
{

    private UIGrid _rankGrid;
    private GameObject _itemPrefab;
    private WarfareRankItem _myItem;
    private bool shouldRank = false;

    /// <summary>
    /// update indexes rows 0 to 4, so the grid must supply at least this many Item children.
    /// </summary>
    private int ITEM_COUNT = 5;

    List<WarfareRankItem> _rankItems = new List<WarfareRankItem>(15);
    List<TeamDungeonPlayerInfo> topPlayers = new List<TeamDungeonPlayerInfo>();

    public FightUIRankUI(Transform transform)
    {
        initTransform(transform);
    }

    protected override void initUI()
    {
        base.initUI();
        _rankGrid    = transform.Find("ScrollView/Grid").GetComponent<UIGrid>();
        _itemPrefab  = transform.Find("Item").gameObject;
        _itemPrefab.SetActive(false);
        _myItem = new WarfareRankItem();
        _myItem.initTransform(transform.Find("MyItem"));

        // Rows are children named in the Item (n) pattern starting at 1, and their ranks are
        // 0-based in the order found.
        Transform[] ts = TransformUtil.getChildsByPreNameFormat(_rankGrid.transform, "Item ({0})",1);
        for (int i = 0; i < ts.Length; i++)
        {
            WarfareRankItem item = new WarfareRankItem();
            item.initTransform(ts[i]);
            item.setRank(i);
            _rankItems.Add(item);
        }
    }

    /// <summary>
    /// A null event clears the list and returns; callers pass a score event
    /// otherwise.
    /// </summary>
    public void resortRankItems(EventBase eventBase)
    {
        if (eventBase == null)
        {
            topPlayers.Clear();
            return;
        }
        EventSimpleParam eventSimpleParam = eventBase as EventSimpleParam;

        var sceneMan = DungeonSceneMan.instance;
        if (!sceneMan.isBattleFreeType)
        {
            return;
        }

        // Until five players are listed, any score qualifies. Index ITEM_COUNT-1 is fifth place
        // only after update has sorted the list; between updates, new entries are appended at the
        // end.
        var minScore = topPlayers.Count < ITEM_COUNT ? int.MinValue : topPlayers[ITEM_COUNT - 1].score;
        Proto_MSG_BATTLE_SCORE score = eventSimpleParam.objParams as Proto_MSG_BATTLE_SCORE;

        TeamDungeonPlayerInfo info = TeamDungeonController.instance.getPlayerInfo(score.oid);
	    if (info == null) {
		    return;
	    }
        // The score is stored even when it does not qualify, so later sorts use current values.
        // For example, with fifth place at 120, a score of 100 returns below, but it still
        // refreshes the row if it is the local player's.
        info.score = (int)score.score;
        if (score.score <= minScore)
        {
            if (info == TeamDungeonController.instance.curMePlayerInfo)
            {
                shouldRank = true;
            }
            return;
        }

        shouldRank = true;
        // A player already listed is not added twice; their entry already holds the new score.
        if (!topPlayers.Contains(info))
        {
            topPlayers.Add(info);
        }

    }  
    public void update()
    {
        if (!shouldRank)
        {
            return;
        }
        topPlayers.Sort(comparision);
        if (topPlayers.Count > ITEM_COUNT)
        {
            // Entries beyond fifth place are dropped, so they must beat the cutoff again to
            // return.
            topPlayers.RemoveRange(ITEM_COUNT, topPlayers.Count - ITEM_COUNT);
        }
        for (int i = 0; i < ITEM_COUNT; i++)
        {
            TeamDungeonPlayerInfo info = i < topPlayers.Count ? topPlayers[i] : null;
            _rankItems[i].update(info);
        }
        updateMyItem();
        shouldRank = false;
    }

    public void updateMyItem()
    {
        // The bottom row always shows the local player's info, whether or not they are in the top
        // five.
        _myItem.pInfo = TeamDungeonController.instance.curMePlayerInfo;
        
        TeamDungeonPlayerInfo[] infos = TeamDungeonController.instance.playerInfoList;
        int rank = 0;
		for (int i = 0; i < 100; i++){
			if(infos[i] == null){
				continue;
			}
			if(infos[i].score>_myItem.score){
				rank ++;
			}
		}
		
		_myItem.update(_myItem.pInfo);
    }

    /// <summary>
    /// The negation gives descending order; for a 300 and b 200, CompareTo returns positive,
    /// negated to negative, so a comes first.
    /// </summary>
    public int comparision(TeamDungeonPlayerInfo a, TeamDungeonPlayerInfo b)
    {
        return -a.score.CompareTo(b.score);
    }

    public void clear()
    {
        topPlayers.Clear();
        for (int i = 0; i < _rankItems.Count; i++)
        {
            _rankItems[i].update(null);
        }
    }

}

public class WarfareRankItem : UIItemBase
{
    public TeamDungeonPlayerInfo pInfo;
    public int score;
   private UILabel _name;
   private UILabel _score;
   private UILabel _rankLabel;
   private UISprite _sprite;

    public int _rank;

    public WarfareRankItem()
    {
    }

    protected override void initUI()
    {
        base.initUI();
        gameObject  = transform.gameObject;
        _name       = transform.Find("name").GetComponent<UILabel>();
        _score      = transform.Find("Score").GetComponent<UILabel>();
        _rankLabel  = transform.Find("Rank").GetComponent<UILabel>();
        _sprite     = transform.Find("Icon").GetComponent<UISprite>();
    }

    public void clean()
    {
        _sprite.enabled = false;
        if (_rankLabel)
        {
            _rankLabel.enabled = false;
        }
        _name.text = string.Empty;
        _score.text = string.Empty;
    }

    public void destory()
    {
        _name = null;
        _score = null;
        _rankLabel = null;
        _sprite = null;
        gameObject = null;
    } 

    /// <summary>
    /// Rank is 0-based. Ranks 0 to 2 show the sprites pic_paiming1 to pic_paiming3 and hide the
    /// label, and rank 3 and up shows the label, where rank 3 displays 4.
    /// </summary>
    public void setRank(int rank)
    {
        this._rank = rank;
        _sprite.enabled = _rank < 3;
        if (_rankLabel)
        {
            _rankLabel.enabled = _rank >= 3;
        }
        if (_rankLabel)
        {
            _rankLabel.text = (_rank + 1).ToString();
        }
        _sprite.spriteName = string.Format("pic_paiming{0}", _rank + 1);
    }

    public void update(TeamDungeonPlayerInfo pInfo)
    {
        this.pInfo = pInfo;
        // -1 marks an empty row, and the row is hidden.
        this.score = pInfo == null ? -1 : pInfo.score;
        this.SetActive(pInfo != null);

        if (pInfo == null)
        {
            return;
        }

        _name.text = pInfo.uName;
        // Scores of 1000 or more are shown in thousands to one decimal place; for example 2340
        // becomes 2.3K and 999 stays 999.
        _score.text = pInfo.score >= 1000 ? string.Format("{0:N1}K", pInfo.score/1000f) : pInfo.score.ToString();

    }
    
}
