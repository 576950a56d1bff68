// 업적 정보 : 목표 = COUNT_START + 단계 * COUNT_STEP, 최대 TRY_MAX 단계
public class AchievmentsInfo
{
    private int COUNT_START;
    private int COUNT_STEP;
    private int TRY_MAX;
    private int RUBY;

    // ################################################################################################
    // 인포 생성 함수.
    public static AchievmentsInfo Create(int seq, string key, int countStart, int countStep, int tryMax, int ruby)
    {
        AchievmentsInfo info = new AchievmentsInfo();

        info.COUNT_START = countStart;
        info.COUNT_STEP = countStep;
        info.TRY_MAX = tryMax;
        info.RUBY = ruby;

        return info;
    }

    public int GetCountStart() { return COUNT_START; }
    public int GetCountStep() { return COUNT_STEP; }
    public int GetTryMax() { return TRY_MAX; }
    public int GetRuby() { return RUBY; }
}
