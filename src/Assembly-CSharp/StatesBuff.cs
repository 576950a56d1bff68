/*
 * Holds the state of the timed buffs: enable flags, remaining times, sequence ids, grades,
 * accumulate counts and start times. The two remaining-time setters derive the enable flags from
 * one number. The soul setter also takes its grade from the shop's period table and refreshes the
 * buff UI. The speed and stats accumulate counts have get, set and add accessors.
 */
using System;
using UnityEngine;


public static class StatesBuff
{
	public const int WARP_PROB											= 40;									// 워프 확률 *100% = 40 란 소리임.

	public static bool ENABLE_SPEED										= false;
	public static bool ENABLE_STATS										= false;
	public static bool ENABLE_WARP										= false;
	public static bool ENABLE_SOUL										= false;
	public static bool ENABLE_RUBY_IRON									= false;
	public static bool ENABLE_SOUL_SUBSCRIP_BY_GOOGLE					= false;
	public static bool ENABLE_RUBY_IRON_SUBSCRIP_BY_GOOGLE				= false;
	public static TimeSpan SOUL_SUBSCRIP_REMAIN_BY_GOOGLE				= new TimeSpan(0);
	public static TimeSpan RUBY_IRON_SUBSCRIP_REMAIN_BY_GOOGLE			= new TimeSpan(0);
	public static int WARP_GRADE										= 0;

	public static int SPEED_REMAIN_TIME									= 0;
	public static int STATS_REMAIN_TIME									= 0;
	public static int WARP_REMAIN_TIME									= 0;
	public static int SOUL_REMAIN_TIME									= 0;
	public static int RUBY_IRON_REMAIN_TIME                             = 0;

	public static int SPEED_SEQ											= -1;
	public static int STATS_SEQ											= -1;
	public static int WARP_SEQ											= -1;
	public static int SOUL_SEQ											= -1;

	/// <summary>
	/// Grades start at 100. SetSoulRemainTime replaces SOUL_GRADE with 0 or with a shop multiplier.
	/// </summary>
	public static int SPEED_GRADE										= 100;
	public static int STATS_GRADE										= 100;
	public static int SOUL_GRADE 										= 100;

	/// <summary>
	/// This field is private, so outside code reaches it only through the speed accessors below.
	/// </summary>
	static int SPEED_ACCUMULATE_COUNT									= 0;
	public static int STATS_ACCUMULATE_COUNT							= 0;
	public static int WARP_ACCUMULATE_COUNT								= 0;
	public static int SOUL_ACCUMULATE_COUNT								= 0;

	public static DateTime SPEED_START_TIME;
	public static DateTime STATS_START_TIME;
	public static DateTime WARP_START_TIME;
	public static DateTime SOUL_START_TIME;
	public static DateTime RUBY_IRON_START_TIME;


    /// <summary>
    /// Any time above zero turns on both the subscription flag and ENABLE_SOUL. Zero or a negative
    /// value stores 0, turns both flags off and sets the grade to 0. For example, -5 stores 0 and
    /// gives grade 0.
    /// </summary>
    public static void SetSoulRemainTime(int remainTime)
    {
        ENABLE_SOUL_SUBSCRIP_BY_GOOGLE = (remainTime > 0) ? true : false;
        SOUL_REMAIN_TIME = remainTime;

        if (SOUL_REMAIN_TIME < 1)
        {
            SOUL_REMAIN_TIME = 0;
            ENABLE_SOUL = false;
            SOUL_GRADE = 0;
        }
        else
        {
            ENABLE_SOUL = true;
            // Reads entry 5 of Shop.DIC_PERIOD, so that entry must be present whenever a positive
            // time arrives.
            SOUL_GRADE = Shop.DIC_PERIOD[5].GetMultiply();
        }

        // The UI refresh runs on both paths, so Manager_Menu.Instance must be available even when
        // the buff is cleared.
        Manager_Menu.Instance.UI_UpdateBuffStateChange();
    }


    /// <summary>
    /// Follows the same on and off rule as SetSoulRemainTime but changes no grade and does no UI
    /// refresh.
    /// </summary>
    public static void SetRubyIronRemainTime(int remainTime)
    {
        ENABLE_RUBY_IRON_SUBSCRIP_BY_GOOGLE = (remainTime > 0) ? true : false;
        RUBY_IRON_REMAIN_TIME = remainTime;

        if (RUBY_IRON_REMAIN_TIME < 1)
        {
            RUBY_IRON_REMAIN_TIME = 0;
            ENABLE_RUBY_IRON = false;
        }
        else
        {
            ENABLE_RUBY_IRON = true;
        }
    }


    public static int GetSpeedAccumulateCount()
    {
        return SPEED_ACCUMULATE_COUNT;
    }


    public static void SetSpeedAccumulateCount(int accumulateCount)
    {
        SPEED_ACCUMULATE_COUNT = accumulateCount;
    }


    /// <summary>
    /// Adds with no bound, so a negative count lowers the total.
    /// </summary>
    public static void AddSpeedAccumulateCount(int addCount)
    {
        SPEED_ACCUMULATE_COUNT += addCount;
    }


    public static int GetStatsAccumulateCount()
    {
        return STATS_ACCUMULATE_COUNT;
    }


    public static void SetStatsAccumulateCount(int accumulateCount)
    {
        STATS_ACCUMULATE_COUNT = accumulateCount;
    }


    public static void AddStatsAccumulateCount(int addCount)
    {
        STATS_ACCUMULATE_COUNT += addCount;
    }
}
