/*
 * Holds one stage range's balance data: stage bounds, reborn and enemy upgrade values with their
 * per-step increments, enemy counts for three waves, a wave time and several balance rates, all
 * set once by Create.
 */
using UnityEngine;

public class StageInfo {

	public int INDEX;
	public int STAGE_MIN;
	public int STAGE_MAX;
	public float REBORN_BONUS;
	public float REBORN_BONUS_STEP;
	public int ENEMY_UPGRADE;
	public int ENEMY_UPGRADE_STEP;

	public int ENEMY_COUNT_WAVE1;
	public int ENEMY_COUNT_WAVE2;
	public int ENEMY_COUNT_WAVE3;
	public int WAVE_TIME;

	public int R0 = 0;
	public int R1 = 0;
	public int R2 = 0;
	public int R3 = 0;
	public int R4 = 0;
	public int R5 = 0;

	public float BALANCE_BASE_RATE;
	public float BALANCE_ATK_RATE;
	public float BALANCE_HP_RATE;
	public float BALANCE_MAGIC_RATE;
	public float BALANCE_BOSS_RATE;

	/// <summary>
	/// Copies every argument into a new instance; only the R fields are transformed on the way.
	/// </summary>
	public static StageInfo Create(int index, int stage_min, int stage_max, float reborn_bonus, float reborn_bonus_step, int enemy_upgrade, int enemy_upgrade_step, int enemy_count_wave1, int enemy_count_wave2, int enemy_count_wave3, int wave_time, int r0, int r1, int r2, int r3, int r4, int r5,
	                               float balance_base_rate, float balance_atk_rate, float balance_hp_rate, float balance_magic_rate, float balance_boss_rate)	                   
	{
		StageInfo stageInfo = new StageInfo ();

		stageInfo.INDEX = index;
		stageInfo.STAGE_MIN = stage_min;
		stageInfo.STAGE_MAX = stage_max;
		stageInfo.REBORN_BONUS = reborn_bonus;
		stageInfo.REBORN_BONUS_STEP = reborn_bonus_step;
		stageInfo.ENEMY_UPGRADE = enemy_upgrade;
		stageInfo.ENEMY_UPGRADE_STEP = enemy_upgrade_step;

		stageInfo.ENEMY_COUNT_WAVE1 = enemy_count_wave1;
		stageInfo.ENEMY_COUNT_WAVE2 = enemy_count_wave2;
		stageInfo.ENEMY_COUNT_WAVE3 = enemy_count_wave3;
		stageInfo.WAVE_TIME = wave_time;

		// R0 to R5 are stored as running totals, not the raw values: with r0=50, r1=30, r2=20 and
		// the rest 0, R0=50, R1=80 and R2 through R5 all equal 100. R5 is therefore the sum of all
		// six inputs, and with non-negative inputs each field is at least the one before it.
		stageInfo.R0 = r0;
		stageInfo.R1 = r0 + r1;
		stageInfo.R2 = r0 + r1 + r2;
		stageInfo.R3 = r0 + r1 + r2 + r3;
		stageInfo.R4 = r0 + r1 + r2 + r3 + r4;
		stageInfo.R5 = r0 + r1 + r2 + r3 + r4 + r5;

		stageInfo.BALANCE_BASE_RATE = balance_base_rate;
		stageInfo.BALANCE_ATK_RATE = balance_atk_rate;
		stageInfo.BALANCE_HP_RATE = balance_hp_rate;
		stageInfo.BALANCE_MAGIC_RATE = balance_magic_rate;
		stageInfo.BALANCE_BOSS_RATE = balance_boss_rate;

		return stageInfo;
	}
}
