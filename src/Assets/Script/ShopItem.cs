/*
 * Holds one item shop row in private fields that LoadShopItem fills from its arguments unchanged.
 * After loading, the object is read-only, since it has getters but no setters. Unlike the package,
 * period and ruby shop rows, its price is an int and cannot be replaced later.
 */
using UnityEngine;


public class ShopItem
{
    private int SEQ;
    private string KEY;

    private int CATEGORY;
    private int REWARD_AMOUNT;
    private int MULTIPLY;
    private int DURATION;
    private int COOLTIME;
    private int BUY_TYPE;
    private int BUY_PRICE;
    private int TAG;

    // ################################################################################################
    // 아이템 상점 정보 생성 함수.
    public static ShopItem LoadShopItem(int seq, string key, int category,
        int reward_amount, int multiply, int duration, int cooltime, int buy_type, int buy_price, int tag)
    {
        ShopItem shopItem = new ShopItem();

        shopItem.SEQ = seq;
        shopItem.KEY = key;

        shopItem.CATEGORY = category;
        shopItem.REWARD_AMOUNT = reward_amount;
        shopItem.MULTIPLY = multiply;
        shopItem.DURATION = duration;
        shopItem.COOLTIME = cooltime;
        shopItem.BUY_TYPE = buy_type;
        shopItem.BUY_PRICE = buy_price;
        shopItem.TAG = tag;

        return shopItem;
    }

    public int GetSeq() { return SEQ; }
    public string GetKey() { return KEY; }

    public int GetCategory() { return CATEGORY; }
    public int GetRewardAmount() { return REWARD_AMOUNT; }
    public int GetMultiply() { return MULTIPLY; }
    public int GetDuration() { return DURATION; }
    public int GetCooltime() { return COOLTIME; }
    public int GetBuyType() { return BUY_TYPE; }
    public int GetBuyPrice() { return BUY_PRICE; }
    public int GetTag() { return TAG; }
}
