/*
 * Models one mine with three monster slots, a gold level and a soul level. It derives the gold
 * paid per cycle and the cycle length from those values, counts each cycle down, and prices
 * level-ups. Create builds a fresh mine and starts its timer, while CreateToLoad rebuilds a saved
 * mine and drops any slot whose monster no longer exists. Each level or slot change needs the
 * Update* recomputations afterwards, so that the cached LevelUp prices, REVENUE_GOLD and
 * REMAIN_TIME_GRADE match the new state. Changes are saved through DummyServerDataForDebug, and
 * level-ups and slot changes are also sent to ServerManager.
 */
using System;

public class MineBase
{
	public int Index;

	/// <summary>
	/// Monster numbers in the three slots. -1 marks an empty slot, and the number of non-empty
	/// slots multiplies REVENUE_GOLD.
	/// </summary>
	public int[] MonsterIndex = new int[]
	{
		-1,
		-1,
		-1
	};

	public int CURRENT_SOUL_LV;

	public int CURRENT_GOLD_LV = 1;

	public ulong REVENUE_GOLD;

	/// <summary>
	/// Cycle shortening from the slotted monsters' grades, taken from Formula.GetMineCoolTime. It
	/// is subtracted from REMAIN_TIME_BASE to give the shown countdown.
	/// </summary>
	public int REMAIN_TIME_GRADE;

	/// <summary>
	/// Raw countdown, where 26 is a full cycle. SetRemainTime adds its argument (default -1) to it
	/// on each call.
	/// </summary>
	public int REMAIN_TIME_BASE = 26;

	public int REMAIN_TIME_CONVERT = 26;

	/// <summary>
	/// Countdown as zero-padded MM:SS text; the initializer gives 00:26.
	/// </summary>
	public string STR_REMAIN_TIME_CONVERT = 0.ToString("D2") + ":" + 26.ToString("D2");

	/// <summary>
	/// Full cycle length after grade shortening: 26 - REMAIN_TIME_GRADE.
	/// </summary>
	public int REMAIN_TIME_SUM = 26;

	public DateTime START_TIME;

	public float CURRENT_TIME_FOR_DETAIL = 26f;

	public int BEFORE_TIME_FOR_DETAIL;

	public bool IS_LAST;

	/// <summary>
	/// Cached level-up prices, refreshed by UpdateGoldLevelState and UpdateSoulLevelState.
	/// </summary>
	private MineBase.LevelUp StrLevelUp = default(MineBase.LevelUp);

	/// <summary>
	/// With all slots empty, revenue starts at 0. A mine flagged as last gets no START_TIME and no
	/// timer; any other mine starts a full cycle now and saves that start time.
	/// </summary>
	public static MineBase Create(bool isLast = false, int index = -1)
	{
		MineBase mineBase = new MineBase();
		mineBase.UpdateCurrentStat();
		mineBase.UpdateGoldLevelState();
		mineBase.UpdateSoulLevelState();
		mineBase.IS_LAST = isLast;
		mineBase.Index = index;
		if (!mineBase.IS_LAST)
		{
			mineBase.START_TIME = DateTime.Now;
			mineBase.InitRemainTime(26, mineBase.START_TIME);
			Singleton<DummyServerDataForDebug>.Instance.SaveMineTime();
		}
		return mineBase;
	}

	public static MineBase CreateToLoad(int index, int goldLv, int soulLv, int mon0, int mon1, int mon2)
	{
		MineBase mineBase = new MineBase();
		mineBase.IS_LAST = false;
		mineBase.Index = index;
		mineBase.CURRENT_GOLD_LV = goldLv;
		mineBase.CURRENT_SOUL_LV = soulLv;
		mineBase.MonsterIndex[0] = mon0;
		mineBase.MonsterIndex[1] = mon1;
		mineBase.MonsterIndex[2] = mon2;
		// Slots are cleared before UpdateRemainTIme runs, because that method indexes MONSTER_LIST
		// with GetMonsterListIndex's result and would otherwise index with -1.
		for (int i = 0; i < mineBase.MonsterIndex.Length; i++)
		{
			if (mineBase.MonsterIndex[i] != -1 && StatesCurrent.GetMonsterListIndex(mineBase.MonsterIndex[i]) == -1)
			{
				mineBase.MonsterIndex[i] = -1;
			}
		}
		mineBase.UpdateCurrentStat();
		mineBase.UpdateGoldLevelState();
		mineBase.UpdateSoulLevelState();
		mineBase.UpdateRemainTIme();
		return mineBase;
	}

	public MineBase Clone()
	{
		// The nested initializers write into the new instance's own MonsterIndex array and
		// StrLevelUp struct, so the copy shares no slot array with this mine.
		return new MineBase
		{
			Index = this.Index,
			IS_LAST = this.IS_LAST,
			CURRENT_GOLD_LV = this.CURRENT_GOLD_LV,
			CURRENT_SOUL_LV = this.CURRENT_SOUL_LV,
			MonsterIndex = 
			{
				[0] = this.MonsterIndex[0],
				[1] = this.MonsterIndex[1],
				[2] = this.MonsterIndex[2]
			},
			REVENUE_GOLD = this.REVENUE_GOLD,
			REMAIN_TIME_BASE = this.REMAIN_TIME_BASE,
			REMAIN_TIME_GRADE = this.REMAIN_TIME_GRADE,
			REMAIN_TIME_CONVERT = this.REMAIN_TIME_CONVERT,
			STR_REMAIN_TIME_CONVERT = this.STR_REMAIN_TIME_CONVERT,
			REMAIN_TIME_SUM = this.REMAIN_TIME_SUM,
			START_TIME = this.START_TIME,
			CURRENT_TIME_FOR_DETAIL = this.CURRENT_TIME_FOR_DETAIL,
			BEFORE_TIME_FOR_DETAIL = this.BEFORE_TIME_FOR_DETAIL,
			StrLevelUp = 
			{
				NEED_UPDATE_GOLD_STATE = this.StrLevelUp.NEED_UPDATE_GOLD_STATE,
				LEVEL_UP_GOLD_COST_1 = this.StrLevelUp.LEVEL_UP_GOLD_COST_1,
				LEVEL_UP_GOLD_COST_10 = this.StrLevelUp.LEVEL_UP_GOLD_COST_10,
				LEVEL_UP_GOLD_COST_100 = this.StrLevelUp.LEVEL_UP_GOLD_COST_100,
				LEVEL_UP_GOLD_COST_1000 = this.StrLevelUp.LEVEL_UP_GOLD_COST_1000,
				LEVEL_UP_GOLD_COST_MAX = this.StrLevelUp.LEVEL_UP_GOLD_COST_MAX,
				LEVEL_UP_GOLD_MAX_LV = this.StrLevelUp.LEVEL_UP_GOLD_MAX_LV,
				NEED_UPDATE_SOUL_STATE = this.StrLevelUp.NEED_UPDATE_SOUL_STATE,
				LEVEL_UP_SOUL_COST_1 = this.StrLevelUp.LEVEL_UP_SOUL_COST_1,
				LEVEL_UP_SOUL_COST_10 = this.StrLevelUp.LEVEL_UP_SOUL_COST_10,
				LEVEL_UP_SOUL_COST_100 = this.StrLevelUp.LEVEL_UP_SOUL_COST_100,
				LEVEL_UP_SOUL_COST_1000 = this.StrLevelUp.LEVEL_UP_SOUL_COST_1000,
				LEVEL_UP_SOUL_COST_MAX = this.StrLevelUp.LEVEL_UP_SOUL_COST_MAX,
				LEVEL_UP_SOUL_MAX_LV = this.StrLevelUp.LEVEL_UP_SOUL_MAX_LV
			}
		};
	}

	/// <summary>
	/// Restores a saved countdown, where time is the stored REMAIN_TIME_BASE and dTime is its
	/// start. The grade is recomputed first so the converted value reflects the current monsters.
	/// If the saved cycle is already used up (for example base 10 with grade 12 gives -2), a fresh
	/// cycle of 26 starts now and is saved; otherwise dTime is kept.
	/// </summary>
	public void InitRemainTime(int time, DateTime dTime)
	{
		this.REMAIN_TIME_BASE = time;
		this.UpdateRemainTIme();
		this.REMAIN_TIME_CONVERT = this.REMAIN_TIME_BASE - this.REMAIN_TIME_GRADE;
		this.CURRENT_TIME_FOR_DETAIL = (float)this.REMAIN_TIME_BASE;
		this.BEFORE_TIME_FOR_DETAIL = 0;
		if (this.REMAIN_TIME_CONVERT <= 0)
		{
			this.REMAIN_TIME_BASE = 26;
			this.REMAIN_TIME_CONVERT = this.REMAIN_TIME_BASE - this.REMAIN_TIME_GRADE;
			this.START_TIME = DateTime.Now;
			Singleton<DummyServerDataForDebug>.Instance.SaveMineTime();
		}
		else
		{
			this.START_TIME = dTime;
		}
		// Minutes and seconds, zero-padded: 75 becomes 01:15 and 20 becomes 00:20.
		this.STR_REMAIN_TIME_CONVERT = (this.REMAIN_TIME_CONVERT / 60).ToString("D2") + ":" + (this.REMAIN_TIME_CONVERT % 60).ToString("D2");
		this.REMAIN_TIME_SUM = 26 - this.REMAIN_TIME_GRADE;
	}

	/// <summary>
	/// Sets the level back to 1 and recomputes prices and revenue; the change is saved locally with
	/// no ServerManager call here.
	/// </summary>
	public void ResetGoldLevel()
	{
		this.CURRENT_GOLD_LV = 1;
		this.UpdateGoldLevelState();
		this.UpdateCurrentStat();
		Singleton<DummyServerDataForDebug>.Instance.SaveUpdateMine();
	}

	/// <summary>
	/// Raises the level only. Cached prices and revenue keep their old values until
	/// GoldLevelUpApply is called.
	/// </summary>
	public void GoldLevelUpNoUpdate(int lv)
	{
		this.CURRENT_GOLD_LV += lv;
	}

	public void SoulLevelUpNoUpdate(int lv)
	{
		this.CURRENT_SOUL_LV += lv;
	}

	/// <summary>
	/// Recomputes prices and revenue from CURRENT_GOLD_LV as it stands, so several
	/// GoldLevelUpNoUpdate calls can be batched before one apply. The achievement is reported with
	/// the resulting level.
	/// </summary>
	public void GoldLevelUpApply(int incressLv)
	{
		this.UpdateGoldLevelState();
		this.UpdateCurrentStat();
		Achievments.ArriveAchieveNormal(14, this.CURRENT_GOLD_LV);
	}

	/// <summary>
	/// Soul counterpart of GoldLevelUpApply.
	/// </summary>
	public void SoulLevelUpApply(int incressLv)
	{
		this.UpdateSoulLevelState();
		this.UpdateCurrentStat();
		Achievments.ArriveAchieveNormal(15, this.CURRENT_SOUL_LV);
	}

	/// <summary>
	/// Adds one level without checking EnableGoldLvUp or spending gold, then saves and reports the
	/// same way GoldLevelUp does.
	/// </summary>
	public void GoldLevelUpForTutorial()
	{
		this.CURRENT_GOLD_LV++;
		this.UpdateGoldLevelState();
		this.UpdateCurrentStat();
		Singleton<DummyServerDataForDebug>.Instance.SaveUpdateMine();
		Singleton<ServerManager>.Instance.Start_Co_API_MINE_GOLD_UPGRADE(this.Index.ToString(), this.CURRENT_GOLD_LV.ToString(), StatesResources.GOLD.ToString());
		Achievments.ArriveAchieveNormal(14, this.CURRENT_GOLD_LV);
	}

	/// <summary>
	/// lv must be 1, 10, 100, 1000 or 99999, where 99999 means as many levels as gold allows; any
	/// other value fails EnableGoldLvUp and nothing happens. The price comes from the cached
	/// StrLevelUp, so that cache must be current.
	/// </summary>
	public void GoldLevelUp(int lv = 1)
	{
		if (!this.EnableGoldLvUp(lv))
		{
			return;
		}
		switch (lv)
		{
		case 1:
			StatesResources.SpentGold(this.StrLevelUp.LEVEL_UP_GOLD_COST_1);
			this.CURRENT_GOLD_LV += lv;
			break;
		case 10:
			StatesResources.SpentGold(this.StrLevelUp.LEVEL_UP_GOLD_COST_10);
			this.CURRENT_GOLD_LV += lv;
			break;
		case 100:
			StatesResources.SpentGold(this.StrLevelUp.LEVEL_UP_GOLD_COST_100);
			this.CURRENT_GOLD_LV += lv;
			break;
		case 1000:
			StatesResources.SpentGold(this.StrLevelUp.LEVEL_UP_GOLD_COST_1000);
			this.CURRENT_GOLD_LV += lv;
			break;
		case 99999:
			StatesResources.SpentGold(this.StrLevelUp.LEVEL_UP_GOLD_COST_MAX);
			// For the max option the level rises by the count found by UpdateGoldLevelState, not
			// by 99999.
			this.CURRENT_GOLD_LV += this.StrLevelUp.LEVEL_UP_GOLD_MAX_LV;
			break;
		}
		// Recomputed after spending, because the max-level search reads the remaining
		// StatesResources.GOLD.
		this.UpdateGoldLevelState();
		this.UpdateCurrentStat();
		Singleton<DummyServerDataForDebug>.Instance.SaveUpdateMine();
		Singleton<ServerManager>.Instance.Start_Co_API_MINE_GOLD_UPGRADE(this.Index.ToString(), this.CURRENT_GOLD_LV.ToString(), StatesResources.GOLD.ToString());
		Achievments.ArriveAchieveNormal(14, this.CURRENT_GOLD_LV);
	}

	/// <summary>
	/// Same rules as GoldLevelUp, but spending soul against the soul prices.
	/// </summary>
	public void SoulLevelUp(int lv = 1)
	{
		if (!this.EnableSoulLvUp(lv))
		{
			return;
		}
		switch (lv)
		{
		case 1:
			StatesResources.SpentSoul(this.StrLevelUp.LEVEL_UP_SOUL_COST_1);
			this.CURRENT_SOUL_LV += lv;
			break;
		case 10:
			StatesResources.SpentSoul(this.StrLevelUp.LEVEL_UP_SOUL_COST_10);
			this.CURRENT_SOUL_LV += lv;
			break;
		case 100:
			StatesResources.SpentSoul(this.StrLevelUp.LEVEL_UP_SOUL_COST_100);
			this.CURRENT_SOUL_LV += lv;
			break;
		case 1000:
			StatesResources.SpentSoul(this.StrLevelUp.LEVEL_UP_SOUL_COST_1000);
			this.CURRENT_SOUL_LV += lv;
			break;
		case 99999:
			StatesResources.SpentSoul(this.StrLevelUp.LEVEL_UP_SOUL_COST_MAX);
			this.CURRENT_SOUL_LV += this.StrLevelUp.LEVEL_UP_SOUL_MAX_LV;
			break;
		}
		this.UpdateSoulLevelState();
		this.UpdateCurrentStat();
		Singleton<DummyServerDataForDebug>.Instance.SaveUpdateMine();
		Singleton<ServerManager>.Instance.Start_Co_API_MINE_SOUL_UPGRADE(this.Index.ToString(), this.CURRENT_SOUL_LV.ToString(), StatesResources.SOUL.ToString());
		Achievments.ArriveAchieveNormal(15, this.CURRENT_SOUL_LV);
	}

	/// <summary>
	/// monsIndexByMine is the slot 0–2, and monsIndexByMonsterList is a monster number, or -1 to
	/// empty the slot. The previous occupant's mine link is cleared before the new monster is
	/// linked to this mine. The server receives either a set call or, for -1, an off call naming
	/// the removed monster. Revenue and grade are recomputed, but the timer and countdown text are
	/// not.
	/// </summary>
	public void SetMonsterIndex(int monsIndexByMine, int monsIndexByMonsterList)
	{
		int monster_index = this.MonsterIndex[monsIndexByMine];
		this.MonsterIndex[monsIndexByMine] = monsIndexByMonsterList;
		if (monster_index != -1)
		{
			StatesCurrent.MONSTER_LIST[StatesCurrent.GetMonsterListIndex(monster_index)].SetBelongMineIndex(-1);
		}
		if (monsIndexByMonsterList != -1)
		{
			StatesCurrent.MONSTER_LIST[StatesCurrent.GetMonsterListIndex(monsIndexByMonsterList)].SetBelongMineIndex(this.Index);
			Singleton<ServerManager>.Instance.Start_Co_API_MINE_SLOT_MON_SETTING(this.Index.ToString(), monsIndexByMine.ToString(), monsIndexByMonsterList.ToString());
		}
		else
		{
			Singleton<ServerManager>.Instance.Start_Co_API_MINE_SLOT_MON_SETTING_OFF(this.Index.ToString(), monsIndexByMine.ToString(), monster_index.ToString());
		}
		this.SetRevenueGold();
		this.UpdateRemainTIme();
		Singleton<DummyServerDataForDebug>.Instance.SaveUpdateMine();
	}

	/// <summary>
	/// Recomputes revenue and grade without touching the countdown; REMAIN_TIME_CONVERT picks up a
	/// new grade on the next SetRemainTime.
	/// </summary>
	public void RefreshMineState()
	{
		this.SetRevenueGold();
		this.UpdateRemainTIme();
	}

	/// <summary>
	/// Advances the countdown by time, which defaults to -1; a mine with all slots empty does not
	/// count down. When the converted value reaches 0 or less, REVENUE_GOLD is paid, the menu gold
	/// display is refreshed and a new 26-long cycle starts. For example, with grade 6, base 26
	/// gives 20; after 20 calls base is 6 and converted is 0, so gold is paid.
	/// </summary>
	public void SetRemainTime(int time = -1)
	{
		if (this.MonsterIndex[0] == -1 && this.MonsterIndex[1] == -1 && this.MonsterIndex[2] == -1)
		{
			return;
		}
		this.REMAIN_TIME_BASE += time;
		this.REMAIN_TIME_CONVERT = this.REMAIN_TIME_BASE - this.REMAIN_TIME_GRADE;
		if (this.REMAIN_TIME_CONVERT <= 0)
		{
			StatesResources.IncomeGold(this.REVENUE_GOLD);
			Manager_Menu.Instance.UpdateGold();
			this.REMAIN_TIME_BASE = 26;
			this.REMAIN_TIME_CONVERT = this.REMAIN_TIME_BASE - this.REMAIN_TIME_GRADE;
			this.START_TIME = DateTime.Now;
			Singleton<DummyServerDataForDebug>.Instance.SaveMineTime();
		}
		this.STR_REMAIN_TIME_CONVERT = (this.REMAIN_TIME_CONVERT / 60).ToString("D2") + ":" + (this.REMAIN_TIME_CONVERT % 60).ToString("D2");
		this.REMAIN_TIME_SUM = 26 - this.REMAIN_TIME_GRADE;
	}

	/// <summary>
	/// Per-monster gold from Formula.GetMineGold is raised by a percent bonus, then multiplied by
	/// the number of occupied slots. The relic-plus-skill part of the bonus is capped at 2500
	/// percent; the monster mine bonus is not capped. For example, base 1000 with monster 10, relic
	/// 20 and skill 30 gives 1000 + 600 = 1600, and two occupied slots give 3200.
	/// </summary>
	public void SetRevenueGold()
	{
		int monsterCount = 0;
		if (this.MonsterIndex[0] != -1)
		{
			monsterCount++;
		}
		if (this.MonsterIndex[1] != -1)
		{
			monsterCount++;
		}
		if (this.MonsterIndex[2] != -1)
		{
			monsterCount++;
		}
		ulong revenueGold = Formula.GetMineGold(this.CURRENT_GOLD_LV, this.CURRENT_SOUL_LV);
		if (Relic.GET_GOLD_PLAYER + Skill.GET_GOLD_PLAYER < 2500)
		{
			// The ulong cast drops the fractional part of the bonus.
			revenueGold += (ulong)((float)revenueGold * ((Monster.GET_GOLD_MINE_PLAYER + Relic.GET_GOLD_PLAYER + Skill.GET_GOLD_PLAYER) / 100f));
		}
		else
		{
			revenueGold += (ulong)((float)revenueGold * ((Monster.GET_GOLD_MINE_PLAYER + 2500f) / 100f));
		}
		this.REVENUE_GOLD = (ulong)monsterCount * revenueGold;
	}

	/// <summary>
	/// Sums the grades of the occupied slots and turns the sum into the cycle shortening. Each
	/// non-empty index must resolve in MONSTER_LIST.
	/// </summary>
	private void UpdateRemainTIme()
	{
		int gradeSum = 0;
		for (int i = 0; i < this.MonsterIndex.Length; i++)
		{
			if (this.MonsterIndex[i] != -1)
			{
				gradeSum += StatesCurrent.MONSTER_LIST[StatesCurrent.GetMonsterListIndex(this.MonsterIndex[i])].GetMonsterGrade();
			}
		}
		this.REMAIN_TIME_GRADE = Formula.GetMineCoolTime(gradeSum);
	}

	private void UpdateCurrentStat()
	{
		this.SetRevenueGold();
	}

	/// <summary>
	/// Caches exact prices for +1, +10, +100 and +1000 from the current level, then finds the
	/// largest affordable batch greedily. It takes 1000-level steps while they fit, then 100, 10
	/// and 1, adding each step's price while the running total stays within StatesResources.GOLD.
	/// For example, from level 5 with gold covering exactly up to level 42: three 10-steps reach
	/// 35, seven 1-steps reach 42, so MAX_LV is 37. If nothing is affordable, MAX_LV ends at 0.
	/// </summary>
	private void UpdateGoldLevelState()
	{
		bool canLevelUp = true;
		ulong step = 0UL;
		ulong level = (ulong)this.CURRENT_GOLD_LV;
		ulong cost = 0UL;
		this.StrLevelUp.LEVEL_UP_GOLD_COST_1 = Formula.GetNeedGoldForMineGoalLv(level, level + 1UL);
		this.StrLevelUp.LEVEL_UP_GOLD_COST_10 = Formula.GetNeedGoldForMineGoalLv(level, level + 10UL);
		this.StrLevelUp.LEVEL_UP_GOLD_COST_100 = Formula.GetNeedGoldForMineGoalLv(level, level + 100UL);
		this.StrLevelUp.LEVEL_UP_GOLD_COST_1000 = Formula.GetNeedGoldForMineGoalLv(level, level + 1000UL);
		this.StrLevelUp.LEVEL_UP_GOLD_COST_MAX = 0UL;
		this.StrLevelUp.LEVEL_UP_GOLD_MAX_LV = -1;
		ulong levelUpCount = 0UL;
		for (int i = 0; i < 4; i++)
		{
			if (i == 0)
			{
				step = 1000UL;
			}
			else if (i == 1)
			{
				step = 100UL;
			}
			else if (i == 2)
			{
				step = 10UL;
			}
			else if (i == 3)
			{
				step = 1UL;
			}
			canLevelUp = true;
			while (canLevelUp)
			{
				cost = Formula.GetNeedGoldForMineGoalLv(level, level + step);
				// The level test uses >=, so this search never reaches 10000; the highest level
				// reachable this way is 9999.
				if (this.StrLevelUp.LEVEL_UP_GOLD_COST_MAX + cost > (ulong)StatesResources.GOLD || level + step >= 10000UL)
				{
					canLevelUp = false;
					break;
				}
				level += step;
				this.StrLevelUp.LEVEL_UP_GOLD_COST_MAX += cost;
				levelUpCount += step;
			}
		}
		this.StrLevelUp.LEVEL_UP_GOLD_MAX_LV = (int)levelUpCount;
		this.StrLevelUp.NEED_UPDATE_GOLD_STATE = false;
	}

	/// <summary>
	/// Mirror of UpdateGoldLevelState, using soul prices and StatesResources.SOUL.
	/// </summary>
	private void UpdateSoulLevelState()
	{
		bool canLevelUp = true;
		ulong step = 0UL;
		ulong level = (ulong)this.CURRENT_SOUL_LV;
		ulong cost = 0UL;
		this.StrLevelUp.LEVEL_UP_SOUL_COST_1 = Formula.GetNeedSoulForMineGoalLv(level, level + 1UL);
		this.StrLevelUp.LEVEL_UP_SOUL_COST_10 = Formula.GetNeedSoulForMineGoalLv(level, level + 10UL);
		this.StrLevelUp.LEVEL_UP_SOUL_COST_100 = Formula.GetNeedSoulForMineGoalLv(level, level + 100UL);
		this.StrLevelUp.LEVEL_UP_SOUL_COST_1000 = Formula.GetNeedSoulForMineGoalLv(level, level + 1000UL);
		this.StrLevelUp.LEVEL_UP_SOUL_COST_MAX = 0UL;
		this.StrLevelUp.LEVEL_UP_SOUL_MAX_LV = -1;
		ulong levelUpCount = 0UL;
		for (int i = 0; i < 4; i++)
		{
			if (i == 0)
			{
				step = 1000UL;
			}
			else if (i == 1)
			{
				step = 100UL;
			}
			else if (i == 2)
			{
				step = 10UL;
			}
			else if (i == 3)
			{
				step = 1UL;
			}
			canLevelUp = true;
			while (canLevelUp)
			{
				cost = Formula.GetNeedSoulForMineGoalLv(level, level + step);
				if (this.StrLevelUp.LEVEL_UP_SOUL_COST_MAX + cost > (ulong)StatesResources.SOUL || level + step >= 10000UL)
				{
					canLevelUp = false;
					break;
				}
				level += step;
				this.StrLevelUp.LEVEL_UP_SOUL_COST_MAX += cost;
				levelUpCount += step;
			}
		}
		this.StrLevelUp.LEVEL_UP_SOUL_MAX_LV = (int)levelUpCount;
		this.StrLevelUp.NEED_UPDATE_SOUL_STATE = false;
	}

	/// <summary>
	/// Returns the cached price for a batch size; unsupported sizes give 0.
	/// </summary>
	public ulong GetNeedGoldForGoldLvUp(int lv = 1)
	{
		ulong result = 0UL;
		switch (lv)
		{
		case 1:
			result = this.StrLevelUp.LEVEL_UP_GOLD_COST_1;
			break;
		case 10:
			result = this.StrLevelUp.LEVEL_UP_GOLD_COST_10;
			break;
		case 100:
			result = this.StrLevelUp.LEVEL_UP_GOLD_COST_100;
			break;
		case 1000:
			result = this.StrLevelUp.LEVEL_UP_GOLD_COST_1000;
			break;
		case 99999:
			result = this.StrLevelUp.LEVEL_UP_GOLD_COST_MAX;
			break;
		}
		return result;
	}

	public ulong GetNeedSoulForSoulLvUp(int lv = 1)
	{
		ulong result = 0UL;
		switch (lv)
		{
		case 1:
			result = this.StrLevelUp.LEVEL_UP_SOUL_COST_1;
			break;
		case 10:
			result = this.StrLevelUp.LEVEL_UP_SOUL_COST_10;
			break;
		case 100:
			result = this.StrLevelUp.LEVEL_UP_SOUL_COST_100;
			break;
		case 1000:
			result = this.StrLevelUp.LEVEL_UP_SOUL_COST_1000;
			break;
		case 99999:
			result = this.StrLevelUp.LEVEL_UP_SOUL_COST_MAX;
			break;
		}
		return result;
	}

	/// <summary>
	/// The level cap is exclusive: at level 9995, +10 reaches 10005 and fails, while +1 passes if
	/// gold suffices. For 99999 the cached batch must hold at least one level.
	/// </summary>
	public bool EnableGoldLvUp(int lv = 1)
	{
		bool result = false;
		switch (lv)
		{
		case 1:
			if (10000 > this.CURRENT_GOLD_LV + lv)
			{
				result = StatesResources.EnoughGold(this.StrLevelUp.LEVEL_UP_GOLD_COST_1);
			}
			break;
		case 10:
			if (10000 > this.CURRENT_GOLD_LV + lv)
			{
				result = StatesResources.EnoughGold(this.StrLevelUp.LEVEL_UP_GOLD_COST_10);
			}
			break;
		case 100:
			if (10000 > this.CURRENT_GOLD_LV + lv)
			{
				result = StatesResources.EnoughGold(this.StrLevelUp.LEVEL_UP_GOLD_COST_100);
			}
			break;
		case 1000:
			if (10000 > this.CURRENT_GOLD_LV + lv)
			{
				result = StatesResources.EnoughGold(this.StrLevelUp.LEVEL_UP_GOLD_COST_1000);
			}
			break;
		case 99999:
			if (this.StrLevelUp.LEVEL_UP_GOLD_MAX_LV > 0 && 10000 > this.CURRENT_GOLD_LV + this.StrLevelUp.LEVEL_UP_GOLD_MAX_LV)
			{
				result = StatesResources.EnoughGold(this.StrLevelUp.LEVEL_UP_GOLD_COST_MAX);
			}
			break;
		}
		return result;
	}

	/// <summary>
	/// Same checks as EnableGoldLvUp, applied to the soul level and soul.
	/// </summary>
	public bool EnableSoulLvUp(int lv = 1)
	{
		bool result = false;
		switch (lv)
		{
		case 1:
			if (10000 > this.CURRENT_SOUL_LV + lv)
			{
				result = StatesResources.EnoughSoul(this.StrLevelUp.LEVEL_UP_SOUL_COST_1);
			}
			break;
		case 10:
			if (10000 > this.CURRENT_SOUL_LV + lv)
			{
				result = StatesResources.EnoughSoul(this.StrLevelUp.LEVEL_UP_SOUL_COST_10);
			}
			break;
		case 100:
			if (10000 > this.CURRENT_SOUL_LV + lv)
			{
				result = StatesResources.EnoughSoul(this.StrLevelUp.LEVEL_UP_SOUL_COST_100);
			}
			break;
		case 1000:
			if (10000 > this.CURRENT_SOUL_LV + lv)
			{
				result = StatesResources.EnoughSoul(this.StrLevelUp.LEVEL_UP_SOUL_COST_1000);
			}
			break;
		case 99999:
			if (this.StrLevelUp.LEVEL_UP_SOUL_MAX_LV > 0 && 10000 > this.CURRENT_SOUL_LV + this.StrLevelUp.LEVEL_UP_SOUL_MAX_LV)
			{
				result = StatesResources.EnoughSoul(this.StrLevelUp.LEVEL_UP_SOUL_COST_MAX);
			}
			break;
		}
		return result;
	}

	/// <summary>
	/// COST_n is the price of n levels from the current level; COST_MAX and MAX_LV describe the
	/// largest batch the current balance covers. Each recompute clears the NEED_UPDATE flags.
	/// </summary>
	private struct LevelUp
	{
		public bool NEED_UPDATE_GOLD_STATE;

		public ulong LEVEL_UP_GOLD_COST_1;

		public ulong LEVEL_UP_GOLD_COST_10;

		public ulong LEVEL_UP_GOLD_COST_100;

		public ulong LEVEL_UP_GOLD_COST_1000;

		public ulong LEVEL_UP_GOLD_COST_MAX;

		public int LEVEL_UP_GOLD_MAX_LV;

		public bool NEED_UPDATE_SOUL_STATE;

		public ulong LEVEL_UP_SOUL_COST_1;

		public ulong LEVEL_UP_SOUL_COST_10;

		public ulong LEVEL_UP_SOUL_COST_100;

		public ulong LEVEL_UP_SOUL_COST_1000;

		public ulong LEVEL_UP_SOUL_COST_MAX;

		public int LEVEL_UP_SOUL_MAX_LV;
	}
}
