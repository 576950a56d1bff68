// Relics and the ancient ruins driven as a player's taps: the shop's offers and their refresh, sell, slots,
// the ruins' list and making a tier-6 relic, the relic book, the relics' bonuses in a battle.
using System.Linq;
using UnityEngine;
using Xunit;

[Collection("game")]
public class RelicsTests
{
    readonly GameFixture f;
    public RelicsTests(GameFixture fixture) { f = fixture; }
    static Manager_Popup Pop => Singleton<Manager_Popup>.Instance;

    void Ruby(ulong n) { StatesResources.LoadRuby(n); f.Player["ruby"] = n.ToString(); }
    void Soul(ulong n) { StatesResources.LoadSoul(n); f.Player["soul"] = n.ToString(); }
    void Iron(ulong n) { StatesResources.LoadIron(n); f.Player["iron"] = n.ToString(); }
    string Tap(string command) { string s = f.Do(command); f.Do("wait 2"); return s; }
    void Ok() { Tap("call Manager_Click ClickOkPopupTypeA"); }
    int Notice => Pop.PopTypeB.activeSelf ? Pop.PopTypeB.GetComponent<PopupState>().GetState() : 0;
    static string Offers => Manager_Menu.Instance.MiddleBottom_Relics.GetBuyListForBuy();
    int Owned(int seq) => f.Player.Relics.Values.Count(v => v == seq);

    void RelicTab(int sub)
    {
        Tap("call Manager_Popup OpenedPopupAllColse");
        Tap("call Manager_Menu MainMenu_Buttom_Tap 2");
        Tap("call MiddleBottom_Relics UI_SetSubTap " + sub);
    }

    void FreeSlots(int n)
    {
        Ruby(1000000);
        while (StatesCurrent.IsAddRelic(n) != 0) { Tap("call Manager_Popup PopupOpen 6"); Ok(); }
    }

    // buys the first offer; returns its seq
    int Buy()
    {
        FreeSlots(1);
        Soul(1000000);
        RelicTab(1);
        if (StatesCurrent.SUMMON_RELIC_LIST.Count == 0) { Tap("call Manager_Click ClickRenewalRelic"); if (Pop.PopTypeA.activeSelf) Ok(); }
        int seq = StatesCurrent.SUMMON_RELIC_LIST[0].SEQ;
        Tap("call Manager_Popup PopupOpen 8");
        Ok();
        return seq;
    }

    [Fact]
    public void BuyTwoOffersRecordsThemInTheBookAndNeedsTheirPrice()
    {
        FreeSlots(2);
        for (int k = 0; k < 2; k++)
        {
            Ruby(100000); Soul(100000);
            RelicTab(1);
            if (StatesCurrent.SUMMON_RELIC_LIST.Count == 0) { Tap("call Manager_Click ClickRenewalRelic"); if (Pop.PopTypeA.activeSelf) Ok(); }
            var offer = Manager_Menu.Instance.MiddleBottom_Relics.ListDetailForBuy[0].GetComponent<RelicList>();
            int seq = StatesCurrent.SUMMON_RELIC_LIST[0].SEQ, count = StatesCurrent.RELIC_LIST.Count, owned = Owned(seq), type = offer.priceType;
            ulong left = 100000UL - (ulong)offer.priceValue;
            Assert.Contains("ListDetailForBuy_0/relic_name: " + LanguageData.RELIC_NAME[seq], f.Do("show MiddleBottom_Relics"));
            Tap("call Manager_Popup PopupOpen 8");
            Ok();
            Assert.Equal(count + 1, StatesCurrent.RELIC_LIST.Count);
            Assert.Equal(owned + 1, Owned(seq));
            Assert.Equal(left, type == 2 ? (ulong)StatesResources.SOUL : (ulong)StatesResources.RUBY);
            Assert.Equal(left.ToString(), f.Player[type == 2 ? "soul" : "ruby"]);
            Assert.True(Pop.PopRelicGain.activeSelf);
            Assert.True(Relic.DIC_RELIC[seq].COLLECT_FOR_BOOK);
            Assert.Equal("1", f.Player["relic_book"].Split('-')[seq]);
        }
        // the book shows it
        Tap("call Manager_Popup OpenedPopupAllColse");
        Tap("call Manager_Popup PopupOpen PopMonsterRelicsBook");
        Tap("call PopMonsterRelicsBook SetSubTapUI 1");
        int last = StatesCurrent.RELIC_LIST.Last().SEQ;
        Assert.Contains("BookRelics_" + last + "/relicName: " + LanguageData.RELIC_NAME[last], f.Do("show PopMonsterRelicsBook"));
        Assert.False(GameObject.Find("BookRelics_" + last).GetComponent<BookRelicsIcon>().lockCover.activeSelf);
        Tap("call PopMonsterRelicsBook SetSubTapUI 0");

        Ruby(0); Soul(0); // not enough: nothing bought, the notice says which
        RelicTab(1);
        if (StatesCurrent.SUMMON_RELIC_LIST.Count == 0) { Ruby(1000); Tap("call Manager_Click ClickRenewalRelic"); if (Pop.PopTypeA.activeSelf) Ok(); Ruby(0); } // the offers bought out: new ones
        int kind = Manager_Menu.Instance.MiddleBottom_Relics.ListDetailForBuy[0].GetComponent<RelicList>().priceType, before = f.Player.Relics.Count;
        Tap("call Manager_Popup PopupOpen 8");
        Ok();
        Assert.Equal(kind == 2 ? 104 : 101, Notice);
        Assert.Equal(before, f.Player.Relics.Count);
    }

    [Fact]
    public void RefreshOffersFreeWhenTimeIsUpElseByRuby()
    {
        RelicTab(1);
        if (StatesCurrent.RELIC_REFRESH_TIME == 0)
        {
            Ruby(1000);
            Tap("call Manager_Click ClickRenewalRelic");
            Assert.Equal(1000UL, (ulong)StatesResources.RUBY);
            Assert.True(StatesCurrent.RELIC_REFRESH_TIME > 0);
        }
        Ruby(1000);
        Tap("call Manager_Click ClickRenewalRelic");
        Assert.Equal(7, Pop.PopTypeA.GetComponent<PopupState>().GetState());
        Ok();
        Assert.Equal(1000UL - (ulong)Relic._SUMMON_COST_RESET, (ulong)StatesResources.RUBY);
        Assert.Equal(StatesResources.RUBY.ToString(), f.Player["ruby"]);
        Assert.Equal(string.Join(":", StatesCurrent.SUMMON_RELIC_LIST.Select(r => r.SEQ)), f.Player["can_buy_relic_list"]);
        Assert.Contains("ListDetailForBuy_2/relic_name: " + LanguageData.RELIC_NAME[StatesCurrent.SUMMON_RELIC_LIST[2].SEQ], f.Do("show MiddleBottom_Relics"));

        Ruby(10);
        Tap("call Manager_Click ClickRenewalRelic");
        Ok();
        Assert.Equal(101, Notice);
        Assert.Equal("10", f.Player["ruby"]);
    }

    [Fact]
    public void SellARelicForSoulAndBuyASlotWithRuby()
    {
        Buy();
        RelicTab(0);
        var r = StatesCurrent.RELIC_LIST[0];
        int count = StatesCurrent.RELIC_LIST.Count;
        Soul(0);
        Tap("call RelicsDetailList_0 SellRelic");
        Ok();
        Assert.Equal(count - 1, StatesCurrent.RELIC_LIST.Count);
        Assert.False(f.Player.Relics.ContainsKey(r.SERVER_INDEX));
        Assert.Equal((ulong)Relic._COST_SELL[r.TIER - 1], (ulong)StatesResources.SOUL);
        Assert.Equal(StatesResources.SOUL.ToString(), f.Player["soul"]);

        int max = StatesCurrent.GetMaxRelicList(), cost = Relic._SLOT_ADD_COST[max];
        Ruby(10000);
        Tap("call Manager_Popup PopupOpen 6");
        Ok();
        Assert.Equal(max + 1, StatesCurrent.GetMaxRelicList());
        Assert.Equal((max + 1).ToString(), f.Player["relic_slots"]);
        Assert.Equal((10000 - cost).ToString(), f.Player["ruby"]);

        Ruby(1); // not enough ruby: no slot
        Tap("call Manager_Popup PopupOpen 6");
        Ok();
        Assert.Equal(101, Notice);
        Assert.Equal(max + 1, StatesCurrent.GetMaxRelicList());
    }

    // the ruins' rows: tab 0 the tier-6 relics, tab 1 the tier-7 ones, those that can be made first
    string Ruins(int tab)
    {
        Tap("call Manager_Popup OpenedPopupAllColse");
        Tap("call Manager_Menu MainMenu_Buttom_Tap 3");
        Tap("call MiddleBottom_Town SetSubTapUI 10");
        Tap("call TapRuins SetSubTapUI " + tab);
        return f.Do("show TapRuins");
    }

    [Fact]
    public void RuinsListTheTier6And7RelicsAndOpenAfterFourRebirths()
    {
        int rebirth = StatesCurrent.REBIRTH_COUNT;
        try
        {
            StatesCurrent.REBIRTH_COUNT = 0;
            Ruins(0);
            Assert.Equal(212, Notice); // locked
            StatesCurrent.REBIRTH_COUNT = 4;
            foreach (int tier in new[] { 6, 7 })
            {
                string screen = Ruins(tier - 6);
                var relics = Relic.DIC_RELIC.Values.Where(r => r.TIER == tier).ToList();
                Assert.Equal(relics.Count, screen.Split('\n').Count(l => l.Contains("/relicName: ")));
                Assert.All(relics, r => Assert.Contains("relicName: " + LanguageData.RELIC_NAME[r.SEQ], screen));
            }
        }
        finally { StatesCurrent.REBIRTH_COUNT = rebirth; }
    }

    [Fact]
    public void MakeATier6RelicFromItsMaterialsAndIron()
    {
        int rebirth = StatesCurrent.REBIRTH_COUNT;
        try
        {
            StatesCurrent.REBIRTH_COUNT = 4;
            var make = Relic.DIC_RELIC[90];
            FreeSlots(3);
            foreach (int m in make.RELICS_COMBINE_MATERIAL) // the materials, as a purchase adds them
                StatesCurrent.AddRelic(m, 1, 0, Offers, true);
            f.Do("wait 2");
            Iron(1000);
            int count = StatesCurrent.RELIC_LIST.Count, owned = Owned(90);
            Ruins(0);
            Assert.Equal(0, Row(90)); // can be made: first
            Tap("call PrefRuin(Clone)#" + Row(90) + " MakeRelic");
            Assert.Contains("UseRelicList_0/value: ", f.Do("show PopRelicUpgrade"));
            Assert.True(Pop.PopRelicUpgrade.GetComponent<PopupRelicUpgrade>().BtMake.enabled);
            Tap("call PopRelicUpgrade MakeButton");
            Assert.Equal(count - 2, StatesCurrent.RELIC_LIST.Count);
            Assert.Equal(500UL, (ulong)StatesResources.IRON);
            Assert.Equal("500", f.Player["iron"]);
            Assert.Equal(owned + 1, Owned(90));
            Assert.Equal(StatesCurrent.RELIC_LIST.Count, f.Player.Relics.Count);
            Assert.True(make.COLLECT_FOR_BOOK);
            Assert.True(Pop.PopRelicGain.activeSelf);

            Iron(10); // not enough iron: the make button is off
            Ruins(0);
            Tap("call PrefRuin(Clone)#" + Row(90) + " MakeRelic");
            Assert.False(Pop.PopRelicUpgrade.GetComponent<PopupRelicUpgrade>().BtMake.enabled);
            Assert.Contains("TxIronNeed: 500", f.Do("show PopRelicUpgrade"));
        }
        finally { StatesCurrent.REBIRTH_COUNT = rebirth; }
    }

    // the row (among the shown ones) that holds the relic
    int Row(int seq) => Manager_Menu.Instance.MiddleBottom_Town.TapRuins.GetComponentsInChildren<RuinDetailList>()
        .Select(r => r.relicName.text).ToList().IndexOf(LanguageData.RELIC_NAME[seq]);

    [Fact]
    public void RelicBonusesReachTheBattleUnits()
    {
        var m = StatesCurrent.MONSTER_LIST[0];
        MonsterBattle Unit()
        {
            var u = Monster.DIC_HERO[m.GetMonsterDicIndex()].CreateToBattle(1, 0, 0, (int)m.CURRENT_GOLD_LV, (int)m.CURRENT_SOUL_LV, m.GetMonsterGrade(), true);
            u.ApplyAllStatState(true);
            return u;
        }
        int reduce = Unit().GetStatReduceDamage();
        FreeSlots(1);
        var shield = Relic.DIC_RELIC.Values.First(r => r.RELICS_REDUCE_DAMAGE > 0 && r.TIER == 1);
        StatesCurrent.AddRelic(shield.SEQ, 1, 0, Offers, true);
        Assert.Equal(System.Math.Min(50, reduce + shield.RELICS_REDUCE_DAMAGE), Unit().GetStatReduceDamage());
    }

    // the buy tab shows its offers as soon as the relic tab opens
    [Fact]
    public void BuyTabShowsTheOffersWhenTheTabOpens()
    {
        Ruby(100000);
        RelicTab(1);
        if (StatesCurrent.SUMMON_RELIC_LIST.Count == 0) { Tap("call Manager_Click ClickRenewalRelic"); if (Pop.PopTypeA.activeSelf) Ok(); }
        foreach (GameObject offer in Manager_Menu.Instance.MiddleBottom_Relics.ListDetailForBuy) offer.SetActive(false); // nothing drawn yet, as at the start
        RelicTab(1);
        Assert.Contains("ListDetailForBuy_0/relic_name: " + LanguageData.RELIC_NAME[StatesCurrent.SUMMON_RELIC_LIST[0].SEQ], f.Do("show MiddleBottom_Relics"));
    }
}
