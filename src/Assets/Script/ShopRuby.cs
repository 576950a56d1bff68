/*
 * Holds one ruby shop row, built by LoadShopRuby from values copied as given. All fields are
 * private and read back through getters. The price is kept as a string and is the only value that
 * can change later, through SetBuyPrice.
 */
using UnityEngine;


public class ShopRuby
{
    private int SEQ;
    private string KEY;

    private int RUBY_COUNT;
    private int BENEFIT_RUBY;
    private int TICKET_COUNT;
    private int BUY_TYPE;
    private int COOLTIME;
    private string BUY_PRICE;
    private int TAG;

    // ################################################################################################
    // 루비 상점 정보 생성 함수.
    public static ShopRuby LoadShopRuby(int seq, string key, int ruby_count, int benefit_ruby, int ticket_count,
        int buy_type, int cooltime, string buy_price, int tag)
    {
        ShopRuby shopRuby = new ShopRuby();

        shopRuby.SEQ = seq;
        shopRuby.KEY = key;

        shopRuby.RUBY_COUNT = ruby_count;
        shopRuby.BENEFIT_RUBY = benefit_ruby;
        shopRuby.TICKET_COUNT = ticket_count;
        shopRuby.BUY_TYPE = buy_type;
        shopRuby.COOLTIME = cooltime;
        shopRuby.BUY_PRICE = buy_price;
        shopRuby.TAG = tag;

        return shopRuby;
    }

    public int GetSeq() { return SEQ; }
    public string GetKey() { return KEY; }

    public int GetRubyCount()   { return RUBY_COUNT; }
    public int GetBenefitRuby() { return BENEFIT_RUBY; }
    public int GetTicketCount() { return TICKET_COUNT; }
    public int GetBuyType()     { return BUY_TYPE; }
    public int GetCooltime()    { return COOLTIME; }
    public string GetBuyPrice() { return BUY_PRICE; }
    public int GetTag()         { return TAG; }

    /// <summary>
    /// The new price string replaces the old one as given, without parsing or checking.
    /// </summary>
    public void SetBuyPrice(string price)
    {
        BUY_PRICE = price;
    }
}
