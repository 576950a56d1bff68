public static class Constant
{
    // 골드 획득 보너스 최대치 (%)
    public const int MAX_GOLD = 2500;
}
