using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Free battles of a player whose account level (7) and bot's (9) are above the in-battle level
/// table's rows, and who wears the desert skin: a game of its own, booted in this class's process.
/// </summary>
public class BattleRuleTests
{
    const string player = "{\"uid\":20004,\"name\":\"Major\",\"sex\":1,\"lv\":7,\"skins\":[{\"id\":101,\"use\":1}],"
        + "\"guide\":[{\"step\":1,\"time\":0},{\"step\":2,\"time\":0}],"
        + "\"bots\":[{\"uid\":30001,\"name\":\"Rusty\",\"tankId\":1,\"lv\":9,\"sex\":1}]}";

    /// <summary>
    /// A free battle against the bot, whose shots take damage hit points.
    /// </summary>
    static TeamDungeonPlayerInfo enterFreeBattle(uint damage)
    {
        SharedGame.start(false, player);
        SharedGame.server.player.botShotDamage = damage;
        return BattleJobTests.enterFreeBattle();
    }

    static TeamDungeonPlayerInfo bot
    {
        get { return TeamDungeonController.instance.getPlayerInfoByUid(30001); }
    }

    [Fact]
    public void DyingShowsTheRelivePanelAndItsCountdownUntilTheTankLivesAgain()
    {
        TeamDungeonPlayerInfo me = enterFreeBattle(500);
        Transform relive = DungeonSceneMan.instance.fightUI.transform.Find("WarfareUI/reliveObj");
        Assert.True(Boot.FramesUntil(() => !me.isAlive, 150));
        Assert.False(me.action.isAlive);
        Assert.True(relive.gameObject.activeInHierarchy);
        Assert.True(Boot.FramesUntil(() => relive.Find("countDownTimeShow").gameObject.activeInHierarchy, 30));
        Assert.True(Boot.FramesUntil(() => me.isAlive, 150));
        Assert.False(relive.gameObject.activeInHierarchy);
        BattleJobTests.continueToMainScreen(BattleJobTests.freeResult(900));
    }

    [Fact]
    public void TheInBattleLevelStartsAtTheTablesFirstRowAndAKillRaisesItAsTheTableSays()
    {
        TeamDungeonPlayerInfo me = enterFreeBattle(0);
        Transform expLabel = TransformUtil.FindChild(DungeonSceneMan.instance.fightUI.transform, "exp" + me.uid, true).Find("expLabel");
        TeamDungeonPlayerInfo rusty = bot;
        Assert.Equal(1, me.lv);
        Assert.Equal(1, rusty.lv);
        // The worn skin's tank model; the bot wears none.
        Assert.Equal(GameData.itn.cfg.getSkinConfigByid(101).tankId, me.tankSkin);
        Assert.Equal(6, rusty.tankSkin);
        Assert.Equal("1", expLabel.GetComponent<UILabel>().text);

        // The bot's level 1 gives deadExp 10 a kill, level 1's lvupExp: level 2 with no exp over.
        WarfareLvUpConfig first = GameData.itn.cfg.getWarfareLvUp(1);
        Assert.Equal(first.lvupExp, first.deadExp);
        Assert.True(Boot.FramesUntil(() => { BattleJobTests.aimAt(rusty); return !rusty.isAlive; }, 300));
        Assert.True(Boot.FramesUntil(() => me.lv == 2, 30));
        Assert.Equal(0, me.exp);
        Assert.Equal("2", expLabel.GetComponent<UILabel>().text);
        BattleJobTests.continueToMainScreen(BattleJobTests.freeResult(900));
    }

    [Fact]
    public void AShotAwayFromTheBotMissesAndOneAlongItHitsAndFillsTheEnergy()
    {
        TeamDungeonPlayerInfo me = enterFreeBattle(0);
        TeamDungeonPlayerInfo rusty = bot;
        BattleJobTests.aimAt(rusty, -100f);
        Boot.Frames(60);
        Assert.Equal(rusty.hp_max, rusty.hp);
        Assert.Equal(0, me.energy);

        Assert.True(Boot.FramesUntil(() => { BattleJobTests.aimAt(rusty); return rusty.hp < rusty.hp_max; }, 60));
        Assert.Equal(rusty.hp_max - rusty.hp, me.energy);
        BattleJobTests.continueToMainScreen(BattleJobTests.freeResult(900));
    }

    [Fact]
    public void ADeadTankLeavesADropWhereItDiedWhichALivingTankThereTakes()
    {
        enterFreeBattle(0);
        TeamDungeonPlayerInfo rusty = bot;
        Assert.True(Boot.FramesUntil(() => { BattleJobTests.aimAt(rusty); return !rusty.isAlive; }, 300));
        ActorMedicalBag bag = null;
        Assert.True(Boot.FramesUntil(() => (bag = Object.FindObjectOfType<ActorMedicalBag>()) != null, 30));
        Assert.True(Vector3.Distance(rusty.action.transform.position, bag.transform.position) < 1f);

        // The bot lives again where it died and takes the drop: it flies to the bot and is gone.
        Assert.True(Boot.FramesUntil(() => rusty.isAlive, 150));
        Assert.True(Boot.FramesUntil(() => !bag.gameObject.activeInHierarchy, 60));
        BattleJobTests.continueToMainScreen(BattleJobTests.freeResult(900));
    }

    [Fact]
    public void TheSkillButtonCastsTheSkillWithItsBuffAndTheServerHoldsItsCooldown()
    {
        TeamDungeonPlayerInfo me = enterFreeBattle(0);
        GameActorTankSkillController skill = me.action.skillController2;
        Assert.Null(Boot.Run("click UI/pre_ui_fight_ui(Clone)/skillBtn2"));
        Assert.True(Boot.FramesUntil(() => skill.isCasting, 30));
        FieldInfo buffs = typeof(GameActorTank).GetField("_buffs", BindingFlags.NonPublic | BindingFlags.Instance);
        System.Collections.Generic.List<GameActorTankBuff> list = buffs.GetValue(me.action) as System.Collections.Generic.List<GameActorTankBuff>;
        GameActorTankBuff buff = Assert.Single(list);
        Assert.Equal(skill.config.buffID, buff.buffId);
        Assert.True(Boot.FramesUntil(() => buff.isPlay && buff.effect.activeSelf, 30));

        // Within the skill's skillCD the server casts it no more, whatever the client sends.
        Assert.True(Boot.FramesUntil(() => !skill.isCasting, 60));
        NetManager.instance.sendProto(1721, new Proto_MSG_BATTLE_SKILL(skill.config.id, 1, 0, 0, 0));
        Boot.Frames(20);
        Assert.False(skill.isCasting);
        // The buff's effect plays for the buff's time; then the buff is gone.
        Assert.True(Boot.FramesUntil(() => list.Count == 0, 200));
        Assert.False(buff.effect.activeSelf);
        BattleJobTests.continueToMainScreen(BattleJobTests.freeResult(900));
    }

    [Fact]
    public void TheClockCountsDownTheBattlesLengthToItsEnd()
    {
        enterFreeBattle(0);
        FightUI fightUI = DungeonSceneMan.instance.fightUI;
        Assert.True(Boot.FramesUntil(() => fightUI.remainTime > 0, 30));
        Assert.InRange(fightUI.remainTime, 1, SharedGame.server.player.battleTime);
        Assert.True(Boot.FramesUntil(() => GameModeController.instance.curState == GAME_STATE.FIGHT_READY_END, 300));
        // The clock counts whole seconds of the server time from the enter: within a second of 0.
        Assert.InRange(fightUI.remainTime, -1, 1);
        BattleJobTests.continueToMainScreen(BattleJobTests.freeResult(900));
    }
}
