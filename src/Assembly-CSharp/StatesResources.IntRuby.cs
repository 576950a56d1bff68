public static partial class StatesResources
{
    // 비용 테이블 값(int)으로 부르는 호출
    public static bool EnoughRuby(int spentRuby)
    {
        return EnoughRuby((ulong)spentRuby);
    }

    public static bool SpentRuby(int spentRuby)
    {
        return SpentRuby((ulong)spentRuby);
    }
}
