// Monsters, their book and their training, driven as a player's taps: summon, refresh, level ups, slots, sell,
// garage moves, order and leader, details and book, training.
using System.Linq;
using UnityEngine;
using Xunit;

[Collection("game")]
public class MonstersTests
{
    readonly GameFixture f;
    public MonstersTests(GameFixture fixture) { f = fixture; }
    static Manager_Popup Pop => Singleton<Manager_Popup>.Instance;

    // the ruby a test needs: the player's and the server's balance (as a shop purchase would leave them)
    void Ruby(ulong n) { StatesResources.LoadRuby(n); f.Player["ruby"] = n.ToString(); }
    void Soul(ulong n) { StatesResources.LoadSoul(n); f.Player["soul"] = n.ToString(); }
    void Gold(ulong n) { StatesResources.LoadGold(n); f.Player["gold"] = n.ToString(); }

    string Tap(string command) { string s = f.Do(command); f.Do("wait 2"); return s; }
    void Ok() { Tap("call Manager_Click ClickOkPopupTypeA"); }
    void CloseAll() { Tap("call Manager_Popup OpenedPopupAllColse"); }
    void MonsterTab(int sub = 0) { CloseAll(); Tap("call Manager_Menu MainMenu_Buttom_Tap 0"); Tap("call MiddleBottom_Monster UI_SetSubTap " + sub); }
    int Cell(MonsterUser m) => StatesCurrent.MONSTER_LIST.IndexOf(m);
    // the give-up picker's cells: the list index each one shows
    static System.Collections.Generic.List<int> Grid => Pop.PopMonsterSelectAll.GetComponent<PopupSelectMonsterAll>().MonsterGrids._Params.Data;

    ulong rubyBeforeBuy;

    MonsterUser Summon()
    {
        Ruby(100000);
        MonsterTab(1);
        if (StatesCurrent.IsAddMonster(1) != 0) { Tap("call Manager_Click ClickAddSlot"); Ok(); MonsterTab(1); }
        if (StatesCurrent.SUMMON_MONSTER_LIST.Count == 0) { Tap("call Manager_Click ClickRenewalMonster"); if (Pop.PopTypeA.activeSelf) Ok(); }
        Tap("call Manager_Popup PopupOpen 2");
        rubyBeforeBuy = StatesResources.RUBY;
        Ok();
        return StatesCurrent.MONSTER_LIST.Last();
    }

    // a monster whose server slot differs from its list position: bought into a sold monster's slot
    MonsterUser InASoldMonstersSlot()
    {
        var a = Summon(); Summon();
        Tap("call MonsterDetailList_" + Cell(a) + " ClickMonsterInfo");
        Tap("call PopMonsterInfo SellMonster");
        Ok();
        var c = Summon();
        Assert.NotEqual(c.GetServerIndex(), c.GetMonsterListIndex());
        return c;
    }

    [Fact]
    public void SummonBuysAnOfferRecordsItInTheBookAndNeedsRuby()
    {
        MonsterTab(1);
        int count = StatesCurrent.MONSTER_LIST.Count, offers = StatesCurrent.SUMMON_MONSTER_LIST.Count;
        var m = Summon();
        Assert.Equal(count + 1, StatesCurrent.MONSTER_LIST.Count);
        Assert.Equal(rubyBeforeBuy - (ulong)Monster.GetSummonCost(m.GetMonsterGrade()), (ulong)StatesResources.RUBY);
        Assert.Equal(StatesResources.RUBY.ToString(), f.Player["ruby"]);
        Assert.Equal(m.GetMonsterDicIndex(), f.Player.Monsters[m.GetServerIndex()].Dic);
        Assert.Contains("charName: " + LanguageData.MONSTER_HERO_NAME[m.GetMonsterDicIndex()], f.Do("show PopEffectSummon"));
        Assert.True(Monster.DIC_HERO[m.GetMonsterDicIndex()].COLLECT_FOR_BOOK);
        Assert.Equal(offers == 0 ? 2 : offers - 1, StatesCurrent.SUMMON_MONSTER_LIST.Count);

        Ruby(10); // not enough: nothing bought, the notice says so
        MonsterTab(1);
        count = StatesCurrent.MONSTER_LIST.Count;
        Tap("call Manager_Popup PopupOpen 2");
        Ok();
        Assert.Equal(count, StatesCurrent.MONSTER_LIST.Count);
        Assert.Equal(101, Pop.PopTypeB.GetComponent<PopupState>().GetState()); // not enough ruby
    }

    [Fact]
    public void RefreshOffersFreeWhenTimeIsUpElseByRuby()
    {
        Ruby(1000);
        MonsterTab(1);
        StatesCurrent.MONSTER_REFRESH_TIME = 0; // the refresh clock ran out
        Tap("call Manager_Click ClickRenewalMonster");
        Assert.Equal(1000UL, (ulong)StatesResources.RUBY);
        Assert.Equal(3, StatesCurrent.SUMMON_MONSTER_LIST.Count);
        string list = f.Player["can_buy_mon_list"];
        Assert.StartsWith(StatesCurrent.SUMMON_MONSTER_LIST[0].GetMonsterDicIndex() + ":", list);
        Assert.True(StatesCurrent.MONSTER_REFRESH_TIME > 0);

        Tap("call Manager_Click ClickRenewalMonster"); // time left: asks for ruby
        Assert.Contains("Price: " + Monster._SUMMON_COST_RESET, f.Do("show PopTypeA"));
        Ok();
        Assert.Equal(1000UL - (ulong)Monster._SUMMON_COST_RESET, (ulong)StatesResources.RUBY);
        Assert.Equal(StatesResources.RUBY.ToString(), f.Player["ruby"]);
        Assert.NotEqual(list, f.Player["can_buy_mon_list"]);
    }

    [Fact]
    public void LevelUpOneByGoldChargesItsCostAndSavesTheMonstersServerSlot()
    {
        var c = InASoldMonstersSlot();

        Gold(1000000);
        MonsterTab();
        ulong cost = c.GetNeedGoldForGoldLvUp(1);
        int lv = c.CURRENT_GOLD_LV;
        ulong gold = StatesResources.GOLD;
        f.Do("call MonsterDetailList_" + Cell(c) + " LevelUpByGold 1"); // the stage earns gold as the clock runs: read in the tap's frame
        Assert.Equal(lv + 1, (int)c.CURRENT_GOLD_LV);
        Assert.Equal(gold - cost, (ulong)StatesResources.GOLD);
        Assert.Equal((gold - cost).ToString(), f.Player["gold"]);
        f.Do("wait 2");
        Assert.Equal(lv + 1, f.Player.Monsters[c.GetServerIndex()].Lv);
        Assert.Contains("goldLv: Lv." + (lv + 1), f.Do("show MonsterDetailList_" + Cell(c)));
    }

    [Fact]
    public void LevelUpAllByGoldChargesTheShownCost()
    {
        Gold(1000000);
        MonsterTab();
        ulong cost = Monster.GetAllMonsterLvUpGold_1();
        int[] lv = StatesCurrent.MONSTER_LIST.Select(m => (int)m.CURRENT_GOLD_LV).ToArray();
        ulong gold = StatesResources.GOLD;
        f.Do("call MiddleBottom_Monster LevelUpByGold 1"); // the request is sent in the tap's frame, before the battle's next coins
        Assert.Equal(gold - cost, (ulong)StatesResources.GOLD);
        Assert.Equal((gold - cost).ToString(), f.Player["gold"]);
        f.Do("wait 2");
        Assert.Equal(lv.Select(l => l + 1), StatesCurrent.MONSTER_LIST.Select(m => (int)m.CURRENT_GOLD_LV));
    }

    [Fact]
    public void QuickSoulLevelUpAllCountsEachMonstersSpentSoulOnce()
    {
        Soul(50000);
        MonsterTab();
        ulong spent = StatesCurrent.MONSTER_LIST.Aggregate(0UL, (s, m) => s + m.GetSpentSoul());
        int[] lv = StatesCurrent.MONSTER_LIST.Select(m => (int)m.CURRENT_SOUL_LV).ToArray();
        Tap("call QuickMenu ClickQuickItem 2");
        Assert.True(StatesCurrent.MONSTER_LIST[0].CURRENT_SOUL_LV > lv[0]);
        Assert.Equal(50000UL - StatesResources.SOUL, StatesCurrent.MONSTER_LIST.Aggregate(0UL, (s, m) => s + m.GetSpentSoul()) - spent);
        Assert.Equal(StatesResources.SOUL.ToString(), f.Player["soul"]);
        var first = StatesCurrent.MONSTER_LIST[0];
        Assert.Equal((int)first.CURRENT_SOUL_LV, f.Player.Monsters[first.GetServerIndex()].Awake);
    }

    [Fact]
    public void ExpandSlotsByRubyOrSayNotEnough()
    {
        Ruby(5000);
        MonsterTab();
        int max = StatesCurrent.GetMaxMonsterList();
        ulong price = (ulong)Monster._SLOT_ADD_COST[max];
        Tap("call Manager_Click ClickAddSlot");
        Ok();
        Assert.Equal(max + 1, StatesCurrent.GetMaxMonsterList());
        Assert.Equal(5000 - price, (ulong)StatesResources.RUBY);
        Assert.Equal(max + 1, f.Player.MonsterSlots);

        Ruby(1);
        Tap("call Manager_Click ClickAddSlot");
        Ok();
        Assert.Equal(max + 1, StatesCurrent.GetMaxMonsterList());
        Assert.Equal(101, Pop.PopTypeB.GetComponent<PopupState>().GetState());
    }

    [Fact]
    public void SellGivesSoulButNotTheLeader()
    {
        var m = Summon();
        MonsterTab();
        int server = m.GetServerIndex();
        ulong soul = StatesResources.SOUL;
        Tap("call MonsterDetailList_" + Cell(m) + " ClickMonsterInfo");
        Tap("call PopMonsterInfo SellMonster");
        ulong price = Pop.PopTypeA.GetComponent<PopupState>().GetPrice();
        Ok();
        Assert.DoesNotContain(m, StatesCurrent.MONSTER_LIST);
        Assert.Equal(soul + price, (ulong)StatesResources.SOUL);
        Assert.False(f.Player.Monsters.ContainsKey(server));
        Assert.Equal(StatesResources.SOUL.ToString(), f.Player["soul"]);

        int leader = StatesCurrent.GetMonsterListIndex(StatesCurrent.GetLeaderMonsterIndex());
        int count = StatesCurrent.MONSTER_LIST.Count;
        MonsterTab();
        Tap("call MonsterDetailList_" + leader + " ClickMonsterInfo");
        Tap("call PopMonsterInfo SellMonster");
        Ok();
        Assert.Equal(count, StatesCurrent.MONSTER_LIST.Count);
        Assert.Equal(114, Pop.PopTypeB.GetComponent<PopupState>().GetState()); // the leader can't be sold
    }

    [Fact]
    public void MoveToGarageAndBackOnlyWhenTheServerAgrees()
    {
        var m = Summon();
        Ruby(100000);
        MonsterTab();
        if (StatesCurrent.GARAGE_LIST.Count >= StatesCurrent.GetMaxGarageList()) { Tap("call Manager_Click ClickAddSlot"); Ok(); }
        Tap("call MonsterDetailList_" + Cell(m) + " ClickMonsterInfo");
        Tap("call PopMonsterInfo MoveSlot");
        var g = StatesCurrent.GARAGE_LIST.Last();
        Assert.Equal(m.GetMonsterDicIndex(), g.GetMonsterDicIndex());
        Assert.True(f.Player.Monsters.ContainsKey(g.GetServerIndex()) && g.GetServerIndex() > 999);

        CloseAll();
        StatesCurrent.REBIRTH_COUNT = System.Math.Max(StatesCurrent.REBIRTH_COUNT, 2); // the garage tab opens after 2 rebirths
        Tap("call Manager_Menu MainMenu_Buttom_Tap 3");
        Tap("call MiddleBottom_Town SetSubTapUI " + (int)Town.SUB_TAP.GARAGE);
        int count = StatesCurrent.MONSTER_LIST.Count;
        Tap("call GarageDetailList_" + StatesCurrent.GARAGE_LIST.IndexOf(g) + " ClickGoToBattle");
        Assert.Equal(count + 1, StatesCurrent.MONSTER_LIST.Count);
        Assert.Equal(Formula.GetSpeedIdle(StatesCurrent.MONSTER_LIST.Select(x => x.GetMonsterGrade()).ToList()), StatesCurrent.IDEL_SPEED); // the idle speed counts it again
        var back = StatesCurrent.MONSTER_LIST.Last();
        Assert.Equal(g.GetMonsterDicIndex(), f.Player.Monsters[back.GetServerIndex()].Dic);

        var kept = f.Player.Monsters[back.GetServerIndex()];
        f.Player.Monsters.Remove(back.GetServerIndex()); // the server no longer has it: the move is refused
        MonsterTab();
        Tap("call MonsterDetailList_" + Cell(back) + " ClickMonsterInfo");
        Tap("call PopMonsterInfo MoveSlot");
        Assert.Contains(back, StatesCurrent.MONSTER_LIST);
        f.Player.Monsters[back.GetServerIndex()] = kept; // the server has it again, for the other tests
    }

    [Fact]
    public void SortKeepsTheOrderAndTheLeaderIsSaved()
    {
        Summon();
        MonsterTab();
        Tap("call QuickMenu ClickQuickItem 11"); // by battle power
        var power = StatesCurrent.MONSTER_LIST.Select(m => m.GetNormalBattleScoreByCalculate()).ToList();
        Assert.Equal(power.OrderByDescending(p => p), power);
        Assert.Equal(string.Join("/", StatesCurrent.MONSTER_LIST.Select((m, i) => i + "|" + m.GetServerIndex())), PlayerPrefs.GetString("PREFS_MONSTER_ORDER"));

        var last = StatesCurrent.MONSTER_LIST.Last();
        Tap("call Manager_Popup PopupOpen PopMyInfo");
        Tap("call PopMyInfo InsertMonsterInLeader");
        Tap("call MonsterSelect_List ClickSelect " + (StatesCurrent.MONSTER_LIST.Count - 1));
        Assert.Equal(last.GetServerIndex(), StatesCurrent.GetLeaderMonsterIndex());
        Assert.Equal(last.GetServerIndex().ToString(), f.Player["leader"]);
    }

    [Fact]
    public void DetailsAndBookShowTheMonster()
    {
        MonsterTab();
        var m = StatesCurrent.MONSTER_LIST[0];
        Tap("call MonsterDetailList_0 ClickMonsterInfo");
        Assert.Contains("PopMonsterInfo/charName: " + LanguageData.MONSTER_HERO_NAME[m.GetMonsterDicIndex()], f.Do("show PopMonsterInfo"));
        CloseAll();
        Tap("call Manager_Popup PopupOpen PopMonsterRelicsBook");
        Assert.Contains("BookMonster_" + m.GetMonsterDicIndex() + "/monName: " + LanguageData.MONSTER_HERO_NAME[m.GetMonsterDicIndex()], f.Do("show PopMonsterRelicsBook"));
        Tap("call BookMonster_" + m.GetMonsterDicIndex() + " ClickMonsterInfo");
        Assert.Contains("PopMonsterInfoBook/charName: " + LanguageData.MONSTER_HERO_NAME[m.GetMonsterDicIndex()], f.Do("show PopMonsterInfoBook"));
    }

    // the town's training tab (open after the tutorial's training step) and a free slot in it
    int TrainingSlot()
    {
        while (StatesCurrent.GetTutorialStep() < (int)TUTORIAL.STEP.LOCK_TRAINING) f.Do("call tutorialManager ClickTutorialSkip");
        CloseAll();
        Tap("call Manager_Menu MainMenu_Buttom_Tap 3");
        Tap("call MiddleBottom_Town SetSubTapUI " + (int)Town.SUB_TAP.TRAINING);
        int slot = StatesCurrent.TRAINING_LIST.FindIndex(t => t.GetMonsterIndex() == -1);
        if (slot < 0) { Tap("call Manager_Click ClickAddSlot"); Ok(); slot = StatesCurrent.TRAINING_LIST.Count - 1; }
        return slot;
    }

    [Fact]
    public void TrainingPromotesAGradeAfterFinishingByRuby()
    {
        var main = Summon();
        var used = new[] { Summon(), Summon(), Summon() };
        int slot = TrainingSlot();
        int grade = main.GetMonsterGrade(), count = StatesCurrent.MONSTER_LIST.Count;

        Tap("call TapTraining ClickSlot " + slot);
        Tap("call MonsterSelect_List ClickSelect " + Cell(main));
        Tap("call PopTrainingMonster5 ClickTrainingStartNormal"); // no monsters to give yet: nothing starts
        Assert.Equal(StatesTraining.STATE_INIT, StatesCurrent.TRAINING_LIST[slot].GetTrainingStae());
        for (int i = 0; i < 3; i++)
        {
            Tap("call PopTrainingMonster5 ClickMonsterSelect " + i);
            Tap("call MonsterGrids ClickSelect " + Grid.IndexOf(Cell(used[i])));
        }
        Tap("call PopTrainingMonster5 ClickTrainingStartNormal");
        Assert.Equal(count - 3, StatesCurrent.MONSTER_LIST.Count);
        Assert.Equal(StatesTraining.STATE_TRAINNING, StatesCurrent.TRAINING_LIST[slot].GetTrainingStae());
        Assert.True(f.Player.Trainings[slot].Running && f.Player.Trainings[slot].Mon == main.GetServerIndex());
        Assert.False(f.Player.Monsters.ContainsKey(used[0].GetServerIndex()));

        ulong ruby = StatesResources.RUBY;
        Tap("call TapTraining ClickSlot " + slot);
        ulong price = Pop.PopTypeA.GetComponent<PopupState>().GetPrice();
        Ok();
        Assert.Equal(ruby - price, (ulong)StatesResources.RUBY);
        Assert.True(f.Player.Trainings[slot].ByRuby);

        Tap("call TapTraining ClickSlot " + slot);
        Assert.Equal(grade + 1, main.GetMonsterGrade());
        Assert.Equal(grade + 1, f.Player.Monsters[main.GetServerIndex()].Tier);
        Assert.Equal(-1, f.Player.Trainings[slot].Mon);
        Assert.Contains("charName: " + LanguageData.MONSTER_HERO_NAME[main.GetMonsterDicIndex()], f.Do("show PopEffectTraining"));
    }

    // the training's give-up picker offers neither the trainee nor the leader nor a monster already given
    [Fact]
    public void GiveUpPickerLeavesOutTheTraineeTheLeaderAndTheChosen()
    {
        var main = Summon();
        var given = Summon();
        int slot = TrainingSlot();
        Tap("call TapTraining ClickSlot " + slot);
        Tap("call MonsterSelect_List ClickSelect " + Cell(main));
        Tap("call PopTrainingMonster5 ClickMonsterSelect 0");
        Assert.DoesNotContain(Cell(main), Grid);
        Assert.DoesNotContain(StatesCurrent.GetMonsterListIndex(StatesCurrent.GetLeaderMonsterIndex()), Grid);
        Assert.Contains(Cell(given), Grid);
        Tap("call MonsterGrids ClickSelect " + Grid.IndexOf(Cell(given)));
        Tap("call PopTrainingMonster5 ClickMonsterSelect 1");
        Assert.DoesNotContain(Cell(given), Grid);
        CloseAll();
    }

    // a language change redraws the summon offers in the new language
    [Fact]
    public void LanguageChangeRedrawsTheSummonOffers()
    {
        Ruby(100000);
        MonsterTab(1);
        if (StatesCurrent.SUMMON_MONSTER_LIST.Count == 0) { Tap("call Manager_Click ClickRenewalMonster"); if (Pop.PopTypeA.activeSelf) Ok(); }
        int lang = StatesCurrent.OPT_LANGUAGE;
        try
        {
            Tap("call Manager_Popup PopupOpen PopSetting");
            Tap("call PopSetting SetLanguage " + (lang == 1 ? 2 : 1));
            Assert.Contains("ListDetailForBuy_0/char_name: " + LanguageData.MONSTER_HERO_NAME[StatesCurrent.SUMMON_MONSTER_LIST[0].GetMonsterDicIndex()], f.Do("show MiddleBottom_Monster"));
        }
        finally { Pop.PopSetting.GetComponent<PopupSetting>().SetLanguage(lang); CloseAll(); }
    }

    // the tutorial's level ups save the monster's own server slot
    [Fact]
    public void TutorialLevelUpsSaveTheMonstersServerSlot()
    {
        var c = InASoldMonstersSlot();
        MonsterTab();
        int lv = c.CURRENT_GOLD_LV, awake = (int)c.CURRENT_SOUL_LV;
        Tap("call MonsterDetailList_" + Cell(c) + " LevelUpByGoldForTutorial");
        Tap("call MonsterDetailList_" + Cell(c) + " ClickMonsterInfo");
        Tap("call PopMonsterInfo LevelUpBySoulForTutorial");
        Assert.Equal((lv + 1, awake + 1), (f.Player.Monsters[c.GetServerIndex()].Lv, f.Player.Monsters[c.GetServerIndex()].Awake));
        CloseAll();
    }
}
