/*
 * Derives combat stats from a RoleConfig, falling back to role config 1 when none is set, and
 * combines them into a fight power figure with fixed weights. Profile fields and counters are
 * plain storage. Setting score also refreshes rankLV from the military rank config, and
 * ImprintStage is capped at 5. clone copies a chosen subset of fields into a new object and shares
 * reference fields with the source.
 */
using System;
using UnityEngine;
using System.Text;
/// <summary>
/// Role data used for the local player and for cached other players. Levels are kept encoded with
/// Landebex's per-run keys.
/// </summary>
public class Richer
{
    public int bullet;
    public DateTime dataSvrFreshTime = DateUtil.zeroTime;
    /// <summary>
    /// Initialised through trueToSave, so lv and basePlayerLv read as 1 on a new object.
    /// </summary>
    private int _lv = Landebex.trueToSave(1);
    private int _basePlayerLv = Landebex.trueToSave(1);
    private RoleConfig _roleConfig;

    public RoleConfig roleConfig
    {
        get
        {
            // Loaded lazily from role config 1 the first time it is read while unset.
            if (_roleConfig == null)
            {
                _roleConfig = roleConfig = GameData.itn.cfg.getRole(1);
            }
            return _roleConfig;
        }
        set
        {
            _roleConfig = value;
        }
    }
    public int rid;

    private string _personalitySignature;
    public RoleEquip[] equips;
    public int otherFightPowFromSvr;
    public string fullName;
    private string _region;

    public string faceUrl = string.Empty;
    private int _sex;
    public string rName;
    private string _userName;
    private string _remarkName;
    private int _coin;
    private int _like;
    private int _liked;
    private int _follow;
    private int _fans;
    private int _rankLV;
    private int _technicalRank;
    private int _technicalRankStar;
    private int _changeNameCard;
    private int _curTankSkin = 6;
    private int _pictureID;
    private int _score;
    public int face;
    public int weaponSpAttAdd;
    public int weaponSpDefAdd;
    public int weaponSpCritalAdd;
    public int arenaScore;
    public int arenaWinRate;
    public Richer()
    {
        // Creates six equip slots and three weapon slots, all empty until filled.
        equips = new RoleEquip[6];
        weapons = new RoleEquip[3];
    }
    public int lv
    {
        // The level is kept encoded. Reads decode it and writes encode it, so the raw field does
        // not hold the plain level.
        get { return Landebex.saveToTrue(_lv); }
        set { _lv = Landebex.trueToSave(value); }
    }

    public int basePlayerLv
    {
        get { return Landebex.saveToTrue(_basePlayerLv); }
        set { _basePlayerLv = Landebex.trueToSave(value); }
    }

    public string personalitySignature
    {
        get { return _personalitySignature; }
        set { _personalitySignature = value; }
    }

    public string region
    {
        get { return _region; }
        set { _region = value; }
    }

    public int sex
    {
        get { return _sex; }
        set { _sex = value; }
    }


    public string userName
    {
        get { return _userName; }
        set { _userName = value; }
    }

    public string remarkName
    {
        get { return _remarkName; }
        set { _remarkName = value; }
    }

    public int coin
    {
        get { return _coin; }
        set { _coin = value; }
    }

    public int like
    {
        get { return _like; }
        set { _like = value; }
    }

    public int liked
    {
        get { return _liked; }
        set { _liked = value; }
    }

    public int follow
    {
        get { return _follow; }
        set { _follow = value; }
    }

    public int fans
    {
        get { return _fans; }
        set { _fans = value; }
    }

    public int rankLV
    {
        get { return _rankLV; }
        set { _rankLV = value; }
    }

    public int technicalRank
    {
        get { return _technicalRank; }
        set { _technicalRank = value; }
    }

    public int technicalRankStar
    {
        get { return _technicalRankStar; }
        set { _technicalRankStar = value; }
    }

    public int changeNameCard
    {
        get { return _changeNameCard; }
        set { _changeNameCard = value; }
    }

    public int curTankSkin
    {
        get
        {
            return _curTankSkin;
        }
        set
        {
            _curTankSkin = value;
        }
    }

    public int pictureID
    {
        get { return _pictureID; }
        set { _pictureID = value; }
    }

    public int score
    {
        get { return _score; }
        set
        {
            _score = value;
            // Assumes a rank config exists for every score. Because rankLV is overwritten each
            // time score is set, a direct write to rankLV lasts only until the next score change.
            MilitaryRankConfig rankConfig = GameData.itn.cfg.getMilitaryRankConfigByScore(_score);
            _rankLV = rankConfig.id;
        }
    }

    public string faceName
    {
        get { return GameData.itn.cfg.getSkinName(face.ToString()); }
    }

    private int _imprintStage;
    public int lastFightPow;

    public int ImprintStage
    {
        get { return _imprintStage; }
        set
        {
            _imprintStage = value;
            // Only the upper bound is clamped: 7 becomes 5, while negative values are kept.
            if(_imprintStage > 5)
            {
                _imprintStage = 5;
            }
        }
    }

    public int fightPow
    {
        get
        {
            if (roleConfig == null)
            {
                roleConfig = GameData.itn.cfg.getRole(1);
            }
            float att2 = att;
            float hp2 = hp;
            float def2 = def;
            float crit2 = crit;
            float critRate2 = critRate;
            float critHit2 = critHit;
            float fac2 = critHitFactor;

            float hitAdd2 = hitAdd;
            float hitSub2 = hitSub;

            float basePow = att2 * (fac2 - 1) * critRate2;
            // A weighted sum rounded up. For example, att 101, hp 1000, def 50, crit 20, critHit
            // 0, hitAdd 10 and hitSub 10 give 60.6 + 50 + 85 + 14 + 0 + 7 + 7 = 223.6, so the
            // result is 224.
            float powerNor = att2 * 0.6f + hp2 * 0.05f + def2 * 1.7f + crit2 * 0.7f
                                + critHit2 * 1.15f + hitAdd2 * 0.7f + hitSub2 * 0.7f;

            int retData = Mathf.CeilToInt(powerNor);

            return retData;
        }
    }

    /// <summary>
    /// Uses the same weights as fightPow but takes the stats as arguments instead of reading a
    /// config, so both give the same result for equal inputs.
    /// </summary>
    public static int calFightPow(float att, float hp, float def, float crit, float critHit, float hitAdd, float hitSub)
    {
        float powerNor = att * 0.6f + hp * 0.05f + def * 1.7f + crit * 0.7f + critHit * 1.15f + hitAdd * 0.7f + hitSub * 0.7f;
        return Mathf.CeilToInt(powerNor);
    }

    public int att
    {
        get
        {
            // The config value is rounded to the nearest int, and Mathf.RoundToInt rounds halves
            // to even. The def, hp and crit getters below work the same way.
            float r = roleConfig.att;
            int addtion = 0;
            r += addtion;
            return Mathf.RoundToInt(r);
        }
    }

    public int def
    {
        get
        {
            float r = roleConfig.def;
            int addtion = 0;
            r += addtion;
            return Mathf.RoundToInt(r);
        }
    }

    public int hp
    {
        get
        {
            float r = roleConfig.hp;
            int addtion = 0;
            r += addtion;
            return Mathf.RoundToInt(r);
        }
    }

    public int crit
    {
        get
        {
            float r = roleConfig.crit;
            int addtion = 0;
            r += addtion;
            return Mathf.RoundToInt(r);
        }
    }

    public int critHit
    {
        get
        {
            int r = 0;
            return Mathf.RoundToInt(r);
        }
    }

    public int hitAdd
    {
        get
        {
            int r = roleConfig.hitAdd;
            return Mathf.RoundToInt(r);
        }
    }

    public int hitSub
    {
        get
        {
            int r = roleConfig.hitSub;
            return Mathf.RoundToInt(r);
        }
    }

    private int _energyValue = 100;
    public int energyValue
    {
        get { return _energyValue; }
    }

    public float critRate
    {
        get
        {
            float crit2 = crit;
            float calCrit = calCritRate(crit2);
            return calCrit;
        }
    }

    public static float calCritRate(float tCrit)
    {
        // Gives diminishing returns. Crit 500 gives 500 / 3010 ≈ 0.166, crit 0 gives 0, and the
        // rate approaches 1 / 1.02 ≈ 0.98 as crit grows.
        return tCrit / (2500 + 1.02f * tCrit);
    }

    public float critHitFactor
    {
        get
        {
            float crit2 = critHit;
            // The stat is in units of 1/10000, so 1500 gives 0.15. The hitAdd and hitSub factors
            // below use the same scale.
            float r = crit2 / 10000;
            return r;
        }
    }

    public float hitAddFactor
    {
        get
        {
            float crit2 = hitAdd;
            float r = crit2 / 10000;
            return r;
        }
    }

    public float hitSubFactor
    {
        get
        {
            float crit2 = hitSub;
            float r = crit2 / 10000;
            return r;
        }
    }

    public int gun2Lv { get; set; }

    public RoleEquip[] weapons;  //装备的武器
    private bool _isPvPAI;
    public bool PvPAI
    {
        get
        {
            return _isPvPAI;
        }
        set
        {
            _isPvPAI = value;
        }
    }

    public string roleInfoMes()
    {
        StringBuilder sb = new StringBuilder();
        // This debug summary evaluates fightPow and each stat getter, so it loads roleConfig if it
        // is unset.
        sb.Append("id:").Append(rid).Append("fight:").Append(fightPow).Append(" svrfight:").Append(otherFightPowFromSvr).Append(" hp:").Append(hp)
            .Append("att:").Append(att).Append("def:").Append(def).Append("crit:").Append(crit)
            .Append("critHit:").Append(critHit).Append("hitAdd:").Append(hitAdd).Append("hitsub:").Append(hitSub);
        return sb.ToString();

    }

    public static Richer clone(Richer source)
    {
        // Only the listed fields are copied. The source and the copy share equips and roleConfig,
        // weapons gets fresh empty slots, and basePlayerLv takes source.lv. lv and basePlayerLv
        // pass through the setters, so they are re-encoded with the current keys.
        return new Richer()
        {
            rid = source.rid,
            rName = source.rName,
            userName = source.userName,
            roleConfig = source.roleConfig,
            equips = source.equips,
            otherFightPowFromSvr = source.otherFightPowFromSvr,
            lv = source.lv,
            basePlayerLv = source.lv,
            face = source.face,
            arenaScore = source.arenaScore,
            PvPAI = source.PvPAI
        };
    }
}
