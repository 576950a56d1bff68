// 상태 이상 인덱스 : CharacterBase.ConditionList[14] (Monster.CONDITION 과 같은 번호)
public static class ENUM_CONDITION
{
    public const int NONE = (int)Monster.CONDITION.NONE;
    public const int STUN = (int)Monster.CONDITION.STUN;
    public const int SLOW = (int)Monster.CONDITION.SLOW;
    public const int BLEED = (int)Monster.CONDITION.TICK_1;
    public const int CONFUSION = (int)Monster.CONDITION.CONFUSION;
    public const int KNOCKBACK = (int)Monster.CONDITION.KNOCKBACK;
    public const int TAUNT = (int)Monster.CONDITION.TAUNT;
    public const int TICK = (int)Monster.CONDITION.TICK_2;
    public const int TICK_2 = (int)Monster.CONDITION.TICK_3;
    public const int TICK_3 = (int)Monster.CONDITION.TICK_4;
    public const int TICK_4 = (int)Monster.CONDITION.TICK_5;

    // 혼란 계열 : 아군을 공격, 스킬 사용 불가 (CONDITION_INDEX.SLEEP_INDEX 와 같은 칸)
    public const int LOCKON = CONFUSION;
    public const int SLEEP = CONFUSION;
    public const int HOLD = STUN;
    public const int FEAR = (int)Monster.CONDITION.SILENCE;
    public const int CURRUPT_SOUL = (int)Monster.CONDITION.HEAL;
}
