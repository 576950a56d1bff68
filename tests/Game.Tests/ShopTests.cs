// The shop, the store, ads, the mailbox, coupons, quests and buffs, driven as a player's taps.
using System.Linq;
using UnityEngine.Purchasing;
using Xunit;

[Collection("game")]
public class ShopTests
{
    readonly GameFixture f;
    public ShopTests(GameFixture fixture) { f = fixture; }

    static ulong Ruby => (ulong)StatesResources.RUBY;
    static Manager_Popup Pop => Singleton<Manager_Popup>.Instance;
    static int PopB => Pop.PopTypeB.activeSelf ? Pop.PopTypeB.GetComponent<PopupState>().GetState() : 0;

    void GiveRuby(ulong ruby) { StatesResources.LoadRuby(ruby); f.Player["ruby"] = ruby.ToString(); }

    void Tab(int sub)
    {
        StatesCurrent.TERM_SERVER_OK = true;
        f.Do("call Manager_Menu MainMenu_Buttom_Click 5");
        f.Do("call MiddleBottom_Shop SetSubTapUI " + sub);
    }

    string Buy(string item) { f.Do("call " + item + " BuyItem"); f.Do("wait 1"); return f.Do("show " + item); }

    void Paid(System.Action buy)
    {
        StoreStandIn.Paid = true;
        try { buy(); } finally { StoreStandIn.Paid = false; }
    }

    [Fact]
    public void BrowseShowsOnlyTheChosenTab()
    {
        Tab(2);
        string screen = f.Do("show MiddleBottom_Shop");
        Assert.Contains(LanguageData.SHOP_RUBY_NAME[1], screen);
        Assert.DoesNotContain(LanguageData.SHOP_ITEM_NAME[1], screen);
        Tab(1);
        Assert.Contains(LanguageData.SHOP_ITEM_NAME[1], f.Do("show MiddleBottom_Shop"));
    }

    [Fact]
    public void BuyItemWithRubyPaysGoldAndRefusesWithoutRuby()
    {
        GiveRuby(1000);
        ulong gold = (ulong)StatesResources.GOLD;
        Tab(1);
        f.Do("call PrefItem(Clone)#1 BuyItem");
        f.Do("call Manager_Click ClickOkPopupTypeA");
        f.Do("wait 1");
        Assert.Equal(700ul, Ruby);
        Assert.Equal("700", f.Player["ruby"]);
        Assert.True((ulong)StatesResources.GOLD > gold);

        GiveRuby(100);
        f.Do("call PrefItem(Clone)#1 BuyItem");
        Assert.Equal(101, PopB);
        f.Do("call Manager_Click ClickOkPopupTypeB");
        Assert.Equal(100ul, Ruby);
    }

    [Fact]
    public void StoreGrantsRubiesOnlyWhenPaid()
    {
        Tab(2);
        ulong ruby = Ruby;
        Buy("PrefRuby(Clone)#1");
        Assert.Equal(ruby, Ruby);
        Assert.False(Pop.PopShopRuby.activeSelf);

        Paid(() => Buy("PrefRuby(Clone)#1"));
        Assert.Equal(ruby + (ulong)Shop.DIC_RUBY[1].GetRubyCount(), Ruby);
        Assert.Equal(Ruby.ToString(), f.Player["ruby"]);
        Assert.True(Pop.PopShopRuby.activeSelf);
        Pop.PopupClose(Pop.PopShopRuby, true);
    }

    [Fact]
    public void TrinityPackGivesItsThreeBuffsThatExpire()
    {
        Tab(3);
        StatesBuff.SPEED_REMAIN_TIME = StatesBuff.STATS_REMAIN_TIME = StatesBuff.WARP_REMAIN_TIME = 1; // none from before
        f.Do("wait 3");
        Paid(() => Buy("PrefPeriod(Clone)#2"));
        Assert.Equal((500, 300), (StatesBuff.SPEED_GRADE, StatesBuff.STATS_GRADE));
        Assert.Equal(Ruby.ToString(), f.Player["ruby"]);
        Assert.True(StatesBuff.ENABLE_SPEED && StatesBuff.ENABLE_STATS && StatesBuff.ENABLE_WARP);
        f.Do("wait 2");
        Assert.Matches(@"SpeedTime: 1\d\d:\d\d:\d\d", f.Do("show LeftSide_GameObject"));

        StatesBuff.SPEED_REMAIN_TIME = StatesBuff.STATS_REMAIN_TIME = StatesBuff.WARP_REMAIN_TIME = 1;
        f.Do("wait 3");
        Assert.False(StatesBuff.ENABLE_SPEED || StatesBuff.ENABLE_STATS || StatesBuff.ENABLE_WARP);
        Assert.Equal(100, StatesBuff.SPEED_GRADE);
        Assert.DoesNotContain("SpeedTime", f.Do("show LeftSide_GameObject"));
    }

    [Fact]
    public void SubscriptionSendsTheDailyGiftMail()
    {
        Tab(3);
        Paid(() => Buy("PrefPeriod(Clone)#4"));
        Assert.True(StatesBuff.ENABLE_RUBY_IRON);
        Assert.Contains(f.Player.Mails, m => m.Type == "300" && m.Ruby == "3000" && m.Iron == "200");
        Assert.Equal("1", f.Player["period_count"]);
    }

    [Fact]
    public void FreeRubyByAdPaysAndStartsTheCoolDown()
    {
        Tab(2);
        ulong ruby = Ruby;
        string screen = Buy("PrefRuby(Clone)#0");
        Assert.Equal(ruby + (ulong)Shop.DIC_RUBY[0].GetRubyCount(), Ruby);
        Assert.Equal(Ruby.ToString(), f.Player["ruby"]);
        Assert.Matches(@"CoolTime: \d\d:\d\d", screen);
        Assert.True(Shop.COOL_RUBY_TIME > 0);
    }

    [Fact]
    public void CouponMailIsClaimedThenDeleted()
    {
        f.Server.Coupons["SHOPTEST"] = 201;
        foreach (int popup in new[] { 118, 117 })
        {
            f.Do("call Manager_Popup PopupOpen PopCoupon");
            f.Do("type PopCoupon SHOPTEST");
            f.Do("call PopCoupon ClickCouponCodeOk");
            f.Do("wait 1");
            Assert.Equal(popup, PopB);
            f.Do("call Manager_Click ClickOkPopupTypeB");
        }
        GameServer.Mail mail = f.Player.Mails.Last();
        ulong ruby = Ruby;
        f.Do("call Manager_Popup PopupOpen PopMailbox");
        f.Do("wait 1");
        f.Do("call PrefMail(Clone)#0 ClickRead");
        f.Do("call PopMailReward ClickRecive");
        f.Do("wait 1");
        Assert.Equal(ruby + ulong.Parse(mail.Ruby), Ruby);
        Assert.True(mail.Received);
        Assert.Equal(Ruby.ToString(), f.Player["ruby"]);

        f.Do("call PrefMail(Clone)#0 ClickRead");
        f.Do("call PopMailReward ClickDelete");
        f.Do("wait 1");
        Assert.DoesNotContain(mail, f.Player.Mails);
        Pop.PopupClose(Pop.PopMailbox, true);
    }

    [Fact]
    public void CompletedQuestPaysItsRubyOnce()
    {
        Quest.IncreaseCursed(1);
        int q = Enumerable.Range(0, Quest.QUEST_INFO.Count).First(i => !Quest.COMPLETE_STATE[i] && Quest.QUEST_INFO[i].GetCount() <= Quest.CURRENT_COUNT[i]);
        ulong ruby = Ruby;
        f.Do("call Manager_Popup PopupOpen PopQuestAndAchieve");
        f.Do("wait 1");
        f.Do("call PrefQuest(Clone)#0 ClickReward");
        f.Do("wait 1");
        Assert.Equal(ruby + (ulong)Quest.QUEST_INFO[q].GetRuby(), Ruby);
        Assert.Equal("-1", f.Player["quest_daily"].Split(':')[q]);
        Assert.Equal(Ruby.ToString(), f.Player["ruby"]);
        Pop.PopupClose(Pop.PopQuestAndAchieve, true);
    }

    // claims the newest mail in the mailbox
    void ClaimNewestMail()
    {
        f.Do("call Manager_Popup PopupOpen PopMailbox");
        f.Do("wait 1");
        f.Do("call PrefMail(Clone)#0 ClickRead");
        f.Do("call PopMailReward ClickRecive");
        f.Do("wait 1");
    }

    // a mail that carries a relic (the PVP reward's): the relic and its popup, the relic saved once
    [Fact]
    public void RelicMailGivesTheRelicAndItsPopup()
    {
        if (StatesCurrent.IsAddRelic(1) != 0) { GiveRuby(1000000); f.Do("call Manager_Popup PopupOpen 6"); f.Do("call Manager_Click ClickOkPopupTypeA"); f.Do("wait 1"); }
        int seq = Relic.GetRandomIndexByTier(5), owned = StatesCurrent.RELIC_LIST.Count(r => r.SEQ == seq), stored = f.Player.Relics.Count;
        f.Player.Mails.Add(new GameServer.Mail { Idx = f.Player.NextMail++, Type = "10", RelCount = "1", RelTier = "5", RelId = seq.ToString() });
        ClaimNewestMail();
        Assert.True(Pop.PopRelicGain.activeSelf);
        Assert.Equal(owned + 1, StatesCurrent.RELIC_LIST.Count(r => r.SEQ == seq));
        Assert.Equal(stored + 1, f.Player.Relics.Count);
        f.Do("call Manager_Popup OpenedPopupAllColse");
    }

    // the mail's monster is saved once, in the slot the game gives it
    [Fact]
    public void MonsterMailIsSavedOnceInItsSlot()
    {
        if (StatesCurrent.IsAddMonster(1) != 0) { GiveRuby(1000000); f.Do("call Manager_Popup PopupOpen 5"); f.Do("call Manager_Click ClickOkPopupTypeA"); f.Do("wait 1"); }
        int count = StatesCurrent.MONSTER_LIST.Count, stored = f.Player.Monsters.Count;
        f.Player.Mails.Add(new GameServer.Mail { Idx = f.Player.NextMail++, Type = "0", MonCount = "1", MonTier = "3", MonId = "0" });
        ClaimNewestMail();
        MonsterUser got = StatesCurrent.MONSTER_LIST.Last();
        Assert.Equal(count + 1, StatesCurrent.MONSTER_LIST.Count);
        Assert.Equal(stored + 1, f.Player.Monsters.Count);
        Assert.Equal(0, f.Player.Monsters[got.GetServerIndex()].Dic);
        f.Do("call Manager_Popup OpenedPopupAllColse");
    }

    // the store has no price list: the paid offers keep the prices of the game's own table
    [Fact]
    public void PaidOffersShowTheTablesPrices()
    {
        Tab(2);
        Assert.Contains("PrefRuby(Clone)/BuyValue: 1200", f.Do("show MiddleBottom_Shop"));
    }
}
