public static class StatesMonster
{
    // 이 성급을 넘으면 강화(up) 초상화를 쓴다 (5성부터 up 스킨)
    public const int LIMIT_TIER_03 = 4;
}
