/*
 * Describes one shop package: currency amounts, monster and relic rewards, price and the player's
 * purchase count. LoadShopPackage copies the table values and resets the purchase count to 0. It
 * then parses the dash-separated monster and relic index strings into lists whose lengths come
 * from the monster and relic counts, not from the strings. Only the price string and the purchase
 * count change later, through setters.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class ShopPackage
{
    private int SEQ;
    private string KEY;

    private int PACKAGE_TYPE;
    private int LIMITED_TIME;

    private int RUBY_COUNT;
    private int IRONBAR_COUNT;

    private int MONSTER_COUNT;
    private int RELICS_COUNT;

    private string MONSTER_INDEX;
    private string RELICS_INDEX;

    private int MONSTERSLOT_COUNT;
    private int RELICSSLOT_COUNT;

    private int MONSTER_TIER = 1;
    private int RELICS_TIER;

    private int BUY_TYPE;
    private string BUY_PRICE;
    private int TAG;

    private int PURCHASES_COUNT;  // 구매한 횟수. 서버에서 불러옴.


    private List<int> MONSTER_INDEX_LIST = new List<int>();     // 타입에 맞춰서 로딩.
    private List<int> RELICS_INDEX_LIST = new List<int>();      //


    // ################################################################################################
    // 상점 정보 생성 함수.
    public static ShopPackage LoadShopPackage(int seq, string key, int package_type, int limited_time,
        int ruby_count, int ironbar_count, string monster_index, string relics_index, int monster_count, int relics_count,
        int monsterslot_count, int relicsslot_count, int monster_tier, int relics_tier, int buy_type, string buy_price, int tag)
    {
        ShopPackage shopPackage = new ShopPackage();

        shopPackage.SEQ = seq;
        shopPackage.KEY = key;

        shopPackage.PACKAGE_TYPE = package_type;
        shopPackage.LIMITED_TIME = limited_time;

        shopPackage.RUBY_COUNT = ruby_count;
        shopPackage.IRONBAR_COUNT = ironbar_count;

        shopPackage.MONSTER_COUNT = monster_count;
        shopPackage.RELICS_COUNT = relics_count;

        shopPackage.MONSTER_INDEX = monster_index;
        shopPackage.RELICS_INDEX = relics_index;

        shopPackage.MONSTERSLOT_COUNT = monsterslot_count;
        shopPackage.RELICSSLOT_COUNT = relicsslot_count;

        shopPackage.MONSTER_TIER = monster_tier;
        shopPackage.RELICS_TIER = relics_tier;

        shopPackage.BUY_TYPE = buy_type;
        shopPackage.BUY_PRICE = buy_price;
        shopPackage.TAG = tag;

        // The purchase count starts at 0 until SetPurchasesCount supplies the stored value.
        shopPackage.PURCHASES_COUNT = 0;

        // These parsers read MONSTER_INDEX, RELICS_INDEX and both counts, so they must run after
        // those fields are set.
        shopPackage.LoadMonsterIndexList();
        shopPackage.LoadRelicsIndexList();

        return shopPackage;
    }

    public int GetSeq() { return SEQ; }
    public string GetKey() { return KEY; }

    public int GetPackageType() { return PACKAGE_TYPE; }
    public int GetLimitedTime() { return LIMITED_TIME; }

    public int GetRubyCount() { return RUBY_COUNT; }
    public int GetIronbarCount() { return IRONBAR_COUNT; }

    public int GetMonsterCount() { return MONSTER_COUNT; }
    public int GetRelicsCount() { return RELICS_COUNT; }

    public string GetMonsterIndexString() { return MONSTER_INDEX; }
    public string GetRelicsIndexString() { return RELICS_INDEX; }

    /// <summary>
    /// These return the package's own lists, so changes a caller makes to them alter the package.
    /// </summary>
    public List<int> GetMonsterIndexList() { return MONSTER_INDEX_LIST; }
    public List<int> GetRelicsIndexList() { return RELICS_INDEX_LIST; }

    public int GetMonsterslotCount() { return MONSTERSLOT_COUNT; }
    public int GetRelicsslotCount() { return RELICSSLOT_COUNT; }

    public int GetMonsterTier() { return MONSTER_TIER; }
    public int GetRelicsTier() { return RELICS_TIER; }

    public int GetBuyType() { return BUY_TYPE; }
    public string GetBuyPrice() { return BUY_PRICE; }
    public int GetTag() { return TAG; }

    public void SetBuyPrice(string price)
    {
        BUY_PRICE = price;
    }

    public void SetPurchasesCount(int purchasesCount) { PURCHASES_COUNT = purchasesCount; }
    public int GetPurchasesCount() { return PURCHASES_COUNT; }
    // ################################################################################################


    private void LoadMonsterIndexList()
    {
        // Always produces exactly MONSTER_COUNT entries. Each entry is the parsed piece at that
        // position, or -1 when the string has too few pieces. A piece of 1000 is also stored as
        // -1, and a non-integer piece becomes 0 because TryParse writes 0 on failure. For example,
        // count 4 with "5-1000-x" gives [5, -1, 0, -1].
        MONSTER_INDEX_LIST.Clear();

        // MONSTER_INDEX must not be null, since Split runs on it even when the count is 0.
        string[] split_data = MONSTER_INDEX.Split('-');

        int outPut = -1;
        for (int i = 0; i < MONSTER_COUNT; ++i)
        {
            outPut = -1;

            if (split_data.Length > i)
            {
                int.TryParse(split_data[i], out outPut);
                if (outPut == 1000) outPut = -1;
            }

            MONSTER_INDEX_LIST.Add(outPut);
        }
    }

    private void LoadRelicsIndexList()
    {
        // Follows the same rules as the monster list, driven by RELICS_COUNT and RELICS_INDEX.
        RELICS_INDEX_LIST.Clear();

        string[] split_data = RELICS_INDEX.Split('-');

        int outPut = -1;
        for (int i = 0; i < RELICS_COUNT; ++i)
        {
            outPut = -1;

            if (split_data.Length > i)
            {
                int.TryParse(split_data[i], out outPut);
                if (outPut == 1000) outPut = -1;
            }

            RELICS_INDEX_LIST.Add(outPut);
        }
    }

}
