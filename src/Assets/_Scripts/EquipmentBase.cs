/*
 * Holds one upgrade table row: level, percent, ruby cost, base success rate, a bonus added per
 * failed try, and a cap on how many tries count. EquipmentUser reads rows with these field names
 * from Equipment.DIC_EQUIPMENT, keyed by its current level.
 */
using UnityEngine;

public class EquipmentBase
{
    public int SEQ;

    // 강화정보
    public int UPGRADE;
    public int PERCENT;
    public int RUBY;
    public float RATE;
    public float BONUSSTACK;
    public int STACK_MAX_TRY;
    public float STACK_MAX_RATE;

    //인스턴스 생성
    public static EquipmentBase Create(int seq, int upgrade, int percent, int ruby, float rate, float bonusstack, int stack_max_try, float stack_max_rate)
    {
        EquipmentBase instance = new EquipmentBase(
            )
        {
            SEQ = seq,
            UPGRADE = upgrade,
            PERCENT = percent,
            RUBY = ruby,
            RATE = rate,
            BONUSSTACK = bonusstack,
            STACK_MAX_TRY = stack_max_try,
            STACK_MAX_RATE = stack_max_rate,
        };
        return instance;
    }

    /// <summary>
    /// Copies every field; since all of them are value types, the copy shares no data with the
    /// original.
    /// </summary>
    public EquipmentBase Clone()
    {
        return new EquipmentBase()
        {
            SEQ = this.SEQ,
            UPGRADE = this.UPGRADE,
            PERCENT = this.PERCENT,
            RUBY = this.RUBY,
            RATE = this.RATE,
            BONUSSTACK = this.BONUSSTACK,
            STACK_MAX_TRY = this.STACK_MAX_TRY,
            STACK_MAX_RATE = this.STACK_MAX_RATE
        };

    }
}
