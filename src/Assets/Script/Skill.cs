/*
 * Defines skill table entries (SkillBase) and the player's per-skill state (SkillUser). SkillUser
 * reads its table entry in Skill.DIC_SKILL by index, multiplies its cool time by 60, and counts
 * that down through SetRemainTime. When the remaining time reaches 0 the skill becomes active, and
 * UseActiveSkill restarts the count. LevelUp raises the level and opens the skill, then refreshes
 * player stats, mine revenue and, for three comrade skills, every monster's stats.
 */
using UnityEngine;

public class SkillBase
{
    public int SEQ = 0;
    public int TYPE = 0;		//  스킬 버프 효과 타입 (1 DROP / 2 BUFF)
    public string KEY;		//  전용 텍스트 테이블 키(skill)
    public int ELEMENT = 0;		//  속성 타입 (Element 참조)
    public int COOLTIME = 0;		//  스킬 쿨타임
    public int DURATION = 0;		//  효과 지속 시간
    public int[] LEVEL = new int[10];		//  레벨별 스킬 수치

    // ################################################################################################
    public static SkillBase Create(int seq, int type, string key, int element, int cooltime, int duration,
        int level_1, int level_2, int level_3, int level_4, int level_5, int level_6, int level_7, int level_8, int level_9, int level_10)
    {
        SkillBase skillBase = new SkillBase();

        skillBase.SEQ = seq;
        skillBase.TYPE = type;
        skillBase.KEY = key;
        skillBase.ELEMENT = element;
        skillBase.COOLTIME = cooltime;
        skillBase.DURATION = duration;
        skillBase.LEVEL[0] = level_1;
        skillBase.LEVEL[1] = level_2;
        skillBase.LEVEL[2] = level_3;
        skillBase.LEVEL[3] = level_4;
        skillBase.LEVEL[4] = level_5;
        skillBase.LEVEL[5] = level_6;
        skillBase.LEVEL[6] = level_7;
        skillBase.LEVEL[7] = level_8;
        skillBase.LEVEL[8] = level_9;
        skillBase.LEVEL[9] = level_10;

        return skillBase;
    }

    // ################################################################################################

    public SkillBase Clone()
    {
        // Makes an independent copy: the clone's LEVEL array is its own new array filled value by
        // value, so later changes to one do not affect the other.
        SkillBase dicSkill = new SkillBase();

        dicSkill.SEQ =      SEQ;
        dicSkill.TYPE =     TYPE;
        dicSkill.KEY =      KEY;
        dicSkill.ELEMENT =  ELEMENT;
        dicSkill.COOLTIME = COOLTIME;
        dicSkill.DURATION = DURATION;

        for (int i = 0; i < dicSkill.LEVEL.Length; ++i)
        {
            dicSkill.LEVEL[i] = LEVEL[i];
        }

        return dicSkill;
    }
}

public class SkillUser
{
    private int DIC_INDEX;
    private bool OPEN_STATE;
    private int LEVEL;

    private bool ACTIVE_STATE;
    private bool UI_UPDATE_STATE;

    /// <summary>
    /// Remaining cool time, in the same units as BASE_COOL_TIME; SetRemainTime clamps it at 0 and
    /// formats it as mm:ss.
    /// </summary>
    public int REMAIN_COOL_TIME;
    public int BASE_COOL_TIME;

    public string STR_REMAIN_COOL_TIME;


    public System.DateTime START_TIME;

    // ################################################################################################
    public static SkillUser Create(int dic_index)
    {
        SkillUser skillUser = new SkillUser();

        skillUser.DIC_INDEX = dic_index;

        skillUser.OPEN_STATE = false;
        skillUser.LEVEL = 0;

        skillUser.REMAIN_COOL_TIME = 0; 
        // The table cool time is multiplied by 60 here, and SetRemainTime later splits the value
        // back into minutes and seconds; dic_index must be a valid index into Skill.DIC_SKILL.
        skillUser.BASE_COOL_TIME = Skill.DIC_SKILL[dic_index].COOLTIME * 60;

        skillUser.UI_UPDATE_STATE = false;
        skillUser.START_TIME = System.DateTime.Now.AddDays(-100);
        skillUser.ACTIVE_STATE = false;

        return skillUser;
    }

    public static SkillUser CreateToLoad(int dic_index, bool open_state, int level)
    {
        SkillUser skillUser = new SkillUser();

        skillUser.DIC_INDEX = dic_index;

        skillUser.OPEN_STATE = open_state;
        skillUser.LEVEL = level;

        skillUser.REMAIN_COOL_TIME = 0;
        skillUser.BASE_COOL_TIME = Skill.DIC_SKILL[dic_index].COOLTIME * 60;

        skillUser.UI_UPDATE_STATE = false;
        skillUser.START_TIME = System.DateTime.Now.AddDays(-100);
        skillUser.ACTIVE_STATE = false;

        return skillUser;
    }

    public void Load(int dic_index, bool open_state, int level)
    {
        DIC_INDEX       = dic_index;
        OPEN_STATE      = open_state;
        LEVEL           = level;

        BASE_COOL_TIME  = Skill.DIC_SKILL[dic_index].COOLTIME * 60;
        // Unlike the two creators, Load starts a full cool time, so the skill becomes active only
        // after SetRemainTime counts it down.
        REMAIN_COOL_TIME = BASE_COOL_TIME;

        UI_UPDATE_STATE = false;
        ACTIVE_STATE = false;
    }

    // ################################################################################################

    public void SetDicIndex(int index) { DIC_INDEX = index; }

    public int GetDicIndex() { return DIC_INDEX; }

    public void SetOpenState(bool openState)
    {
        OPEN_STATE = openState;

        UI_UPDATE_STATE = false;
        // Adding 0 recomputes the state without changing the time, so an opened skill with nothing
        // remaining becomes active at once.
        SetRemainTime(0);
    }
    public bool GetOpenState() { return OPEN_STATE; }

    public bool GetUiUpdateState() { return UI_UPDATE_STATE; }
    public void SetUiUpdateState(bool updateState = true) { UI_UPDATE_STATE = updateState; }

    public bool GetActiveState() { return ACTIVE_STATE; }

    public void LevelUp(int lv = 1)
    {
        LEVEL += lv;
        // The skill must be opened before SetRemainTime, which does nothing for closed skills.
        OPEN_STATE = true;

        // Only when the level lands exactly on 1, a large negative step forces the cool time to 0
        // so a new skill is usable at once: 0 + (-1000000) is at or below 0, so ACTIVE_STATE turns
        // true and the time is clamped to 0.
        if(LEVEL == 1)
        {
            SetRemainTime(-1000000);

            START_TIME = System.DateTime.Now.AddDays(-100);
            Singleton<LocalManager>.Instance.SaveSkillCoolTime();
        }

        Skill.UpdatePlayerStat(DIC_INDEX);

        for (int i = 0; i < StatesCurrent.MINE_LIST.Count; ++i)
        {
            StatesCurrent.MINE_LIST[i].SetRevenueGold();
        }

        //  ### 기여도 TOP 3 유닛들의 버프효과는 갱신시켜줘야함.
        if ((Skill.SKILL_KIND)DIC_INDEX == Skill.SKILL_KIND.COMRADEHUP || 
            (Skill.SKILL_KIND)DIC_INDEX == Skill.SKILL_KIND.COMRADETOP ||
            (Skill.SKILL_KIND)DIC_INDEX == Skill.SKILL_KIND.COMRADEMONEY)
        {
            for(int i = 0; i < StatesCurrent.MONSTER_LIST.Count; ++i)
            {
                StatesCurrent.MONSTER_LIST[i].UpdateCurrentStat();
            }

            Manager_Menu.Instance.RefreshOptiMonster();
        }

        Achievments.ArriveAchieveSkill();
    }

    public int GetLevel() { return LEVEL; }

    public int GetPrice()
    {
        // The cost table row is DIC_INDEX % 5 and the column is the current level; skill 7 at
        // level 3 reads row 2, column 3, so LEVEL must stay within the table's columns.
        int index = DIC_INDEX % 5;

        return Skill._UPGRADE_COST_RUBY[index, LEVEL];
    }

    /// <summary>
    /// Adds time (default -1) only for open skills that are not yet active. At or below 0 the skill
    /// becomes active and the value is clamped to 0; otherwise the text is refreshed, so 125 gives
    /// 02:05.
    /// </summary>
    public void SetRemainTime(int time = -1)
    {
        if (OPEN_STATE && !ACTIVE_STATE)
        {
            REMAIN_COOL_TIME = REMAIN_COOL_TIME + time;

            if (REMAIN_COOL_TIME <= 0)
            {
                ACTIVE_STATE = true;
                UI_UPDATE_STATE = false;
                REMAIN_COOL_TIME = 0;
            }
            else
            {
                ACTIVE_STATE = false;

                int min = Mathf.FloorToInt(REMAIN_COOL_TIME / 60f);
                int sec = Mathf.FloorToInt(REMAIN_COOL_TIME % 60f);

                STR_REMAIN_COOL_TIME = min.ToString("D2") + ":" + sec.ToString("D2");
            }
        }
    }

    public void UseActiveSkill()
    {
        REMAIN_COOL_TIME = BASE_COOL_TIME;
        UI_UPDATE_STATE = false;
        // ACTIVE_STATE must be cleared before SetRemainTime(0), which skips active skills; that
        // call refreshes the mm:ss text for the restarted cool time.
        ACTIVE_STATE = false;

        SetRemainTime(0);

        START_TIME = System.DateTime.Now;
        Singleton<LocalManager>.Instance.SaveSkillCoolTime();
        
        Manager_Menu.Instance.UI_UpdateMainSkill();
    }

    public void SetRemainTimeRate(float remainCoolTime)
    {
        // Cuts the remaining time by the given fraction, truncating the cut: 300 with 0.25 loses
        // 75 and leaves 225. Reaching 0 only clamps and clears UI_UPDATE_STATE, without setting
        // ACTIVE_STATE or refreshing the text, so the next SetRemainTime call makes the skill
        // active.
        REMAIN_COOL_TIME = REMAIN_COOL_TIME - (int) (REMAIN_COOL_TIME * remainCoolTime);

        if (REMAIN_COOL_TIME <= 0)
        {
            REMAIN_COOL_TIME = 0;
            UI_UPDATE_STATE = false;           
        }
        else
        {
            ACTIVE_STATE = false;
        }
    }
}
