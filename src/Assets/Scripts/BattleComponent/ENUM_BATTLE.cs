public static class ENUM_BATTLE
{
    public const int BASE_ATTACK_TYPE_STRAIGHT = (int)Monster.BULLET_TYPE.STRAIGHT;
    public const int EFFECT_INDEX_PLUS = 100;           // 이펙트 전용 발사체 풀 인덱스 = 몬스터 인덱스 + 100
    public const int DIC_INDEX_INIT = Monster.INDEX_UNKNOWN;
}
