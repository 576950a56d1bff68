// The end contents driven as a player's taps: round team and battle, stage climbing, devil altar, dice board,
// hall of fame and battle records, ticket clocks and giving up a battle.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[Collection("game")]
public class Contents3Tests
{
    readonly GameFixture f;
    public Contents3Tests(GameFixture fixture) { f = fixture; }

    Manager_Popup Pop => Singleton<Manager_Popup>.Instance;
    int PopA => Pop.PopTypeA.GetComponent<PopupState>().GetState();
    int PopB => Pop.PopTypeB.GetComponent<PopupState>().GetState();
    void Ruby(ulong n) { StatesResources.LoadRuby(n); f.Player["ruby"] = n.ToString(); }
    void Tap(string command) { f.Do(command); f.Do("wait 1"); }

    void Content(int tab) { Tap("call Manager_Popup OpenedPopupAllColse"); Tap("call Manager_Menu MainMenu_Buttom_Tap 4"); Tap("call MiddleBottom_Contents SetSubTapUI " + tab); f.Do("wait 2"); }

    void Town(int tab, int rebirths)
    {
        while (StatesCurrent.GetTutorialStep() < (int)TUTORIAL.STEP.LOCK_DUNGEON) f.Do("call tutorialManager ClickTutorialSkip");
        StatesCurrent.REBIRTH_COUNT = rebirths; // the tab's lock: 2 rebirths for the game center, 4 for the altar
        Tap("call Manager_Popup OpenedPopupAllColse");
        Tap("call Manager_Menu MainMenu_Buttom_Tap 3");
        Tap("call MiddleBottom_Town SetSubTapUI " + tab);
    }

    // monsters of 12 kinds, summoned in the monster tab's spawner
    void TwelveKinds()
    {
        for (int n = 0; n < 60 && StatesCurrent.MONSTER_LIST.Concat(StatesCurrent.GARAGE_LIST).Select(m => m.GetMonsterDicIndex()).Distinct().Count() < 12; n++)
        {
            Ruby(100000);
            Tap("call Manager_Popup OpenedPopupAllColse");
            Tap("call Manager_Menu MainMenu_Buttom_Tap 0");
            Tap("call MiddleBottom_Monster UI_SetSubTap 1");
            if (StatesCurrent.IsAddMonster(1) != 0) { Tap("call Manager_Click ClickAddSlot"); Tap("call Manager_Click ClickOkPopupTypeA"); }
            Tap("call Manager_Click ClickRenewalMonster");
            if (Pop.PopTypeA.activeSelf) Tap("call Manager_Click ClickOkPopupTypeA");
            Tap("call Manager_Popup PopupOpen 2");
            Tap("call Manager_Click ClickOkPopupTypeA");
        }
    }

    // the battle's result popup, tapped away (victory 1010, defeat 1011); true on a victory
    bool FinishBattle()
    {
        for (int i = 0; i < 60 && !Pop.PopVictory.activeSelf && !Pop.PopDefeat.activeSelf; i++) f.Do("wait 5");
        bool won = Pop.PopVictory.activeSelf;
        Assert.True(won || Pop.PopDefeat.activeSelf);
        f.Do("call Manager_Popup PopupClose " + (won ? 1010 : 1011));
        f.Do("wait 30");
        Assert.Equal(0, StatesCurrent.MAIN_PLAY_MODE);
        return won;
    }

    // the battle of that mode under way once the door has opened: soon enough to give it up before the team wins
    void Begun(int mode)
    {
        for (int i = 0; i < 50 && (StatesCurrent.MAIN_PLAY_MODE != mode || !Door.Instance.IsAniDone()); i++) f.Do("wait 0.1");
        f.Do("wait 0.3");
    }

    [Fact]
    public void RoundTeamOfTwelveIsSavedThenBattlesWithATicket()
    {
        ContentsTests.Opponents(f);
        TwelveKinds();
        Content(4);
        Tap("call Manager_Click ClickRenewalRound");
        Assert.Contains("battleList_0/UserNickName", f.Do("show TapRound"));
        Tap("call Manager_Popup PopupOpen PopRoundSet"); // the tab's team button
        Tap("call PopRoundSet ClickMonsterSelect 0"); // slot 0 by hand, the rest by the auto button
        Tap("call MonsterGrids ClickSelect 0");
        Assert.Equal(StatesCurrent.MONSTER_LIST[0].GetServerIndex(), EndContent.ROUND_MONSTER_SERVER_INDEX[0]);
        Tap("call PopRoundSet ClickAutoSet");
        Tap("call PopRoundSet ClickSaveSet");
        f.Do("wait 2");
        Assert.False(Pop.PopRoundSet.activeSelf);
        Assert.Equal(string.Join("@", StatesCurrent.ROUND_LIST.Select(m => m.ServerIndex)), f.Player["round_team"]);
        Assert.Equal(12, StatesCurrent.ROUND_LIST.Select(m => m.DicIndex).Distinct().Count(d => d != -1));
        Assert.True(StatesCurrent.BATTLE_POWER_ROUND > 0);
        Assert.Contains("TapRound/BattleScore: " + LanguageData.ENDCONTENTS_TEXT[13] + " : " + StatesCurrent.BATTLE_POWER_ROUND, f.Do("show TapRound"));

        int tickets = EndContent.ROUND_TICKET = 5;
        long games = f.Player.N("round_win") + f.Player.N("round_lose");
        f.Do("call TapRound PVP_BattleStart 1");
        f.Do("wait 5");
        Assert.Equal(5, StatesCurrent.MAIN_PLAY_MODE);
        Assert.Equal(tickets - 1, EndContent.ROUND_TICKET);
        Assert.Equal((tickets - 1).ToString(), f.Player["round_ticket"]);
        FinishBattle();
        Assert.Equal(games + 1, f.Player.N("round_win") + f.Player.N("round_lose"));
        Assert.Equal(f.Player["round_win"], StatesCurrent.ROUND_WIN_COUNT.ToString());
        Assert.Contains("TapRound/TryCount: " + (tickets - 1) + " / 5", f.Do("show TapRound"));
    }

    // no ticket: the ruby offer (24); too little ruby says so (101); paid, the battle starts, and giving up records a loss
    [Fact]
    public void RoundWithoutTicketPaysRubyAndGivingUpIsALoss()
    {
        if (StatesCurrent.ROUND_LIST.Any(m => m.ServerIndex == -1)) RoundTeamOfTwelveIsSavedThenBattlesWithATicket();
        Content(4);
        EndContent.ROUND_TICKET = 0;
        Ruby(10);
        Tap("call TapRound PVP_BattleStart 0");
        Assert.Equal(24, PopA);
        Tap("call Manager_Click ClickOkPopupTypeA");
        Assert.Equal(101, PopB);
        Assert.Equal(0, StatesCurrent.MAIN_PLAY_MODE);
        Content(4);
        Ruby(1000);
        long lost = f.Player.N("round_lose");
        Tap("call TapRound PVP_BattleStart 0");
        Tap("call Manager_Click ClickOkPopupTypeA");
        Begun(5);
        Assert.Equal(5, StatesCurrent.MAIN_PLAY_MODE);
        Assert.Equal(1000UL - (ulong)EndContent.CONTENT_INFO[2].GetRuby(), (ulong)StatesResources.RUBY);
        Assert.Equal(StatesResources.RUBY.ToString(), f.Player["ruby"]);
        Assert.Equal(0, EndContent.ROUND_TICKET); // paid, no ticket used
        f.Do("call Manager_StagePlay ClickGiveUpBattle");
        Assert.False(FinishBattle());
        Assert.Equal(lost + 1, f.Player.N("round_lose"));
    }

    // one ticket an hour on the game's clock, told to the server; the league clocks count down on the screen
    [Fact]
    public void TicketsRefillByTheClockAndLeagueTimersCountDown()
    {
        Content(4);
        EndContent.SetRoundTicket(3);
        EndContent.FILL_ROUND_TICKET_REMAIN_TIME = 2;
        int day = EndContent.LEAGUE_DAY_REMAIN_TIME = 7200;
        f.Do("wait 4");
        Assert.Equal(4, EndContent.ROUND_TICKET);
        Assert.Equal("4", f.Player["round_ticket"]);
        Assert.InRange(EndContent.FILL_ROUND_TICKET_REMAIN_TIME, 3590, 3600);
        Assert.InRange(EndContent.LEAGUE_DAY_REMAIN_TIME, day - 5, day - 3);
        string shown = f.Do("show TapRound");
        Assert.Contains("TapRound/TryCount: 4 / 5", shown);
        Assert.Contains("TapRound/LeagueDayRemainTime: 01H 59M", shown);
    }

    // the stage tower: entered once a league within 30 minutes of a rebirth
    [Fact]
    public void StageClimbingEntersOnceALeague()
    {
        Content(0);
        EndContent.IS_PROCESS_STAGE = false;
        f.Player["stage_league"] = "";
        DateTime rebirth = StatesCurrent.LAST_REBIRTH_TIME;
        StatesCurrent.LAST_REBIRTH_TIME = DateTime.Now.AddMinutes(-40);
        Tap("call MiddleBottom_Contents StageButtonClick");
        Assert.Equal(121, PopB); // too late after the rebirth
        Tap("call Manager_Click ClickOkPopupTypeB");
        StatesCurrent.LAST_REBIRTH_TIME = DateTime.Now;
        foreach (bool first in new[] { true, false })
        {
            Tap("call MiddleBottom_Contents StageButtonClick");
            Assert.Equal(120, PopB);
            Tap("call Manager_Click ClickOkPopupTypeB");
            f.Do("wait 1");
            Assert.Equal(first, EndContent.IS_PROCESS_STAGE);
            Assert.Equal(GameServer.Server.LeagueCount.ToString(), f.Player["stage_league"]);
            if (first) { Tap("call MiddleBottom_Contents StageButtonClick"); Assert.True(Manager_Menu.Instance.MiddleBottom_Contents.TapStage.activeSelf); }
            else Assert.Equal(204, PopB); // the league's ticket is used
            EndContent.IS_PROCESS_STAGE = false;
            Content(0);
        }
        Tap("call Manager_Click ClickOkPopupTypeB");
        StatesCurrent.LAST_REBIRTH_TIME = rebirth;
    }

    [Fact]
    public void AltarTakesMonstersForKindPointsAndSoul()
    {
        TwelveKinds();
        int rebirths = StatesCurrent.REBIRTH_COUNT;
        Town((int)global::Town.SUB_TAP.DEMON, 4);
        var altar = Manager_Menu.Instance.MiddleBottom_Town.TapDemon;
        Assert.True(altar.activeSelf);
        long demon = f.Player.N("devil_demon");
        Tap("call TapDemon ClickUseStartNormal"); // nothing chosen: nothing sent
        Assert.False(Pop.PopResultPoint.activeSelf);

        var offered = StatesCurrent.MONSTER_LIST.Where(m => m.GetServerIndex() != StatesCurrent.GetLeaderMonsterIndex() && m.GetBelongTrainningIndex() == -1).Reverse().Take(2).ToList();
        var grid = Pop.PopMonsterSelectAll.GetComponent<PopupSelectMonsterAll>().MonsterGrids._Params.Data; // the list index each cell shows
        int[] points = new int[4];
        StatesResources.LoadSoul(1000);
        ulong soul = 0;
        for (int slot = 0; slot < 2; slot++)
        {
            Tap("call TapDemon ClickMonsterSelect " + slot);
            Tap("call MonsterGrids ClickSelect " + grid.IndexOf(StatesCurrent.MONSTER_LIST.IndexOf(offered[slot])));
            points[offered[slot].GetCategory()] += Formula.GetAltarPoint(offered[slot].GetMonsterGrade());
            soul += offered[slot].GetSpentSoul();
        }
        int[] before = { DevilAltar.DEMON_POINT_PLAYER, DevilAltar.UNDEAD_POINT_PLAYER, DevilAltar.GHOST_POINT_PLAYER, DevilAltar.BEAST_POINT_PLAYER };
        Tap("call TapDemon ClickUseStartNormal");
        f.Do("wait 1");
        Assert.True(Pop.PopResultPoint.activeSelf);
        Assert.Contains("PopResultPoint/DemonPoint: " + points[0], f.Do("show PopResultPoint"));
        Assert.Equal(before[0] + points[0], (int)DevilAltar.DEMON_POINT_PLAYER);
        Assert.Equal(before[3] + points[3], (int)DevilAltar.BEAST_POINT_PLAYER);
        Assert.Equal(DevilAltar.DEMON_POINT_PLAYER.ToString(), f.Player["devil_demon"]);
        Assert.Equal(DevilAltar.BEAST_POINT_PLAYER.ToString(), f.Player["devil_beast"]);
        Assert.Equal(1000 + (ulong)(soul * 0.7f), (ulong)StatesResources.SOUL);
        Assert.Equal(StatesResources.SOUL.ToString(), f.Player["soul"]);
        Assert.All(offered, m => Assert.False(f.Player.Monsters.ContainsKey(m.GetServerIndex())));
        Assert.All(offered, m => Assert.DoesNotContain(m, StatesCurrent.MONSTER_LIST));
        Tap("call Manager_Popup PopupClose " + PopupType.DevilAltarFinish);
        StatesCurrent.REBIRTH_COUNT = rebirths;
    }

    // the board: no ticket, no roll; a ticket by ad; rolls move the piece and a chest tile's reward is paid
    [Fact]
    public void DiceBoardRollsMovesAndPaysTheTile()
    {
        int rebirths = StatesCurrent.REBIRTH_COUNT;
        Town((int)global::Town.SUB_TAP.GAMECENTER, 2);
        var board = Manager_Menu.Instance.MiddleBottom_Town.GameCenter;
        Assert.True(board.activeSelf);
        StatesResources.LoadDiceTicket(0);
        int pos = GameVariables.DICE_SELECTED_POS;
        Tap("call GameCenter DiceRolling");
        Assert.Equal(pos, GameVariables.DICE_SELECTED_POS);
        Assert.Equal(0UL, (ulong)StatesResources.DICE_TICKET);

        Tap("call GameCenter ShowAdsForDIceTIcket");
        Assert.Equal(1UL, (ulong)StatesResources.DICE_TICKET);
        Assert.Equal("1", f.Player["dice_ticket"]);
        Assert.False(board.GetComponent<Game1_Dice>().BtAd.enabled); // the ad's cool-down

        bool paid = false;
        for (int i = 0; i < 30 && !paid; i++)
        {
            if (StatesResources.DICE_TICKET < 1) StatesResources.LoadDiceTicket(1);
            ulong ruby = StatesResources.RUBY, iron = StatesResources.IRON;
            f.Do("call GameCenter DiceRolling");
            string sent = f.Player["ruby"] + "/" + f.Player["iron"]; // the totals sent with the roll (a stage change before the piece lands saves the old ones)
            f.Do("wait 21");
            Assert.Equal(GameVariables.DICE_SELECTED_POS.ToString(), f.Player["dice_pos"]);
            if (Pop.PopTypeA.activeSelf && PopA == 25)
            {
                paid = true;
                int n = GameVariables.REWARD_COUNT;
                if (GameVariables.REWARD_ITEM == 1) Assert.Equal(ruby + (ulong)n, (ulong)StatesResources.RUBY);
                if (GameVariables.REWARD_ITEM == 3) Assert.Equal(iron + (ulong)n, (ulong)StatesResources.IRON);
                Assert.Equal(StatesResources.RUBY + "/" + StatesResources.IRON, sent);
                Tap("call Manager_Click ClickOkPopupTypeA");
            }
            Tap("call Manager_Popup OpenedPopupAllColse");
        }
        Assert.True(paid);
        StatesCurrent.REBIRTH_COUNT = rebirths;
    }

    // the PVP tab's hall of fame (past leagues' winners), its records (a battle given up), and the Dante tab's log
    [Fact]
    public void HonorAndRecordsListWhatTheServerKeeps()
    {
        ContentsTests.Opponents(f);
        f.Server.Honors["pvp"].Add("1|Alpha|Beta");
        Content(1);
        Tap("call Manager_Popup PopupOpen PopHonor");
        string honor = f.Do("show PopHonor");
        Assert.Contains("PrefHonor(Clone)/LeagueNum: 1", honor);
        Assert.Contains("PrefHonor(Clone)/NickNameWinner1: Alpha", honor);
        Tap("call Manager_Popup PopupClose PopHonor");

        EndContent.PVP_TICKET = 5;
        f.Do("call TapKindPVP PVP_BattleStart 0");
        Begun(2);
        string rival = f.Server.Players.Values.First(p => p["gamecode"] == EndContent.PVP_USER_LIST[EndContent.CURRENT_PVP_USER_INDEX].PLAYER_GAMECODE)["nick"];
        f.Do("call Manager_StagePlay ClickGiveUpBattle");
        Assert.False(FinishBattle());
        Assert.EndsWith("|lose", f.Player.PvpRecords[0]);
        Content(1);
        Tap("call Manager_Popup PopupOpen PopBattleRecord");
        string records = f.Do("show PopBattleRecord");
        Assert.Equal(Math.Min(50, f.Player.PvpRecords.Count), StatesCurrent.BATTLE_RECORD_PVP_LIST.Count);
        Assert.Contains("PrefRecord(Clone)/NickName: " + rival, records);
        Assert.Contains("PrefRecord(Clone)/Result: " + LanguageData.ENDCONTENTS_TEXT[LanguageData.ENDCONTENTS_TEXT_INDEX_LOSE], records);
        Tap("call Manager_Popup PopupClose PopBattleRecord");

        f.Player.DanteRecords.Insert(0, "7|win");
        Content(5);
        Tap("call Manager_Popup PopupOpen PopBattleRecordSimple");
        string dante = f.Do("show PopBattleRecordSimple");
        Assert.Contains("PrefRecord(Clone)/League: 7", dante);
        Assert.Contains("PrefRecord(Clone)/Result: " + LanguageData.ENDCONTENTS_TEXT[LanguageData.ENDCONTENTS_TEXT_INDEX_WIN], dante);
        Tap("call Manager_Popup PopupClose PopBattleRecordSimple");
    }

    // the climb begun is kept on the server: the next login reads it as under way (StatesCurrent.SetStageClimbing)
    [Fact]
    public void StageClimbBegunIsKeptForTheNextLogin()
    {
        Content(0);
        StatesCurrent.SetStageClimbing("0", "0"); // a league not yet begun, in the game and on the server
        f.Player["stage_league"] = "";
        f.Player["climb_current"] = f.Player["climb_top"] = "0";
        DateTime rebirth = StatesCurrent.LAST_REBIRTH_TIME;
        StatesCurrent.LAST_REBIRTH_TIME = DateTime.Now;
        Tap("call MiddleBottom_Contents StageButtonClick");
        f.Do("call Manager_Click ClickOkPopupTypeB"); // logged in again before the first clear: no stage change has saved the climb
        for (int i = 0; i < 20 && !EndContent.IS_PROCESS_STAGE; i++) f.Do("wait 0.05");
        Assert.True(EndContent.IS_PROCESS_STAGE);
        EndContent.IS_PROCESS_STAGE = false;
        string[] league = f.Player.LeagueInfo().Split('|');
        StatesCurrent.SetStageClimbing(league[2], league[3]); // what the next login reads (DataManager.MemberLogin)
        Assert.True(EndContent.IS_PROCESS_STAGE);
        EndContent.IS_PROCESS_STAGE = false;
        StatesCurrent.LAST_REBIRTH_TIME = rebirth;
        Content(0);
    }

    // players with the same top floor share one rank, on the stage tab and in the ranking list
    [Fact]
    public void TiedPlayersShareOneRankOnTheTabAndInTheList()
    {
        ContentsTests.Opponents(f);
        int top = StatesCurrent.TOP_STAGE_CLIMBING, score = (int)f.Server.Players.Values.Max(o => o.N("climb_top")) + 1;
        StatesCurrent.TOP_STAGE_CLIMBING = score; // the game's top floor, which its stage changes send
        foreach (var o in f.Server.Players.Values.Reverse().Take(2).Append(f.Player)) o["climb_top"] = score.ToString();
        Content(2);
        Assert.Contains("TapStage/Rank: " + LanguageData.ENDCONTENTS_TEXT[12] + " : 1", f.Do("show TapStage"));
        Tap("call Manager_Popup PopupOpen PopRanking");
        f.Do("wait 2");
        var ranks = System.Text.RegularExpressions.Regex.Matches(f.Do("show PopRanking"), @"RankNum: (\d+)").Select(m => m.Groups[1].Value);
        Assert.Equal(new[] { "1", "1", "1" }, ranks.Take(3));
        Tap("call Manager_Popup PopupClose PopRanking");
        StatesCurrent.TOP_STAGE_CLIMBING = top;
        f.Player["climb_top"] = top.ToString();
    }
}
