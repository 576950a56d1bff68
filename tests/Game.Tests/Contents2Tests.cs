// The end contents and town games driven as a player's taps: the secret dungeon.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[Collection("game")]
public class Contents2Tests
{
    readonly GameFixture f;
    public Contents2Tests(GameFixture fixture) { f = fixture; }

    Manager_Popup Pop => Singleton<Manager_Popup>.Instance;

    void DungeonTab()
    {
        while (StatesCurrent.GetTutorialStep() < (int)TUTORIAL.STEP.LOCK_DUNGEON) f.Do("call tutorialManager ClickTutorialSkip");
        f.Do("call Manager_Menu MainMenu_Buttom_Tap 3");
        f.Do("call MiddleBottom_Town SetSubTapUI " + (int)Town.SUB_TAP.DUNGEON);
    }

    // the battle's result popup, tapped away (victory 1010, defeat 1011); true on a victory
    bool FinishBattle()
    {
        for (int i = 0; i < 60 && !Pop.PopVictory.activeSelf && !Pop.PopDefeat.activeSelf; i++) f.Do("wait 5");
        bool won = Pop.PopVictory.activeSelf;
        f.Do("call Manager_Popup PopupClose " + (won ? 1010 : 1011));
        f.Do("wait 30");
        Assert.Equal(0, StatesCurrent.MAIN_PLAY_MODE);
        return won;
    }

    void Ruby(ulong n) { StatesResources.LoadRuby(n); f.Player["ruby"] = n.ToString(); }

    // a team strong enough for the content battles: 6 monsters bought, then the quick menu's "all soul level up"
    void Strengthen()
    {
        for (int n = 0; n < 10 && StatesCurrent.MONSTER_LIST.Count < 6; n++)
        {
            Ruby(100000);
            f.Do("call Manager_Menu MainMenu_Buttom_Tap 0");
            f.Do("call MiddleBottom_Monster UI_SetSubTap 1");
            if (StatesCurrent.IsAddMonster(1) != 0) { f.Do("call Manager_Click ClickAddSlot"); f.Do("call Manager_Click ClickOkPopupTypeA"); }
            if (StatesCurrent.SUMMON_MONSTER_LIST.Count == 0) { f.Do("call Manager_Click ClickRenewalMonster"); if (Pop.PopTypeA.activeSelf) f.Do("call Manager_Click ClickOkPopupTypeA"); }
            f.Do("call Manager_Popup PopupOpen 2");
            f.Do("call Manager_Click ClickOkPopupTypeA");
            f.Do("wait 2");
        }
        if (StatesCurrent.MONSTER_LIST.All(m => m.CURRENT_SOUL_LV > 500)) return;
        StatesResources.LoadSoul(100000000);
        f.Do("call Manager_Menu MainMenu_Buttom_Tap 0");
        f.Do("call QuickMenu ClickQuickItem 2");
    }

    [Fact]
    public void DungeonOpensByBattleThenExploresAndPays()
    {
        Strengthen();
        DungeonTab();
        int open = StatesCurrent.DUNGEON_LIST.FindIndex(d => d.GetAdventureState() == Dungeon.ADVENTURE_LOCK);
        f.Do("call DungeonDetailList_" + (open + 1) + " ClickChallenge"); // the one after it: not yet
        Assert.Equal(0, StatesCurrent.MAIN_PLAY_MODE);
        bool won = false;
        for (int i = 0; i < 3 && !won; i++) // a lost battle changes nothing: tap again
        {
            DungeonTab();
            f.Do("call DungeonDetailList_" + open + " ClickChallenge");
            f.Do("wait 5");
            Assert.Equal(1, StatesCurrent.MAIN_PLAY_MODE);
            won = FinishBattle();
            Assert.Equal(won ? Dungeon.ADVENTURE_READY : Dungeon.ADVENTURE_LOCK, StatesCurrent.DUNGEON_LIST[open].GetAdventureState());
        }
        Assert.True(won);
        Assert.True(f.Player.Dungeons[open].Open);

        DungeonTab();
        f.Do("call DungeonDetailList_" + open + " ClickSlot 1");
        f.Do("call MonsterSelect_List ClickSelect 0");
        int mon = StatesCurrent.DUNGEON_LIST[open].MonsterIndex[1];
        Assert.NotEqual(-1, mon);
        Assert.Equal(mon, f.Player.Dungeons[open].Mon[1]);
        Assert.Contains("DungeonDetailList_" + open + "/SlotMonster_1: " + LanguageData.MONSTER_HERO_NAME[StatesCurrent.MONSTER_LIST[StatesCurrent.GetMonsterListIndex(mon)].GetMonsterDicIndex()], f.Do("show DungeonDetailList_" + open));
        f.Do("call QuickMenu ClickQuickItem 4"); // the empty slots filled while free monsters last
        Assert.True(StatesCurrent.DUNGEON_LIST[open].MonsterIndex.All(m => m != -1) || StatesCurrent.MONSTER_LIST.All(m => m.GetBelongDungeonIndex() != -1));
        Assert.NotEqual(-1, StatesCurrent.DUNGEON_LIST[open].MonsterIndex[0]);
        Assert.Equal(StatesCurrent.DUNGEON_LIST[open].MonsterIndex, f.Player.Dungeons[open].Mon);

        f.Do("call QuickMenu ClickQuickItem 2"); // start
        Assert.Equal(Dungeon.ADVENTURE_PROCESS, StatesCurrent.DUNGEON_LIST[open].GetAdventureState());
        Assert.True(f.Player.Dungeons[open].Started);

        ulong ruby = 1000;
        Ruby(0);
        f.Do("call DungeonDetailList_" + open + " ClickComplete");
        f.Do("call Manager_Click ClickOkPopupTypeA"); // too little ruby: the shortage notice
        Assert.Equal(101, Pop.PopTypeB.GetComponent<PopupState>().GetState());
        Assert.Equal(Dungeon.ADVENTURE_PROCESS, StatesCurrent.DUNGEON_LIST[open].GetAdventureState());
        f.Do("call Manager_Click ClickOkPopupTypeB"); // to the shop
        Ruby(ruby);
        DungeonTab();
        int price = StatesCurrent.DUNGEON_LIST[open].GetCompletRuby();
        f.Do("call DungeonDetailList_" + open + " ClickComplete");
        f.Do("call Manager_Click ClickOkPopupTypeA");
        f.Do("wait 2");
        Assert.Equal(ruby - (ulong)price, (ulong)StatesResources.RUBY);
        Assert.Equal(Dungeon.ADVENTURE_COMPLETE, StatesCurrent.DUNGEON_LIST[open].GetAdventureState());
        Assert.True(f.Player.Dungeons[open].ByRuby);

        ulong iron = StatesResources.IRON;
        f.Do("call QuickMenu ClickQuickItem 3"); // the rewards
        Assert.Equal(Dungeon.ADVENTURE_READY, StatesCurrent.DUNGEON_LIST[open].GetAdventureState());
        Assert.True(Pop.PopDungeonReward.activeSelf);
        Assert.False(f.Player.Dungeons[open].Started);
        Assert.True(StatesResources.RUBY + StatesResources.IRON > ruby - (ulong)price + iron);
        Assert.Equal(StatesResources.RUBY.ToString(), f.Player["ruby"]);
        Assert.Equal(StatesResources.IRON.ToString(), f.Player["iron"]);
        f.Do("call Manager_Popup PopupClose PopDungeonReward");
    }
}
