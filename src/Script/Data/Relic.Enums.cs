public static partial class Relic
{
    // RelicBase.RELICS_STAT_UP_1/2 (0 은 없음) : LanguageData.RelicInfo_Replaced_String
    public enum RELICS_STAT_UP
    {
        ATK = 1,
        HP = 2,
        MAGIC = 3,
        GOLD = 4,
        SOUL = 5,
        CRITICAL_RATE = 6,
        CRITICAL_DAMAGE = 7,
        REDUCE_DAMAGE = 8,
        MANACHARGE = 9,
    }

    public enum RELIC_TIER
    {
        TIER_6 = 6,
        TIER_7 = 7,
    }
}
