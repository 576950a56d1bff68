/*
 * Holds one row of stage setup data: boss key, reinforcement and soul levels, enemy counts for
 * four waves, a wave time, seven ratio weights, a reward and a battle point value. Create is the
 * only builder. It copies each argument into the field of the same name, except the ratio weights,
 * which it stores as running totals so that R6 ends up as the sum of all seven weights.
 */
using UnityEngine;

public class DanteInfo
{
    public int SEQ;
    public int STAGE;
    public int ENEMY_BOSSKEY = 0;
    public int REINFORCE_LEVEL = 0;
    public int CATEGORY = 0;
    public int ENEMY_BOSS_SOUL_LV = 0;
    public int ENEMY_NORMAL_SOUL_LV = 0;
    public int ENEMY_COUNT_W1 = 0;
    public int ENEMY_COUNT_W2 = 0;
    public int ENEMY_COUNT_W3 = 0;
    public int ENEMY_COUNT_W4 = 0;
    public int WAVE_TIME = 0;

    // ratio
    public int R0;
    /// <summary>
    /// R0 through R6 are cumulative, not raw weights: each Rn holds r0 + ... + rn, so the values
    /// never decrease unless a weight passed to Create is negative.
    /// </summary>
    public int R1;
    public int R2;
    public int R3;
    public int R4;
    public int R5;
    public int R6;

    // 보상 종류
    public int REWARD_TYPE = 0;
    // 보상 갯수 
    public int REWARD_VALUE = 0;
    // 몬스터 성수
    public int REWARD_MONSTER_STAR = 0;

    // 전투력
    public ulong BATTLE_POINT;

    //인스턴스 생성
    public static DanteInfo Create(int seq, int stage, int enemy_bosskey, int reinforce_level, int category,
        int enemy_boss_soul_Lv, int enemy_normal_soul_Lv, int enemy_count_w1, int enemy_count_w2
        , int enemy_count_w3, int enemy_count_w4, int wave_time, int r0, int r1, int r2, int r3
        , int r4, int r5, int r6, int reward_type, int reward_value, int reward_monster_star, ulong battle_point)
    {
        // Worked example of the ratio accumulation: weights 10, 20, 30, 0, 0, 0, 40 are stored as
        // R0..R6 = 10, 30, 60, 60, 60, 60, 100.
        DanteInfo instance = new DanteInfo(
            )
        {
            SEQ = seq,
            STAGE = stage,
            ENEMY_BOSSKEY = enemy_bosskey,
            REINFORCE_LEVEL = reinforce_level,
            CATEGORY = category,
            ENEMY_BOSS_SOUL_LV = enemy_boss_soul_Lv,
            ENEMY_NORMAL_SOUL_LV = enemy_normal_soul_Lv,
            ENEMY_COUNT_W1 = enemy_count_w1,
            ENEMY_COUNT_W2 = enemy_count_w2,
            ENEMY_COUNT_W3 = enemy_count_w3,
            ENEMY_COUNT_W4 = enemy_count_w4,
            WAVE_TIME = wave_time,
            R0 = r0,
            R1 = r0 + r1,
            R2 = r0 + r1 + r2,
            R3 = r0 + r1 + r2 + r3,
            R4 = r0 + r1 + r2 + r3 + r4,
            R5 = r0 + r1 + r2 + r3 + r4 + r5,
            R6 = r0 + r1 + r2 + r3 + r4 + r5 + r6,
            REWARD_TYPE = reward_type,
            REWARD_VALUE = reward_value,
            REWARD_MONSTER_STAR = reward_monster_star,
            BATTLE_POINT = battle_point,
        };
        return instance;
    }

}
