public static class AchievemnetData
{
    // 마을 시설 해금에 필요한 환생 횟수 (팝업 209 : 환생 2회, 212 : 환생 4회)
    public enum ACHIEVEMENT_BARRIER
    {
        REBIRTH_COUNT_2 = 2,
        REBIRTH_COUNT_4 = 4,
    }
}
