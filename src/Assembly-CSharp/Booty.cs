/*
 * Tracks a kill total against the rising thresholds in CON_ACCRUE_PACK_COUNT and derives the
 * number of earned packs and the progress to the next one. Every kill-count setter ends in
 * UpdateState. UpdateBootyType rolls a type for each newly earned slot of REWARD_TYPE, and
 * SendBootyCount sends the total and the slots to the server.
 */
using UnityEngine;
using System;

public static class Booty
{
	public static int KILL_COUNT_TOTAL = 0;
	public static int KILL_COUNT_SUB = 0;
	public static int TARGET_KILL_COUNT = 0;
	public static int REWARD_PACK_COUNT = 0;

	public static int[] REWARD_TYPE	= new int[] { -1, -1, -1, -1, -1 };

	public const int CONST_MAX_INDEX = 4;
	public const int CONST_MAX_COUNT = 5;

	public static int CURRENT_PACK_INDEX = 0;

	public const int CONST_REWARD_GOLD		= 2;
	public const int CONST_REWARD_RUBY		= 20;
	public const int CONST_REWARD_IRON		= 2;

	public const int CONST_REWARD_GOLD_PROB	= 70;
	public const int CONST_REWARD_RUBY_PROB = 15;
	public const int CONST_REWARD_IRON_PROB = 15;

	public static int[] CON_ACCRUE_PACK_COUNT = new int[] { 60, 200, 500, 1100, 2300 };
	public static int[] CON_SINGLE_PACK_COUNT = new int[] { 60, 150, 300, 600, 1200 };

	/// <summary>
	/// Starts from the all-earned values and then takes the first threshold above the total. With a
	/// total of 250, that threshold is 500 at index 2, giving 2 packs, SUB 50 (250 - 200) and
	/// TARGET 500.
	/// </summary>
	public static void UpdateState()
	{
		REWARD_PACK_COUNT		= CON_ACCRUE_PACK_COUNT.Length;
		KILL_COUNT_SUB			= CON_ACCRUE_PACK_COUNT[CON_ACCRUE_PACK_COUNT.Length - 1];
		TARGET_KILL_COUNT		= CON_ACCRUE_PACK_COUNT[CON_ACCRUE_PACK_COUNT.Length - 1];

		CURRENT_PACK_INDEX		= CON_ACCRUE_PACK_COUNT.Length - 1;

		for( int i = 0; i < CON_ACCRUE_PACK_COUNT.Length; ++i )
		{
			if( CON_ACCRUE_PACK_COUNT[i] > KILL_COUNT_TOTAL )
			{
				CURRENT_PACK_INDEX	= i;

				if( i == 0 )
				{
					KILL_COUNT_SUB	= KILL_COUNT_TOTAL;
					REWARD_PACK_COUNT = i;
				}
				else
				{
					KILL_COUNT_SUB	= KILL_COUNT_TOTAL - CON_ACCRUE_PACK_COUNT[i - 1];
					REWARD_PACK_COUNT = i;
				}
				
				TARGET_KILL_COUNT	= CON_ACCRUE_PACK_COUNT[i];

				break;
			}
		}
	}

	public static void IncressKillCount( int count = 1 )
	{
		// The test uses the total before adding, so adding stops once the total reaches 2300.
		if( CON_ACCRUE_PACK_COUNT[CON_ACCRUE_PACK_COUNT.Length - 1] > KILL_COUNT_TOTAL )
		{
			KILL_COUNT_TOTAL += count;
		}

		UpdateState();
	}

	public static void DecressKillCount( int count = 1 )
	{
		KILL_COUNT_TOTAL -= count;

		if( KILL_COUNT_TOTAL < 0 )
		{
			KILL_COUNT_TOTAL = 0;
		}

		UpdateState();
	}

	public static void SetKillCount( int count )
	{
		// Caps the total at the last threshold here and floors it at zero below.
		if( CON_ACCRUE_PACK_COUNT[CON_ACCRUE_PACK_COUNT.Length - 1] > count )
		{
			KILL_COUNT_TOTAL = count;
		}
		else
		{
			KILL_COUNT_TOTAL = CON_ACCRUE_PACK_COUNT[CON_ACCRUE_PACK_COUNT.Length - 1];
		}

		if( KILL_COUNT_TOTAL < 0 )
		{
			KILL_COUNT_TOTAL = 0;
		}

		UpdateState();
	}


	public static void UpdateBootyType()
	{
		UpdateState();

		for( int i = 0; i < REWARD_TYPE.Length; ++i )
		{
			if( i < REWARD_PACK_COUNT )
			{
				// Only empty slots are rolled, so types already drawn stay the same across calls.
				if( REWARD_TYPE[i] == -1 )
				{
					// Range(0, 100) gives 0 to 99. Below 70 gives type 0, 70 to 84 gives 1, and 85
					// to 99 gives 3, so a roll of 80 gives 1.
					int prob		= UnityEngine.Random.Range( 0, 100 );

					if( prob < CONST_REWARD_GOLD_PROB )
					{
						REWARD_TYPE[i]	= 0;
					}
					else if( prob < CONST_REWARD_GOLD_PROB + CONST_REWARD_RUBY_PROB )
					{
						REWARD_TYPE[i] = 1;
					}
					else
					{
						REWARD_TYPE[i] = 3;
					}
				}
			}
			else
			{
				REWARD_TYPE[i]		= -1;
			}
		}
	}

	public static void SendBootyCount()
	{
		string reward_type	= string.Empty;

		for( int i = 0; i < REWARD_TYPE.Length; ++i )
		{
			// The last slot gets no separator, so the result looks like 0@1@-1@-1@-1.
			if( i == REWARD_TYPE.Length - 1 )
			{
				reward_type		+= REWARD_TYPE[i];
			}
			else
			{
				reward_type		+= REWARD_TYPE[i] + "@";
			}
		}

		Singleton< ServerManager >.Instance.Start_Co_API_BOOTY_COUNT_UPDATE( KILL_COUNT_TOTAL.ToString(), reward_type );
	}
}
