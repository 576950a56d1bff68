/*
 * Keeps the relic catalog, summon and sell price tables, and running stat totals for a player side
 * and an enemy side. UpdatePlayerStatAll sums stats from StatesCurrent.RELIC_LIST, and
 * UpdateEnemyStatAll sums them from one user in an EndContent list. Both then have each monster on
 * that side refresh its current stats. Enemy totals can also be set directly with SetEnemyStatAll
 * or zeroed with ResetEnemyStatAll. Summon helpers roll a tier from _SUMMON_RATE and walk
 * DIC_RELIC, reading its keys as 0 to Count-1, to pick a relic of that tier.
 */
using System.Collections.Generic;
using UnityEngine;

public static partial class Relic
{
	public const int INDEX_UNKNOWN = -1;
	public const int MAX_SLOT = 150;

	/// <summary>
	/// Indexed by TIER - 1: tiers 1 and 2 have a soul price and tiers 3 to 5 a ruby price, with 0
	/// in the other table.
	/// </summary>
	public static int[] _SUMMON_COST_SOUL = { 5000, 12000, 0, 0, 0 };
	public static int[] _SUMMON_COST_RUBY = { 0, 0, 1500, 2500, 4000 };
	public static int[] _COST_SELL = { 1000, 2000, 3000, 4000, 5000, 10000, 15000 };
	public static int[] _COST_IRON_UPGRADE = { 0, 0, 0, 0, 0, 500, 1000 };

	public static int _SUMMON_COST_RESET = 200;

	/// <summary>
	/// Percent chance per tier, from tier 1 at index 0 to tier 5 at index 4; the values add up to
	/// 100.
	/// </summary>
	public static int[] _SUMMON_RATE = { 40, 30, 15, 10, 5 };

	/// <summary>
	/// Must hold the number of DIC_RELIC entries of each tier, at index tier - 1, before
	/// GetSummonIndex runs, since that method trusts it instead of counting.
	/// </summary>
	public static int[] _COUNT_BY_TIER = new int[5];

	public enum TAP
	{
		STAR_6 = 0,
		STAR_7 = 1,
		STAR_8 = 2,

		NONE = 3,
	}

	public enum GET_TYPE
	{
		SHOP = 0,
		ADVENTURE = 1,
		DICE = 2,

		MAX = 3,
	}

	/// <summary>
	/// Player totals rebuilt by UpdatePlayerStatAll, which sums only the first nine; the last four
	/// are only zeroed there.
	/// </summary>
	public static int ATK_PLAYER = 0;
	public static int HP_PLAYER = 0;
	public static int MAGIC_PLAYER = 0;
	public static int REDUCE_DAMAGE_PLAYER = 0;
	public static int CRITICAL_RATE_PLAYER = 0;
	public static int CRITICAL_DAMAGE_PLAYER = 0;
	public static int MANACHARGE_PLAYER = 0;
	public static int GET_GOLD_PLAYER = 0;
	public static int GET_SOUL_PLAYER = 0;
	public static int ATK_SPEED_PLAYER = 0;
	public static int ATKED_CONDITION_TIME_PLAYER = 0;
	public static int ATK_CONDITION_TIME_PLAYER = 0;
	public static int CONDITION_INVALID_PLAYER = 0;

	/// <summary>
	/// Enemy totals, summed by UpdateEnemyStatAll or set wholesale by SetEnemyStatAll.
	/// </summary>
	public static int ATK_ENEMY = 0;
	public static int HP_ENEMY = 0;
	public static int MAGIC_ENEMY = 0;
	public static int REDUCE_DAMAGE_ENEMY = 0;
	public static int CRITICAL_RATE_ENEMY = 0;
	public static int CRITICAL_DAMAGE_ENEMY = 0;
	public static int MANACHARGE_ENEMY = 0;
	public static int GET_GOLD_ENEMY = 0;
	public static int GET_SOUL_ENEMY = 0;
	public static int ATK_SPEED_ENEMY = 0;
	public static int ATKED_CONDITION_TIME_ENEMY = 0;
	public static int ATK_CONDITION_TIME_ENEMY = 0;
	public static int CONDITION_INVALID_ENEMY = 0;

	public static Dictionary<int, int> _SLOT_ADD_COST = new Dictionary<int, int>();

	public static Dictionary<int, RelicBase> DIC_RELIC = new Dictionary<int, RelicBase>();
	public static int DIC_MAX;

	public static int SELL_INDEX;
	public static int MAKE_INDEX;


	public static void UpdatePlayerStatAll()
	{
		ATK_PLAYER = 0;
		HP_PLAYER = 0;
		MAGIC_PLAYER = 0;
		REDUCE_DAMAGE_PLAYER = 0;
		CRITICAL_RATE_PLAYER = 0;
		CRITICAL_DAMAGE_PLAYER = 0;
		MANACHARGE_PLAYER = 0;
		GET_GOLD_PLAYER = 0;
		GET_SOUL_PLAYER = 0;
		ATK_SPEED_PLAYER = 0;
		ATKED_CONDITION_TIME_PLAYER = 0;
		ATK_CONDITION_TIME_PLAYER = 0;
		CONDITION_INVALID_PLAYER = 0;

		// Resets first, so calling this again gives the same totals instead of doubling them.
		for (int i = 0; i < StatesCurrent.RELIC_LIST.Count; i++)
		{
			ATK_PLAYER += StatesCurrent.RELIC_LIST[i].RELICS_ATK;
			HP_PLAYER += StatesCurrent.RELIC_LIST[i].RELICS_HP;
			MAGIC_PLAYER += StatesCurrent.RELIC_LIST[i].RELICS_MAGIC;
			REDUCE_DAMAGE_PLAYER += StatesCurrent.RELIC_LIST[i].RELICS_REDUCE_DAMAGE;
			CRITICAL_RATE_PLAYER += StatesCurrent.RELIC_LIST[i].RELICS_CRITICAL_RATE;
			CRITICAL_DAMAGE_PLAYER += StatesCurrent.RELIC_LIST[i].RELICS_CRITICAL_DAMAGE;
			MANACHARGE_PLAYER += StatesCurrent.RELIC_LIST[i].RELICS_MANACHARGE;
			GET_GOLD_PLAYER += StatesCurrent.RELIC_LIST[i].RELICS_GOLD;
			GET_SOUL_PLAYER += StatesCurrent.RELIC_LIST[i].RELICS_SOUL;
		}

		// Runs after the totals are complete, so any monster stat that reads them sees the new
		// sums.
		for (int i = 0; i < StatesCurrent.MONSTER_LIST.Count; i++)
		{
			StatesCurrent.MONSTER_LIST[i].UpdateCurrentStat();
		}
	}

	/// <summary>
	/// Overwrites all thirteen enemy totals, including the four that UpdateEnemyStatAll leaves at
	/// zero.
	/// </summary>
	public static void SetEnemyStatAll(int atkEnemy, int hpEnemy, int magicEnemy, int reduceDamageEnemy, int criticalRateEnemy, int criticalDamageEnemy, int manachargeEnemy, int getGoldEnemy, int getSoulEnemy, int atkSpeedEnemy, int atkedConditionTimeEnemy, int atkConditionTimeEnemy, int conditionInvalidEnemy)
	{
		ATK_ENEMY = atkEnemy;
		HP_ENEMY = hpEnemy;
		MAGIC_ENEMY = magicEnemy;
		REDUCE_DAMAGE_ENEMY = reduceDamageEnemy;
		CRITICAL_RATE_ENEMY = criticalRateEnemy;
		CRITICAL_DAMAGE_ENEMY = criticalDamageEnemy;
		MANACHARGE_ENEMY = manachargeEnemy;
		GET_GOLD_ENEMY = getGoldEnemy;
		GET_SOUL_ENEMY = getSoulEnemy;
		ATK_SPEED_ENEMY = atkSpeedEnemy;
		ATKED_CONDITION_TIME_ENEMY = atkedConditionTimeEnemy;
		ATK_CONDITION_TIME_ENEMY = atkConditionTimeEnemy;
		CONDITION_INVALID_ENEMY = conditionInvalidEnemy;
	}

	/// <summary>
	/// index is a position in the list that type selects and must be in range for it.
	/// </summary>
	public static void UpdateEnemyStatAll(int index, int type)
	{
		ATK_ENEMY = 0;
		HP_ENEMY = 0;
		MAGIC_ENEMY = 0;
		REDUCE_DAMAGE_ENEMY = 0;
		CRITICAL_RATE_ENEMY = 0;
		CRITICAL_DAMAGE_ENEMY = 0;
		MANACHARGE_ENEMY = 0;
		GET_GOLD_ENEMY = 0;
		GET_SOUL_ENEMY = 0;
		ATK_SPEED_ENEMY = 0;
		ATKED_CONDITION_TIME_ENEMY = 0;
		ATK_CONDITION_TIME_ENEMY = 0;
		CONDITION_INVALID_ENEMY = 0;

		List<BattleUser> userList = null;

		// Any type other than PVP or ROUND falls back to the PVP list.
		switch (type)
		{
			case (int)EndContent.CONTENT_TYPE.PVP:
				userList = EndContent.PVP_USER_LIST;
				break;

			case (int)EndContent.CONTENT_TYPE.ROUND:
				userList = EndContent.ROUND_USER_LIST;
				break;

			default:
				userList = EndContent.PVP_USER_LIST;
				break;
		}

		for (int i = 0; i < userList[index].RELIC_LIST.Count; i++)
		{
			ATK_ENEMY += userList[index].RELIC_LIST[i].RELICS_ATK;
			HP_ENEMY += userList[index].RELIC_LIST[i].RELICS_HP;
			MAGIC_ENEMY += userList[index].RELIC_LIST[i].RELICS_MAGIC;
			REDUCE_DAMAGE_ENEMY += userList[index].RELIC_LIST[i].RELICS_REDUCE_DAMAGE;
			CRITICAL_RATE_ENEMY += userList[index].RELIC_LIST[i].RELICS_CRITICAL_RATE;
			CRITICAL_DAMAGE_ENEMY += userList[index].RELIC_LIST[i].RELICS_CRITICAL_DAMAGE;
			MANACHARGE_ENEMY += userList[index].RELIC_LIST[i].RELICS_MANACHARGE;
			GET_GOLD_ENEMY += userList[index].RELIC_LIST[i].RELICS_GOLD;
			GET_SOUL_ENEMY += userList[index].RELIC_LIST[i].RELICS_SOUL;
		}

		for (int i = 0; i < userList[index].MONSTER_LIST.Count; i++)
		{
			userList[index].MONSTER_LIST[i].UpdateCurrentStat();
		}
	}

	public static void ResetEnemyStatAll()
	{
		ATK_ENEMY = 0;
		HP_ENEMY = 0;
		MAGIC_ENEMY = 0;
		REDUCE_DAMAGE_ENEMY = 0;
		CRITICAL_RATE_ENEMY = 0;
		CRITICAL_DAMAGE_ENEMY = 0;
		MANACHARGE_ENEMY = 0;
		GET_GOLD_ENEMY = 0;
		GET_SOUL_ENEMY = 0;
		ATK_SPEED_ENEMY = 0;
		ATKED_CONDITION_TIME_ENEMY = 0;
		ATK_CONDITION_TIME_ENEMY = 0;
		CONDITION_INVALID_ENEMY = 0;
	}

	/// <summary>
	/// Rolls 0 to 99 against running sums from the rarest tier down, which gives cut points 5, 15,
	/// 30 and 60. For example, 22 gives tier 3 and 75 gives tier 1.
	/// </summary>
	public static int GetSummonTier()
	{
		int tier = 1;
		int number = UnityEngine.Random.Range(0, 100);

		if (number < _SUMMON_RATE[4])
		{
			tier = 5;
		}
		else if (number < (_SUMMON_RATE[3] + _SUMMON_RATE[4]))
		{
			tier = 4;
		}
		else if (number < (_SUMMON_RATE[2] + _SUMMON_RATE[3] + _SUMMON_RATE[4]))
		{
			tier = 3;
		}
		else if (number < (_SUMMON_RATE[1] + _SUMMON_RATE[2] + _SUMMON_RATE[3] + _SUMMON_RATE[4]))
		{
			tier = 2;
		}

		return tier;
	}

	/// <summary>
	/// index must be a DIC_RELIC key whose TIER is 1 to 5.
	/// </summary>
	public static int GetSummonCostSoul(int index)
	{
		return _SUMMON_COST_SOUL[DIC_RELIC[index].TIER - 1];
	}

	public static int GetSummonCostRuby(int index)
	{
		return _SUMMON_COST_RUBY[DIC_RELIC[index].TIER - 1];
	}

	/// <summary>
	/// Rolls a tier, picks a position below _COUNT_BY_TIER for it, then walks keys in order,
	/// counting only relics of that tier, and returns the key at that position. If the walk never
	/// reaches the position, it returns 0, which is also a valid key.
	/// </summary>
	public static int GetSummonIndex()
	{
		int tier = 1;
		int itemCount = 0;
		int randomIndex = 0;
		int returnIndex = 0;

		tier = GetSummonTier();
		randomIndex = UnityEngine.Random.Range(0, _COUNT_BY_TIER[tier - 1]);
		itemCount = 0;

		for (int i = 0; i < DIC_RELIC.Count; ++i)
		{
			if (tier == DIC_RELIC[i].TIER)
			{
				if (itemCount == randomIndex)
				{
					returnIndex = i;
					break;
				}

				itemCount++;
			}
		}
		return returnIndex;
	}

	/// <summary>
	/// Counts the tier's relics itself instead of using _COUNT_BY_TIER. A tier with no relics makes
	/// the range empty and the method returns 0.
	/// </summary>
	public static int GetRandomIndexByTier(int tier)
	{
		int itemCount = 0;
		int randomIndex = 0;
		int returnIndex = 0;

		for (int i = 0; i < DIC_RELIC.Count; ++i)
		{
			if (DIC_RELIC[i].TIER == tier)
			{
				itemCount++;
			}
		}
	
		randomIndex = UnityEngine.Random.Range(0, itemCount);
		itemCount = 0;

		for (int i = 0; i < DIC_RELIC.Count; ++i)
		{
			if (DIC_RELIC[i].TIER == tier)
			{
				if (itemCount == randomIndex)
				{
					returnIndex = i;
					break;
				}

				itemCount++;
			}
		}
		return returnIndex;
	}
}
