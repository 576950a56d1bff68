/*
 * Holds the player's session state as static fields: login identity, tutorial progress, owned
 * monster, garage, relic, mine, training and equipment lists, ranks and options. Setters assign a
 * field and, when asked to save, start the matching ServerManager request. Add and remove
 * operations also recompute the values that depend on the lists: passives, idle speed, mine gold,
 * relic stats and the round team. New server indices are chosen by finding the lowest gap in the
 * sorted existing indices. A monster whose server index is above Monster.GARAGE_OFFSET lives in
 * GARAGE_LIST, any other in MONSTER_LIST, and the lookup helpers choose the list by this rule.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GPresto.Protector.Variables;
using UnityEngine.UI;

public static partial class StatesCurrent
{
    public static DateTime SERVER_START_TIME;
    public static DateTime SERVER_END_TIME;
    //서버 설정된 일일 리부스
    public static DateTime LAST_REBIRTH_TIME;
    
    public static DateTime USER_CREATE_TIME_LOCAL;
    
    public static DateTime DAILY_REBIRTH_TIME_LOCAL;
    public static DateTime DAILY_INDUCE_LOGIN_TIME_LOCAL;

    public static DateTime RELIC_REFRESH_START_TIME;
    public static DateTime MONSTER_REFRESH_START_TIME;
    public static DateTime PVP_REFRESH_START_TIME;

    //ONLY ASIA SERVER TEXT EVENT VARIABLE
    public static Dictionary<int, int> MONSTER_INDEX;

    public static GPULong OBTAINABLE_SOUL;
    
    public static int IDEL_GOLD;

    //CURSED FONT
    public static Font CURRENT_FONT;


    /// <summary>
    /// These private fields are read only through getters; the setters for the server index,
    /// nickname and leader can also send the new value to the server.
    /// </summary>
    private static string NICK_NAME = "unknown";
    private static int SERVER_INDEX = 1;
    private static int LEADER_MONSTER_INDEX = 0;

    private static int TUTORIAL_STEP_NORMAL = 3;
    private static int TUTORIAL_STEP_SPECIAL = 0;
    private static int TUTORIAL_STEP_LOADED = 3;
    /// <summary>
    /// Completion flag for each tutorial step, read and written by step number; the first three
    /// entries start as true.
    /// </summary>
    private static bool[] TUTORIAL_COMPLETE = { true, true, true, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false };
    private static bool TUTORIAL_ENABLE = false;
    private static bool GAME_STOP = false;

    public static bool GetGameStopState()
    {
        return GAME_STOP;
    }
    public static void SetGameStopState(bool isStop)
    {
        GAME_STOP = isStop;
    }

    /// <summary>
    /// Both counters must reach their thresholds. For example, normal 38 with special 1 still
    /// returns false, while normal 38 with special 2 returns true.
    /// </summary>
    public static bool IsTutorialAllComplete()
    {
        if(TUTORIAL_STEP_NORMAL < 38 || TUTORIAL_STEP_SPECIAL < 2)
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// Changes no field here; completion is handled by asking the menu manager to send its tutorial
    /// message.
    /// </summary>
    public static void SetTutorialAllComplete()
    {
        Manager_Menu.Instance.SendMassageTutorial();
    }

    public static int GetTutorialStepSpecial()
    {
        return TUTORIAL_STEP_SPECIAL;
    }
    /// <summary>
    /// Setting the current value again returns early, so no request is sent. Otherwise both
    /// counters go to the server joined by a dash, e.g. normal 12 and special 1 as "12-1".
    /// </summary>
    public static void SetTutorialStepSpecial(int step)
    {
        if(TUTORIAL_STEP_SPECIAL == step)
        {
            return;
        }
        TUTORIAL_STEP_SPECIAL = step;
        Singleton<ServerManager>.Instance.Start_Co_API_TUTORIAL_STEP_INFO_PROCESS(TUTORIAL_STEP_NORMAL + "-" + TUTORIAL_STEP_SPECIAL);
    }

    public static int GetTutorialStep()
    {
        return TUTORIAL_STEP_NORMAL;
    }
    /// <summary>
    /// Uses the same request format as SetTutorialStepSpecial, so the server always receives both
    /// counters together.
    /// </summary>
    public static void SetTutorialStep(int step)
    {
        if(TUTORIAL_STEP_NORMAL == step)
        {
            return;
        }
        TUTORIAL_STEP_NORMAL = step;
        Singleton<ServerManager>.Instance.Start_Co_API_TUTORIAL_STEP_INFO_PROCESS(TUTORIAL_STEP_NORMAL + "-" + TUTORIAL_STEP_SPECIAL);
    }

    public static int GetTutorialStepLoaded()
    {
        return TUTORIAL_STEP_LOADED;
    }
    /// <summary>
    /// Updates only the local field and sends nothing, unlike the two step setters above.
    /// </summary>
    public static void SetTutorialStepLoaded(int step)
    {
        TUTORIAL_STEP_LOADED = step;
    }

    /// <summary>
    /// A step at or past the array's end is ignored rather than growing the array.
    /// </summary>
    public static void SetTutorialComplete(int step)
    {
        if(TUTORIAL_COMPLETE.Length > step)
        {
            TUTORIAL_COMPLETE[step] = true;
        }
    }
    /// <summary>
    /// There is no length check here, so a step outside the array throws IndexOutOfRangeException.
    /// </summary>
    public static bool GetTutorialComplete(int step)
    {
        return TUTORIAL_COMPLETE[step];
    }

    /// <summary>
    /// Returns true while any listed popup is active in the hierarchy, or while terms are needed
    /// locally and the server has not confirmed them. Only when neither holds does the stored flag
    /// decide.
    /// </summary>
    public static bool GetTutorialEnable()
    {
        if (Singleton<Manager_Popup>.Instance.PopMailbox.activeInHierarchy
            || Singleton<Manager_Popup>.Instance.PopNoticeNote.activeInHierarchy
            || Singleton<Manager_Popup>.Instance.PopUpdateNote.activeInHierarchy
            || Singleton<Manager_Popup>.Instance.PopTerm.activeInHierarchy
            || Singleton<Manager_Popup>.Instance.PopReview.activeInHierarchy
            || Singleton<Manager_Popup>.Instance.PopCreateNick.activeInHierarchy
            || Singleton<Manager_Popup>.Instance.PopInduceLogIn.activeInHierarchy)
        {
            return true;
        }
        if (!TERM_SERVER_OK && NEED_TERM_LOCAL)
        {
            return true;
        }

        return TUTORIAL_ENABLE;
    }
    public static void SetTutorialEnable(bool enable)
    {
        TUTORIAL_ENABLE = enable;
    }

    public static bool IS_PROCESS_PAUSE_SERVER = false;

    /// <summary>
    /// These identity strings hold "UNDEFINE" until login fills them.
    /// </summary>
    public static string LOGIN_TYPE = "UNDEFINE";
    public static string OS_KIND = "UNDEFINE";
    public static string PLAYER_ID = "UNDEFINE";

    public static string OS_KIND_CHANGED = "UNDEFINE";
    public static string PLAYER_ID_CHANGED = "UNDEFINE";

    public static string COUNTRY = "UNDEFINE";
    public static int COUNTRY_INDEX = 0;

    public static string PUSH_KEY = "UNDEFINE";

    public static string PLAYER_GAMECODE = "UNDEFINE";
    public static string PLAYER_SESSION_KEY = "UNDEFINE";

    public static string DEBUG_FOR_SERVER_CHECK = "N";

    public static bool IS_GAME_START_AND_LOGIN = false;

    public static string SERVER_RESULT = "none";
    public static bool SERVER_PROCESS = false;

    public static bool IS_NEW_USER = false;
    public static bool IS_LOG_OUT_USER = false;

    public static bool IS_LOAD_TITLE_DEBUG = false;

    #region LIST

    // 몬스터 인덱스는 신규몬스터의 경우 서버에 저장된 값과 동일하니 기존 몬스터의 경우는 기존순서(버전 0.77 이전)로
    // 몬스터의 경우 10명 이상 보유할 수 있으니 정렬하여 저장해야함 (예전에 MapEditor 흉내낼때 cSaveMng 은 그 순서대로 배열에 저장하는 방식이라 매니져의 인덱스가 몬스터 고유값임)
    public static List<MonsterUser> MONSTER_LIST = new List<MonsterUser>();
    public static List<MonsterUser> SUMMON_MONSTER_LIST = new List<MonsterUser>();
    /// <summary>
    /// Team capacity starts at 6. AddSlotMonster raises it by one, and GetMaxGarageList derives the
    /// garage capacity from it.
    /// </summary>
    private static int MAX_MONSTER_LIST_COUNT = 6;
    //위에 Getter 따로 없이 GetGarageList() 로 대체하는 이유는 저장할 방법이 현재 없음, 나중에 MONSTER_SLOT+5 형태로 하면 되는데 당장 그럴순 없어서
    public static List<MonsterUser> GARAGE_LIST = new List<MonsterUser>();

    /// <summary>
    /// Fixed twelve-entry round team. An entry whose ServerIndex is -1 counts as empty in
    /// UpdateRoundBattlePoint and SendRoundTeam.
    /// </summary>
    public static MonsterSimple[] ROUND_LIST = new MonsterSimple[12];

    public static List<RelicBase> RELIC_LIST = new List<RelicBase>();
    public static List<RelicBase> SUMMON_RELIC_LIST = new List<RelicBase>();
    /// <summary>
    /// Relic, mine and training capacities each rise one at a time through their AddSlot methods,
    /// up to that type's MAX_SLOT.
    /// </summary>
    public static int MAX_RELIC_LIST_COUNT = 3;//3

    public static List<MineBase> MINE_LIST = new List<MineBase>();
    public static int MAX_MINE_LIST_COUNT = 2;//2

    public static List<TrainingBase> TRAINING_LIST = new List<TrainingBase>();
    public static int MAX_TRAINING_LIST_COUNT = 2;//2

    public static List<SkillUser> SKILL_LIST = new List<SkillUser>();

    public static List<EquipmentUser> EQUIPMENT_LIST_USER = new List<EquipmentUser>();
    public static List<EquipmentUser> EQUIPMENT_LIST_ENEMY = new List<EquipmentUser>();

    public static List<DungeonBase> DUNGEON_LIST = new List<DungeonBase>();//5

    public static List<MailBase> MAIL_LIST = new List<MailBase>();

    #endregion

    #region RANK & HONOR & BATTLE RECORD

    public static float RANK_PVP_MY_POS = 1f, RANK_CURSED_MY_POS = 1f, RANK_STAGE_MY_POS = 1f, RANK_ROUND_MY_POS = 1f, RANK_DANTE_MY_POS = 1f;
    public static List<RankBase> RANK_LIST_PVP_TOP = new List<RankBase>();
    public static List<RankBase> RANK_LIST_CURSE_TOP = new List<RankBase>();
    public static List<RankBase> RANK_LIST_STAGE_TOP = new List<RankBase>();
    public static List<RankBase> RANK_LIST_ROUND_TOP = new List<RankBase>();
    public static List<RankBase> RANK_LIST_DANTE_TOP = new List<RankBase>();

    public static List<RankBase> RANK_LIST_PVP_MY = new List<RankBase>();
    public static List<RankBase> RANK_LIST_CURSE_MY = new List<RankBase>();
    public static List<RankBase> RANK_LIST_STAGE_MY = new List<RankBase>();
    public static List<RankBase> RANK_LIST_ROUND_MY = new List<RankBase>();
    public static List<RankBase> RANK_LIST_DANTE_MY = new List<RankBase>();

    public static List<HonorBase> HONOR_PVP_LIST = new List<HonorBase>();
    public static List<HonorBase> HONOR_CURSE_LIST = new List<HonorBase>();
    public static List<HonorBase> HONOR_STAGE_LIST = new List<HonorBase>();
    public static List<HonorBase> HONOR_ROUND_LIST = new List<HonorBase>();

    public static List<BattleRecordBase> BATTLE_RECORD_PVP_LIST = new List<BattleRecordBase>();
    public static List<BattleRecordBase> BATTLE_RECORD_CURSE_LIST = new List<BattleRecordBase>();
    public static List<BattleRecordBase> BATTLE_RECORD_STAGE_LIST = new List<BattleRecordBase>();
    public static List<BattleRecordBase> BATTLE_RECORD_ROUND_LIST = new List<BattleRecordBase>();
    public static List<BattleRecordBase> BATTLE_RECORD_DANTE_LIST = new List<BattleRecordBase>();

    #endregion

    public static int RELIC_REFRESH_TIME = 0;
    public static int MONSTER_REFRESH_TIME = 0;
    public static int PVP_REFRESH_TIME = 0;

    public static int MAIN_PLAY_MODE = 99;
    public static int STAGE_WAVE = 1, DUNGEON_WAVE = 1;

    #region TOWN OPEN

    public static int TOWN_OPEN_CONTENT = 0;

    #endregion

    /// <summary>
    /// Change MAIN_STAGE through SetMainStage so the stage-climbing records and the server stay in
    /// step.
    /// </summary>
    public static GPInt MAIN_STAGE = 1;
    public static int MAIN_LEVEL = 1;
    public static GPInt BATTLE_POWER = 0;
    public static GPInt BATTLE_POWER_ROUND = 0;

    public static int REBIRTH_COUNT = 0;

    public static int MAX_ARRIVAL_STAGE = 1;
    public static int MAX_ACCUMULATE_GOLD = 0;

    #region PVP RANK

    public static int PVP_ACCUMULATE_WIN_COUNT = 0, PVP_ACCUMULATE_LOSE_COUNT = 0;
    public static int PVP_WIN_COUNT = 0, PVP_LOSE_COUNT = 0;
    public static int PVP_TOP_RANK = 0, PVP_RANK = 0;

    #endregion

    #region ROUND RANK

    public static int ROUND_ACCUMULATE_WIN_COUNT = 0, ROUND_ACCUMULATE_LOSE_COUNT = 0;
    public static int ROUND_WIN_COUNT = 0, ROUND_LOSE_COUNT = 0;
    public static int ROUND_TOP_RANK = 0, ROUND_RANK = 0;

    #endregion

    #region CURSED RANK

    public static int CURSED_RANK = 0;
    public static GPULong TOP_CURSED_KILL_COUNT = 0;
    public static GPULong BEST_TOP_CURSED_KILL_COUNT = 0;

    #endregion

    #region STAGE CLIMBING RANK

    public static int STAGE_CLIMBING_RANK = 0;
    public static GPInt TOP_STAGE_CLIMBING = 0;
    public static GPInt BEST_TOP_STAGE_CLIMBING = 0;
    /// <summary>
    /// Set from the server in SetStageClimbing, and advanced by SetMainStage while climbing is in
    /// progress.
    /// </summary>
    public static GPInt CURRENT_STAGE_CLIMBING = 0;

    #endregion

    #region DANTE RANK

    public static int DANTE_RANK = 0;

    #endregion

    #region RED DOT

    public static bool NEW_ICON_MAIL = false;
    public static bool NEW_ICON_QUEST = false;
    public static bool NEW_ICON_ACHIEVMENTS = false;
    public static bool NEW_ICON_DUNGEON = false;
    public static bool NEW_ICON_TRAINING = false;

    #endregion

    /// <summary>
    /// Stays -1 until UpdateIdeleSpeed computes it from the team's grades.
    /// </summary>
    public static float IDEL_SPEED = -1f;
    /// <summary>
    /// Derived from MAX_ARRIVAL_STAGE in SetMaxArrivalStage; set the stage only through that method
    /// so the two values match.
    /// </summary>
    public static int IDEL_MAX_REACHABLE_STAGE = 1;

    public static int BGM_INDEX = -1;

    // 리뷰
    public static bool REVIEW_LOCAL_OK = false;

    // 약관
    public static bool TERM_SERVER_OK = false;
    /// <summary>
    /// Read together with TERM_SERVER_OK in GetTutorialEnable.
    /// </summary>
    public static bool NEED_TERM_LOCAL = false;

    // 리뷰 2
    public static bool NEED_DAILY_REVIEW_LOCAL = false;

    //데일리 로그인 유도
    public static bool NEED_DAILY_INDUCE_LOGIN_LOCAL = false;

    #region LISTS OF OPTION DATA VARIABLE

    public static int OPT_LANGUAGE = 0;
    public static int OPT_GAME_QUALITY = 2;
    public static bool OPT_BGM = true;
    public static bool OPT_EFFECT = true;

    public static bool OPT_BGM_TEMP = true;
    public static bool OPT_EFFECT_TEMP = true;

    public static bool OPT_SCREENSAVER = true;
    
    public static bool OPT_PUSH = true;

    #endregion

    #region USER DATA RELATED

    /// <summary>
    /// Applies the login snapshot without saving. SetMainStage is called with needSave false, so
    /// loading does not send a stage change back to the server, and SetMaxArrivalStage recomputes
    /// the idle stage limit.
    /// </summary>
    public static void LoadDefaultData(string country, string gamecode, int mainStage, int serverIndex, string nickName, int leaderIndex, int rebirthCount, ulong maxSoul, int maxStage, int pvpWin, int pvpLose)
    {
        COUNTRY = country;
        PLAYER_GAMECODE = gamecode;
        SetMainStage(mainStage, false);
        NICK_NAME = nickName;
        LEADER_MONSTER_INDEX = leaderIndex;
        REBIRTH_COUNT = rebirthCount;
        SetMaxArrivalStage(maxStage);

        PVP_WIN_COUNT = pvpWin;
        PVP_LOSE_COUNT = pvpLose;
    }
    /// <summary>
    /// Copies the per-category reward flags into Mailbox's static fields; LoadSubDataReward_Add1
    /// does the same for the later categories.
    /// </summary>
    public static void LoadSubDataReward(bool begin, bool daily, bool rebirth, bool tutorial, bool pvp, bool star)
    {
        Mailbox.MAILBOX_REWARD_BEGIN = begin;
        Mailbox.MAILBOX_REWARD_DAILY = daily;
        Mailbox.MAILBOX_REWARD_REBIRTH = rebirth;
        Mailbox.MAILBOX_REWARD_TUTORIAL = tutorial;
        Mailbox.MAILBOX_REWARD_PVP = pvp;
        Mailbox.MAILBOX_REWARD_5STAR = star;
    }
    public static void LoadSubDataReward_Add1(bool star6, bool cursed, bool stage, bool reinforce, bool round, bool devil)
    {
        Mailbox.MAILBOX_REWARD_6STAR = star6;
        Mailbox.MAILBOX_REWARD_CURSED = cursed;
        Mailbox.MAILBOX_REWARD_STAGE = stage;
        Mailbox.MAILBOX_REWARD_REINFORCE = reinforce;
        Mailbox.MAILBOX_REWARD_ROUND = round;
        Mailbox.MAILBOX_REWARD_DEVIL = devil;
    }
    public static void LoadEndPvpHistory(int pvp_top_rank, int pvp_accumulate_win_count, int pvp_accumulate_lose_count)
    {
        PVP_TOP_RANK = pvp_top_rank;
        PVP_ACCUMULATE_WIN_COUNT = pvp_accumulate_win_count;
        PVP_ACCUMULATE_LOSE_COUNT = pvp_accumulate_lose_count;
    }
    public static void LoadEndRoundHistory(int round_top_rank, int round_accumulate_win_count, int round_accumulate_lose_count)
    {
        ROUND_TOP_RANK = round_top_rank;
        ROUND_ACCUMULATE_WIN_COUNT = round_accumulate_win_count;
        ROUND_ACCUMULATE_LOSE_COUNT = round_accumulate_lose_count;
    }

    /// <summary>
    /// When saving while stage climbing is in progress, the current climbing stage follows the main
    /// stage and the top record rises with it. For example, moving from 40 to 41 with a top of 40
    /// makes the top 41. The change is then sent to the server.
    /// </summary>
    public static void SetMainStage(int mainStage, bool needSave = true)
    {
        MAIN_STAGE = mainStage;
        if (needSave)
        {
            if (EndContent.IS_PROCESS_STAGE)
            {
                CURRENT_STAGE_CLIMBING = MAIN_STAGE;
                if (CURRENT_STAGE_CLIMBING > TOP_STAGE_CLIMBING)
                {
                    TOP_STAGE_CLIMBING = CURRENT_STAGE_CLIMBING;
                }
            }
            Singleton<ServerManager>.Instance.Start_Co_API_STAGE_CHANGE_INFO();
        }
    }

    /// <summary>
    /// Text that does not parse leaves the value at 0, because Int32.TryParse writes 0 on failure.
    /// Climbing counts as in progress unless both values are 0, so ("0","15") still marks it in
    /// progress.
    /// </summary>
    public static void SetStageClimbing(string current, string top)
    {
        int curpars = 0;
        int toppars = 0;
        Int32.TryParse(current, out curpars);
        Int32.TryParse(top, out toppars);
        CURRENT_STAGE_CLIMBING = curpars;
        TOP_STAGE_CLIMBING = toppars;
        if (CURRENT_STAGE_CLIMBING == 0 && TOP_STAGE_CLIMBING == 0)
        {
            EndContent.IS_PROCESS_STAGE = false;
        }
        else
        {
            EndContent.IS_PROCESS_STAGE = true;
        }
    }

    /// <summary>
    /// Recomputes IDEL_MAX_REACHABLE_STAGE from the new value through Formula.GetMaxStageIdle.
    /// </summary>
    public static void SetMaxArrivalStage(int value)
    {
        MAX_ARRIVAL_STAGE = value;
        IDEL_MAX_REACHABLE_STAGE = Formula.GetMaxStageIdle(MAX_ARRIVAL_STAGE);
    }
    public static int GetMaxArrivalStage()
    {
        return MAX_ARRIVAL_STAGE;
    }
    public static int GetIdelMaxReachableStage()
    {
        return IDEL_MAX_REACHABLE_STAGE;
    }
    public static int GetServerIndex()
    {
        return SERVER_INDEX;
    }

    public static string GetNickName()
    {
        return NICK_NAME;
    }
    public static int GetLeaderMonsterIndex()
    {
        return LEADER_MONSTER_INDEX;
    }

    public static int GetMaxTrainingList()
    {
        return MAX_TRAINING_LIST_COUNT;
    }
    public static int GetMaxRelicList()
    {
        return MAX_RELIC_LIST_COUNT;
    }
    public static int GetMaxMineList()
    {
        return MAX_MINE_LIST_COUNT;
    }
    public static int GetMaxMonsterList()
    {
        return MAX_MONSTER_LIST_COUNT;
    }
    /// <summary>
    /// Garage capacity is the team capacity minus 5: the default 6 gives 1, and a team capacity of
    /// 8 gives 3.
    /// </summary>
    public static int GetMaxGarageList()
    {
        return MAX_MONSTER_LIST_COUNT - 5;
    }

    /// <summary>
    /// With needSave, the new index is sent as a string in the server-change request.
    /// </summary>
    public static void SetServerIndex(int index, bool needSave = true)
    {
        SERVER_INDEX = index;
        if (needSave)
        {
            Singleton<ServerManager>.Instance.Start_Co_API_SETTING_SERVER_CHANGE(SERVER_INDEX.ToString());
        }
    }

    /// <summary>
    /// The local name is replaced at once, before the server answers. With needSave, the menu top
    /// bar is refreshed and isDone receives the server's result; without needSave, isDone is never
    /// called.
    /// </summary>
    public static void SetNickName(string nickName, string saveValue, bool needSave, System.Action<bool> isDone)
    {
        NICK_NAME = nickName;
        if (needSave)
        {
            Manager_Menu.Instance.UpdateMenuTop();
            Singleton<ServerManager>.Instance.Start_Co_API_MEMBER_NICKNAME_CHANGE(NICK_NAME, saveValue, (bool done) =>
            {
                isDone(done);
            });
        }
    }
    /// <summary>
    /// With needSave, the new leader index is sent as a string to the representative-monster
    /// request.
    /// </summary>
    public static void SetLeaderMonsterIndex(int index, bool needSave = true)
    {
        LEADER_MONSTER_INDEX = index;
        if (needSave)
        {
            Singleton<ServerManager>.Instance.Start_Co_API_MEMBER_REPRESENTATIVE_MONSTER_CHANGE(LEADER_MONSTER_INDEX.ToString());
        }
    }
    /// <summary>
    /// These four capacity setters only assign the count; they check no limits and send nothing.
    /// </summary>
    public static void SetMaxTrainingList(int count)
    {
        MAX_TRAINING_LIST_COUNT = count;
    }
    public static void SetMaxRelicList(int count)
    {
        MAX_RELIC_LIST_COUNT = count;
    }
    public static void SetMaxMineList(int count)
    {
        MAX_MINE_LIST_COUNT = count;
    }
    public static void SetMaxMonsterList(int count)
    {
        MAX_MONSTER_LIST_COUNT = count;
    }

    /// <summary>
    /// monsterServerIndex picks the list (above Monster.GARAGE_OFFSET means GARAGE_LIST), and
    /// monsterListIndex must be a position in that list. The monster's grade rises by one, its
    /// training link is cleared to -1, and the collection records the new grade. Every monster in
    /// the same list then gets its second passive and stats refreshed from one shared evaluation of
    /// ExistSunwukongNZhubajieNShawujing and GetPixyCount.
    /// </summary>
    public static void TrainingComplete(int monsterListIndex, int monsterServerIndex, int trainingSlotIndex)
    {
        List<MonsterUser> target = null;
        if(monsterServerIndex > Monster.GARAGE_OFFSET)
        {
            target = GARAGE_LIST;
        }
        else
        {
            target = MONSTER_LIST;
        }
        target[monsterListIndex].SetMonsterGrade(target[monsterListIndex].GetMonsterGrade() + 1);
        target[monsterListIndex].UpdateCurrentStat();
        target[monsterListIndex].SetBelongTrinningIndex(-1);
        Monster.DIC_HERO[target[monsterListIndex].GetMonsterDicIndex()].SetCollectState(target[monsterListIndex].GetMonsterGrade(), true);
        bool passiveSkill2 = Monster.ExistSunwukongNZhubajieNShawujing();
        int pixyCount = Monster.GetPixyCount();
        for (int i = 0; i < target.Count; i++)
        {
            target[i].UpdatePassive2(passiveSkill2, pixyCount);
            target[i].UpdateCurrentStat();
        }
        // Idle speed and mine gold are recomputed from MONSTER_LIST afterwards, even when the
        // trained monster sits in the garage.
        Achievments.IncreaseTrainning(1);
        UpdateIdeleSpeed();
        UpdateGainMineGoldByMonster();
    }

    /// <summary>
    /// Returns 0 when count more monsters fit, 2 when they exceed the current capacity, and 1 when
    /// they exceed Monster.MAX_SLOT. The later check overwrites the earlier one, so a count over
    /// both limits yields 1. Example: with 6 owned and capacity 6, adding 1 gives 7, which yields
    /// at least error 2.
    /// </summary>
    public static int IsAddMonster(int count = 1)
    {
        int errorState = 0;
        int monsterCount = MONSTER_LIST.Count + count;
        if (monsterCount > GetMaxMonsterList())//6
        {
            errorState = 2;
        }
        if(monsterCount > Monster.MAX_SLOT)
        {
            errorState = 1;
        }
        return errorState;
    }
    /// <summary>
    /// Makes no change unless IsAddMonster(1) returns 0. The new server index is the lowest unused
    /// one: existing indices are sorted, and the first position whose value differs from the
    /// position is taken. For example, {0,1,3} gives 2, while {0,1,2} has no gap, so the count 3 is
    /// used.
    /// </summary>
    public static bool AddMonster(int index, int grade,int spentRuby, string can_buy_mon_list, bool needSave = true)
    {
        bool isComplete = false;
        if (IsAddMonster(1) == 0)
        {
            bool exist = false;
            int indexForServer = 0;
            List<ListOrder> tempList = new List<ListOrder>();
            for (int i = 0; i < MONSTER_LIST.Count; i++)
            {
                ListOrder temp = new ListOrder();
                temp.index = i;
                temp.order = MONSTER_LIST[i].GetServerIndex();
                tempList.Add(temp);
            }
            tempList.Sort(delegate (ListOrder A, ListOrder B)
            {
                if (A.order > B.order) return 1;
                else if (A.order < B.order) return -1;
                return 0;
            });
            for (int i = 0; i < tempList.Count; i++)
            {
                if (tempList[i].order != i)
                {
                    indexForServer = i;
                    exist = true;
                    break;
                }
            }
            if (!exist)
            {
                indexForServer = MONSTER_LIST.Count;
            }

            // The new monster is appended. Its list position is MONSTER_LIST.Count and its server
            // index is the gap found above, so list order and server order can differ.
            MONSTER_LIST.Add(Monster.DIC_HERO[index].CreateToLoad(MONSTER_LIST.Count, indexForServer, grade, 1, 0, -1, -1, -1, -1, -1, -1, -1, -1));
            // Passives are rebuilt for every team member after the add, using the new team
            // composition.
            bool passiveSkill2 = Monster.ExistSunwukongNZhubajieNShawujing();
            int pixyCount = Monster.GetPixyCount();
            for (int i = 0; i < MONSTER_LIST.Count; i++)
            {
                MONSTER_LIST[i].UpdatePassive2(passiveSkill2, pixyCount);
                MONSTER_LIST[i].UpdateCurrentStat();
            }
            Monster.DIC_HERO[index].SetCollectState(grade, true);
            // Ruby is spent and achievements are counted whether or not needSave is set. Only the
            // idle speed update, the debug save and the purchase request depend on it.
            StatesResources.SpentRuby((ulong)spentRuby);
            Achievments.IncreaseMonster(Monster.DIC_HERO[index].BASE_CATEGORY, 1);
            Singleton<GpgsManager>.Instance.AchievementsMonster(Achievments.CURRENT_COUNT[0]);
            isComplete = true;

            if (needSave)
            {
                UpdateIdeleSpeed();
                Singleton<DummyServerDataForDebug>.Instance.SaveAddMonster();
                Singleton<ServerManager>.Instance.Start_Co_API_MONSTER_BUY(indexForServer.ToString(), index.ToString(), grade.ToString(), StatesResources.RUBY.ToString(), can_buy_mon_list);
            }
            UpdateGainMineGoldByMonster();
            Singleton<LocalManager>.Instance.SaveMonsterOrder();
        }
        return isComplete;
    }
    /// <summary>
    /// Slot cleanup must run before the removal, because UpdateRemoveMonsterIndexOfSlots finds the
    /// monster through GetMonsterListIndex and returns early once it is gone. An unknown
    /// serverIndex removes nothing but still runs every recomputation and returns true.
    /// </summary>
    public static bool RemoveMonster(int serverIndex, ulong incomeSoul)
    {
        bool isComplete = true;
        UpdateRemoveMonsterIndexOfSlots(serverIndex);
        for (int i = 0; i < MONSTER_LIST.Count; i++)
        {
            if (MONSTER_LIST[i].GetServerIndex() == serverIndex)
            {
                MONSTER_LIST.RemoveAt(i);
                break;
            }
        }
        bool passiveSkill2 = Monster.ExistSunwukongNZhubajieNShawujing();
        int pixyCount = Monster.GetPixyCount();
        for (int i = 0; i < MONSTER_LIST.Count; i++)
        {
            MONSTER_LIST[i].UpdatePassive2(passiveSkill2, pixyCount);
            MONSTER_LIST[i].UpdateCurrentStat();
        }
        bool needUpdateBattlePower = false;
        // If any round entry's UpdateRemove returns true, BATTLE_POWER_ROUND is zeroed and the
        // whole round team is resent.
        for (int i = 0; i < ROUND_LIST.Length; i++)
        {
            if (ROUND_LIST[i].UpdateRemove())
            {
                needUpdateBattlePower = true;
            }
        }
        if (needUpdateBattlePower)
        {
            BATTLE_POWER_ROUND = 0;
            SendRoundTeam();
        }
        if (incomeSoul > 0)
        {
            StatesResources.IncomeSoul(incomeSoul);
        }

        Singleton<DummyServerDataForDebug>.Instance.SaveAddMonster();
        UpdateIdeleSpeed();
        UpdateGainMineGoldByMonster();
        Training.UpdateRewardState();
        Manager_Menu.Instance.UpdateNewTown();
        Manager_Menu.Instance.UpdateNewTraining();
        Singleton<LocalManager>.Instance.SaveMonsterOrder();
        return isComplete;
    }
    /// <summary>
    /// Raises capacity by one while it is below Monster.MAX_SLOT. The request sends the new slot's
    /// index as capacity minus one (capacity 7 sends "6"), plus Monster.GARAGE_OFFSET added to the
    /// new garage capacity.
    /// </summary>
    public static bool AddSlotMonster(ulong spentRuby, bool needSave = true) //using when total monster is 6 but add a 7
    {
        bool isComplete = false;
        if (GetMaxMonsterList() < Monster.MAX_SLOT)
        {
            MAX_MONSTER_LIST_COUNT++;
            StatesResources.SpentRuby(spentRuby);

            isComplete = true;
            if (needSave)
            {
                Singleton<DummyServerDataForDebug>.Instance.SaveMonsterSlot();
                Singleton<ServerManager>.Instance.Start_Co_API_MONSTER_SLOT_PLUS((GetMaxMonsterList() - 1).ToString(), (Monster.GARAGE_OFFSET + GetMaxGarageList()).ToString(), StatesResources.RUBY.ToString());
            }
        }
        return isComplete;
    }
    /// <summary>
    /// Follows the same sequence as RemoveMonster but for GARAGE_LIST, without rebuilding passives
    /// and without the debug save.
    /// </summary>
    public static bool RemoveGarage(int serverIndex, ulong incomeSoul)
    {
        bool isComplete = true;
        UpdateRemoveGarageIndexOfSlots(serverIndex);
        for (int i = 0; i < GARAGE_LIST.Count; i++)
        {
            if (GARAGE_LIST[i].GetServerIndex() == serverIndex)
            {
                GARAGE_LIST.RemoveAt(i);
                break;
            }
        }
        bool needUpdateBattlePower = false;
        for (int i = 0; i < ROUND_LIST.Length; i++)
        {
            if (ROUND_LIST[i].UpdateRemove())
            {
                needUpdateBattlePower = true;
            }
        }
        if (needUpdateBattlePower)
        {
            BATTLE_POWER_ROUND = 0;
            SendRoundTeam();
        }
        if (incomeSoul > 0)
        {
            StatesResources.IncomeSoul(incomeSoul);
        }

        UpdateIdeleSpeed();
        UpdateGainMineGoldByMonster();
        Training.UpdateRewardState();
        Manager_Menu.Instance.UpdateNewTown();
        Manager_Menu.Instance.UpdateNewTraining();
        Singleton<LocalManager>.Instance.SaveMonsterOrder();

        return isComplete;
    }
    /// <summary>
    /// Works like IsAddMonster, but checks against GetMaxGarageList and a fixed ceiling of 150, the
    /// same ceiling GetServerIndexForAddGarage uses; error 1 again overrides 2.
    /// </summary>
    public static int IsAddGarage(int count = 1)
    {
        int errorState = 0;
        int monsterCount = GARAGE_LIST.Count + count;
        if (monsterCount > GetMaxGarageList())//0
        {
            errorState = 2;
        }
        if (monsterCount > 150)
        {
            errorState = 1;
        }
        return errorState;
    }

    /// <summary>
    /// Moves one monster between team and garage; addSlotType 0 moves it from the garage to the
    /// team, and any other value moves it from the team to the garage. delServerIndex is resolved
    /// with GetMonsterListIndex, which picks the source list by Monster.GARAGE_OFFSET, so it must
    /// belong to the list opposite the destination. The copy takes addServerIndex, and its training
    /// and equipment links are rewritten to that index before the source entry is removed.
    /// </summary>
    public static void MoveSlot(int addServerIndex, int delServerIndex, int addSlotType, int delSlotType, ulong incomeSoul = 0)
    {
        int monsterlistIndex = GetMonsterListIndex(delServerIndex);
        if (addSlotType== 0)// add to monster
        {
            MONSTER_LIST.Add(GARAGE_LIST[monsterlistIndex].CopyForMoveSlot(addServerIndex, addServerIndex));
            int trainingIndex = GARAGE_LIST[monsterlistIndex].GetBelongTrainningIndex();
            if (trainingIndex != -1)
            {
                TRAINING_LIST[trainingIndex].SetMonsterIndexSimple(addServerIndex);
            }
            for (int i = 0; i < GARAGE_LIST[monsterlistIndex].GetEquipmentCount(); i++)
            {
                int equipmentIndexForServer = GARAGE_LIST[monsterlistIndex].GetEquipmentIndex(i);
                if (equipmentIndexForServer != -1)
                {
                    for (int j = 0; j < EQUIPMENT_LIST_USER.Count; j++)
                    {
                        if (EQUIPMENT_LIST_USER[j].GetServerIndex() == equipmentIndexForServer)
                        {
                            EQUIPMENT_LIST_USER[j].SetMonsterServerIndex(addServerIndex);
                            break;
                        }
                    }
                }
            }
            // The garage removal runs with training and equipment resets off, so the links
            // rewritten above survive. With both resets off, the garage cleanup changes nothing,
            // and only the list entry is dropped.
            RemoveGarageForMoveSlot(delServerIndex, monsterlistIndex);
            // A monster has joined the team, so passives, idle speed and mine gold are recomputed
            // for the new team.
            bool passiveSkill2 = Monster.ExistSunwukongNZhubajieNShawujing();
            int pixyCount = Monster.GetPixyCount();
            for (int i = 0; i < MONSTER_LIST.Count; i++)
            {
                MONSTER_LIST[i].UpdatePassive2(passiveSkill2, pixyCount);
                MONSTER_LIST[i].UpdateCurrentStat();
            }
            UpdateIdeleSpeed();
            UpdateGainMineGoldByMonster();
        }
        else// add to garage
        {
            GARAGE_LIST.Add(MONSTER_LIST[monsterlistIndex].CopyForMoveSlot(addServerIndex, addServerIndex));
            int trainingIndex = MONSTER_LIST[monsterlistIndex].GetBelongTrainningIndex();
            if (trainingIndex != -1)
            {
                TRAINING_LIST[trainingIndex].SetMonsterIndexSimple(addServerIndex);
            }
            for (int i = 0; i < MONSTER_LIST[monsterlistIndex].GetEquipmentCount(); i++)
            {
                int equipmentIndexForServer = MONSTER_LIST[monsterlistIndex].GetEquipmentIndex(i);
                if (equipmentIndexForServer != -1)
                {
                    for (int j = 0; j < EQUIPMENT_LIST_USER.Count; j++)
                    {
                        if (EQUIPMENT_LIST_USER[j].GetServerIndex() == equipmentIndexForServer)
                        {
                            EQUIPMENT_LIST_USER[j].SetMonsterServerIndex(addServerIndex);
                            break;
                        }
                    }
                }
            }
            // Removal of the team entry still clears the monster's mine and dungeon slots, then
            // refreshes passives, idle speed and mine gold for the remaining team.
            RemoveMonsterForMoveSlot(delServerIndex, monsterlistIndex);
        }

        #region UPDATE BATTLE POWER

        // At most one round entry that still points at the old server index is retargeted to the
        // new one, and only then is the round team resent.
        bool needUpdateBattlePower = false;
        for (int i = 0; i < ROUND_LIST.Length; i++)
        {
            if (ROUND_LIST[i].ServerIndex == delServerIndex)
            {
                ROUND_LIST[i].SetServerIndex(addServerIndex);
                needUpdateBattlePower = true;
                break;
            }
        }
        if (needUpdateBattlePower)
        {
            SendRoundTeam();
        }

        #endregion

        Singleton<LocalManager>.Instance.SaveMonsterOrder();
    }
    /// <summary>
    /// Removes by list position rather than by searching. Cleanup runs first, for the same lookup
    /// reason as in RemoveMonster.
    /// </summary>
    public static bool RemoveMonsterForMoveSlot(int serverIndex, int listIndex)
    {
        bool isComplete = true;
        UpdateRemoveMonsterIndexOfSlots(serverIndex, false, false);
        MONSTER_LIST.RemoveAt(listIndex);
        bool passiveSkill2 = Monster.ExistSunwukongNZhubajieNShawujing();
        int pixyCount = Monster.GetPixyCount();
        for (int i = 0; i < MONSTER_LIST.Count; i++)
        {
            MONSTER_LIST[i].UpdatePassive2(passiveSkill2, pixyCount);
            MONSTER_LIST[i].UpdateCurrentStat();
        }

        UpdateIdeleSpeed();
        UpdateGainMineGoldByMonster();

        return isComplete;
    }
    public static bool RemoveGarageForMoveSlot(int serverIndex, int listIndex)
    {
        bool isComplete = true;
        UpdateRemoveGarageIndexOfSlots(serverIndex, false, false);
        GARAGE_LIST.RemoveAt(listIndex);
        return isComplete;
    }

    /// <summary>
    /// Uses the same return codes as IsAddMonster, checked against MAX_RELIC_LIST_COUNT and
    /// Relic.MAX_SLOT.
    /// </summary>
    public static int IsAddRelic(int count = 1)
    {
        int errorState = 0;
        int relicCount = RELIC_LIST.Count + count;
        if (relicCount > MAX_RELIC_LIST_COUNT)
        {
            errorState = 2;
        }
        if (relicCount > Relic.MAX_SLOT)
        {
            errorState = 1;
        }
        return errorState;
    }
    /// <summary>
    /// The server index comes from the same lowest-gap search as in AddMonster. Unlike a monster,
    /// the relic is inserted at the list position equal to that index. The index is never above the
    /// current count, so Insert stays in range.
    /// </summary>
    public static bool AddRelic(int index, int relicPriceType, ulong spentResource, string can_buy_relic_list, bool needSave = true)
    {
        bool isComplete = false;
        if (IsAddRelic(1) == 0)
        {
            bool exist = false;
            int indexForServer = 0;
            List<ListOrder> tempList = new List<ListOrder>();
            for (int i = 0; i < RELIC_LIST.Count; i++)
            {
                ListOrder temp = new ListOrder();
                temp.index = i;
                temp.order = RELIC_LIST[i].GetServerIndex();
                tempList.Add(temp);
            }
            tempList.Sort(delegate (ListOrder A, ListOrder B)
            {
                if (A.order > B.order) return 1;
                else if (A.order < B.order) return -1;
                return 0;
            });
            for (int i = 0; i < tempList.Count; i++)
            {
                if (tempList[i].order != i)
                {
                    indexForServer = i;
                    exist = true;
                    break;
                }
            }
            if (!exist)
            {
                indexForServer = RELIC_LIST.Count;
            }

            RELIC_LIST.Insert(indexForServer, Relic.DIC_RELIC[index].CreateForUser(indexForServer));
            Achievments.IncreaseRelics(1);
            Singleton<GpgsManager>.Instance.AchievementsRelics(Achievments.CURRENT_COUNT[2]);
            Relic.DIC_RELIC[index].SetCollectState(true);
            // Player stats are recomputed after the add, and each mine's gold revenue is then
            // updated.
            Relic.UpdatePlayerStatAll();
            for (int i = 0; i < MINE_LIST.Count; i++)
            {
                MINE_LIST[i].SetRevenueGold();
            }
            // Price type 2 is paid in soul and any other type in ruby. The request sends the
            // resource name from StatesConst.RESOURCE and the balance left after spending.
            if (relicPriceType == 2)
            {
                StatesResources.SpentSoul(spentResource);
                if (needSave)
                {
                    Singleton<ServerManager>.Instance.Start_Co_API_RELICS_BUY(indexForServer.ToString(), index.ToString(), StatesConst.RESOURCE[relicPriceType], StatesResources.SOUL.ToString(),
                                                                             can_buy_relic_list);
                }
            }
            else
            {
                StatesResources.SpentRuby(spentResource);
                if (needSave)
                {
                    Singleton<ServerManager>.Instance.Start_Co_API_RELICS_BUY(indexForServer.ToString(), index.ToString(), StatesConst.RESOURCE[relicPriceType], StatesResources.RUBY.ToString(),
                                                                             can_buy_relic_list);
                }
            }
            isComplete = true;
            if (needSave)
            {
                Singleton<DummyServerDataForDebug>.Instance.SaveAddRelic();
            }
        }
        return isComplete;
    }
    /// <summary>
    /// index is a list position. Its server index is read first and used both for the removal and
    /// for the sell request, which carries the soul balance after the income.
    /// </summary>
    public static bool RemoveRelic(int index, ulong incomeSoul)
    {
        bool isComplete = true;
        int serverIndex = RELIC_LIST[index].GetServerIndex();
        for (int i = 0; i < RELIC_LIST.Count; i++)
        {
            if (RELIC_LIST[i].GetServerIndex() == serverIndex)
            {
                RELIC_LIST.RemoveAt(i);
                break;
            }
        }
        StatesResources.IncomeSoul(incomeSoul);
        Relic.UpdatePlayerStatAll();
        for (int i = 0; i < MINE_LIST.Count; i++)
        {
            MINE_LIST[i].SetRevenueGold();
        }
        Singleton<DummyServerDataForDebug>.Instance.SaveAddRelic();
        Singleton<ServerManager>.Instance.Start_Co_API_RELICS_SELL(serverIndex.ToString(), StatesResources.SOUL.ToString());
        return isComplete;
    }
    /// <summary>
    /// The relic with upgradeServerIndex switches to dictionary entry addDicIndex, then each server
    /// index in delServerIndex removes at most one matching relic. Nothing is sent to the server
    /// here.
    /// </summary>
    public static void UpgradeRelic(int addDicIndex, int upgradeServerIndex, List<int> delServerIndex)
    {
        for (int i = 0; i < RELIC_LIST.Count; i++)
        {
            if (RELIC_LIST[i].GetServerIndex() == upgradeServerIndex)
            {
                RELIC_LIST[i].UpdateDIcIndex(Relic.DIC_RELIC[addDicIndex]);
                break;
            }
        }
        for (int i = 0; i < delServerIndex.Count; i++)
        {
            for (int j = 0; j < RELIC_LIST.Count; j++)
            {
                if (RELIC_LIST[j].GetServerIndex() == delServerIndex[i])
                {
                    RELIC_LIST.RemoveAt(j);
                    break;
                }
            }
        }
        Achievments.IncreaseRelics(1);
        Singleton<GpgsManager>.Instance.AchievementsRelics(Achievments.CURRENT_COUNT[2]);
        Relic.DIC_RELIC[addDicIndex].SetCollectState(true);
        Relic.UpdatePlayerStatAll();
        for (int i = 0; i < MINE_LIST.Count; i++)
        {
            MINE_LIST[i].SetRevenueGold();
        }
    }
    /// <summary>
    /// Spends ruby, then raises relic capacity while it is below Relic.MAX_SLOT. The request sends
    /// the new slot's index, capacity minus one.
    /// </summary>
    public static bool AddSlotRelic(ulong spentRuby, bool needSave = true)
    {
        bool isComplete = false;
        if (MAX_RELIC_LIST_COUNT < Relic.MAX_SLOT)
        {
            StatesResources.SpentRuby(spentRuby);
            MAX_RELIC_LIST_COUNT++;

            isComplete = true;
            if (needSave)
            {
                Singleton<DummyServerDataForDebug>.Instance.SaveRelicSlot();
                Singleton<ServerManager>.Instance.Start_Co_API_RELICS_SLOT_PLUS((MAX_RELIC_LIST_COUNT - 1).ToString(), StatesResources.RUBY.ToString());
            }
        }
        return isComplete;
    }
    /// <summary>
    /// The new mine is created with the old capacity as its slot index before the count rises. For
    /// example, capacity 2 creates mine 2, becomes 3, and the request sends "2". Unlike the relic
    /// and monster slots, this always saves.
    /// </summary>
    public static bool AddSlotMine(ulong spentRuby)
    {
        bool isComplete = false;
        if (MAX_MINE_LIST_COUNT < Mine.MAX_SLOT)
        {
            StatesResources.SpentRuby(spentRuby);
            MINE_LIST.Add(MineBase.Create(false, MAX_MINE_LIST_COUNT));
            MAX_MINE_LIST_COUNT++;
            isComplete = true;

            Singleton<DummyServerDataForDebug>.Instance.SaveAddMine();
            for (int i = 0; i < MINE_LIST.Count; i++)
            {
                MINE_LIST[i].SetRevenueGold();
            }
            Achievments.IncreaseMine(1);
            Singleton<ServerManager>.Instance.Start_Co_API_MINE_SLOT_PLUS((MAX_MINE_LIST_COUNT - 1).ToString(), StatesResources.RUBY.ToString());
        }
        return isComplete;
    }
    /// <summary>
    /// Follows the same pattern as AddSlotMine for training slots, without recomputing revenue.
    /// </summary>
    public static bool AddSlotTrainning(ulong spentRuby)
    {
        bool isComplete = false;
        if (MAX_TRAINING_LIST_COUNT < Training.MAX_SLOT)
        {
            StatesResources.SpentRuby(spentRuby);
            TRAINING_LIST.Add(TrainingBase.Create(false, MAX_TRAINING_LIST_COUNT));
            MAX_TRAINING_LIST_COUNT++;
            isComplete = true;

            Singleton<DummyServerDataForDebug>.Instance.SaveAddTraining();
            Singleton<ServerManager>.Instance.Start_Co_API_TRAINING_SLOT_PLUS((MAX_TRAINING_LIST_COUNT - 1).ToString(), StatesResources.RUBY.ToString());
        }
        return isComplete;
    }

    /// <summary>
    /// Allocates count server indices one at a time against a working copy of the existing indices,
    /// so each new piece reserves its index before the next search (GetServerIndexForAddEquipments
    /// traces an example). It always returns true and sends nothing to the server.
    /// </summary>
    public static bool AddEquipments(int manufact_index, int count = 1)
    {
        bool isComplete = true;
        int createCount = count;
        List<int> tempEquipmentList = new List<int>();
        tempEquipmentList.Clear();
        for (int j = 0; j < EQUIPMENT_LIST_USER.Count; j++)
        {
            tempEquipmentList.Add(EQUIPMENT_LIST_USER[j].GetServerIndex());
        }
        for (int i = 0; i < createCount; i++)
        {
            bool exist = false;
            int indexForServer = 0;
            List<ListOrder> tempList = new List<ListOrder>();
            for (int j = 0; j < tempEquipmentList.Count; j++)
            {
                ListOrder temp = new ListOrder();
                temp.index = j;
                temp.order = tempEquipmentList[j];
                tempList.Add(temp);
            }
            tempList.Sort(delegate (ListOrder A, ListOrder B)
            {
                if (A.order > B.order) return 1;
                else if (A.order < B.order) return -1;
                return 0;
            });
            for (int j = 0; j < tempList.Count; j++)
            {
                if (tempList[j].order != j)
                {
                    indexForServer = j;
                    exist = true;
                    break;
                }
            }
            if (!exist)
            {
                indexForServer = tempEquipmentList.Count;
            }
            // Inserting into the working copy is what reserves the index; the copy is re-sorted on
            // each round, so the insert position does not matter.
            tempEquipmentList.Insert(indexForServer, indexForServer);

            EQUIPMENT_LIST_USER.Add(EquipmentUser.Create(manufact_index, indexForServer));
        }

        Quest.IncreaseEquipment(count);
        Achievments.IncreaseEquipment(manufact_index, count);
        Singleton<DummyServerDataForDebug>.Instance.SaveAddEquipment();
        return isComplete;
    }
    /// <summary>
    /// Each listed server index removes at most one matching piece; indices with no match are
    /// skipped.
    /// </summary>
    public static bool RemoveEquipments(List<int> removeIndexList)
    {
        bool isComplete = true;
        for (int i = 0; i < removeIndexList.Count; i++)
        {
            for (int j = 0; j < EQUIPMENT_LIST_USER.Count; j++)
            {
                if (EQUIPMENT_LIST_USER[j].GetServerIndex() == removeIndexList[i])
                {
                    EQUIPMENT_LIST_USER.RemoveAt(j);
                    break;
                }
            }
        }
        Singleton<DummyServerDataForDebug>.Instance.SaveAddEquipment();
        return isComplete;
    }

    /// <summary>
    /// Index holds positions in DUNGEON_LIST. Each one is set to adventure state 1 and joined into
    /// a dash list such as "2-5-7" for the server.
    /// </summary>
    public static void AdventureComplete(List<int> Index, int[] rewardType, int[] rewardValue)
    {
        string dungeonIndexsForServer = string.Empty;

        for (int i = 0; i < Index.Count; i++)
        {
            DUNGEON_LIST[Index[i]].SetAdventureState(1);
            if (i == Index.Count - 1)
            {
                dungeonIndexsForServer += Index[i];
            }
            else
            {
                dungeonIndexsForServer += Index[i] + "-";
            }
        }
        Manager_Menu.Instance.RefreshOptiDungeon();

        Quest.IncreaseAdventure(Index.Count);
        Achievments.IncreaseAdventure(Index.Count);
        Dungeon.UpdateRewardState();
        Manager_Menu.Instance.UpdateNewDungeon();

        // rewardType and rewardValue are parallel arrays. Entries of -1 are skipped, types 1, 3
        // and 6 add ruby, iron and dice tickets, and types 4 and 5 are matched but grant nothing
        // here.
        for (int i = 0; i < rewardType.Length; i++)
        {
            if (rewardType[i] != -1)
            {
                switch (rewardType[i])
                {
                    case 1://RUBY:
                        StatesResources.IncomeRuby((ulong)rewardValue[i]);
                        break;
                    case 3://IRON:
                        StatesResources.IncomeIron((ulong)rewardValue[i]);
                        break;
                    case 6://DICE_TICKET:
                        StatesResources.IncomeDiceTicket((ulong)rewardValue[i]);
                        break;
                    case 5:
                        //무료 뽑기 티켓 - 기존에 max가 5라서 아마 골드가 잘못 넘어와도 이짝 언랜치 될지도
                        break;
                    case 4:
                        //스킬 티켓 - 기존에 max가 5라서 아마 골드가 잘못 넘어와도 이짝 언랜치 될지도
                        break;
                }
            }
        }
        // Reports the ruby, iron and dice ticket balances after crediting, together with the
        // dungeon list built above.
        Singleton<ServerManager>.Instance.Start_Co_API_ITEM_GET_CASE_PROCESS("secret", "-1",
                                                                             "-1"/*평원*/, "-1", "-1", "-1", "-1",
                                                                             StatesResources.RUBY.ToString(), "-1",
                                                                             StatesResources.IRON.ToString(),
                                                                             string.Empty, string.Empty, dungeonIndexsForServer,
                                                                             StatesResources.DICE_TICKET.ToString(), "-1", (ret) => { });
    }

    #endregion

    #region HELPER FUNCIONS

    /// <summary>
    /// Returns a position in GARAGE_LIST when serverIndex is above Monster.GARAGE_OFFSET, otherwise
    /// a position in MONSTER_LIST. It returns -1 for an input of -1 or when nothing matches.
    /// Callers must index the same list that this rule picks.
    /// </summary>
    public static int GetMonsterListIndex(int serverIndex)
    {
        if (serverIndex == -1)
        {
            return -1;
        }
        if (serverIndex > Monster.GARAGE_OFFSET)
        {
            for (int i = 0; i < GARAGE_LIST.Count; i++)
            {
                if (GARAGE_LIST[i].GetServerIndex() == serverIndex)
                {
                    return i;
                }
            }
        }
        else
        {
            for (int i = 0; i < MONSTER_LIST.Count; i++)
            {
                if (MONSTER_LIST[i].GetServerIndex() == serverIndex)
                {
                    return i;
                }
            }
        }
        return -1;
    }

    /// <summary>
    /// Linear search by server index; returns -1 for an input of -1 or when nothing matches.
    /// </summary>
    public static int GetEquipmentListIndex(int serverIndex)
    {
        if (serverIndex == -1)
        {
            return -1;
        }
        for (int i = 0; i < EQUIPMENT_LIST_USER.Count; i++)
        {
            if (EQUIPMENT_LIST_USER[i].GetServerIndex() == serverIndex)
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Unlinks a team monster from the slots that refer to it, and does nothing if the monster is
    /// not found. Mine and dungeon membership are always cleared. Training is cleared only when
    /// resetTraining is set and the training slot still points to this monster; equipment is
    /// cleared only when resetEquipment is set.
    /// </summary>
    private static void UpdateRemoveMonsterIndexOfSlots(int serverIndex, bool resetTraining = true, bool resetEquipment = true)
    {
        int monsterListIndex = GetMonsterListIndex(serverIndex);
        if (monsterListIndex == -1)
        {
            return;
        }
        int tempSlotIndex = MONSTER_LIST[monsterListIndex].GetBelongMineIndex();
        if (tempSlotIndex != -1)
        {
            for (int i = 0; i < MINE_LIST[tempSlotIndex].MonsterIndex.Length; i++)
            {
                if (MINE_LIST[tempSlotIndex].MonsterIndex[i] == serverIndex)
                {
                    MINE_LIST[tempSlotIndex].SetMonsterIndex(i, -1);
                    break;
                }
            }
        }
        tempSlotIndex = MONSTER_LIST[monsterListIndex].GetBelongDungeonIndex();
        if (tempSlotIndex != -1)
        {
            for (int i = 0; i < DUNGEON_LIST[tempSlotIndex].MonsterIndex.Length; i++)
            {
                if (DUNGEON_LIST[tempSlotIndex].MonsterIndex[i] == serverIndex)
                {
                    // Dungeon slots are written directly, while mine slots go through
                    // SetMonsterIndex.
                    DUNGEON_LIST[tempSlotIndex].MonsterIndex[i] = -1;
                    break;
                }
            }
        }
        if (resetTraining)
        {
            tempSlotIndex = MONSTER_LIST[monsterListIndex].GetBelongTrainningIndex();
            if (tempSlotIndex != -1 && TRAINING_LIST[tempSlotIndex].GetMonsterIndex() == serverIndex)
            {
                TRAINING_LIST[tempSlotIndex].SetMonsterIndex(-1, false);
            }
        }
        if (resetEquipment)
        {
            for (int i = 0; i < MONSTER_LIST[monsterListIndex].GetEquipmentCount(); i++)
            {
                int tempSlotIndexForServer = MONSTER_LIST[monsterListIndex].GetEquipmentIndex(i);
                if (tempSlotIndexForServer != -1)
                {
                    for (int j = 0; j < EQUIPMENT_LIST_USER.Count; j++)
                    {
                        if (EQUIPMENT_LIST_USER[j].GetServerIndex() == tempSlotIndexForServer)
                        {
                            EQUIPMENT_LIST_USER[j].SetMonsterServerIndex(-1);
                            break;
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Garage monsters are unlinked only from training and equipment; with both flags false, the
    /// method changes nothing.
    /// </summary>
    private static void UpdateRemoveGarageIndexOfSlots(int serverIndex, bool resetTraining = true, bool resetEquipment = true)
    {
        int monsterListIndex = GetMonsterListIndex(serverIndex);
        if (monsterListIndex == -1)
        {
            return;
        }
        int tempSlotIndex = GARAGE_LIST[monsterListIndex].GetBelongTrainningIndex();
        if (resetTraining && tempSlotIndex != -1 && TRAINING_LIST[tempSlotIndex].GetMonsterIndex() == serverIndex)
        {
            TRAINING_LIST[tempSlotIndex].SetMonsterIndex(-1, false);
        }
        if (resetEquipment)
        {
            for (int i = 0; i < GARAGE_LIST[monsterListIndex].GetEquipmentCount(); i++)
            {
                int tempSlotIndexForServer = GARAGE_LIST[monsterListIndex].GetEquipmentIndex(i);
                if (tempSlotIndexForServer != -1)
                {
                    for (int j = 0; j < EQUIPMENT_LIST_USER.Count; j++)
                    {
                        if (EQUIPMENT_LIST_USER[j].GetServerIndex() == tempSlotIndexForServer)
                        {
                            EQUIPMENT_LIST_USER[j].SetMonsterServerIndex(-1);
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Rebuilds the total from zero on each call, so repeated calls do not accumulate. Each team
    /// monster with dictionary index 26 and a grade above 4 adds that entry's BASE_PSKILL2_PERCENT;
    /// two such monsters give twice the percent. Garage monsters are not counted.
    /// </summary>
    public static void UpdateGainMineGoldByMonster()
    {
        Monster.GET_GOLD_MINE_PLAYER = 0;

        for (int i = 0; i < MONSTER_LIST.Count; i++)
        {
            if (MONSTER_LIST[i].GetMonsterDicIndex() == 26 && MONSTER_LIST[i].GetMonsterGrade() > 4)
            {
                Monster.GET_GOLD_MINE_PLAYER += Monster.DIC_HERO[26].BASE_PSKILL2_PERCENT;
            }
        }
    }

    /// <summary>
    /// Only MONSTER_LIST grades feed Formula.GetSpeedIdle; garage monsters do not affect idle
    /// speed.
    /// </summary>
    public static void UpdateIdeleSpeed()
    {
        List<int> monsterGradeList = new List<int>();
        monsterGradeList.Clear();
        for (int i = 0; i < MONSTER_LIST.Count; i++)
        {
            monsterGradeList.Add(MONSTER_LIST[i].GetMonsterGrade());
        }
        IDEL_SPEED = Formula.GetSpeedIdle(monsterGradeList);
    }

    /// <summary>
    /// Fills retIndex with as many new team server indices as its length, without changing
    /// MONSTER_LIST. It fails, leaving retIndex untouched, when the total would exceed
    /// Monster.MAX_SLOT rather than the current capacity. Example: with existing {0,2}, two
    /// requests give 1, then, with 1 reserved, 3.
    /// </summary>
    public static bool GetServerIndexForAddMonsters(ref int[] retIndex)
    {
        bool checkComplete = false;

        if (MONSTER_LIST.Count + retIndex.Length <= Monster.MAX_SLOT)
        {
            checkComplete = true;
            List<int> tempMonsterList = new List<int>();
            tempMonsterList.Clear();
            for (int i = 0; i < MONSTER_LIST.Count; i++)
            {
                tempMonsterList.Add(MONSTER_LIST[i].GetServerIndex());
            }
            for (int i = 0; i < retIndex.Length; i++)
            {
                bool exist = false;
                int indexForServer = 0;
                List<ListOrder> tempList = new List<ListOrder>();
                for (int j = 0; j < tempMonsterList.Count; j++)
                {
                    ListOrder temp = new ListOrder();
                    temp.index = j;
                    temp.order = tempMonsterList[j];
                    tempList.Add(temp);
                }
                tempList.Sort(delegate (ListOrder A, ListOrder B)
                {
                    if (A.order > B.order) return 1;
                    else if (A.order < B.order) return -1;
                    return 0;
                });
                for (int j = 0; j < tempList.Count; j++)
                {
                    if (tempList[j].order != j)
                    {
                        indexForServer = j;
                        exist = true;
                        break;
                    }
                }
                if (!exist)
                {
                    indexForServer = tempMonsterList.Count;
                }
                retIndex[i] = indexForServer;
                tempMonsterList.Insert(indexForServer, indexForServer);
            }
        }
        return checkComplete;
    }
    /// <summary>
    /// Garage indices are allocated from 1000 upward. The gap test compares each sorted value with
    /// 1000 plus its position, so {1000,1002} gives 1001 and {1000,1001} gives 1002. An empty
    /// garage falls back to 1000.
    /// </summary>
    public static bool GetServerIndexForAddGarage(ref int[] retIndex)
    {
        bool checkComplete = false;

        if (GARAGE_LIST.Count + retIndex.Length <= 150)
        {
            checkComplete = true;
            List<int> tempGarageList = new List<int>();
            tempGarageList.Clear();
            for (int i = 0; i < GARAGE_LIST.Count; i++)
            {
                tempGarageList.Add(GARAGE_LIST[i].GetServerIndex());
            }
            for (int i = 0; i < retIndex.Length; i++)
            {
                bool exist = false;
                int indexForServer = 1000;
                int listIndex = 0;
                List<ListOrder> tempList = new List<ListOrder>();
                for (int j = 0; j < tempGarageList.Count; j++)
                {
                    ListOrder temp = new ListOrder();
                    temp.index = j;
                    temp.order = tempGarageList[j];
                    tempList.Add(temp);
                }
                tempList.Sort(delegate (ListOrder A, ListOrder B)
                {
                    if (A.order > B.order) return 1;
                    else if (A.order < B.order) return -1;
                    return 0;
                });
                for (int j = 0; j < tempList.Count; j++)
                {
                    if (tempList[j].order != 1000 + j)
                    {
                        indexForServer = 1000 + j;
                        listIndex = j;
                        exist = true;
                        break;
                    }
                }
                if (!exist)
                {
                    indexForServer = 1000 + tempGarageList.Count;
                    listIndex = tempGarageList.Count;
                }
                retIndex[i] = indexForServer;
                // The working copy is inserted at listIndex rather than at the server index,
                // because garage server indices are offset by 1000.
                tempGarageList.Insert(listIndex, indexForServer);
            }
        }
        return checkComplete;
    }

    /// <summary>
    /// Uses the same allocation as GetServerIndexForAddMonsters, bounded by Relic.MAX_SLOT.
    /// </summary>
    public static bool GetServerIndexForAddRelic(ref int[] retIndex)
    {
        bool checkComplete = false;

        if (RELIC_LIST.Count + retIndex.Length <= Relic.MAX_SLOT)
        {
            checkComplete = true;
            List<int> tempRelicList = new List<int>();
            tempRelicList.Clear();
            for (int i = 0; i < RELIC_LIST.Count; i++)
            {
                tempRelicList.Add(RELIC_LIST[i].GetServerIndex());
            }
            for (int i = 0; i < retIndex.Length; i++)
            {
                bool exist = false;
                int indexForServer = 0;
                List<ListOrder> tempList = new List<ListOrder>();
                for (int j = 0; j < tempRelicList.Count; j++)
                {
                    ListOrder temp = new ListOrder();
                    temp.index = j;
                    temp.order = tempRelicList[j];
                    tempList.Add(temp);
                }
                tempList.Sort(delegate (ListOrder A, ListOrder B)
                {
                    if (A.order > B.order) return 1;
                    else if (A.order < B.order) return -1;
                    return 0;
                });
                for (int j = 0; j < tempList.Count; j++)
                {
                    if (tempList[j].order != j)
                    {
                        indexForServer = j;
                        exist = true;
                        break;
                    }
                }
                if (!exist)
                {
                    indexForServer = tempRelicList.Count;
                }
                retIndex[i] = indexForServer;
                tempRelicList.Insert(indexForServer, indexForServer);
            }
        }
        return checkComplete;
    }

    /// <summary>
    /// Clears retEquipmentList, fills it with count new indices and returns them joined by dashes.
    /// Example: with existing {0,2} and count 2, the first pass gives 1 (position 1 holds 2);
    /// {0,1,2} then has no gap, so the second gives 3, and the result is "1-3". A count of 0
    /// returns an empty string.
    /// </summary>
    public static string GetServerIndexForAddEquipments(int count, ref List<int> retEquipmentList)
    {
        int createCount = count;
        List<int> tempEquipmentList = new List<int>();
        tempEquipmentList.Clear();
        string retGetResult = string.Empty;
        retEquipmentList.Clear();

        for (int j = 0; j < EQUIPMENT_LIST_USER.Count; j++)
        {
            tempEquipmentList.Add(EQUIPMENT_LIST_USER[j].GetServerIndex());
        }
        for (int i = 0; i < createCount; i++)
        {
            bool exist = false;
            int indexForServer = 0;
            List<ListOrder> tempList = new List<ListOrder>();
            for (int j = 0; j < tempEquipmentList.Count; j++)
            {
                ListOrder temp = new ListOrder();
                temp.index = j;
                temp.order = tempEquipmentList[j];
                tempList.Add(temp);
            }
            tempList.Sort(delegate (ListOrder A, ListOrder B)
            {
                if (A.order > B.order) return 1;
                else if (A.order < B.order) return -1;
                return 0;
            });
            for (int j = 0; j < tempList.Count; j++)
            {
                if (tempList[j].order != j)
                {
                    indexForServer = j;
                    exist = true;
                    break;
                }
            }
            if (!exist)
            {
                indexForServer = tempEquipmentList.Count;
            }
            retEquipmentList.Add(indexForServer);
            tempEquipmentList.Insert(indexForServer, indexForServer);

            if (i == createCount - 1)
            {
                retGetResult += indexForServer;
            }
            else
            {
                retGetResult += indexForServer + "-";
            }
        }
        return retGetResult;
    }

    /// <summary>
    /// Sums the battle points of all round entries and converts the total with
    /// Formula.GetShowAttackPower. Any entry with ServerIndex -1 forces the result to 0, so only a
    /// fully filled team shows a power.
    /// </summary>
    public static void UpdateRoundBattlePoint()
    {
        BATTLE_POWER_ROUND = 0;
        bool isComplete = true;
        ulong resultTotalBattlePoint = 0;
        for (int i = 0; i < ROUND_LIST.Length; i++)
        {
            if (ROUND_LIST[i].ServerIndex == -1)
            {
                isComplete = false;
            }
            resultTotalBattlePoint += ROUND_LIST[i].GetBattlePoint();
        }
        BATTLE_POWER_ROUND = Formula.GetShowAttackPower(resultTotalBattlePoint);
        if (!isComplete)
        {
            BATTLE_POWER_ROUND = 0;
        }
    }
    /// <summary>
    /// 내 round 파티 설정을 서버에 전송합니다
    /// </summary>
    public static void SendRoundTeam()
    {
        // The team is sent even when incomplete, with isComplete passed to the server. Unlike
        // UpdateRoundBattlePoint, the power sent is not zeroed for an incomplete team.
        bool isComplete = true;
        string roundSender = string.Empty;
        ulong resultTotalBattlePoint = 0;
        for (int i = 0; i < ROUND_LIST.Length; i++)
        {
            roundSender += ROUND_LIST[i].ServerIndex + "@";
            resultTotalBattlePoint += ROUND_LIST[i].GetBattlePoint();

            if (ROUND_LIST[i].ServerIndex == -1)
            {
                isComplete = false;
            }
        }
        resultTotalBattlePoint = (ulong)Formula.GetShowAttackPower(resultTotalBattlePoint);
        // Server indices were each followed by "@", so entries 3, -1 and 5 begin "3@-1@5@".
        // Removing from the last "@" drops the trailing separator; ROUND_LIST always has entries,
        // so a separator exists.
        roundSender = roundSender.Remove(roundSender.LastIndexOf('@'));

        Singleton<ServerManager>.Instance.Start_Co_API_ROUND_PARTY_SET(resultTotalBattlePoint.ToString(), roundSender, isComplete, (ret) => {});
    }

    /// <summary>
    /// Matches relics by comparing GetSeq with dicIndex. It returns the first match's SERVER_INDEX
    /// and sets count to the total number of matches, or returns -1 with count 0 when none match.
    /// </summary>
    public static int GetRelicServerIndex(int dicIndex, out int count)
    {
        int result = -1;
        count = 0;
        for (int i = 0; i < RELIC_LIST.Count; i++)
        {
            if (RELIC_LIST[i].GetSeq() == dicIndex)
            {
                if (result == -1)
                {
                    result = RELIC_LIST[i].SERVER_INDEX;
                }
                count++;
            }
        }
        return result;
    }

    /// <summary>
    /// Stops at the first relic whose GetSeq equals dicIndex; an empty RELIC_LIST returns false.
    /// </summary>
    public static bool ExistRelicDicIndex(int dicIndex)
    {
        bool isExist = false;
        for (int i = 0; i < RELIC_LIST.Count; i++)
        {
            if (RELIC_LIST[i].GetSeq() == dicIndex)
            {
                isExist = true;
                break;
            }
        }
        return isExist;
    }

    #endregion
}
