// Attack.AttackType : 단일 공격 / 관통 공격
public static class ATTACK_TYPE
{
    public const int NORMAL_INDEX = Monster.ATTACK_PENETRATION_TYPE_SINGLE;
    public const int PENETRATING_INDEX = Monster.ATTACK_PENETRATION_TYPE_COUNT;
}
