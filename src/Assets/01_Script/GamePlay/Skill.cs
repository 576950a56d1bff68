/*
 * Holds the skill catalogue and turns the current skill states into numeric bonuses kept in static
 * fields that every caller shares. Each update method reads a skill list. For every listed passive
 * skill whose open state is true, it looks up that skill's level and copies the matching DIC_SKILL
 * LEVEL entry into one player or enemy stat field. Four passives instead shorten another skill's
 * cooldown on the same owner's skill entries. UpdatePlayerStatAll and UpdateEnemyStatAll zero
 * their stat fields first and then rebuild them. UpdatePlayerStat refreshes a single skill without
 * zeroing anything, so it relies on values left by an earlier full rebuild.
 */
using System.Collections.Generic;
using UnityEngine;


public static partial class Skill
{
	/// <summary>
	/// Each member's integer value is the index into SKILL_LIST and the key into DIC_SKILL, so
	/// reordering or inserting a member changes which data every skill reads. The 25 members equal
	/// MAX_SKILL_COUNT and fall into five blocks of five, the same count as the TAP members.
	/// </summary>
	public enum SKILL
	{
		METEOR,
		SPIRITOFFIRE,
		PASSION,
		ALPHASTRIKE,
		LUCKYGUY,
		TSUNAMI,
		SPIRITOFWATER,
		COOLINGWATER,
		WELL,
		BLESSOFWATER,
		YGGDRASIL,
		SPIRITOFLIFE,
		WARMTH,
		MEDITATION,
		ASCETICISM,
		CURSEOFSTEEL,
		METALLOVER,
		SOULEATER,
		ALCHEMY,
		QUICKSILVER,
		EARTHQUAKE,
		SPIRITOFEARTH,
		GUARDIAN,
		PATIENCE,
		CRACK,
	}

	/// <summary>
	/// Five members, matching the five rows of _UPGRADE_COST_RUBY and the five blocks of SKILL.
	/// </summary>
	public enum TAP
	{
		FIRE,
		WATER,
		WOOD,
		GOLD,
		EARTH,
	}

		public enum TYPE
	{
		ACTIVE,
		PASSIVE,
	}

	#region 스킬 강화비용
	/// <summary>
	/// Laid out as 5 rows by 10 columns: the row count equals the number of TAP members and the
	/// column count equals MAX_SKILL_LEVEL. A cell is read as [row, column], so
	/// _UPGRADE_COST_RUBY[1, 0] is 500 and _UPGRADE_COST_RUBY[0, 9] is 150400.
	/// </summary>
	public static int[,] _UPGRADE_COST_RUBY = new int[5, 10] {
		{1500,400,800,1200,2000,4200,7800,18800,37600,150400},
		{500,500,900,1300,2500,4700,8300,19300,38600,154400},
		{600,600,1000,1400,3000,5200,8800,19800,39600,158400},
		{700,700,1100,1500,3500,5700,9300,20300,40600,162400},
		{800,800,1200,1600,4000,6200,9800,20800,41600,166400},

	};
	#endregion

	//key는 스킬 인덱스
	public static Dictionary<int, SkillBase> DIC_SKILL = new Dictionary<int, SkillBase>();

	public const int STATE_LOCK = 0;
	public const int STATE_OPEN = 1;

	/// <summary>
	/// MAX_SKILL_COUNT equals the number of SKILL members and MAX_SKILL_LEVEL equals the column
	/// count of the cost table, so changing one without the other breaks that match.
	/// </summary>
	public const int MAX_SKILL_COUNT = 25;
	public const int MAX_ACTIVE_SKILL_COUNT = 5;
	public const int MAX_SKILL_LEVEL = 10;

	#region 플레이어 스탯

	public static int TELEPORT_DEBUG = 0;


	public static int TELEPORT_COUNT = 0;

	/// <summary>
	/// Most of these hold the raw LEVEL value of the single passive skill that feeds them. After
	/// UpdatePlayerStatAll, a field stays 0 when its skill is closed or when no skill in this class
	/// writes to it, as with GET_GOLD_PLAYER.
	/// </summary>
	public static int ATK_PLAYER = 0;
	public static int HP_PLAYER = 0;
	public static int MAGIC_PLAYER = 0;
	public static int REDUCE_DAMAGE_PLAYER = 0;
	public static int CRITICAL_RATE_PLAYER = 0;
	public static int CRITICAL_DAMAGE_PLAYER = 0;
	public static int MANACHARGE_PLAYER = 0;
	public static int ACCURACY_PLAYER = 0;
	public static int TELEPORT_PLAYER = 0;

	public static int GET_GOLD_PLAYER = 0;
	public static int GET_SOUL_PLAYER = 0;
	public static int ATK_SPEED_PLAYER = 0;
	public static int ATKED_CONDITION_TIME_PLAYER = 0;
	public static int ATK_CONDITION_TIME_PLAYER = 0;
	public static int CONDITION_INVALID_PLAYER = 0;

	#endregion

	#region 적 스탯

	/// <summary>
	/// Enemy counterparts of the player bonuses, filled from one BattleUser's skills by
	/// UpdateEnemyStatAll and cleared by ResetEnemyStatAll.
	/// </summary>
	public static int ATK_ENEMY = 0;
	public static int HP_ENEMY = 0;
	public static int MAGIC_ENEMY = 0;
	public static int REDUCE_DAMAGE_ENEMY = 0;
	public static int CRITICAL_RATE_ENEMY = 0;
	public static int CRITICAL_DAMAGE_ENEMY = 0;
	public static int MANACHARGE_ENEMY = 0;
	public static int ACCURACY_ENEMY = 0;
	public static int GET_GOLD_ENEMY = 0;
	public static int GET_SOUL_ENEMY = 0;
	public static int ATK_SPEED_ENEMY = 0;
	public static int ATKED_CONDITION_TIME_ENEMY = 0;
	public static int ATK_CONDITION_TIME_ENEMY = 0;
	public static int CONDITION_INVALID_ENEMY = 0;

	#endregion

	public static int SELECT_SKILL_INDEX = 0;

	/// <summary>
	/// Rebuilds the player bonuses from StatesCurrent.SKILL_LIST. The stat fields listed first are
	/// zeroed so that a skill that has since been closed contributes nothing; the open skills then
	/// write their values one by one. Each skill writes a different field, so the order of the
	/// checks does not change the result.
	/// </summary>
	public static void UpdatePlayerStatAll()
	{
		// 데이터 초기화

		ATK_PLAYER = 0;
		HP_PLAYER = 0;
		MAGIC_PLAYER = 0;
		REDUCE_DAMAGE_PLAYER = 0;
		CRITICAL_RATE_PLAYER = 0;
		CRITICAL_DAMAGE_PLAYER = 0;
		MANACHARGE_PLAYER = 0;
		ACCURACY_PLAYER = 0;
		GET_GOLD_PLAYER = 0;
		GET_SOUL_PLAYER = 0;
		ATK_SPEED_PLAYER = 0;
		ATKED_CONDITION_TIME_PLAYER = 0;
		ATK_CONDITION_TIME_PLAYER = 0;
		CONDITION_INVALID_PLAYER = 0;

		// Scratch value reused by every cooldown block below; each block assigns it before reading
		// it.
		int temp = 0;

		// This pattern repeats for every passive: a closed skill is skipped, and an open skill at
		// level N reads LEVEL[N - 1]. For example, level 3 copies LEVEL[2], so an open skill is
		// assumed to have a level of at least 1.
		if (StatesCurrent.SKILL_LIST[(int)SKILL.SPIRITOFFIRE].GetOpenState() == true)
		{
			ATK_PLAYER = DIC_SKILL[(int)SKILL.SPIRITOFFIRE].LEVEL[StatesCurrent.SKILL_LIST[(int)SKILL.SPIRITOFFIRE].GetLevel() - 1];
		}

		if (StatesCurrent.SKILL_LIST[(int)SKILL.PASSION].GetOpenState() == true)
		{
			ATK_SPEED_PLAYER = DIC_SKILL[(int)SKILL.PASSION].LEVEL[StatesCurrent.SKILL_LIST[(int)SKILL.PASSION].GetLevel() - 1];
		}

		if (StatesCurrent.SKILL_LIST[(int)SKILL.ALPHASTRIKE].GetOpenState() == true)
		{
			CRITICAL_DAMAGE_PLAYER = DIC_SKILL[(int)SKILL.ALPHASTRIKE].LEVEL[StatesCurrent.SKILL_LIST[(int)SKILL.ALPHASTRIKE].GetLevel() - 1];
		}
		
		if (StatesCurrent.SKILL_LIST[(int)SKILL.LUCKYGUY].GetOpenState() == true)
		{
			CRITICAL_RATE_PLAYER = DIC_SKILL[(int)SKILL.LUCKYGUY].LEVEL[StatesCurrent.SKILL_LIST[(int)SKILL.LUCKYGUY].GetLevel() - 1];
		}

		if (StatesCurrent.SKILL_LIST[(int)SKILL.SPIRITOFWATER].GetOpenState() == true)
		{
			MAGIC_PLAYER = DIC_SKILL[(int)SKILL.SPIRITOFWATER].LEVEL[StatesCurrent.SKILL_LIST[(int)SKILL.SPIRITOFWATER].GetLevel() - 1];
		}
		
		// COOLINGWATER does not set a stat; it rewrites the base cooldown of TSUNAMI in the
		// player's own skill entry.
		if (StatesCurrent.SKILL_LIST[(int)SKILL.COOLINGWATER].GetOpenState() == true)
		{
			// The catalogue COOLTIME is multiplied by 60 before the percentage cut, so
			// BASE_COOL_TIME and REMAIN_COOL_TIME are in those scaled units.
			temp = DIC_SKILL[(int)SKILL.TSUNAMI].COOLTIME * 60;
			// The LEVEL value is a percentage, and the cut is truncated by the int cast. For
			// example, COOLTIME 30 gives temp 1800, and a LEVEL value of 25 gives 1800 - 450 =
			// 1350. With temp 25 at 15%, the cut is 3.75, which truncates to 3, leaving 22.
			StatesCurrent.SKILL_LIST[(int)SKILL.TSUNAMI].BASE_COOL_TIME = temp - (int)((temp) * (DIC_SKILL[(int)SKILL.COOLINGWATER].LEVEL[StatesCurrent.SKILL_LIST[(int)SKILL.COOLINGWATER].GetLevel() - 1] / 100f));




			// A cooldown already running may be longer than the shortened base, so it is clamped
			// down. Otherwise the skill would stay unavailable past the new limit.
			if(StatesCurrent.SKILL_LIST[(int)SKILL.TSUNAMI].REMAIN_COOL_TIME > StatesCurrent.SKILL_LIST[(int)SKILL.TSUNAMI].BASE_COOL_TIME)
			{
				StatesCurrent.SKILL_LIST[(int)SKILL.TSUNAMI].REMAIN_COOL_TIME = StatesCurrent.SKILL_LIST[(int)SKILL.TSUNAMI].BASE_COOL_TIME;
			}

		}
		
		// WELL feeds MANACHARGE_PLAYER with its LEVEL value as read above.
		if (StatesCurrent.SKILL_LIST[(int)SKILL.WELL].GetOpenState() == true)
		{
			MANACHARGE_PLAYER = DIC_SKILL[(int)SKILL.WELL].LEVEL[StatesCurrent.SKILL_LIST[(int)SKILL.WELL].GetLevel() - 1];
		}
		
		if (StatesCurrent.SKILL_LIST[(int)SKILL.BLESSOFWATER].GetOpenState() == true)
		{
			ACCURACY_PLAYER = DIC_SKILL[(int)SKILL.BLESSOFWATER].LEVEL[StatesCurrent.SKILL_LIST[(int)SKILL.BLESSOFWATER].GetLevel() - 1];
		}
		
		if (StatesCurrent.SKILL_LIST[(int)SKILL.SPIRITOFLIFE].GetOpenState() == true)
		{
			HP_PLAYER = DIC_SKILL[(int)SKILL.SPIRITOFLIFE].LEVEL[StatesCurrent.SKILL_LIST[(int)SKILL.SPIRITOFLIFE].GetLevel() - 1];
		}

		// Same cooldown rule as COOLINGWATER, with MEDITATION shortening YGGDRASIL's base cooldown
		// and clamping its remaining time.
		if (StatesCurrent.SKILL_LIST[(int)SKILL.MEDITATION].GetOpenState() == true)
		{
			temp = DIC_SKILL[(int)SKILL.YGGDRASIL].COOLTIME * 60;
			StatesCurrent.SKILL_LIST[(int)SKILL.YGGDRASIL].BASE_COOL_TIME = temp - (int)((temp) * (DIC_SKILL[(int)SKILL.MEDITATION].LEVEL[StatesCurrent.SKILL_LIST[(int)SKILL.MEDITATION].GetLevel() - 1] / 100f));
			if (StatesCurrent.SKILL_LIST[(int)SKILL.YGGDRASIL].REMAIN_COOL_TIME > StatesCurrent.SKILL_LIST[(int)SKILL.YGGDRASIL].BASE_COOL_TIME)
			{
				StatesCurrent.SKILL_LIST[(int)SKILL.YGGDRASIL].REMAIN_COOL_TIME = StatesCurrent.SKILL_LIST[(int)SKILL.YGGDRASIL].BASE_COOL_TIME;
			}
		}
		
		if (StatesCurrent.SKILL_LIST[(int)SKILL.ASCETICISM].GetOpenState() == true)
		{
			REDUCE_DAMAGE_PLAYER = DIC_SKILL[(int)SKILL.ASCETICISM].LEVEL[StatesCurrent.SKILL_LIST[(int)SKILL.ASCETICISM].GetLevel() - 1];
		}

		// METALLOVER writes TELEPORT_PLAYER here, which is not among the fields zeroed at the
		// start of this method.
		if (StatesCurrent.SKILL_LIST[(int)SKILL.METALLOVER].GetOpenState() == true)
		{
			TELEPORT_PLAYER = DIC_SKILL[(int)SKILL.METALLOVER].LEVEL[StatesCurrent.SKILL_LIST[(int)SKILL.METALLOVER].GetLevel() - 1];
		}

		if (StatesCurrent.SKILL_LIST[(int)SKILL.SOULEATER].GetOpenState() == true)
		{
			GET_SOUL_PLAYER = DIC_SKILL[(int)SKILL.SOULEATER].LEVEL[StatesCurrent.SKILL_LIST[(int)SKILL.SOULEATER].GetLevel() - 1];
		}
		
		// ALCHEMY shortens CURSEOFSTEEL's cooldown by the same percentage-and-clamp rule.
		if (StatesCurrent.SKILL_LIST[(int)SKILL.ALCHEMY].GetOpenState() == true)
		{
			temp = DIC_SKILL[(int)SKILL.CURSEOFSTEEL].COOLTIME * 60;
			StatesCurrent.SKILL_LIST[(int)SKILL.CURSEOFSTEEL].BASE_COOL_TIME = temp - (int)((temp) * (DIC_SKILL[(int)SKILL.ALCHEMY].LEVEL[StatesCurrent.SKILL_LIST[(int)SKILL.ALCHEMY].GetLevel() - 1] / 100f));
			if (StatesCurrent.SKILL_LIST[(int)SKILL.CURSEOFSTEEL].REMAIN_COOL_TIME > StatesCurrent.SKILL_LIST[(int)SKILL.CURSEOFSTEEL].BASE_COOL_TIME)
			{
				StatesCurrent.SKILL_LIST[(int)SKILL.CURSEOFSTEEL].REMAIN_COOL_TIME = StatesCurrent.SKILL_LIST[(int)SKILL.CURSEOFSTEEL].BASE_COOL_TIME;
			}
		}
		
		// SPIRITOFEARTH shortens EARTHQUAKE's cooldown by the same percentage-and-clamp rule.
		if (StatesCurrent.SKILL_LIST[(int)SKILL.SPIRITOFEARTH].GetOpenState() == true)
		{
			temp = DIC_SKILL[(int)SKILL.EARTHQUAKE].COOLTIME * 60;
			StatesCurrent.SKILL_LIST[(int)SKILL.EARTHQUAKE].BASE_COOL_TIME = temp - (int)((temp) * (DIC_SKILL[(int)SKILL.SPIRITOFEARTH].LEVEL[StatesCurrent.SKILL_LIST[(int)SKILL.SPIRITOFEARTH].GetLevel() - 1] / 100f));
			if (StatesCurrent.SKILL_LIST[(int)SKILL.EARTHQUAKE].REMAIN_COOL_TIME > StatesCurrent.SKILL_LIST[(int)SKILL.EARTHQUAKE].BASE_COOL_TIME)
			{
				StatesCurrent.SKILL_LIST[(int)SKILL.EARTHQUAKE].REMAIN_COOL_TIME = StatesCurrent.SKILL_LIST[(int)SKILL.EARTHQUAKE].BASE_COOL_TIME;
			}
		}
		
		if (StatesCurrent.SKILL_LIST[(int)SKILL.GUARDIAN].GetOpenState() == true)
		{
			ATK_CONDITION_TIME_PLAYER = DIC_SKILL[(int)SKILL.GUARDIAN].LEVEL[StatesCurrent.SKILL_LIST[(int)SKILL.GUARDIAN].GetLevel() - 1];
		}
		
		if (StatesCurrent.SKILL_LIST[(int)SKILL.PATIENCE].GetOpenState() == true)
		{
			ATKED_CONDITION_TIME_PLAYER = DIC_SKILL[(int)SKILL.PATIENCE].LEVEL[StatesCurrent.SKILL_LIST[(int)SKILL.PATIENCE].GetLevel() - 1];
		}

		// Last passive checked; the remaining skills are not handled in this method and leave the
		// stats untouched.
		if (StatesCurrent.SKILL_LIST[(int)SKILL.CRACK].GetOpenState() == true)
		{
			CONDITION_INVALID_PLAYER = DIC_SKILL[(int)SKILL.CRACK].LEVEL[StatesCurrent.SKILL_LIST[(int)SKILL.CRACK].GetLevel() - 1];
		}
		
	}

	/// <summary>
	/// Refreshes only the effect tied to one skill index, using the same lookups as
	/// UpdatePlayerStatAll. Nothing is zeroed here. If the skill is closed, the method returns
	/// without changing anything and the previous value stays. An index that matches no case, such
	/// as METEOR, also changes nothing.
	/// </summary>
	public static void UpdatePlayerStat(int index)
	{
		if (StatesCurrent.SKILL_LIST[index].GetOpenState() == true)
		{
			int temp = 0;

			// Each case mirrors one block of UpdatePlayerStatAll, so a change to a formula there
			// should be made in both places to keep single and full updates in agreement.
			switch (index)
			{
				case (int)SKILL.SPIRITOFFIRE:
					ATK_PLAYER = DIC_SKILL[(int)SKILL.SPIRITOFFIRE].LEVEL[StatesCurrent.SKILL_LIST[(int)SKILL.SPIRITOFFIRE].GetLevel() - 1];
					break;

				case (int)SKILL.PASSION:
					ATK_SPEED_PLAYER = DIC_SKILL[(int)SKILL.PASSION].LEVEL[StatesCurrent.SKILL_LIST[(int)SKILL.PASSION].GetLevel() - 1];
					break;
					
				case (int)SKILL.ALPHASTRIKE:
					CRITICAL_DAMAGE_PLAYER = DIC_SKILL[(int)SKILL.ALPHASTRIKE].LEVEL[StatesCurrent.SKILL_LIST[(int)SKILL.ALPHASTRIKE].GetLevel() - 1];
					break;
				
				case (int)SKILL.LUCKYGUY:
					CRITICAL_RATE_PLAYER = DIC_SKILL[(int)SKILL.LUCKYGUY].LEVEL[StatesCurrent.SKILL_LIST[(int)SKILL.LUCKYGUY].GetLevel() - 1];
					break;
					
				case (int)SKILL.SPIRITOFWATER:
					MAGIC_PLAYER = DIC_SKILL[(int)SKILL.SPIRITOFWATER].LEVEL[StatesCurrent.SKILL_LIST[(int)SKILL.SPIRITOFWATER].GetLevel() - 1];
					break;
					
				// Recomputes TSUNAMI's base cooldown from scratch out of the catalogue COOLTIME,
				// so repeated calls do not compound the reduction.
				case (int)SKILL.COOLINGWATER:
					temp = DIC_SKILL[(int)SKILL.TSUNAMI].COOLTIME * 60;
					StatesCurrent.SKILL_LIST[(int)SKILL.TSUNAMI].BASE_COOL_TIME = temp - (int)((temp) * (DIC_SKILL[(int)SKILL.COOLINGWATER].LEVEL[StatesCurrent.SKILL_LIST[(int)SKILL.COOLINGWATER].GetLevel() - 1] / 100f));
					if (StatesCurrent.SKILL_LIST[(int)SKILL.TSUNAMI].REMAIN_COOL_TIME > StatesCurrent.SKILL_LIST[(int)SKILL.TSUNAMI].BASE_COOL_TIME)
					{
						StatesCurrent.SKILL_LIST[(int)SKILL.TSUNAMI].REMAIN_COOL_TIME = StatesCurrent.SKILL_LIST[(int)SKILL.TSUNAMI].BASE_COOL_TIME;
					}
					break;
					
				case (int)SKILL.WELL:
					MANACHARGE_PLAYER = DIC_SKILL[(int)SKILL.WELL].LEVEL[StatesCurrent.SKILL_LIST[(int)SKILL.WELL].GetLevel() - 1];
					break;
					
				case (int)SKILL.BLESSOFWATER:
					ACCURACY_PLAYER = DIC_SKILL[(int)SKILL.BLESSOFWATER].LEVEL[StatesCurrent.SKILL_LIST[(int)SKILL.BLESSOFWATER].GetLevel() - 1];
					break;
					
				case (int)SKILL.SPIRITOFLIFE:
					HP_PLAYER = DIC_SKILL[(int)SKILL.SPIRITOFLIFE].LEVEL[StatesCurrent.SKILL_LIST[(int)SKILL.SPIRITOFLIFE].GetLevel() - 1];
					break;
					
				// MEDITATION recomputes YGGDRASIL's base cooldown and clamps its remaining time,
				// as in the full update.
				case (int)SKILL.MEDITATION:
					temp = DIC_SKILL[(int)SKILL.YGGDRASIL].COOLTIME * 60;
					StatesCurrent.SKILL_LIST[(int)SKILL.YGGDRASIL].BASE_COOL_TIME = temp - (int)((temp) * (DIC_SKILL[(int)SKILL.MEDITATION].LEVEL[StatesCurrent.SKILL_LIST[(int)SKILL.MEDITATION].GetLevel() - 1] / 100f));
					if (StatesCurrent.SKILL_LIST[(int)SKILL.YGGDRASIL].REMAIN_COOL_TIME > StatesCurrent.SKILL_LIST[(int)SKILL.YGGDRASIL].BASE_COOL_TIME)
					{
						StatesCurrent.SKILL_LIST[(int)SKILL.YGGDRASIL].REMAIN_COOL_TIME = StatesCurrent.SKILL_LIST[(int)SKILL.YGGDRASIL].BASE_COOL_TIME;
					}
					break;
					
				case (int)SKILL.ASCETICISM:
					REDUCE_DAMAGE_PLAYER = DIC_SKILL[(int)SKILL.ASCETICISM].LEVEL[StatesCurrent.SKILL_LIST[(int)SKILL.ASCETICISM].GetLevel() - 1];
					break;

				case (int)SKILL.METALLOVER:
					TELEPORT_PLAYER = DIC_SKILL[(int)SKILL.METALLOVER].LEVEL[StatesCurrent.SKILL_LIST[(int)SKILL.METALLOVER].GetLevel() - 1];
					break;
					
				case (int)SKILL.SOULEATER:
					GET_SOUL_PLAYER = DIC_SKILL[(int)SKILL.SOULEATER].LEVEL[StatesCurrent.SKILL_LIST[(int)SKILL.SOULEATER].GetLevel() - 1];
					break;
					
				// ALCHEMY recomputes CURSEOFSTEEL's base cooldown and clamps its remaining time.
				case (int)SKILL.ALCHEMY:
					temp = DIC_SKILL[(int)SKILL.CURSEOFSTEEL].COOLTIME * 60;
					StatesCurrent.SKILL_LIST[(int)SKILL.CURSEOFSTEEL].BASE_COOL_TIME = temp - (int)((temp) * (DIC_SKILL[(int)SKILL.ALCHEMY].LEVEL[StatesCurrent.SKILL_LIST[(int)SKILL.ALCHEMY].GetLevel() - 1] / 100f));
					if (StatesCurrent.SKILL_LIST[(int)SKILL.CURSEOFSTEEL].REMAIN_COOL_TIME > StatesCurrent.SKILL_LIST[(int)SKILL.CURSEOFSTEEL].BASE_COOL_TIME)
					{
						StatesCurrent.SKILL_LIST[(int)SKILL.CURSEOFSTEEL].REMAIN_COOL_TIME = StatesCurrent.SKILL_LIST[(int)SKILL.CURSEOFSTEEL].BASE_COOL_TIME;
					}
					break;
					
				// SPIRITOFEARTH recomputes EARTHQUAKE's base cooldown and clamps its remaining
				// time.
				case (int)SKILL.SPIRITOFEARTH:
					temp = DIC_SKILL[(int)SKILL.EARTHQUAKE].COOLTIME * 60;
					StatesCurrent.SKILL_LIST[(int)SKILL.EARTHQUAKE].BASE_COOL_TIME = temp - (int)((temp) * (DIC_SKILL[(int)SKILL.SPIRITOFEARTH].LEVEL[StatesCurrent.SKILL_LIST[(int)SKILL.SPIRITOFEARTH].GetLevel() - 1] / 100f));
					if (StatesCurrent.SKILL_LIST[(int)SKILL.EARTHQUAKE].REMAIN_COOL_TIME > StatesCurrent.SKILL_LIST[(int)SKILL.EARTHQUAKE].BASE_COOL_TIME)
					{
						StatesCurrent.SKILL_LIST[(int)SKILL.EARTHQUAKE].REMAIN_COOL_TIME = StatesCurrent.SKILL_LIST[(int)SKILL.EARTHQUAKE].BASE_COOL_TIME;
					}
					break;
					
				case (int)SKILL.GUARDIAN:
					ATK_CONDITION_TIME_PLAYER = DIC_SKILL[(int)SKILL.GUARDIAN].LEVEL[StatesCurrent.SKILL_LIST[(int)SKILL.GUARDIAN].GetLevel() - 1];
					break;
					
				case (int)SKILL.PATIENCE:
					ATKED_CONDITION_TIME_PLAYER = DIC_SKILL[(int)SKILL.PATIENCE].LEVEL[StatesCurrent.SKILL_LIST[(int)SKILL.PATIENCE].GetLevel() - 1];
					break;

				case (int)SKILL.CRACK:
					CONDITION_INVALID_PLAYER = DIC_SKILL[(int)SKILL.CRACK].LEVEL[StatesCurrent.SKILL_LIST[(int)SKILL.CRACK].GetLevel() - 1];
					break;

			}

		}
	}

	/// <summary>
	/// Rebuilds the enemy bonuses from the BattleUser at index in the list chosen by type. All
	/// enemy fields are zeroed first, so an index past the end of the list leaves every enemy bonus
	/// at 0. The cooldown passives write into that BattleUser's own SKILL_LIST entries, not into
	/// StatesCurrent.
	/// </summary>
	public static void UpdateEnemyStatAll(int index, int type)
	{
		// 데이터 초기화

		ATK_ENEMY = 0;
		HP_ENEMY = 0;
		MAGIC_ENEMY = 0;
		REDUCE_DAMAGE_ENEMY = 0;
		CRITICAL_RATE_ENEMY = 0;
		CRITICAL_DAMAGE_ENEMY = 0;
		MANACHARGE_ENEMY = 0;
		ACCURACY_ENEMY = 0;
		GET_GOLD_ENEMY = 0;
		GET_SOUL_ENEMY = 0;
		ATK_SPEED_ENEMY = 0;
		ATKED_CONDITION_TIME_ENEMY = 0;
		ATK_CONDITION_TIME_ENEMY = 0;
		CONDITION_INVALID_ENEMY = 0;

		int temp = 0;

		List<BattleUser> userList;
		// type is compared with StatesCurrent.Mode values, so callers pass a mode cast to int.
		switch (type)
		{
			case (int)StatesCurrent.Mode.PVP:
				{
					userList = EndContent.PVP_USER_LIST;
					break;
				}
			
			case (int)StatesCurrent.Mode.ROUND:
				{
					userList = EndContent.ROUND_USER_LIST;
					break;
				}

			// Any mode other than PVP or ROUND reads the PVP list, so userList is always assigned
			// before use.
			default:
				{
					userList = EndContent.PVP_USER_LIST;
					break;
				}
			
		}

		// The bounds check covers only the upper end. For example, with 3 users, an index of 3
		// skips every lookup.
		if (userList.Count > index)
		{
			// Same open-check and LEVEL[level - 1] lookup as the player version, but read from the
			// chosen user's skill list.
			if (userList[index].SKILL_LIST[(int)SKILL.SPIRITOFFIRE].GetOpenState() == true)
			{
				ATK_ENEMY = DIC_SKILL[(int)SKILL.SPIRITOFFIRE].LEVEL[userList[index].SKILL_LIST[(int)SKILL.SPIRITOFFIRE].GetLevel() - 1];
			}

			if (userList[index].SKILL_LIST[(int)SKILL.PASSION].GetOpenState() == true)
			{
				ATK_SPEED_ENEMY = DIC_SKILL[(int)SKILL.PASSION].LEVEL[userList[index].SKILL_LIST[(int)SKILL.PASSION].GetLevel() - 1];
			}

			if (userList[index].SKILL_LIST[(int)SKILL.ALPHASTRIKE].GetOpenState() == true)
			{
				CRITICAL_DAMAGE_ENEMY = DIC_SKILL[(int)SKILL.ALPHASTRIKE].LEVEL[userList[index].SKILL_LIST[(int)SKILL.ALPHASTRIKE].GetLevel() - 1];
			}
		
			if (userList[index].SKILL_LIST[(int)SKILL.LUCKYGUY].GetOpenState() == true)
			{
				CRITICAL_RATE_ENEMY = DIC_SKILL[(int)SKILL.LUCKYGUY].LEVEL[userList[index].SKILL_LIST[(int)SKILL.LUCKYGUY].GetLevel() - 1];
			}

			if (userList[index].SKILL_LIST[(int)SKILL.SPIRITOFWATER].GetOpenState() == true)
			{
				MAGIC_ENEMY = DIC_SKILL[(int)SKILL.SPIRITOFWATER].LEVEL[userList[index].SKILL_LIST[(int)SKILL.SPIRITOFWATER].GetLevel() - 1];
			}
		
			// Shortens this user's TSUNAMI cooldown. The example values from the player version
			// apply unchanged: COOLTIME 30 at 25% gives 1350.
			if (userList[index].SKILL_LIST[(int)SKILL.COOLINGWATER].GetOpenState() == true)
			{
				temp = DIC_SKILL[(int)SKILL.TSUNAMI].COOLTIME * 60;
				userList[index].SKILL_LIST[(int)SKILL.TSUNAMI].BASE_COOL_TIME = temp - (int)((temp) * (DIC_SKILL[(int)SKILL.COOLINGWATER].LEVEL[userList[index].SKILL_LIST[(int)SKILL.COOLINGWATER].GetLevel() - 1] / 100f));
				if (userList[index].SKILL_LIST[(int)SKILL.TSUNAMI].REMAIN_COOL_TIME > userList[index].SKILL_LIST[(int)SKILL.TSUNAMI].BASE_COOL_TIME)
				{
					userList[index].SKILL_LIST[(int)SKILL.TSUNAMI].REMAIN_COOL_TIME = userList[index].SKILL_LIST[(int)SKILL.TSUNAMI].BASE_COOL_TIME;
				}
			}
		
			if (userList[index].SKILL_LIST[(int)SKILL.WELL].GetOpenState() == true)
			{
				MANACHARGE_ENEMY = DIC_SKILL[(int)SKILL.WELL].LEVEL[userList[index].SKILL_LIST[(int)SKILL.WELL].GetLevel() - 1];
			}
		
			if (userList[index].SKILL_LIST[(int)SKILL.BLESSOFWATER].GetOpenState() == true)
			{
				ACCURACY_ENEMY = DIC_SKILL[(int)SKILL.BLESSOFWATER].LEVEL[userList[index].SKILL_LIST[(int)SKILL.BLESSOFWATER].GetLevel() - 1];
			}
		
			if (userList[index].SKILL_LIST[(int)SKILL.SPIRITOFLIFE].GetOpenState() == true)
			{
				HP_ENEMY = DIC_SKILL[(int)SKILL.SPIRITOFLIFE].LEVEL[userList[index].SKILL_LIST[(int)SKILL.SPIRITOFLIFE].GetLevel() - 1];
			}

			if (userList[index].SKILL_LIST[(int)SKILL.MEDITATION].GetOpenState() == true)
			{
				temp = DIC_SKILL[(int)SKILL.YGGDRASIL].COOLTIME * 60;
				userList[index].SKILL_LIST[(int)SKILL.YGGDRASIL].BASE_COOL_TIME = temp - (int)((temp) * (DIC_SKILL[(int)SKILL.MEDITATION].LEVEL[userList[index].SKILL_LIST[(int)SKILL.MEDITATION].GetLevel() - 1] / 100f));
				if (userList[index].SKILL_LIST[(int)SKILL.YGGDRASIL].REMAIN_COOL_TIME > userList[index].SKILL_LIST[(int)SKILL.YGGDRASIL].BASE_COOL_TIME)
				{
					userList[index].SKILL_LIST[(int)SKILL.YGGDRASIL].REMAIN_COOL_TIME = userList[index].SKILL_LIST[(int)SKILL.YGGDRASIL].BASE_COOL_TIME;
				}
			}
		
			if (userList[index].SKILL_LIST[(int)SKILL.ASCETICISM].GetOpenState() == true)
			{
				REDUCE_DAMAGE_ENEMY = DIC_SKILL[(int)SKILL.ASCETICISM].LEVEL[userList[index].SKILL_LIST[(int)SKILL.ASCETICISM].GetLevel() - 1];
			}

			// For an enemy, METALLOVER's value goes to GET_GOLD_ENEMY; there is no enemy teleport
			// field.
			if (userList[index].SKILL_LIST[(int)SKILL.METALLOVER].GetOpenState() == true)
			{
				GET_GOLD_ENEMY = DIC_SKILL[(int)SKILL.METALLOVER].LEVEL[userList[index].SKILL_LIST[(int)SKILL.METALLOVER].GetLevel() - 1];
			}

			if (userList[index].SKILL_LIST[(int)SKILL.SOULEATER].GetOpenState() == true)
			{
				GET_SOUL_ENEMY = DIC_SKILL[(int)SKILL.SOULEATER].LEVEL[userList[index].SKILL_LIST[(int)SKILL.SOULEATER].GetLevel() - 1];
			}
		
			// ALCHEMY shortens this user's CURSEOFSTEEL cooldown and clamps its remaining time.
			if (userList[index].SKILL_LIST[(int)SKILL.ALCHEMY].GetOpenState() == true)
			{
				temp = DIC_SKILL[(int)SKILL.CURSEOFSTEEL].COOLTIME * 60;
				userList[index].SKILL_LIST[(int)SKILL.CURSEOFSTEEL].BASE_COOL_TIME = temp - (int)((temp) * (DIC_SKILL[(int)SKILL.ALCHEMY].LEVEL[userList[index].SKILL_LIST[(int)SKILL.ALCHEMY].GetLevel() - 1] / 100f));
				if (userList[index].SKILL_LIST[(int)SKILL.CURSEOFSTEEL].REMAIN_COOL_TIME > userList[index].SKILL_LIST[(int)SKILL.CURSEOFSTEEL].BASE_COOL_TIME)
				{
					userList[index].SKILL_LIST[(int)SKILL.CURSEOFSTEEL].REMAIN_COOL_TIME = userList[index].SKILL_LIST[(int)SKILL.CURSEOFSTEEL].BASE_COOL_TIME;
				}
			}
		
			// SPIRITOFEARTH shortens this user's EARTHQUAKE cooldown and clamps its remaining
			// time.
			if (userList[index].SKILL_LIST[(int)SKILL.SPIRITOFEARTH].GetOpenState() == true)
			{
				temp = DIC_SKILL[(int)SKILL.EARTHQUAKE].COOLTIME * 60;
				userList[index].SKILL_LIST[(int)SKILL.EARTHQUAKE].BASE_COOL_TIME = temp - (int)((temp) * (DIC_SKILL[(int)SKILL.SPIRITOFEARTH].LEVEL[userList[index].SKILL_LIST[(int)SKILL.SPIRITOFEARTH].GetLevel() - 1] / 100f));
				if (userList[index].SKILL_LIST[(int)SKILL.EARTHQUAKE].REMAIN_COOL_TIME > userList[index].SKILL_LIST[(int)SKILL.EARTHQUAKE].BASE_COOL_TIME)
				{
					userList[index].SKILL_LIST[(int)SKILL.EARTHQUAKE].REMAIN_COOL_TIME = userList[index].SKILL_LIST[(int)SKILL.EARTHQUAKE].BASE_COOL_TIME;
				}
			}
		
			if (userList[index].SKILL_LIST[(int)SKILL.GUARDIAN].GetOpenState() == true)
			{
				ATK_CONDITION_TIME_ENEMY = DIC_SKILL[(int)SKILL.GUARDIAN].LEVEL[userList[index].SKILL_LIST[(int)SKILL.GUARDIAN].GetLevel() - 1];
			}
		
			if (userList[index].SKILL_LIST[(int)SKILL.PATIENCE].GetOpenState() == true)
			{
				ATKED_CONDITION_TIME_ENEMY = DIC_SKILL[(int)SKILL.PATIENCE].LEVEL[userList[index].SKILL_LIST[(int)SKILL.PATIENCE].GetLevel() - 1];
			}

			// Final passive, CRACK, sets the enemy's CONDITION_INVALID_ENEMY value.
			if (userList[index].SKILL_LIST[(int)SKILL.CRACK].GetOpenState() == true)
			{
				CONDITION_INVALID_ENEMY = DIC_SKILL[(int)SKILL.CRACK].LEVEL[userList[index].SKILL_LIST[(int)SKILL.CRACK].GetLevel() - 1];
			}
		
		}

	}

	/// <summary>
	/// Zeroes the same enemy fields that UpdateEnemyStatAll clears, without reading any user list,
	/// so afterwards no enemy bonus is applied until the next rebuild.
	/// </summary>
	public static void ResetEnemyStatAll()
	{
		// 데이터 초기화

		ATK_ENEMY = 0;
		HP_ENEMY = 0;
		MAGIC_ENEMY = 0;
		REDUCE_DAMAGE_ENEMY = 0;
		CRITICAL_RATE_ENEMY = 0;
		CRITICAL_DAMAGE_ENEMY = 0;
		MANACHARGE_ENEMY = 0;
		ACCURACY_ENEMY = 0;
		GET_GOLD_ENEMY = 0;
		GET_SOUL_ENEMY = 0;
		ATK_SPEED_ENEMY = 0;
		ATKED_CONDITION_TIME_ENEMY = 0;
		ATK_CONDITION_TIME_ENEMY = 0;
		CONDITION_INVALID_ENEMY = 0;

	}

	/// <summary>
	/// Returns true when no skill in StatesCurrent.SKILL_LIST is open, including when the list is
	/// empty. The loop stops at the first open skill, since one is enough to return false.
	/// </summary>
	public static bool IsAllSkillClose()
	{
		bool value = true;

		for(int i = 0; i < StatesCurrent.SKILL_LIST.Count; i++)
		{
			if(StatesCurrent.SKILL_LIST[i].GetOpenState() == true)
			{
				value = false;
				break;
			}
		}

		return value;
	}

}
