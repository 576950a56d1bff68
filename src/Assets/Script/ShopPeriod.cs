/*
 * Holds one recurring-payment row from the shop table. LoadShopPeriod copies its arguments into
 * private fields unchanged, and getters read them back. Only the price string can be replaced
 * afterwards, through SetBuyPrice.
 */
using UnityEngine;


public class ShopPeriod
{
    private int SEQ;
    private string KEY;

    private int INAPP;
    private int PACKAGE_TYPE;
    private int MULTIPLY_1;
    private int MULTIPLY_2;
    private int STEP;
    private int RUBY_COUNT;
    private int IRONBAR_COUNT;

    private string BUY_PRICE;
    private int TAG;

    // ################################################################################################
    // 정기결제 정보 생성 함수.
    public static ShopPeriod LoadShopPeriod(int seq, string key, int inapp, 
        int package_type, int multiply_1, int multiply_2, int step, int ruby_count, int ironbar_count, string buy_price, int tag)
    {
        ShopPeriod shopPeriod = new ShopPeriod();

        shopPeriod.SEQ = seq;
        shopPeriod.KEY = key;

        shopPeriod.INAPP = inapp;
        shopPeriod.PACKAGE_TYPE = package_type;
        shopPeriod.MULTIPLY_1 = multiply_1;
        shopPeriod.MULTIPLY_2 = multiply_2;
        shopPeriod.STEP = step;
        shopPeriod.RUBY_COUNT = ruby_count;
        shopPeriod.IRONBAR_COUNT = ironbar_count;
        shopPeriod.BUY_PRICE = buy_price;
        shopPeriod.TAG = tag;

        return shopPeriod;
    }

    public int GetSeq() { return SEQ; }
    public string GetKey() { return KEY; }

    public int GetInapp() { return INAPP; }
    public int GetPackageType() { return PACKAGE_TYPE; }
    /// <summary>
    /// The first multiplier is read by GetMultiply and the second by GetMultiplyStat; the getter
    /// names differ from the field names, so callers must pick the one matching the column they
    /// need.
    /// </summary>
    public int GetMultiply() { return MULTIPLY_1; }
    public int GetMultiplyStat() { return MULTIPLY_2; }
    public int GetStep() { return STEP; }
    public int GetRubyCount() { return RUBY_COUNT; }
    public int GetIronbarCount() { return IRONBAR_COUNT; }
    public string GetBuyPrice() { return BUY_PRICE; }
    public int GetTag() { return TAG; }

    public void SetBuyPrice(string price)
    {
        BUY_PRICE = price;
    }
}
