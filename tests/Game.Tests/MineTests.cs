// The mine and the cursed mine driven as a player's taps: level ups (one mine, all mines), slots, the monsters that
// work in a mine, the gold it brings over time, the cursed mine's entry, endless battle and record.
using System.Linq;
using UnityEngine;
using Xunit;

[Collection("game")]
public class MineTests
{
    readonly GameFixture f;
    public MineTests(GameFixture fixture) { f = fixture; }
    static Manager_Popup Pop => Singleton<Manager_Popup>.Instance;

    void Ruby(ulong n) { StatesResources.LoadRuby(n); f.Player["ruby"] = n.ToString(); }
    void Soul(ulong n) { StatesResources.LoadSoul(n); f.Player["soul"] = n.ToString(); }
    void Gold(ulong n) { StatesResources.LoadGold(n); f.Player["gold"] = n.ToString(); }
    string Tap(string command) { string s = f.Do(command); f.Do("wait 2"); return s; }
    void Ok() { Tap("call Manager_Click ClickOkPopupTypeA"); }
    int Notice => Pop.PopTypeB.activeSelf ? Pop.PopTypeB.GetComponent<PopupState>().GetState() : 0;
    void MineTab() { Tap("call Manager_Popup OpenedPopupAllColse"); Tap("call Manager_Menu MainMenu_Buttom_Tap 1"); }

    [Fact]
    public void LevelUpOneMineWithGoldOrSoul()
    {
        MineTab();
        var mine = StatesCurrent.MINE_LIST[1];
        Gold(10000000); Soul(10000000);
        int gold = mine.CURRENT_GOLD_LV, soul = (int)mine.CURRENT_SOUL_LV;
        ulong goldCost = mine.GetNeedGoldForGoldLvUp(10), soulCost = mine.GetNeedSoulForSoulLvUp(1);
        f.Do("call MineDetailList_1 LevelUpByGold 10"); // no wait: the battle and the mines bring gold meanwhile
        f.Do("call MineDetailList_1 LevelUpBySoul 1");
        Assert.Equal(gold + 10, mine.CURRENT_GOLD_LV);
        Assert.Equal(soul + 1, (int)mine.CURRENT_SOUL_LV);
        Assert.Equal(10000000UL - goldCost, (ulong)StatesResources.GOLD);
        Assert.Equal(10000000UL - soulCost, (ulong)StatesResources.SOUL);
        f.Do("wait 2");
        Assert.Equal(gold + 10, f.Player.Mines[1].GoldLv);
        Assert.Equal(soul + 1, f.Player.Mines[1].SoulLv);
        Assert.Contains("MineDetailList_1/Base/goldLv: Lv." + mine.CURRENT_GOLD_LV, f.Do("show MiddleBottom_Mine_List"));

        Gold(0); // not enough gold: no level
        Tap("call MineDetailList_1 LevelUpByGold 1");
        Assert.Equal(gold + 10, mine.CURRENT_GOLD_LV);
    }

    [Fact]
    public void LevelUpAllMinesChargesTheLevelsBought()
    {
        MineTab();
        Gold(10000000);
        ulong cost = (ulong)StatesCurrent.MINE_LIST.Sum(m => (long)m.GetNeedGoldForGoldLvUp(1));
        var levels = StatesCurrent.MINE_LIST.Select(m => m.CURRENT_GOLD_LV).ToList();
        f.Do("call MiddleBottom_Mine LevelUpByGold 1");
        Assert.Equal(10000000UL - cost, (ulong)StatesResources.GOLD);
        Assert.Equal(levels.Select(l => l + 1), StatesCurrent.MINE_LIST.Select(m => m.CURRENT_GOLD_LV));
        f.Do("wait 2");
        Assert.Equal(StatesCurrent.MINE_LIST.Select(m => m.CURRENT_GOLD_LV), f.Player.Mines.Select(m => m.GoldLv));

        // the quick menu: every mine as far as the gold goes
        Gold(1000000);
        Tap("call QuickMenu ClickQuickItem 3");
        Assert.True(StatesCurrent.MINE_LIST.All(m => m.CURRENT_GOLD_LV > levels[0]));
        Assert.Equal(StatesCurrent.MINE_LIST.Select(m => m.CURRENT_GOLD_LV), f.Player.Mines.Select(m => m.GoldLv));
    }

    [Fact]
    public void ExpandTheMineSlotsWithRuby()
    {
        MineTab();
        int count = StatesCurrent.MINE_LIST.Count, cost = Mine._SLOT_ADD_COST[StatesCurrent.GetMaxMineList()];
        Ruby(100000);
        Tap("call Manager_Popup PopupOpen 12");
        Ok();
        Assert.Equal(count + 1, StatesCurrent.MINE_LIST.Count);
        Assert.Equal(count + 1, f.Player.Mines.Count);
        Assert.Equal((100000 - cost).ToString(), f.Player["ruby"]);
        Assert.Contains("MineDetailList_" + count + "/Base/mineName", f.Do("show MiddleBottom_Mine_List"));

        Ruby(1); // not enough ruby
        Tap("call Manager_Popup PopupOpen 12");
        Ok();
        Assert.Equal(101, Notice);
        Assert.Equal(count + 1, f.Player.Mines.Count);
    }

    // monsters that work nowhere: summoned from the monster shop while fewer are free
    void FreeMonster(int count = 1)
    {
        for (int i = 0; i < count; i++)
            if (StatesCurrent.MONSTER_LIST.Count(m => m.GetBelongMineIndex() == -1) < count) Summon();
    }

    void Summon()
    {
        Ruby(100000);
        Tap("call Manager_Menu MainMenu_Buttom_Tap 0");
        Tap("call MiddleBottom_Monster UI_SetSubTap 1");
        if (StatesCurrent.IsAddMonster(1) != 0) { Tap("call Manager_Click ClickAddSlot"); Ok(); }
        if (StatesCurrent.SUMMON_MONSTER_LIST.Count == 0) { Tap("call Manager_Click ClickRenewalMonster"); if (Pop.PopTypeA.activeSelf) Ok(); }
        Tap("call Manager_Popup PopupOpen 2");
        Ok();
    }

    [Fact]
    public void PutMonstersInMineSlotsByHandOrAllAtOnceAndTheyBringGold()
    {
        FreeMonster();
        MineTab();
        int mine = StatesCurrent.MINE_LIST.FindIndex(m => m.MonsterIndex.Contains(-1)), slot = System.Array.IndexOf(StatesCurrent.MINE_LIST[mine].MonsterIndex, -1);
        Tap("call MineDetailList_" + mine + " InsertMonsterInMine " + slot);
        Tap("call MonsterSelect_List ClickSelect 0");
        int mon = StatesCurrent.MINE_LIST[mine].MonsterIndex[slot];
        Assert.NotEqual(-1, mon);
        Assert.Equal(mine, StatesCurrent.MONSTER_LIST[StatesCurrent.GetMonsterListIndex(mon)].GetBelongMineIndex());
        Assert.Equal(mon, f.Player.Mines[mine].Mon[slot]);
        Assert.True(StatesCurrent.MINE_LIST[mine].REVENUE_GOLD > 0);

        // the gold it brings when its time is up: in the frame its clock starts again (the battle's coins come in other frames)
        var m = StatesCurrent.MINE_LIST[mine];
        ulong gold = 0;
        for (int t = 0, left = int.MaxValue; t < 600 && m.REMAIN_TIME_CONVERT <= left; t++) { left = m.REMAIN_TIME_CONVERT; gold = StatesResources.GOLD; f.Do("wait 0.05"); }
        Assert.True((ulong)StatesResources.GOLD >= gold + m.REVENUE_GOLD);

        // all at once: each free monster into a free slot, the best grade first; the server keeps the same
        FreeMonster(2);
        MineTab();
        var free = StatesCurrent.MONSTER_LIST.Where(x => x.GetBelongMineIndex() == -1).ToList();
        free.Last().SetMonsterGrade(1);
        var best = free.First(x => x.GetMonsterGrade() == free.Max(y => y.GetMonsterGrade()));
        mine = StatesCurrent.MINE_LIST.FindIndex(x => x.MonsterIndex.Contains(-1));
        slot = System.Array.IndexOf(StatesCurrent.MINE_LIST[mine].MonsterIndex, -1);
        Tap("call QuickMenu ClickQuickItem 4");
        Assert.Equal(best.GetServerIndex(), StatesCurrent.MINE_LIST[mine].MonsterIndex[slot]);
        Assert.True(StatesCurrent.MONSTER_LIST.All(x => x.GetBelongMineIndex() != -1) || StatesCurrent.MINE_LIST.All(x => !x.MonsterIndex.Contains(-1)));
        for (int i = 0; i < StatesCurrent.MINE_LIST.Count; i++)
            Assert.Equal(StatesCurrent.MINE_LIST[i].MonsterIndex.Select(x => f.Player.Monsters.ContainsKey(x) ? x : -1), f.Player.Mines[i].Mon); // (a monster the server lacks is refused)
    }

    void CursedTab()
    {
        Tap("call Manager_Popup OpenedPopupAllColse");
        Tap("call Manager_Menu MainMenu_Buttom_Tap 4");
        Tap("call MiddleBottom_Contents SetSubTapUI 3");
    }

    // the endless battle runs until the party falls; the finish popup's OK goes back to the stage
    void Finish()
    {
        Assert.Equal(6, StatesCurrent.MAIN_PLAY_MODE);
        for (int i = 0; i < 100 && !Pop.PopCurseFinish.activeSelf; i++) f.Do("wait 5");
        Assert.Contains("PopCurseFinish/ValueText: ", f.Do("show PopCurseFinish"));
        Assert.Contains(f.Player.KillRecords, r => r.league == EndContent.LEAGUE_COUNT_CURSED);
        Tap("call Manager_Popup PopupClose 1025");
        f.Do("wait 10");
        Assert.Equal(0, StatesCurrent.MAIN_PLAY_MODE);
    }

    [Fact]
    public void CursedMineEntersWithATicketThenRubyAndKeepsTheRecord()
    {
        CursedTab();
        Assert.Contains("TapCursedMine/TryCount: " + EndContent.CURSED_TICKET + " / 3", f.Do("show TapCursedMine"));
        while (EndContent.CURSED_TICKET > 0)
        {
            int tickets = EndContent.CURSED_TICKET;
            Tap("call TapCursedMine CuresedMineStart");
            Assert.Equal(tickets - 1, EndContent.CURSED_TICKET);
            Assert.Equal((tickets - 1).ToString(), f.Player["cursed_ticket"]);
            Finish();
            Assert.Equal(StatesCurrent.TOP_CURSED_KILL_COUNT.ToString(), f.Player["top_cursed_kill"]);
            CursedTab();
        }
        Assert.Contains("TapCursedMine/RecordList_0/Content: ", f.Do("show TapCursedMine"));

        Ruby(10); // no ticket and not enough ruby
        Tap("call TapCursedMine CuresedMineStart");
        Assert.Equal(Manager_Popup.POPUP_INDEX_NO_PVP_COUNT2, Pop.PopTypeA.GetComponent<PopupState>().GetState());
        Ok();
        Assert.Equal(101, Notice);

        Ruby(1000);
        CursedTab();
        Tap("call TapCursedMine CuresedMineStart");
        Ok();
        ulong left = 1000UL - (ulong)EndContent.CONTENT_INFO[Define.CONTENTS_CURSED].GetRuby();
        Assert.Equal(left, (ulong)StatesResources.RUBY);
        Assert.Equal(left.ToString(), f.Player["ruby"]);
        Finish();
    }

    // placing a monster redraws the mine tab's earned gold at once
    [Fact]
    public void PlacingAMonsterRedrawsTheMineTabsGold()
    {
        FreeMonster();
        MineTab();
        if (!StatesCurrent.MINE_LIST.Any(m => m.MonsterIndex.Contains(-1))) { Ruby(100000); Tap("call Manager_Popup PopupOpen 12"); Ok(); }
        int mine = StatesCurrent.MINE_LIST.FindIndex(m => m.MonsterIndex.Contains(-1)), slot = System.Array.IndexOf(StatesCurrent.MINE_LIST[mine].MonsterIndex, -1);
        ulong before = Mine.GOLD_EARNING_PER_MINUTE; // drawn when the tab opened
        Tap("call MineDetailList_" + mine + " InsertMonsterInMine " + slot);
        Tap("call MonsterSelect_List ClickSelect 0");
        Mine.UpdateAverageStat();
        Assert.NotEqual(before, Mine.GOLD_EARNING_PER_MINUTE);
        Assert.Contains("earnedGold: " + LanguageData.NORMALGAME_TEXT[301] + " : " + CommonUtil.GetDigitToAlphabetic(Mine.GOLD_EARNING_PER_MINUTE, false), f.Do("show MiddleBottom_Mine"));
    }
}
