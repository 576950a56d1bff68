/*
 * Holds shared state for the content modes: ticket caps and current counts, refill and league
 * timing values, user lists, result and ranking strings, and the info tables.
 * GetGradeByRateCursedMine and GetGradeByRateDante turn a rate into a grade from 0 to 5 using the
 * R0 to R5 bounds of one info entry. The ticket setters overwrite the matching counter directly.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class EndContent
{
	/// <summary>
	/// Ticket counters start at these caps. The setters below store any value without checking it
	/// against a cap or against zero.
	/// </summary>
	public const int PVP_TICKET_MAX															= 5;
	public const int ROUND_TICKET_MAX														= 5;
	public const int CURSED_TICKET_MAX														= 3;
	public const int DANTE_TICKET_MAX														= 10;

	public const string PVP_RESULT_WIN														= "Hero";
	public const string PVP_RESULT_LOSE														= "Enemy";
	public const string PVP_RESULT_TIE														= "Tie";

	public const string DANTE_RESULT_WIN													= "win";
	public const string DANTE_RESULT_LOSE													= "lose";

	public const string RANKING_TAB_TYPE_ROUND												= "D_League";
	public const string RANKING_TAB_TYPE_PVP												= "PVP";
	public const string RANKING_INNER_TYPE_TOP												= "Top";
	public const string RANKING_INNER_TYPE_MY												= "My";
	public const string RANKING_INNER_TYPE_ALL												= "All";


	public const int BASE_CURSED_TICKET_FILL_TIME											= 60 * 60;
	public const int BASE_PVP_TICKET_FILL_TIME												= 60 * 60;
	public const int BASE_ROUND_TICKET_FILL_TIME											= 60 * 60;
	public const int BASE_DANTE_TICKET_FILL_TIME											= 60 * 60;
	/// <summary>
	/// The day and week bases work out to 1440 and 10080, which match the minutes in a day and in a
	/// week.
	/// </summary>
	public const int BASE_LEAGUE_DAY														= 60 * 24;		// 1일.
	public const int BASE_LEAGUE_WEEK														= 60 * 24 * 7;	// 일주일.

	/// <summary>
	/// Fixed at twelve entries, all zero until they are assigned.
	/// </summary>
	public static int[] ROUND_MONSTER_SERVER_INDEX											= new int[12];

	public static List<BattleUser> PVP_USER_LIST											= new List<BattleUser>();
	public static string PVP_TIME															= "12D 08H 42M";
	public static int PVP_TICKET															= PVP_TICKET_MAX;

	public static List<BattleUser> ROUND_USER_LIST											= new List<BattleUser>();
	public static int ROUND_TICKET															= ROUND_TICKET_MAX;

	public static int CURSED_TICKET															= CURSED_TICKET_MAX;
	public static int DANTE_TICKET															= DANTE_TICKET_MAX;

	public static bool IS_PROCESS_STAGE														= false;

	public static DateTime TICKET_LAST_FILL_PVP_TIME;
	public static DateTime LEAGUE_DAY_PVP_END_TIME;
	public static DateTime LEAGUE_WEEK_PVP_END_TIME;
	public static DateTime TICKET_LAST_FILL_CURSED_TIME;
	public static DateTime LEAGUE_WEEK_CURSED_END_TIME;
	public static DateTime LEAGUE_WEEK_STAGE_END_TIME;
	public static DateTime TICKET_LAST_FILL_ROUND_TIME;
	public static DateTime LEAGUE_DAY_ROUND_END_TIME;
	public static DateTime LEAGUE_WEEK_ROUND_END_TIME;
	public static DateTime TICKET_LAST_FILL_DANTE_TIME;

	public static int FILL_CURSED_TICKET_REMAIN_TIME										= 0;
	public static int FILL_PVP_TICKET_REMAIN_TIME											= 0;
	public static int FILL_ROUND_TICKET_REMAIN_TIME											= 0;
	public static int FILL_DANTE_TICKET_REMAIN_TIME											= 0;

	public static int LEAGUE_DAY_REMAIN_TIME													= 0;
	public static int LEAGUE_WEEK_PVP_REMAIN_TIME											= 0;
	public static int LEAGUE_WEEK_CURSED_REMAIN_TIME										= 0;
	public static int LEAGUE_WEEK_STAGE_REMAIN_TIME											= 0;

	public static int LEAGUE_COUNT_PVP														= 0;
	public static int LEAGUE_COUNT_CURSED													= 0;
	public static int LEAGUE_COUNT_STAGE													= 0;
    public static int LEAGUE_COUNT_ROUND                                                    = 0;

    public static int CURRENT_PVP_USER_INDEX												= 0;
	public static int CURRENT_ROUND_USER_INDEX												= 0;
	public static int CURRENT_DANTE_STAGE_INDEX												= 0;
	public static int CURRENT_ROUND_SLOT					                                = -1;

	/// <summary>
	/// Reading PVP_LIST_GET_INIT before its declaration works because a const is a compile-time
	/// value. Static field initializers, by contrast, run in textual order.
	/// </summary>
	public static string PVP_LIST_GET_STATE													= PVP_LIST_GET_INIT;
	/// <summary>
	/// Five flags, all false at start.
	/// </summary>
	public static bool[] PVP_MEMBER_PREV_EXIST_STATE										= new bool[5];

	public const string PVP_LIST_GET_INIT													= "Init";
	public const string PVP_LIST_GET_REFRESH_ON												= "RefreshOn";
	public const string PVP_LIST_GET_REFRESH_OFF											= "RefreshOff";

	public const int CONTENTS_REWARD_WIN_RUBY												= 0;
	public const int CONTENTS_RESET_ENEMYLIST												= 1;
	public const int CONTENTS_TICKET														= 2;

	public static List<ContentInfo> CONTENT_INFO											= new List<ContentInfo>();
	public static List<CursedMineInfo> CURSED_MINE_INFO 									= new List<CursedMineInfo>();
	public static List<DanteInfo> DANTE_INFO 												= new List<DanteInfo>();
	



	/// <summary>
	/// Returns the first band whose upper bound the rate falls below. With R0 to R5 of 10, 20, 30,
	/// 40, 50 and 60, a rate of 25 gives 2. A rate at or above R5 returns 0, the same as a rate
	/// below R0.
	/// </summary>
	public static int GetGradeByRateCursedMine( int index, int rate )
	{
		int grade						= 0;

		// An index at or past the count skips the lookup and returns 0. A negative index passes
		// this test and makes the list indexer throw.
		if( index < CURSED_MINE_INFO.Count )
		{
			if( rate < CURSED_MINE_INFO[index].R0 )
			{
				grade					= 0;
			}
			else if( rate < CURSED_MINE_INFO[index].R1 )
			{
				grade					= 1;
			}
			else if( rate < CURSED_MINE_INFO[index].R2 )
			{
				grade					= 2;
			}
			else if( rate < CURSED_MINE_INFO[index].R3 )
			{
				grade					= 3;
			}
			else if( rate < CURSED_MINE_INFO[index].R4 )
			{
				grade					= 4;
			}
			else if( rate < CURSED_MINE_INFO[index].R5 )
			{
				grade					= 5;
			}
		}

		return grade;
	}

	/// <summary>
	/// Uses the same banding as GetGradeByRateCursedMine, read from DANTE_INFO, and handles the
	/// index and out-of-range rates the same way.
	/// </summary>
	public static int GetGradeByRateDante( int index, int rate )
	{
		int grade						= 0;

		if( index < DANTE_INFO.Count )
		{
			if( rate < DANTE_INFO[index].R0 )
			{
				grade					= 0;
			}
			else if( rate < DANTE_INFO[index].R1 )
			{
				grade					= 1;
			}
			else if( rate < DANTE_INFO[index].R2 )
			{
				grade					= 2;
			}
			else if( rate < DANTE_INFO[index].R3 )
			{
				grade					= 3;
			}
			else if( rate < DANTE_INFO[index].R4 )
			{
				grade					= 4;
			}
			else if( rate < DANTE_INFO[index].R5 )
			{
				grade					= 5;
			}
		}

		return grade;
	}


	/// <summary>
	/// Stores the value as given, so any clamping to PVP_TICKET_MAX is up to the caller.
	/// </summary>
	public static void SetPvpTicket( int ticket )
	{
		PVP_TICKET		= ticket;
	}


    public static void SetRoundTicket(int ticket)
    {
        ROUND_TICKET    = ticket;
    }


    public static void SetDanteTicket(int ticket)
    {
        DANTE_TICKET    = ticket;
    }
}
