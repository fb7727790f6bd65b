/*
 * Holds ranking lists of several kinds, the entry types they contain, a type field, and an open
 * and end time. The hero, gun, union and charge lists are created empty on first read, while
 * rankData is created in the constructor.
 */
using System;
using System.Collections.Generic;

public class RankData
{
    public int type;
    private List<RankConfig> _rankData;
    public List<RankConfig> rankData
    {
        get { return _rankData; }
        // Unlike the other lists, setting this one to null leaves it null for later readers.
        set { _rankData = value; }
    }
    private List<HeroRankData> _heroRankData;
    public List<HeroRankData> heroRankData
    {
        get
        {
            if (_heroRankData == null)
            {
                _heroRankData = new List<HeroRankData>();
            }
            return _heroRankData;
        }
        // Assigning null is allowed; the next read replaces it with a new empty list. The gun,
        // union and charge lists below follow the same rule.
        set { _heroRankData = value; }
    }
    private List<GunRankData> _gunRankData;
    public List<GunRankData> gunRankData
    {
        get
        {
            if (_gunRankData == null)
            {
                _gunRankData = new List<GunRankData>();
            }
            return _gunRankData;
        }
        set { _gunRankData = value; }
    }
    private List<UnionRankData> _unionRankData;
    public List<UnionRankData> unionRankData
    {
        get
        {
            if (_unionRankData == null)
            {
                _unionRankData = new List<UnionRankData>();
            }
            return _unionRankData;
        }
        set { _unionRankData = value; }
    }

    private List<ChargeRankData> _chargeRankData;
    public List<ChargeRankData> chargeRankData
    {
        get
        {
            if (_chargeRankData == null)
            {
                _chargeRankData = new List<ChargeRankData>();
            }
            return _chargeRankData;
        }
        set { _chargeRankData = value; }
    }

    public DateTime openTime { get; set; }
    public DateTime endTime { get; set; }

    public RankData()
    {
        if (_rankData == null)
        {
            _rankData = new List<RankConfig>();
        }
        // Both times start at DateTime.MinValue rather than a real date, so comparing them with
        // the current time treats them as long past.
        openTime = DateTime.MinValue;
        endTime = DateTime.MinValue;
    }

}

public class HeroRankData
{
    public HeroRankData() { }
    public int Heroid { get; set; }
    public int starLv { get; set; }
    public int fightValue { get; set; }
    public int Rank { get; set; }
    public string OwnName { get; set; }
    public int Lv { get; set; }
    public int step { get; set; }
}

public class GunRankData
{
    public GunRankData() { }
    public int uid { get; set; }
    public string uName { get; set; }
    public int gunId { get; set; }
    public int gunBid { get; set; }
    public int gunSlv { get; set; }
    public int power { get; set; }
    public int rank { get; set; }
}

public class UnionRankData
{
    public UnionRankData() { }
    public int unionId { get; set; }
    public string unionName { get; set; }
    public int unionLv { get; set; }
    public int unionRes { get; set; }
    public int rank { get; set; }
    public int humanNum { get; set; }
}

public class ChargeRankData
{
    public ChargeRankData() { }
    public int uid { get; set; }
    public string name { get; set; }
    public int time { get; set; }
    public int rank { get; set; }
}

/// <summary>
/// One ranking entry. technicalRankID and pictureID are plain fields beside the auto-properties and
/// default to 0.
/// </summary>
public class RankConfig
{
    public int technicalRankID;
    public int pictureID;

    public RankConfig() { }

    public int Uid { get; set; }
    public int Roleid { get; set; }
    public int rValue { get; set; }
    public int Rank { get; set; }
    public string Face { get; set; }
    public string GameName { get; set; }
    public string Name { get; set; }
    public int Lv { get; set; }
    public int Power { get; set; }
    public string desc { get; set; }
    public int sex { get; set; }
}
