// The stage battle and what it pays, driven as a player's taps: the idle battle (kills pay gold and the booty count,
// the stage is cleared), active skills, stage change and warp, rebirth, the mimic, booty packs, the idle reward.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[Collection("game")]
public class BattleTests
{
    readonly GameFixture f;
    public BattleTests(GameFixture fixture) { f = fixture; }
    static Manager_Popup Pop => Singleton<Manager_Popup>.Instance;
    static Manager_StagePlay Stage => Manager_StagePlay.Instance;
    static ulong Gold => (ulong)StatesResources.GOLD;

    void Ruby(ulong n) { StatesResources.LoadRuby(n); f.Player["ruby"] = n.ToString(); }
    string Tap(string command) { string s = f.Do(command); f.Do("wait 2"); return s; }
    int Notice => Pop.PopTypeB.activeSelf ? Pop.PopTypeB.GetComponent<PopupState>().GetState() : 0;

    // the normal stage, no popup open
    void Normal(int stage = 0)
    {
        Tap("call Manager_Popup OpenedPopupAllColse");
        if (StatesCurrent.MAIN_PLAY_MODE != 0) { Stage.ChangeNormalMode(false); f.Do("wait 6"); }
        if (stage > 0) Tap("call Manager_StagePlay StageChange " + stage);
    }

    [Fact]
    public void WaitRunsTheStageBattleAndKillsPayGoldAndTheBootyCount()
    {
        Normal();
        ulong gold = Gold;
        int kills = Booty.KILL_COUNT_TOTAL;
        f.Do("wait 30");
        Assert.True(Gold > gold);
        Assert.True(Booty.KILL_COUNT_TOTAL > kills);
    }

    [Fact]
    public void TheTeamClearsTheStageAndTheNextBeginsSavedOnTheServer()
    {
        Normal(1);
        for (int t = 0; t < 400 && StatesCurrent.MAIN_STAGE == 1; t += 5) f.Do("wait 5");
        f.Do("wait 2");
        int stage = (int)StatesCurrent.MAIN_STAGE;
        Assert.InRange(stage, 2, 4); // +1, or +2/+3 by the teleport skill or the warp buff
        Assert.Equal(stage.ToString(), f.Player["main_stage"]);
        Assert.True(f.Player.N("max_stage") >= stage);
        Assert.Contains("txStageNum: " + stage, f.Do("show Top_GameObject"));
    }

    // meteor, tsunami and earthquake hit every enemy (earthquake stuns them), Yggdrasil heals our team, curse of steel slows
    // the enemies; each then cools: its button is off until the cool time runs out
    [Fact]
    public void ActiveSkillsHitEveryEnemyAndStartTheirCoolTime()
    {
        Normal(1);
        for (int i = 0; i < 5; i++)
        {
            SkillUser skill = StatesCurrent.SKILL_LIST[i * 5];
            if (!skill.GetOpenState()) skill.LevelUp(1);
            for (int t = 0; t < 60 && !skill.GetActiveState(); t++) f.Do("wait 1");
            for (int t = 0; t < 20 && !Stage.EnemyMonsters.Any(Alive); t++) f.Do("wait 1");
            var team = Stage.PlayerMonsters.Where(Alive).Select(g => g.GetComponent<CharacterBase>().monster).ToList();
            if (i == 2) team.ForEach(m => m.SetCurrentHp(m.GetMaxHp() / 2));
            var hp = Stage.EnemyMonsters.Where(Alive).ToDictionary(g => g, g => g.GetComponent<CharacterBase>().monster.GetCurrentHp());
            Assert.NotEmpty(hp);
            f.Do("call Skill" + i + " UseActiveSkill");
            f.Do("wait 0.6");
            if (i == 2) Assert.All(team, m => Assert.True(m.GetCurrentHp() > m.GetMaxHp() / 2));
            else if (i == 3) Assert.All(hp, e => Assert.True(!Alive(e.Key) || e.Key.GetComponent<CharacterBase>().ConditionList[(int)ENUM_CONDITION.SLOW].count > 0));
            else Assert.All(hp, e => Assert.True(!Alive(e.Key) || e.Key.GetComponent<CharacterBase>().monster.GetCurrentHp() < e.Value
                && (i < 4 || e.Key.GetComponent<CharacterBase>().ConditionList[(int)ENUM_CONDITION.STUN].count > 0)));
            Assert.False(skill.GetActiveState()); // cooling: the button is off until the cool time is over
            Assert.False(GameObject.Find("Skill" + i).GetComponent<MainSkillButton>().BtnSkill.enabled);
            Assert.Matches("Skill" + i + @"/CoolTimeTxt: \d\d:\d\d", f.Do("show UI_Skill_MiddleTopSkillBar"));
        }
        StatesCurrent.SKILL_LIST[20].SetRemainTime(3 - StatesCurrent.SKILL_LIST[20].REMAIN_COOL_TIME); // 3 s left
        f.Do("wait 4");
        Assert.True(StatesCurrent.SKILL_LIST[20].GetActiveState() && GameObject.Find("Skill4").GetComponent<MainSkillButton>().BtnSkill.enabled);
    }

    static bool Alive(GameObject g) => g && g.activeInHierarchy && !g.GetComponent<CharacterBase>().GetDeadState();

    [Fact]
    public void StageChangeShopWarpAndTutorialStepAreSavedOnTheServer()
    {
        Normal(1); // a stage the team holds
        f.Do("call Manager_StagePlay StageChange 7");
        f.Do("wait 1.5"); // the fade (a lost battle later steps a stage back)
        Assert.Equal(7, (int)StatesCurrent.MAIN_STAGE);
        Assert.Equal("7", f.Player["main_stage"]);
        Assert.Contains("txStageNum: 7", f.Do("show Top_GameObject"));
        f.Do("call Manager_Menu StartStageChange 12"); // the shop's stage warp
        f.Do("wait 0.2");
        Assert.Equal(12, (int)StatesCurrent.MAIN_STAGE);
        Assert.Equal("12", f.Player["main_stage"]);

        int step = StatesCurrent.GetTutorialStep();
        Tap("call tutorialManager ClickTutorialSkip");
        Assert.Equal(step + 1, StatesCurrent.GetTutorialStep());
        Assert.StartsWith(step + 1 + "-", f.Player["tutorial"]);
        StatesCurrent.SetTutorialStep(step);
        f.Do("wait 1");
        Assert.StartsWith(step + "-", f.Player["tutorial"]);
    }

    void RebirthTab() { Tap("call Manager_Menu MainMenu_Buttom_Tap 3"); Tap("call MiddleBottom_Town SetSubTapUI 7"); }

    [Fact]
    public void RebirthGivesSoulByItsRateAndStartsAgainAtStageOne()
    {
        Normal(1);
        RebirthTab();
        Assert.Equal(203, Notice); // below stage 51 rebirth stays shut
        int count = StatesCurrent.REBIRTH_COUNT;
        foreach (var (kind, rate) in new[] { ("Normal", 1f), ("Ads", 1.5f), ("Ruby", 3f) })
        {
            Normal(60);
            Ruby(1000);
            StatesCurrent.TERM_SERVER_OK = true;
            RebirthTab();
            f.Do("call TapRebirtrhChoice ClickRebirth" + kind + "ForPopup");
            ulong soul = (ulong)StatesResources.SOUL, gain = (ulong)((float)(ulong)StatesCurrent.OBTAINABLE_SOUL * rate);
            Assert.True(gain > 0);
            Assert.Contains("ObtainableSoul: " + CommonUtil.GetDigitToAlphabetic(gain), f.Do("show PopRebirthYesNo"));
            Tap("call PopRebirthYesNo ClickRevirth");
            Assert.Equal(soul + gain, (ulong)StatesResources.SOUL);
            Assert.True(Gold < 1000); // gold starts again (and the new stage's first kills)
            Assert.Equal(kind == "Ruby" ? 200UL : 1000UL, (ulong)StatesResources.RUBY);
            Assert.Equal(1, (int)StatesCurrent.MAIN_STAGE);
            Assert.Equal(++count, StatesCurrent.REBIRTH_COUNT);
            Assert.Contains("PopRebirthResult/ObtainableSoul: " + CommonUtil.GetDigitToAlphabetic(gain, false), f.Do("show PopRebirthResult"));
            Assert.Equal(StatesResources.SOUL.ToString(), f.Player["soul"]);
            Assert.Equal(StatesResources.RUBY.ToString(), f.Player["ruby"]);
            Assert.Equal("1", f.Player["main_stage"]);
        }
        Normal(60);
        Ruby(700); // not enough ruby for x3
        RebirthTab();
        Tap("call TapRebirtrhChoice ClickRebirthRubyForPopup");
        Assert.Equal(101, Notice);
        Assert.Equal(count, StatesCurrent.REBIRTH_COUNT);
    }

    [Fact]
    public void TappingTheMimicGivesItsDropAndTheAdDoublesIt()
    {
        Normal();
        StatesCurrent.TERM_SERVER_OK = false; // no ad offer: the drop flies to its icon
        for (int s = 2; s < 120 && f.Scene.Find("MimicReward") == null; s++) Tap("call Manager_StagePlay StageChange " + s % 40);
        if (Manager_Menu.Instance.IsActiveQuickMenu()) Tap("call QuickMenu InactiveQuickMenu"); // a tap goes to the menu first
        ulong gold = Gold, ruby = (ulong)StatesResources.RUBY, ticket = (ulong)StatesResources.DICE_TICKET;
        ulong value = Formula.GetDropGoldByMimic((int)StatesCurrent.MAIN_STAGE); // this stage's drop (the team may clear it meanwhile)
        GameObject mimic = f.Scene.Find("MimicReward");
        Tap("call MimicReward OnMouseDown");
        f.Do("wait 2");
        Assert.False(mimic);
        if ((ulong)StatesResources.RUBY > ruby) Assert.Equal(StatesResources.RUBY.ToString(), f.Player["ruby"]);
        else if ((ulong)StatesResources.DICE_TICKET > ticket) Assert.Equal(StatesResources.DICE_TICKET.ToString(), f.Player["dice_ticket"]);
        else Assert.True(Gold >= gold + value && (ulong)f.Player.N("gold") >= gold + value);

        // the ad offer (30% of taps when the terms are agreed): the ad doubles the gold, the plain choice gives it once
        var ads = Pop.PopMimicAdsReward.GetComponent<PopupMimicAdsReward>();
        foreach (var (choice, times) in new[] { ("ClickRewardAds", 2UL), ("ClickRewardNormal", 1UL) })
        {
            ads.SetInit(value, 0);
            Pop.PopupOpen(1019);
            Assert.Contains("txValue: " + CommonUtil.GetDigitToAlphabetic(value * 2), f.Do("show PopMimicAdsReward"));
            gold = Gold;
            f.Do("call PopMimicAdsReward " + choice);
            f.Do("wait 0.2");
            Assert.InRange(Gold - gold - value * times, 0UL, value / 2); // (and the battle's coins meanwhile)
            Assert.False(Pop.PopMimicAdsReward.activeSelf);
            if (times == 2) Assert.True((ulong)f.Player.N("gold") >= gold + value * 2); // the ad's gold is saved at once
        }
    }

    [Fact]
    public void BootyPacksComeWithKillsAndTheirRewardIsClaimedOnce()
    {
        Normal();
        Booty.SetKillCount(200); // two packs (60 and 200 kills)
        Tap("call Manager_Click ClickMain_BootyReward");
        Assert.Equal(2, Booty.REWARD_TYPE.Count(t => t >= 0));
        Assert.Equal("200", f.Player["booty_count"]);
        var popup = Pop.PopBootyReward.GetComponent<PopupBootyReward>();
        ulong gold = Gold, ruby = (ulong)StatesResources.RUBY, iron = (ulong)StatesResources.IRON;
        int golds = Booty.REWARD_TYPE.Count(t => t == 0), rubies = Booty.REWARD_TYPE.Count(t => t == 1), irons = Booty.REWARD_TYPE.Count(t => t == 3);
        Assert.Equal("x " + rubies * 20, popup.txRuby.text);
        Tap("call PopBootyReward GetRewardBooty");
        Assert.InRange(Gold - gold - (ulong)golds * 2 * Formula.GetDropGoldByMimic((int)StatesCurrent.MAIN_STAGE), 0UL, 1000UL);
        Assert.Equal(ruby + (ulong)rubies * 20, (ulong)StatesResources.RUBY);
        Assert.Equal(iron + (ulong)irons * 2, (ulong)StatesResources.IRON);
        Assert.True(Booty.KILL_COUNT_TOTAL < 60); // counted again from 0
        Assert.False(Pop.PopBootyReward.activeSelf);
        Assert.Equal(StatesResources.RUBY.ToString(), f.Player["ruby"]);
        Assert.Equal(StatesResources.IRON.ToString(), f.Player["iron"]);

        // no pack left: the server refuses, the booty popup closes and the error shows
        Tap("call Manager_Click ClickMain_BootyReward");
        Tap("call PopBootyReward GetRewardBooty");
        Assert.False(Pop.PopBootyReward.activeSelf);
        Assert.Equal(ruby + (ulong)rubies * 20, (ulong)StatesResources.RUBY);
        Assert.Contains("UI_ErrorPopup(Clone)/Content", f.Do("show"));
        Tap("call UI_ErrorPopup(Clone) ClickErrorOk");
    }

    [Fact]
    public void ReturningAfterAnHourPaysTheIdleBattleAndTheMinesGold()
    {
        Normal();
        Tap("call Manager_Menu OnApplicationPause True"); // the app goes to the background: the server keeps the time
        Assert.InRange((DateTime.Now - DateTime.Parse(f.Player["server_end_time"])).TotalSeconds, 0, 10);
        Tap("call Manager_Menu OnApplicationPause False"); // back at once: nothing to pay
        Assert.False(Pop.PopIdleReward.activeSelf);

        f.Player["server_end_time"] = GameServer.Server.Fmt(DateTime.Now.AddHours(-1)); // an hour away
        ulong gold = Gold;
        f.Do("call Manager_Menu OnApplicationPause False");
        f.Do("wait 0.3");
        StageInfo info = global::Stage.STAGE_INFO[global::Stage.GetStageInfoIndex(StatesCurrent.GetIdelMaxReachableStage())];
        ulong battle = (ulong)(60f * StatesCurrent.IDEL_SPEED * (info.ENEMY_COUNT_WAVE1 + info.ENEMY_COUNT_WAVE2 + info.ENEMY_COUNT_WAVE3)
            * Formula.GetMonsterDropGold(StatesCurrent.GetIdelMaxReachableStage())), mine = (ulong)(60f * Mine.GOLD_EARNING_PER_MINUTE * 0.2f);
        Assert.True(Pop.PopIdleReward.activeSelf);
        string shown = f.Do("show PopIdleReward");
        Assert.Matches("IdleTime: 0(1:00|0:59):", shown);
        Assert.Contains("BattleGold: " + CommonUtil.GetDigitToAlphabetic(battle), shown);
        Assert.Contains("MineGold: " + CommonUtil.GetDigitToAlphabetic(mine), shown);
        Assert.InRange(Gold - gold - battle - mine, 0UL, (battle + mine) / 10); // and what the battle killed meanwhile
        Assert.True((ulong)f.Player.N("gold") >= gold + battle + mine);
    }

    // the tengu's leap (PrefSkillEffect) and the santa goblin's bomb (PrefPassive2Effect): the tengu fights on after it lands,
    // the bomb sits on an enemy and is gone after its blast
    [Fact]
    public void TheTenguFightsOnAfterItsLeapAndTheSantaGoblinsBombBursts()
    {
        Normal();
        var team = StatesCurrent.MONSTER_LIST.ToList();
        StatesCurrent.MONSTER_LIST.Clear();
        StatesCurrent.MONSTER_LIST.Add(Monster.DIC_HERO[16].CreateToSummon(0, 6));
        StatesCurrent.MONSTER_LIST.Add(Monster.DIC_HERO[68].CreateToSummon(1, 6));
        Tap("call Manager_StagePlay StageChange 1");
        MonsterBattle tengu = null;
        for (int t = 0; t < 600 && (tengu == null || tengu.GetIsEnableEat()); t++)
        {
            f.Do("wait 0.1");
            tengu = Stage.PlayerMonsters.Where(Alive).Select(g => g.GetComponent<CharacterBase>().monster).FirstOrDefault(m => m.GetMonsterDicIndex() == 16);
        }
        Assert.False(tengu.GetIsEnableEat()); // in the air
        f.Do("wait 3");
        Assert.True(tengu.GetIsEnableEat()); // landed, its leap over
        Passive2BaseSantagoblin bomb = null;
        for (int t = 0; t < 300 && !bomb; t++) { f.Do("wait 0.1"); bomb = UnityEngine.Object.FindObjectOfType<Passive2BaseSantagoblin>(); }
        Assert.True(bomb);
        f.Do("wait 1.5");
        Assert.False(bomb);
        StatesCurrent.MONSTER_LIST.Clear();
        StatesCurrent.MONSTER_LIST.AddRange(team);
        Tap("call Manager_StagePlay StageChange 1");
    }

    // a rebirth starts the monsters' and the mines' gold levels again at 1, on the server as in the game
    [Fact]
    public void RebirthResetsTheGoldLevelsOnTheServerToo()
    {
        Normal(60);
        StatesResources.LoadGold(100000000); f.Player["gold"] = "100000000";
        Tap("call Manager_Menu MainMenu_Buttom_Tap 0");
        Tap("call MiddleBottom_Monster LevelUpByGold 10");
        Tap("call Manager_Menu MainMenu_Buttom_Tap 1");
        Tap("call MineDetailList_0 LevelUpByGold 10");
        Assert.True(f.Player.Monsters[StatesCurrent.MONSTER_LIST[0].GetServerIndex()].Lv > 1 && f.Player.Mines[0].GoldLv > 1);
        Ruby(1000);
        StatesCurrent.TERM_SERVER_OK = true;
        RebirthTab();
        f.Do("call TapRebirtrhChoice ClickRebirthNormalForPopup");
        Tap("call PopRebirthYesNo ClickRevirth");
        Assert.All(StatesCurrent.MONSTER_LIST, m => Assert.Equal(1, f.Player.Monsters[m.GetServerIndex()].Lv));
        Assert.All(f.Player.Mines, m => Assert.Equal(1, m.GoldLv));
        Tap("call Manager_Popup OpenedPopupAllColse");
    }
}
