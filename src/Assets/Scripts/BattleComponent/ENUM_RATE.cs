// 일반 공격 명중률 (Attack.Accuracy)
public static class ENUM_RATE
{
    public const int BASE_RATE = 100;
    public const int PASSIVE_2_RATE = 50;       // 실명 상태
}
