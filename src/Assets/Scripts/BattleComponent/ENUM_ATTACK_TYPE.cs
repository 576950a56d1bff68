// 공격 타입 : Attack.SimpleAttackType / Attack.AttackedMoveType
public static class ENUM_ATTACK_TYPE
{
    public const int NORMAL = 0;        // 피격시 살짝 밀림
    public const int KNOCKBACK = 1;     // 넉백 스킬 (밀림 없음)
    public const int BOSS = 2;          // 보스 공격 (밀림 없음)
    public const int TENGU_BACK = 3;    // 피격시 위로 띄움
}
