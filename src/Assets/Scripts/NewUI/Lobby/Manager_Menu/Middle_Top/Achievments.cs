using System;
using System.Collections.Generic;

// 업적: 업적 정보(LocalManager.LoadAchievments), 누적 횟수 CURRENT_COUNT, 받은 단계 CURRENT_STEP (DataManager.LoadAchievments)
// 인덱스: 0 몬스터 1 스테이지 2 유물 3 환생 4 채굴소 5 장비 6 훈련 7 탐험 8~11 종족별 몬스터 12,13 몬스터 골드/영혼 레벨
// 14,15 채굴소 골드/영혼 레벨 16 보스 처치 17~20 종족별 처치 21~23 검/방패/지팡이 24~33 강화 1~10 34~38 훈련 2~6성
// 39 저주받은 광산 도전 40~43 광산 종족별 처치 44,45 PVP 도전/승리 46 스테이지 등반 47~51 속성별 스킬 52,53 몬스터 라운드 도전/승리
public static class Achievments
{
    public enum eAchievments
    {
        BossKill = 1,
        MedalAcquisition_1 = 17,
        MedalAcquisition_2 = 18,
        MedalAcquisition_3 = 19,
        MedalAcquisition_4 = 20,
        PVP_CLEAR_2 = 40,
        PVP_CLEAR_5 = 41,
        PVP_CLEAR_8 = 42,
        PVP_CLEAR_13 = 43,
    }

    const int ACHIEVMENTS_COUNT = 54;

    public static List<AchievmentsInfo> ACHIEVMENTS_INFO = new List<AchievmentsInfo>();
    public static int[] CURRENT_COUNT = new int[ACHIEVMENTS_COUNT];
    public static int[] CURRENT_STEP = new int[ACHIEVMENTS_COUNT];

    // 특수 업적의 목표 구간 {시작 단계, 목표 횟수, 단계당 증가} (PopupQuestAndAchieve 와 같은 표)
    static readonly int[][] TARGET_STAGE = { new[] { 400, 40000, 500 }, new[] { 300, 20000, 200 }, new[] { 200, 10000, 100 } };
    static readonly int[][] TARGET_KILL = { new[] { 350, 174210, 2000 }, new[] { 250, 73210, 1000 }, new[] { 150, 22710, 500 }, new[] { 50, 2510, 200 } };
    static readonly int[][] TARGET_CURSED = { new[] { 650, 688410, 4000 }, new[] { 450, 286410, 2000 }, new[] { 250, 85410, 1000 }, new[] { 50, 5010, 400 } };

    public static void InitMonsterAndMine(int monsterCount, int mineCount)
    {
        Array.Clear(CURRENT_COUNT, 0, CURRENT_COUNT.Length);
        Array.Clear(CURRENT_STEP, 0, CURRENT_STEP.Length);
        CURRENT_COUNT[0] = monsterCount;
        CURRENT_COUNT[4] = mineCount;
        UpdateNewIcon();
    }

    public static void IncreaseAchieveNormal(int index, int count) { Add(index, count); }

    // 최고 도달 값 (레벨 등)
    public static void ArriveAchieveNormal(int index, int value)
    {
        if (index >= 0 && index < ACHIEVMENTS_COUNT && CURRENT_COUNT[index] < value)
        {
            CURRENT_COUNT[index] = value;
            UpdateNewIcon();
        }
    }

    public static void UpdateStage()
    {
        ArriveAchieveNormal(1, StatesCurrent.GetMaxArrivalStage());
        ArriveAchieveNormal(3, StatesCurrent.REBIRTH_COUNT);
    }

    // 속성(스킬 5개씩)별 스킬 레벨 합
    public static void ArriveAchieveSkill()
    {
        int[] levels = new int[5];
        for (int i = 0; i < StatesCurrent.SKILL_LIST.Count; i++)
        {
            int element = StatesCurrent.SKILL_LIST[i].GetDicIndex() / 5;
            if (element >= 0 && element < levels.Length)
            {
                levels[element] += StatesCurrent.SKILL_LIST[i].GetLevel();
            }
        }
        for (int i = 0; i < levels.Length; i++)
        {
            ArriveAchieveNormal(47 + i, levels[i]);
        }
    }

    public static void IncreaseMonster(int kind, int count) { Add(0, count); Add(8 + KindOffset(kind), count); }
    public static void IncreaseRelics(int count) { Add(2, count); }
    public static void IncreaseMine(int count) { Add(4, count); }
    public static void IncreaseEquipment(int type, int count) { Add(5, count); if (type >= 0 && type < 3) Add(21 + type, count); }
    public static void IncreaseTrainning(int count) { Add(6, count); }
    public static void IncreaseAdventure(int count) { Add(7, count); }

    public static void IncreaseAchieveKillNormal(bool isBoss, int kind, int count)
    {
        if (isBoss)
        {
            Add(16, count);
        }
        Add(17 + KindOffset(kind), count);
    }

    public static void IncreaseAchieveKillCursed(int kind, int count) { Add(40 + KindOffset(kind), count); }

    // 강화 성공 후 장비 레벨 1~10
    public static void IncreaseAchieveReinforce(int level, int count) { if (level >= 1 && level <= 10) Add(23 + level, count); }

    // 훈련 목표 등급 2~6성
    public static void IncreaseAchieveTrainning(int grade, int count) { if (grade >= 2 && grade <= 6) Add(32 + grade, count); }

    // 서버 저장 후 호출: 보상 루비 지급, 다음 단계로
    public static void RewardAchievments(int index)
    {
        if (index < 0 || index >= ACHIEVMENTS_COUNT || index >= ACHIEVMENTS_INFO.Count || !IsComplete(index))
        {
            return;
        }
        StatesResources.IncomeRuby((ulong)ACHIEVMENTS_INFO[index].GetRuby());
        CURRENT_STEP[index]++;
        UpdateNewIcon();
    }

    // 서버에 저장할 문자열 (LoadAchievments 형식 "횟수-단계:..."): index 보상을 받은 뒤의 상태 (-1 이면 지금 상태)
    public static string GetCountStringForServer(int index)
    {
        string[] values = new string[ACHIEVMENTS_COUNT];
        for (int i = 0; i < ACHIEVMENTS_COUNT; i++)
        {
            values[i] = CURRENT_COUNT[i] + "-" + (CURRENT_STEP[i] + (i == index ? 1 : 0));
        }
        return string.Join(":", values);
    }

    // 저주받은 광산 결과 뒤 진행 상태 저장 (자원은 그대로 "-1")
    public static void SendStateToServer()
    {
        Singleton<ServerManager>.Instance.Start_Co_API_ITEM_GET_CASE_PROCESS(StatesConst.SERVER_GET_TYPE_1_QUEST_ACHIEVEMENT, "-1", "-1", "-1", "-1", "-1", "-1", "-1", "-1", "-1",
            string.Empty, GetCountStringForServer(-1), "-1", "-1", "-1", (bool ret) => { });
    }

    private static void Add(int index, int count)
    {
        if (index >= 0 && index < ACHIEVMENTS_COUNT && count > 0)
        {
            CURRENT_COUNT[index] += count;
            UpdateNewIcon();
        }
    }

    // 종족(Monster.KIND) → 업적 순서 악마/야수/유령/언데드
    private static int KindOffset(int kind)
    {
        switch ((Monster.KIND)kind)
        {
            case Monster.KIND.BEAST: return 1;
            case Monster.KIND.GHOST: return 2;
            case Monster.KIND.UNDEAD: return 3;
            default: return 0;
        }
    }

    private static int GetTargetCount(int index)
    {
        int step = CURRENT_STEP[index];
        int[][] table = index == 1 ? TARGET_STAGE : (index >= 17 && index <= 20) ? TARGET_KILL : (index >= 40 && index <= 43) ? TARGET_CURSED : null;
        if (table != null)
        {
            for (int i = 0; i < table.Length; i++)
            {
                if (step >= table[i][0])
                {
                    return table[i][1] + (step - table[i][0]) * table[i][2];
                }
            }
        }
        return ACHIEVMENTS_INFO[index].GetCountStart() + step * ACHIEVMENTS_INFO[index].GetCountStep();
    }

    private static bool IsComplete(int index)
    {
        return CURRENT_STEP[index] < ACHIEVMENTS_INFO[index].GetTryMax() && GetTargetCount(index) <= CURRENT_COUNT[index];
    }

    // 받을 수 있는 업적이 있으면 상단 새 알림
    private static void UpdateNewIcon()
    {
        bool isNew = false;
        for (int i = 0; i < ACHIEVMENTS_INFO.Count && i < ACHIEVMENTS_COUNT && !isNew; i++)
        {
            isNew = IsComplete(i);
        }
        StatesCurrent.NEW_ICON_ACHIEVMENTS = isNew;
    }
}
