/*
 * Holds global mine state and derives summary figures from StatesCurrent.MINE_LIST.
 * UpdateAverageStat totals gold per minute and averages cool time across all mines.
 * UpdateAllMineLvUpGold caches the summed cost of raising every mine's gold level by 1, 10 or 100,
 * plus a flag per step set when any mine would reach level 10000. The getters only return those
 * cached values, so the update methods must run after the mine list changes or the figures go
 * stale.
 */
using System.Collections.Generic;
using UnityEngine;

public static class Mine
{
    //채굴소 슬롯 관련////////////////////////////////////////////////////////////////////////////////
    public const int MAX_SLOT = 50;
    public static int SELECT_MINE_INDEX = 0;
    public static int SELECT_MONSTER_INDEX = 0;
    public static Dictionary<int, int> _SLOT_ADD_COST = new Dictionary<int, int>();
    //////////////////////////////////////////////////////////////////////////////////////////////

    public static ulong GOLD_EARNING_PER_MINUTE = 0;
    public static ulong AVERAGE_COOL_TIME = 0;
    
    public static void UpdateAverageStat()
    {
        ulong averageCoolTimeSum = 0;
        ulong goldEarningSum = 0;

        for(int i = 0; i < StatesCurrent.MINE_LIST.Count; i++)
        {
            // Cool time per mine is 26 minus REMAIN_TIME_GRADE, so grade 0 gives 26 and grade 25
            // gives 1.
            averageCoolTimeSum += (ulong)(26 - StatesCurrent.MINE_LIST[i].REMAIN_TIME_GRADE);
            // Revenue is scaled by 60 and divided by that cool time. For example, REVENUE_GOLD 100
            // at grade 21 gives 6000 / 5 = 1200. Integer division drops any remainder.
            goldEarningSum += (60 * StatesCurrent.MINE_LIST[i].REVENUE_GOLD) / (ulong)(26 - StatesCurrent.MINE_LIST[i].REMAIN_TIME_GRADE);
        }

        GOLD_EARNING_PER_MINUTE = goldEarningSum;
        // An empty mine list yields 0 here instead of dividing by zero.
        AVERAGE_COOL_TIME = StatesCurrent.MINE_LIST.Count > 0 ? averageCoolTimeSum / (ulong)StatesCurrent.MINE_LIST.Count : 0;
    }

    /// <summary>
    /// These cached totals are written only by UpdateAllMineLvUpGold and read through the getters
    /// below.
    /// </summary>
    static ulong NEED_GOLD_FOR_ALL_LEVEL_UP_1 = 0, NEED_GOLD_FOR_ALL_LEVEL_UP_10 = 0, NEED_GOLD_FOR_ALL_LEVEL_UP_100 = 0;
    static bool IS_OVERFLOW_FOR_ALL_LEVEL_UP_1 = false, IS_OVERFLOW_FOR_ALL_LEVEL_UP_10 = false, IS_OVERFLOW_FOR_ALL_LEVEL_UP_100 = false;

    public static void UpdateAllMineLvUpGold()
    {
        NEED_GOLD_FOR_ALL_LEVEL_UP_1 = 0;
        NEED_GOLD_FOR_ALL_LEVEL_UP_10 = 0;
        NEED_GOLD_FOR_ALL_LEVEL_UP_100 = 0;

        IS_OVERFLOW_FOR_ALL_LEVEL_UP_1 = false;
        IS_OVERFLOW_FOR_ALL_LEVEL_UP_10 = false;
        IS_OVERFLOW_FOR_ALL_LEVEL_UP_100 = false;

        for (int i = 0; i < StatesCurrent.MINE_LIST.Count; i++)
        {
            // Each flag turns true if any one mine's level plus the step reaches 10000. For
            // example, a mine at level 9950 sets the 100 flag but not the 10 flag (9960 is below
            // 10000).
            if (StatesCurrent.MINE_LIST[i].CURRENT_GOLD_LV + 1 >= 10000)
                IS_OVERFLOW_FOR_ALL_LEVEL_UP_1 = true;

            if (StatesCurrent.MINE_LIST[i].CURRENT_GOLD_LV + 10 >= 10000)
                IS_OVERFLOW_FOR_ALL_LEVEL_UP_10 = true;

            if (StatesCurrent.MINE_LIST[i].CURRENT_GOLD_LV + 100 >= 10000)
                IS_OVERFLOW_FOR_ALL_LEVEL_UP_100 = true;

            // Costs are still added for every mine, including one that set a flag, using plain
            // ulong addition.
            NEED_GOLD_FOR_ALL_LEVEL_UP_1 += StatesCurrent.MINE_LIST[i].GetNeedGoldForGoldLvUp(1);
            NEED_GOLD_FOR_ALL_LEVEL_UP_10 += StatesCurrent.MINE_LIST[i].GetNeedGoldForGoldLvUp(10);
            NEED_GOLD_FOR_ALL_LEVEL_UP_100 += StatesCurrent.MINE_LIST[i].GetNeedGoldForGoldLvUp(100);
        }
    }

    public static ulong GetAllMineLvUpGold_1() { return NEED_GOLD_FOR_ALL_LEVEL_UP_1; }
    public static ulong GetAllMineLvUpGold_10() { return NEED_GOLD_FOR_ALL_LEVEL_UP_10; }
    public static ulong GetAllMineLvUpGold_100() { return NEED_GOLD_FOR_ALL_LEVEL_UP_100; }

    public static bool IsOverflowAllMineLvUpGold_1() { return IS_OVERFLOW_FOR_ALL_LEVEL_UP_1; }
    public static bool IsOverflowAllMineLvUpGold_10() { return IS_OVERFLOW_FOR_ALL_LEVEL_UP_10; }
    public static bool IsOverflowAllMineLvUpGold_100() { return IS_OVERFLOW_FOR_ALL_LEVEL_UP_100; }
}
