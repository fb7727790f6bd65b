/*
 * Holds one player's state in a team dungeon scene: identity, team, tank, combat stats, appearance
 * and server-reported position, plus a slotted table of selected property upgrades. addProperty
 * and clearProperty fill and empty that table. resetData sets every field back to its initial
 * value so an instance can be reused, and it swaps the arrays and the list for new ones instead of
 * clearing them in place.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/*
 * team 场景玩家具体信息
 * */
[Serializable]
public class TeamDungeonPlayerInfo
{
    /**控制行为*/
    public GameActorTank action;
    
    public string uName = string.Empty;
    public int oid;
    public int uid;
    public int clientColorid = 1;
    public int teamid ;
    public int otype = 1;
    public int shootState ;
    public int shootDir ;
    public int tankId = 1;
    public bool isAlive = true;
    public int sight_range = 8;
    public bool isAi ;
    public int pictureId = 1;
    public int exp ;
    public int energy ;
    public int hp_max ;
    public int hp ;
    public int lv = 1;
    public int point ;
    public bool isMon ;
    public uint relive_time ;
    public int score;
    public int runEffectId;
    public int dollSkinId;
    public int sex = 0;
    public bool isMeOrWatch;
    public bool isMe;
    public bool isMeTeam;
    public TankConfig tankConfig;
    public int tankSkin = 1;
    public string region = string.Empty;
    public string faceUrl = string.Empty;
    public float svrMoveSpeed = 5.0f;
    public PropertyGrowConfig[] grows = new PropertyGrowConfig[9];
    public List<AuruConfig> aurus = new List<AuruConfig>();

    //local data

    public Vector3 serverPos = Vector3.zero;

    /// <summary>
    /// A config's slot is its id minus one, so only config ids 1 to 16 fit in this 16-slot array.
    /// </summary>
    public TeamDungeonPlayerPropertyInfo[] propertys = new TeamDungeonPlayerPropertyInfo[16];

    /// <summary>
    /// Looks up the selection config by id and stores it with the level in that config's slot; a
    /// second call for the same id replaces the earlier entry. Example: a config with id 3 lands in
    /// propertys[2].
    /// </summary>
    public void addProperty(int id,int lv)
    {
        PropertyGrowSelectConfig data = GameData.itn.cfg.getPropertyGrowSelectConfigByidDic(id);
        TeamDungeonPlayerPropertyInfo pro = new TeamDungeonPlayerPropertyInfo();
        pro.data = data;
        pro.lv = lv;
        // The slot comes from the looked-up config's own id rather than from the id argument.
        propertys[data.id-1] = pro;
    }

    /// <summary>
    /// Empties every slot but keeps the same array instance, so existing references to it see the
    /// cleared slots.
    /// </summary>
    public void clearProperty()
    {
        for (int i = 0; i < propertys.Length; i++)
        {
            propertys[i] = null;
        }
    }
    //复用
    public void resetData()
    {
        action = null;
        isAlive = true;
        oid = 0;
        uid = 0;
        clientColorid = 1;
        teamid = 0;
        otype = 1;
        shootState = 0;
        shootDir =0;
        tankId = 1;
        sight_range = 8;
        isAi = false;
        pictureId = 1;
        exp = 0;
        energy = 0;
        hp_max = 0;
        hp = 0;
        lv = 1;
        point = 0;
        isMon = false;
        relive_time = 0;
        uName = string.Empty;
        score = 0;
        runEffectId = 0;
        dollSkinId = 0;
        tankSkin = 1;
        region = string.Empty;
        faceUrl = string.Empty;
        svrMoveSpeed = 5f;
        sex = 0;
        isMeOrWatch = false;
        isMe = false;
        isMeTeam = false;
        tankConfig = null;
        // These are new instances, so any code still holding the old array or list keeps the old
        // contents.
        grows = new PropertyGrowConfig[9];
        aurus = new List<AuruConfig>();
        serverPos = Vector3.zero;
        propertys = new TeamDungeonPlayerPropertyInfo[16];
    }
}

public class TeamDungeonPlayerPropertyInfo
{
    public PropertyGrowSelectConfig data;
    public int lv;
}
