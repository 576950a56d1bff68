// 이펙트 전용 발사체를 쓰는 몬스터 인덱스
public static class ENUM_EFFECT
{
    public const int KAPA_PASSIVE_2 = 51;
}
