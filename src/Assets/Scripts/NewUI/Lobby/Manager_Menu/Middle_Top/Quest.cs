using System;
using System.Collections.Generic;

// 일일 퀘스트: 퀘스트 정보(LocalManager.LoadQuest), 진행 횟수, 보상 수령 여부(DataManager.LoadDailyQuest)
public static class Quest
{
    const int QUEST_COUNT = 9;  // eQUEST 의 일일 퀘스트 수

    public static List<QuestInfo> QUEST_INFO = new List<QuestInfo>();
    public static int[] CURRENT_COUNT = new int[QUEST_COUNT];
    public static bool[] COMPLETE_STATE = new bool[QUEST_COUNT];     // 보상을 받았으면 true

    public static void IncreaseLevelUp(int count) { Increase(eQUEST.LEVEL, count); }
    public static void IncreaseStage(int count) { Increase(eQUEST.STAGE, count); }
    public static void IncreaseEquipment(int count) { Increase(eQUEST.EQUIPMENT, count); }
    public static void IncreaseTrainning(int count) { Increase(eQUEST.TRAINNING, count); }
    public static void IncreaseAdventure(int count) { Increase(eQUEST.ADVENTURE, count); }
    public static void IncreasePVP(int count) { Increase(eQUEST.PVP, count); }
    public static void IncreaseCursed(int count) { Increase(eQUEST.CURSE, count); }
    public static void IncreaseEquipmentReinforce(int count) { Increase(eQUEST.REINFORCE, count); }
    public static void IncreaseRound(int count) { Increase(eQUEST.MONSTERSROUND, count); }

    // 서버 저장 후 호출: 보상 루비 지급, 수령 표시
    public static void RewardQuest(int index)
    {
        if (index < 0 || index >= QUEST_COUNT || COMPLETE_STATE[index])
        {
            return;
        }
        COMPLETE_STATE[index] = true;
        if (index < QUEST_INFO.Count)
        {
            CURRENT_COUNT[index] = QUEST_INFO[index].GetCount();
            StatesResources.IncomeRuby((ulong)QUEST_INFO[index].GetRuby());
        }
        UpdateNewIcon();
    }

    // 서버에 저장할 진행 문자열 (LoadDailyQuest 형식 "n:n:..."; 받은 퀘스트는 -1): index 를 받은 뒤의 상태
    public static string GetCountStringForServer(int index)
    {
        string[] values = new string[QUEST_COUNT];
        for (int i = 0; i < QUEST_COUNT; i++)
        {
            values[i] = (COMPLETE_STATE[i] || i == index) ? "-1" : CURRENT_COUNT[i].ToString();
        }
        return string.Join(":", values);
    }

    private static void Increase(eQUEST kind, int count)
    {
        int index = GetIndex(kind);
        if (index < 0 || count <= 0 || COMPLETE_STATE[index])
        {
            return;
        }
        int goal = index < QUEST_INFO.Count ? QUEST_INFO[index].GetCount() : int.MaxValue;
        CURRENT_COUNT[index] = (int)Math.Min((long)goal, (long)CURRENT_COUNT[index] + count);
        UpdateNewIcon();
    }

    private static int GetIndex(eQUEST kind)
    {
        for (int i = 0; i < QUEST_INFO.Count && i < QUEST_COUNT; i++)
        {
            if (QUEST_INFO[i].GetSeq() == (int)kind)
            {
                return i;
            }
        }
        return ((int)kind >= 0 && (int)kind < QUEST_COUNT) ? (int)kind : -1;
    }

    // 받을 수 있는 퀘스트가 있으면 상단 새 알림
    private static void UpdateNewIcon()
    {
        bool isNew = false;
        for (int i = 0; i < QUEST_INFO.Count && i < QUEST_COUNT; i++)
        {
            if (!COMPLETE_STATE[i] && QUEST_INFO[i].GetCount() <= CURRENT_COUNT[i])
            {
                isNew = true;
            }
        }
        StatesCurrent.NEW_ICON_QUEST = isNew;
    }
}
