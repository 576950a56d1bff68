/*
 * Holds one dungeon definition row: boss key, enemy upgrade and level, enemy counts for four
 * waves, a wave time, six ratio weights and a ruby amount for instant clearing. Create copies each
 * argument into its field and turns the ratio weights into running totals.
 */
using UnityEngine;

public class DungeonInfo
{
    public int INDEX;

    // 던전 구조
    public int ENEMY_BOSSKEY = 0;     // 보스번호 0:нет(없음),   1부터: 있음
    public int ENEMY_UPGRADE = 0;    // 업그레이드
    public int ENEMY_LV = 0;    // 레벨

    //  wave
    public int ENEMY_COUNT_W1 = 0;
    public int ENEMY_COUNT_W2 = 0;
    public int ENEMY_COUNT_W3 = 0;
    public int ENEMY_COUNT_W4 = 0;
    public int WAVE_TIME = 0;

    // ratio
    public int R0;
    /// <summary>
    /// R0 through R5 hold cumulative sums, so R5 equals r0 + r1 + r2 + r3 + r4 + r5.
    /// </summary>
    public int R1;
    public int R2;
    public int R3;
    public int R4;
    public int R5;

    // 던전 탐색 즉시완료 
    public int CLEAR_RUBY = 0;

    //인스턴스 생성
    public static DungeonInfo Create(int index, int enemy_bosskey, int enemy_upgrade, int enemy_lv, int enemy_count_w1, int enemy_count_w2, int enemy_count_w3, int enemy_count_w4, int wave_time, int r0, int r1, int r2, int r3, int r4, int r5, int clear_ruby)
    {

        // Worked example of the ratio accumulation: weights 50, 30, 20, 0, 0, 0 are stored as 50,
        // 80, 100, 100, 100, 100.
        DungeonInfo instance = new DungeonInfo(
            )
        {
            INDEX = index,

            // 던전 구조
            ENEMY_BOSSKEY = enemy_bosskey,
            ENEMY_UPGRADE = enemy_upgrade,
            ENEMY_LV = enemy_lv,

            //  wave
            ENEMY_COUNT_W1 = enemy_count_w1,
            ENEMY_COUNT_W2 = enemy_count_w2,
            ENEMY_COUNT_W3 = enemy_count_w3,
            ENEMY_COUNT_W4 = enemy_count_w4,
            WAVE_TIME = wave_time,

            // ratio
            R0 = r0,
            R1 = r0 + r1,
            R2 = r0 + r1 + r2,
            R3 = r0 + r1 + r2 + r3,
            R4 = r0 + r1 + r2 + r3 + r4,
            R5 = r0 + r1 + r2 + r3 + r4 + r5,

            // 던전 탐색 즉시완료 
            CLEAR_RUBY = clear_ruby,
        };
        return instance;
    }
}
