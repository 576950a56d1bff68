// The end contents driven as a player's taps: PVP, Dante, round, dungeon progress, dice board, rankings.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[Collection("game")]
public class ContentsTests
{
    readonly GameFixture f;
    public ContentsTests(GameFixture fixture) { f = fixture; }

    // other players on the same server: the opponents the server picks
    internal static void Opponents(GameFixture f)
    {
        for (int i = 0; i < 2; i++)
        {
            var form = new GameServer.Form();
            foreach (var (k, v) in new[] { ("player_id", "rival" + Guid.NewGuid().ToString("N")), ("set_slot_number", "0-1"), ("set_monster_id", "0-1"), ("set_grade", "1-1") })
                form.Fields[k] = v;
            f.Server.Handle("member_create", form);
        }
    }

    void OpenContent(int tab)
    {
        f.Do("call Manager_Menu MainMenu_Buttom_Tap 4");
        f.Do("call MiddleBottom_Contents SetSubTapUI " + tab);
        f.Do("wait 3");
    }

    // waits for the battle's result popup and taps its OK (victory 1010, defeat 1011)
    void FinishBattle()
    {
        var pop = Singleton<Manager_Popup>.Instance;
        for (int i = 0; i < 40 && !pop.PopVictory.activeSelf && !pop.PopDefeat.activeSelf; i++) f.Do("wait 5");
        Assert.True(pop.PopVictory.activeSelf || pop.PopDefeat.activeSelf);
        f.Do("call Manager_Popup PopupClose " + (pop.PopVictory.activeSelf ? 1010 : 1011));
        f.Do("wait 30");
        Assert.Equal(0, StatesCurrent.MAIN_PLAY_MODE);
    }

    [Fact]
    public void PvpAttackUsesTicketAndRecordsTheResult()
    {
        Opponents(f);
        OpenContent(1);
        Assert.Contains("TapKindPVP/battleList_0/UserNickName", f.Do("show TapKindPVP"));
        int tickets = EndContent.PVP_TICKET;
        long games = f.Player.N("pvp_win") + f.Player.N("pvp_lose");
        f.Do("call TapKindPVP PVP_BattleStart 0");
        f.Do("wait 5");
        Assert.Equal(tickets - 1, EndContent.PVP_TICKET);
        Assert.Equal(tickets - 1, f.Player.N("pvp_ticket"));
        FinishBattle();
        Assert.Equal(games + 1, f.Player.N("pvp_win") + f.Player.N("pvp_lose"));
        Assert.Equal(f.Player["pvp_win"], StatesCurrent.PVP_WIN_COUNT.ToString());
    }

    [Fact]
    public void PvpWithoutTicketAsksForRuby()
    {
        OpenContent(1);
        int tickets = EndContent.PVP_TICKET;
        EndContent.PVP_TICKET = 0;
        f.Do("call TapKindPVP PVP_BattleStart 0");
        Assert.True(Singleton<Manager_Popup>.Instance.PopTypeA.activeSelf);
        Assert.Equal(Manager_Popup.POPUP_INDEX_NO_PVP_COUNT, Singleton<Manager_Popup>.Instance.PopTypeA.GetComponent<PopupState>().GetState());
        Assert.Equal(0, StatesCurrent.MAIN_PLAY_MODE);
        f.Do("call Manager_Popup PopupClose " + Manager_Popup.POPUP_INDEX_NO_PVP_COUNT);
        EndContent.PVP_TICKET = tickets;
    }

    // the loss goes to the server as EndContent.DANTE_RESULT_LOSE and is kept in the battle log
    [Fact]
    public void DanteFloorUsesTicketAndLogsTheTry()
    {
        OpenContent(5);
        int tickets = EndContent.DANTE_TICKET, stage = EndContent.CURRENT_DANTE_STAGE_INDEX, logged = f.Player.DanteRecords.Count;
        f.Do("call danteList_0 ClickStage");
        Assert.Contains("PopDanteEnter/TxStageNum: " + (stage + 1), f.Do("show PopDanteEnter"));
        f.Do("call PopDanteEnter StartDante");
        f.Do("wait 5");
        Assert.Equal(tickets - 1, EndContent.DANTE_TICKET);
        Assert.Equal(tickets - 1, f.Player.N("dante_ticket"));
        FinishBattle();
        Assert.Equal(logged + 1, f.Player.DanteRecords.Count);
        Assert.Equal(stage + "|" + (EndContent.CURRENT_DANTE_STAGE_INDEX > stage ? "win" : "lose"), f.Player.DanteRecords[0]);
    }

    // a new player's round team is empty: the attack asks to set the team (popup 123) and no battle starts
    [Fact]
    public void RoundWithoutTeamAsksToSetIt()
    {
        if (StatesCurrent.ROUND_LIST.Any(m => m.ServerIndex != -1)) return;
        OpenContent(4);
        string team = f.Player["round_team"];
        f.Do("call TapRound PVP_BattleStart 0");
        Assert.Equal(123, Singleton<Manager_Popup>.Instance.PopTypeB.GetComponent<PopupState>().GetState());
        Assert.Equal(0, StatesCurrent.MAIN_PLAY_MODE);
        f.Do("call Manager_Click ClickOkPopupTypeB");
        Assert.True(Singleton<Manager_Popup>.Instance.PopRoundSet.activeSelf);
        f.Do("call PopRoundSet ClickSaveSet");
        Assert.Equal(team, f.Player["round_team"]); // not saved with empty slots
        f.Do("call Manager_Popup PopupClose PopRoundSet");
    }

    // the progress marks: the scene's arrays as long as the code indexes them (9 each)
    [Fact]
    public void DungeonProgressShowsTheWave()
    {
        var ui = Manager_StagePlay.Instance.ScripDungeonProgressUI;
        int wave = StatesCurrent.DUNGEON_WAVE;
        StatesCurrent.DUNGEON_WAVE = 3;
        ui.UI_UpdateProgress();
        StatesCurrent.DUNGEON_WAVE = wave;
        Assert.True(ui.Clear[0].activeSelf && ui.Clear[1].activeSelf && !ui.Clear[2].activeSelf);
        Assert.True(ui.Play[2].activeSelf && ui.BossNonPlay[3].activeSelf);
    }

    // the dice board: one ticket a roll; the tickets won go to the server too
    [Fact]
    public void DiceRollSendsTheTicketsLeft()
    {
        StatesResources.LoadDiceTicket(3);
        var dice = Manager_Menu.Instance.MiddleBottom_Town.GameCenter.GetComponent<Game1_Dice>();
        Manager_Menu.Instance.MiddleBottom_Town.GameCenter.SetActive(true);
        for (int i = 0; i < 3; i++)
        {
            f.Do("call GameCenter DiceRolling");
            f.Do("wait 15");
            var a = Singleton<Manager_Popup>.Instance.PopTypeA;
            if (a.activeSelf) f.Do("call Manager_Click ClickOkPopupTypeA");
            Assert.Equal(StatesResources.DICE_TICKET.ToString(), f.Player["dice_ticket"]);
        }
        Manager_Menu.Instance.MiddleBottom_Town.GameCenter.SetActive(false);
    }

    [Fact]
    public void RankingShowsMyRow()
    {
        OpenContent(1);
        f.Do("call Manager_Popup PopupOpen PopRanking");
        f.Do("wait 3");
        Assert.Contains("PrefRank(Clone)/RankNum: " + f.Player["pvp_rank"], f.Do("show PopRanking"));
        f.Do("call Manager_Popup PopupClose PopRanking");
    }

    // the battle's header (the stage's one PvpTitle, which the PVP and round tabs fill) names both sides with their battle points
    [Fact]
    public void PvpBattleHeaderNamesBothSides()
    {
        Opponents(f);
        OpenContent(1);
        f.Do("call TapKindPVP PVP_BattleStart 0");
        f.Do("wait 5");
        BattleUser rival = EndContent.PVP_USER_LIST[EndContent.CURRENT_PVP_USER_INDEX];
        string header = f.Do("show MiddleTopContentPvpTitle"), points = LanguageData.ENDCONTENTS_TEXT[13] + " : ";
        Assert.Contains("PvpTitle_InfoPlayer_nickName: " + StatesCurrent.GetNickName(), header);
        Assert.Contains("PvpTitle_InfoPlayer_battleScore: " + points + StatesCurrent.BATTLE_POWER, header);
        Assert.Contains("PvpTitle_InfoEnemy_nickName: " + rival.GetNickName(), header);
        Assert.Contains("PvpTitle_InfoEnemy_battleScore: " + points + rival.BATTLE_POWER, header);
        FinishBattle();
    }

    // the Dante battle's header shows its floor, not the title that the last dungeon battle left
    [Fact]
    public void DanteBattleHeaderShowsTheFloorNotTheLastDungeon()
    {
        f.Do("call MiddleBottomMonsterList UI_UpdateDungeonTitle 0"); // as a dungeon battle leaves it
        OpenContent(5);
        int stage = EndContent.CURRENT_DANTE_STAGE_INDEX;
        f.Do("call danteList_0 ClickStage");
        f.Do("call PopDanteEnter StartDante");
        f.Do("wait 5");
        string header = f.Do("show MiddleTopDungeonTitle");
        Assert.Contains("DanteTitle_Num_Name: " + LanguageData.ENDCONTENTS_TEXT[111].Replace("[dante_stage]", (stage + 1).ToString()), header);
        Assert.DoesNotContain(LanguageData.DUNGEON_NAME[0], f.Do("show Manager_StagePlay"));
        FinishBattle();
    }

    // a dungeon's wave timer calls the next wave while the last one still fights: past the 4 waves the progress marks follow
    [Fact]
    public void DungeonProgressFollowsTheWaveTimerPastFourWaves()
    {
        while (StatesCurrent.GetTutorialStep() < (int)TUTORIAL.STEP.LOCK_DUNGEON) f.Do("call tutorialManager ClickTutorialSkip");
        f.Do("call Manager_Menu MainMenu_Buttom_Tap 3");
        f.Do("call MiddleBottom_Town SetSubTapUI " + (int)Town.SUB_TAP.DUNGEON);
        f.Do("call DungeonDetailList_" + StatesCurrent.DUNGEON_LIST.FindIndex(d => d.GetAdventureState() == Dungeon.ADVENTURE_LOCK) + " ClickChallenge");
        Manager_StagePlay stage = Manager_StagePlay.Instance;
        for (int t = 0; t < 100 && StatesCurrent.DUNGEON_WAVE < 6; t++)
        {
            foreach (GameObject g in stage.PlayerMonsters.Concat(stage.EnemyMonsters).Where(g => g && g.activeInHierarchy))
                g.GetComponent<CharacterBase>().monster.SetCurrentHp(1000000000000); // no side falls
            f.Do("wait 1");
        }
        int w = StatesCurrent.DUNGEON_WAVE; // 6, or 7 where a monster's skill still fells a whole wave as the timer calls the next
        Assert.InRange(w, 6, 7);
        var ui = stage.ScripDungeonProgressUI;
        Assert.True(ui.BasePlay[w - 1].activeSelf && ui.Play[w - 1].activeSelf && ui.Clear[w - 2].activeSelf && !ui.Play[w - 2].activeSelf && ui.BossNonPlay[3].activeSelf);
        f.Do("call Manager_StagePlay ClickGiveUpBattle");
        FinishBattle();
    }
}
