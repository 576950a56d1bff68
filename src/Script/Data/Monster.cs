/*
 * Holds the shared monster catalog and its lookup tables. These include constants and enums for
 * slots, attack and skill kinds, passives, conditions and animation events; the static DIC_HERO
 * dictionary with hero, boss and minion key lists; and summon prices and rates. Random pickers
 * draw keys from those lists, filtered by get type or class, and the summon helpers roll a tier
 * and price it. Other helpers scan StatesCurrent.MONSTER_LIST to total level-up gold, check that
 * certain dictionary keys are owned, or count one of them. UpdateAllMonsterLvUpGold caches its
 * results in private fields, so the getters keep returning old values until it runs again.
 */
using System.Collections.Generic;
using UnityEngine;

public static class Monster
{
	public const int INDEX_UNKNOWN = -1;
	public const int MAX_SLOT = 150;
	public const int GARAGE_OFFSET = 999;

	public const int SELECT_TAP_BATTLE = 0;
	public const int SELECT_TAP_GARAGE = 1;

	public const int ATTACK_PENETRATION_TYPE_SINGLE = 0;
	public const int ATTACK_PENETRATION_TYPE_RANGE = 1;
	public const int ATTACK_PENETRATION_TYPE_COUNT = 2;

	public const int SIMPLE_MELEE = 0;
	public const int SIMPLE_RANGE_D = 1;
	public const int SIMPLE_RANGE_H = 2;
	public const int SIMPLE_SELF = 3;

	public const int SKILL_TYPE_MELEE = 0;
	public const int SKILL_TYPE_RANGE_D = 1;
	public const int SKILL_TYPE_RANGE_H = 2;
	public const int SKILL_TYPE_SELF = 3;

	public const int PASSIVE1_ATK_UP = 0;
	public const int PASSIVE1_HP_UP = 1;
	public const int PASSIVE1_MAGIC_UP = 2;
	public const int PASSIVE1_CRITICAL_UP = 3;
	public const int PASSIVE1_SPECIALIST_PROXIMITY = 4;
	public const int PASSIVE1_SPECIALIST_RANGED = 5;
	public const int PASSIVE1_DEFENSE_PROXIMITY = 6;
	public const int PASSIVE1_DEFENSE_RANGED = 7;
	public const int PASSIVE1_ATTACK_SPEED_UP = 8;
	public const int PASSIVE1_SKILL_DEFENSE = 9;
	public const int PASSIVE1_SKILL_CONCENTRATION = 10;

	public const int PASSIVE2_DEFENSE_PROXIMITY = 0;
	public const int PASSIVE2_IMMUNE_CONDITIONS_EXCEPT_TICK = 1;
	public const int PASSIVE2_EVASION_RATE = 2;
	public const int PASSIVE2_SKILL_CONCENTRATION = 3;

	/// <summary>
	/// The group after this one reuses the values 1 and 2 under different names, so a bare event
	/// value does not say which group it belongs to.
	/// </summary>
	public const int PASSIVE2_EVENT_INIT = 0;
	public const int PASSIVE2_EVENT_NORMAR_ATTACK = 1;
	public const int PASSIVE2_EVENT_SKILL_ATTACK = 2;

	public const int PASSIVE2_EVENT_NORMAR_ATTACK_WHEN_ATTACKED = 1;
	public const int PASSIVE2_EVENT_SKILL_ATTACK_WHEN_ATTACKED = 2;
	public const int PASSIVE2_EVENT_ATTACKED = 3;
	public const int PASSIVE2_EVENT_HP_UPDATE = 4;
	public const int PASSIVE2_EVENT_DEAD = 5;

	public const int TYPE_NORMAL = 0;
	public const int TYPE_ILLUSION = 1;
	public const int TYPE_TAUNT_DOLL = 2;
	public const int TYPE_DIVISION = 3;

	/// <summary>
	/// MAX equals the number of conditions listed before it.
	/// </summary>
	public enum CONDITION
	{
		NONE = 0,
		STUN = 1,
		SLOW = 2,
		SILENCE = 3,
		BLIND = 4,
		TICK_1 = 5,
		CONFUSION = 6,
		KNOCKBACK = 7,
		TAUNT = 8,
		HEAL = 9,
		TICK_2 = 10,
		TICK_3 = 11,
		TICK_4 = 12,
		TICK_5 = 13,
		MAX = 14,
	}

	public enum BULLET_TYPE
	{
		LERP = 0,
		STRAIGHT = 1,
		SLERP = 2,
		MAX = 3,
	}

	public enum CLASS
	{
		TANK = 0,
		MELEEDPS = 1,
		RANGEDPS = 2,
		MAGIC = 3,
		BUFF = 4,
		MAX = 5,
	}

	public enum KIND
	{
		DEMON = 0,
		UNDEAD = 1,
		GHOST = 2,
		BEAST = 3,
		MAX = 4,
	}

	public enum GET_TYPE
	{
		SHOP = 0,
		DICE = 1,
		MAX = 2,
	}

	/// <summary>
	/// These values index the ANI_KIND string array, so the enum and the array must keep the same
	/// order; MAX equals that array's length of 11.
	/// </summary>
	public enum ANI_KIND_INDEX
	{
		NONE = 0,
		IDLE = 1,
		WALK = 2,
		ATTACK = 3,
		SKILL_CAST = 4,
		SKILL_LOOP = 5,
		ATTACKED = 6,
		DEAD = 7,
		MINE = 8,
		ATTACK1 = 9,
		ATTACK2 = 10,
		MAX = 11,
	}

	/// <summary>
	/// These values index the EVENT_KIND string array, so the two must stay in step; MAX equals the
	/// array's length of 18.
	/// </summary>
	public enum EVENT_KIND_INDEX
	{
		NONE = 0,
		ATTACK = 1,
		ATTACKED = 2,
		SKILL = 3,
		MINE_END = 4,
		DEAD_END = 5,
		SKILL_END = 6,
		WALK_END = 7,
		ATTACKED_END = 8,
		ATTACK_END = 9,
		ATTACK1 = 10,
		ATTACK2 = 11,
		ATTACK1_END = 12,
		ATTACK2_END = 13,
		SKILL_CAST = 14,
		SKILL_LOOP = 15,
		SKILL_CAST_END = 16,
		SKILL_LOOP_END = 17,

		MAX = 18,
	}

	public enum ATTACKED_MOVE_TYPE
	{
		NONE = 0,
		SIMPLE_UP = 1,

		MAX = 2,
	}

	/// <summary>
	/// These counts are the exclusive upper bounds of the random picks on LIST_HERO, LIST_BOSS and
	/// LIST_MINION, so each must not exceed its list's Count or the pick can index past the end.
	/// </summary>
	public static int DIC_HERO_MAX;
	public static int DIC_BOSS_MAX;
	public static int DIC_MINION_MAX;
	public static int DIC_MAX;

	/// <summary>
	/// Indexed by ANI_KIND_INDEX values: (int)ANI_KIND_INDEX.SKILL_CAST is 4, which gives
	/// "skill_cast".
	/// </summary>
	public static string[] ANI_KIND = { "<none>", "idle", "walk", "attack", "skill_cast", "skill_loop", "attacked", "dead", "mine", "attack1", "attack2" };

	/// <summary>
	/// Indexed by EVENT_KIND_INDEX values: (int)EVENT_KIND_INDEX.ATTACK1_END is 12, which gives
	/// "attack1_end".
	/// </summary>
	public static string[] EVENT_KIND = { "<none>", "attack", "attacked", "skill", "mine_end", "dead_end", "skill_end", "walk_end", "attacked_end", "attack_end", "attack1", "attack2", "attack1_end", "attack2_end"
																			, "skill_cast", "skill_loop", "skill_cast_end", "skill_loop_end"};

	/// <summary>
	/// Both indexes are written together by SetSellMonsterIndex and read back separately, so they
	/// describe the same monster only if the caller passes a matching pair.
	/// </summary>
	private static int SELL_LIST_INDEX;
	private static int SELL_SERVER_INDEX;

	/// <summary>
	/// Prices by grade, read by GetSummonCost.
	/// </summary>
	public static int _SUMMON_COST_TIER1 = 2000;
	public static int _SUMMON_COST_TIER2 = 2500;
	public static int _SUMMON_COST_TIER3 = 3500;
	public static int _SUMMON_COST_RESET = 200;

	/// <summary>
	/// Percent chances read by GetSummonTier, where tier 1 gets whatever share the other two leave.
	/// </summary>
	public static int _SUMMON_RATE_TIER1 = 85;
	public static int _SUMMON_RATE_TIER2 = 10;
	public static int _SUMMON_RATE_TIER3 = 5;

	public static int CURRENT_SELECT_TAP = -1;

	public static int GET_GOLD_PLAYER = 0;
	public static int GET_GOLD_MINE_PLAYER = 0;

	public static int DIC_INDEX_BY_SUMMON = 0;
	public static int TIER_BY_SUMMON = 0;

	/// <summary>
	/// Cached sums filled only by UpdateAllMonsterLvUpGold.
	/// </summary>
	private static ulong NEED_GOLD_FOR_ALL_LEVEL_UP_1 = 0;
	private static ulong NEED_GOLD_FOR_ALL_LEVEL_UP_10 = 0;
	private static ulong NEED_GOLD_FOR_ALL_LEVEL_UP_100 = 0;

	/// <summary>
	/// Each flag is set when any single monster would reach gold level 100000 with that step.
	/// </summary>
	private static bool IS_OVERFLOW_FOR_ALL_LEVEL_UP_1 = false;
	private static bool IS_OVERFLOW_FOR_ALL_LEVEL_UP_10 = false;
	private static bool IS_OVERFLOW_FOR_ALL_LEVEL_UP_100 = false;

	public static Dictionary<int, int> _SLOT_ADD_COST = new Dictionary<int, int>();

	public static Dictionary<int, MonsterBase> DIC_HERO = new Dictionary<int, MonsterBase>();

	public static List<int> LIST_HERO = new List<int>();
	public static List<int> LIST_BOSS = new List<int>();
	public static List<int> LIST_MINION = new List<int>();

	public static void SetSellMonsterIndex(int listIndex, int serverIndex)
	{
		SELL_LIST_INDEX = listIndex;
		SELL_SERVER_INDEX = serverIndex;
	}

	public static int GetSellListIndex()
	{
		return SELL_LIST_INDEX;
	}

	public static int GetSellServerIndex()
	{
		return SELL_SERVER_INDEX;
	}

	/// <summary>
	/// Rebuilds every cached sum and flag from zero, so repeated calls do not accumulate; an empty
	/// monster list leaves all sums at 0 and all flags false. Each monster still adds its cost to
	/// all three sums even when it raises a flag. Example: a monster at gold level 99950 stays
	/// under 100000 with +1 and +10, but +100 gives 100050 and sets only the 100-step flag.
	/// </summary>
	public static void UpdateAllMonsterLvUpGold()
	{
		NEED_GOLD_FOR_ALL_LEVEL_UP_1 = 0;
		NEED_GOLD_FOR_ALL_LEVEL_UP_10 = 0;
		NEED_GOLD_FOR_ALL_LEVEL_UP_100 = 0;

		IS_OVERFLOW_FOR_ALL_LEVEL_UP_1 = false;
		IS_OVERFLOW_FOR_ALL_LEVEL_UP_10 = false;
		IS_OVERFLOW_FOR_ALL_LEVEL_UP_100 = false;

		for (int i = 0; i < StatesCurrent.MONSTER_LIST.Count; i++)
		{
			if ((StatesCurrent.MONSTER_LIST[i].CURRENT_GOLD_LV + 1) >= 100000)
			{
				IS_OVERFLOW_FOR_ALL_LEVEL_UP_1 = true;
			}

			if ((StatesCurrent.MONSTER_LIST[i].CURRENT_GOLD_LV + 10) >= 100000)
			{
				IS_OVERFLOW_FOR_ALL_LEVEL_UP_10 = true;
			}

			if ((StatesCurrent.MONSTER_LIST[i].CURRENT_GOLD_LV + 100) >= 100000)
			{
				IS_OVERFLOW_FOR_ALL_LEVEL_UP_100 = true;
			}

			NEED_GOLD_FOR_ALL_LEVEL_UP_1 += StatesCurrent.MONSTER_LIST[i].GetNeedGoldForGoldLvUp(1);
			NEED_GOLD_FOR_ALL_LEVEL_UP_10 += StatesCurrent.MONSTER_LIST[i].GetNeedGoldForGoldLvUp(10);
			NEED_GOLD_FOR_ALL_LEVEL_UP_100 += StatesCurrent.MONSTER_LIST[i].GetNeedGoldForGoldLvUp(100);
		}
	}

	public static ulong GetAllMonsterLvUpGold_1()
	{
		return NEED_GOLD_FOR_ALL_LEVEL_UP_1;
	}

	public static ulong GetAllMonsterLvUpGold_10()
	{
		return NEED_GOLD_FOR_ALL_LEVEL_UP_10;
	}

	public static ulong GetAllMonsterLvUpGold_100()
	{
		return NEED_GOLD_FOR_ALL_LEVEL_UP_100;
	}

	public static bool IsOverflowAllMonsterLvUpGold_1()
	{
		return IS_OVERFLOW_FOR_ALL_LEVEL_UP_1;
	}

	public static bool IsOverflowAllMonsterLvUpGold_10()
	{
		return IS_OVERFLOW_FOR_ALL_LEVEL_UP_10;
	}

	public static bool IsOverflowAllMonsterLvUpGold_100()
	{
		return IS_OVERFLOW_FOR_ALL_LEVEL_UP_100;
	}

	/// <summary>
	/// Picks a base damage from the hero's class, then lets specific dictionary keys replace it.
	/// dicIndex must be a DIC_HERO key, because the Dictionary indexer throws KeyNotFoundException
	/// otherwise.
	/// </summary>
	public static ulong GetSkillDamage(int dicIndex, MonsterBattle targetMonster)
	{
		ulong damage = 0;
		// Classes 0 to 4 match the CLASS enum: TANK uses the HP-based value, MELEEDPS and RANGEDPS
		// the attack-based value, and MAGIC, BUFF and any other class the magic-based value.
		switch (DIC_HERO[dicIndex].BASE_CLASS_TYPE)
		{
			case 0: damage = targetMonster.GetSkillDamageStageHp(); break;
			case 1: damage = targetMonster.GetSkillDamageStageAtk(); break;
			case 2: damage = targetMonster.GetSkillDamageStageAtk(); break;
			case 3: damage = targetMonster.GetSkillDamageStageMagic(); break;
			case 4: damage = targetMonster.GetSkillDamageStageMagic(); break;
			default: damage = targetMonster.GetSkillDamageStageMagic(); break;
		}

		// These keys override the class choice. Key 19 computes its own value: atk plus magic
		// scaled by BASE_PSKILL2_PERCENT, all scaled by BASE_ASKILL_DAMAGE_PERCENT. Example: atk
		// 1000, magic 500, 50 and 200 give (1000 + 250) × 2 = 2500, truncated by the ulong cast.
		switch (dicIndex)
		{
			case 1: damage = targetMonster.GetSkillDamageStageMagic(); break;
			case 4: damage = targetMonster.GetSkillDamageStageMagic(); break;
			case 29: damage = targetMonster.GetSkillDamageStageMagic(); break;

			case 19: damage = (ulong)((targetMonster.GetStatAtkStage() + targetMonster.GetStatMagicStage() * (DIC_HERO[dicIndex].BASE_PSKILL2_PERCENT / 100f)) * (DIC_HERO[dicIndex].BASE_ASKILL_DAMAGE_PERCENT / 100d)); break;
		}

		return damage;
	}

	/// <summary>
	/// classType -1 means any class. In both branches only heroes whose BASE_GET_TYPE is SHOP
	/// qualify. If none qualify, Random.Range(0, 0) returns 0 and indexing the empty list throws.
	/// </summary>
	public static int GetRandomIndexDicHero(int classType = -1)
	{
		int returnIndex;

		returnIndex = LIST_HERO[Random.Range(0, DIC_HERO_MAX)];

		if (classType == -1)
		{
			List<int> saveTemp = new List<int>();
			saveTemp.Clear();
			for (int i = 0; i < LIST_HERO.Count; i++)
			{
				if (DIC_HERO[LIST_HERO[i]].BASE_GET_TYPE == (int)Monster.GET_TYPE.SHOP)
				{
					saveTemp.Add(LIST_HERO[i]);
				}
			}
			returnIndex = saveTemp[Random.Range(0, saveTemp.Count)];
		}
		else
		{
			List<int> saveTemp = new List<int>();
			saveTemp.Clear();
			for (int i = 0; i < LIST_HERO.Count; i++)
			{
				if (DIC_HERO[LIST_HERO[i]].BASE_CLASS_TYPE == classType && DIC_HERO[LIST_HERO[i]].BASE_GET_TYPE == (int)Monster.GET_TYPE.SHOP)
				{
					saveTemp.Add(LIST_HERO[i]);
				}
			}
			returnIndex = saveTemp[Random.Range(0, saveTemp.Count)];
		}

		return returnIndex;
	}

	/// <summary>
	/// Same pick as the shop filter, but keyed on any get type; at least one hero must have getType
	/// or the empty-list index throws.
	/// </summary>
	public static int GetRandomIndexDicHeroGetType(int getType)
	{
		int returnIndex;
		returnIndex = LIST_HERO[Random.Range(0, DIC_HERO_MAX)];

		List<int> saveTemp = new List<int>();
		saveTemp.Clear();
		for (int i = 0; i < LIST_HERO.Count; i++)
		{
			if (DIC_HERO[LIST_HERO[i]].BASE_GET_TYPE == getType)
			{
				saveTemp.Add(LIST_HERO[i]);
			}
		}
		returnIndex = saveTemp[Random.Range(0, saveTemp.Count)];

		return returnIndex;
	}

	/// <summary>
	/// Unity's integer Random.Range excludes its upper bound, so this returns one of the first
	/// DIC_BOSS_MAX keys.
	/// </summary>
	public static int GetRandomIndexDicBoss()
	{
		return LIST_BOSS[Random.Range(0, DIC_BOSS_MAX)];
	}

	public static int GetRandomIndexDicMinion()
	{
		return LIST_MINION[Random.Range(0, DIC_MINION_MAX)];
	}

	/// <summary>
	/// Rolls 0 to 99 and checks the rarest tier first. With the default rates, rolls 0 to 4 give
	/// tier 3, 5 to 14 give tier 2, and 15 to 99 give tier 1, for example 12 gives tier 2.
	/// </summary>
	public static int GetSummonTier()
	{
		int tier = 1;
		int number = UnityEngine.Random.Range(0, 100);

		if (number < _SUMMON_RATE_TIER3)
		{
			tier = 3;
		}
		else if (number < (_SUMMON_RATE_TIER2 + _SUMMON_RATE_TIER3))
		{
			tier = 2;
		}
		return tier;
	}

	/// <summary>
	/// Any grade outside 1 to 3 is charged the tier 3 price.
	/// </summary>
	public static int GetSummonCost(int grade)
	{
		int cost;

		switch (grade)
		{
			case 1: cost = _SUMMON_COST_TIER1; break;
			case 2: cost = _SUMMON_COST_TIER2; break;
			case 3: cost = _SUMMON_COST_TIER3; break;
			default: cost = _SUMMON_COST_TIER3; break;
		}
		return cost;
	}

	/// <summary>
	/// Draws uniformly from the shop-obtainable heroes and ignores tier; it throws if none exist.
	/// </summary>
	public static int GetSummonIndex()
	{
		int returnIndex;

		List<int> saveTemp = new List<int>();
		saveTemp.Clear();
		for (int i = 0; i < LIST_HERO.Count; i++)
		{
			if (DIC_HERO[LIST_HERO[i]].BASE_GET_TYPE == (int)Monster.GET_TYPE.SHOP)
			{
				saveTemp.Add(LIST_HERO[i]);
			}
		}
		returnIndex = saveTemp[Random.Range(0, saveTemp.Count)];
		return returnIndex;
	}

	/// <summary>
	/// Sets a flag for each of the keys 21, 22 and 23 as it scans and stops early once all three
	/// are seen. List order and duplicates do not matter.
	/// </summary>
	public static bool ExistSunwukongNZhubajieNShawujing()
	{
		bool resultSunwukong = false;
		bool haveSunwukong = false;
		bool haveZhubajie = false;
		bool haveWawujing = false;

		for (int i = 0; i < StatesCurrent.MONSTER_LIST.Count; i++)
		{
			if (StatesCurrent.MONSTER_LIST[i].GetMonsterDicIndex() == 21)
			{
				haveSunwukong = true;
			}

			if (StatesCurrent.MONSTER_LIST[i].GetMonsterDicIndex() == 22)
			{
				haveZhubajie = true;
			}

			if (StatesCurrent.MONSTER_LIST[i].GetMonsterDicIndex() == 23)
			{
				haveWawujing = true;
			}

			if (haveSunwukong && haveZhubajie && haveWawujing)
			{
				resultSunwukong = true;
				break;
			}
		}

		return resultSunwukong;
	}

	/// <summary>
	/// Starts at -1, so the result is one less than the number of monsters with key 53: none gives
	/// -1, one gives 0 and three give 2.
	/// </summary>
	public static int GetPixyCount()
	{
		int result = -1;

		for (int i = 0; i < StatesCurrent.MONSTER_LIST.Count; i++)
		{
			if (StatesCurrent.MONSTER_LIST[i].GetMonsterDicIndex() == 53)
			{
				result++;
			}
		}

		return result;
	}
}
