/*
 * Tracks one dungeon slot: up to three assigned monsters, a numeric adventure state and a
 * countdown in seconds. SetMonsterIndex links and unlinks monster records, sends the change to the
 * server and then recomputes a grade-based time reduction. InitRemainTime starts the countdown
 * from a base time, and SetRemainTime moves it by a delta while the state is 3. Every path that
 * brings the reduced time to zero or below clamps it, sets state 2 and, when Manager_Menu.Instance
 * exists, refreshes the reward state and the menu. After each change the "MM:SS" display string is
 * rebuilt from the reduced time.
 */
using UnityEngine;

public class DungeonBase
{
    public int Index;

    // MONSRTER INFO
    public int[] MonsterIndex = new int[3] { -1, -1, -1 };
    /// <summary>
    /// True only while all three MonsterIndex slots are -1. UpdateEmptyMonster keeps it in step
    /// after each slot change.
    /// </summary>
    public bool IS_EMPTY_MONSTER = true;

    // TIME INFO
    public int REMAIN_TIME_GRADE = 0;
    /// <summary>
    /// REMAIN_TIME_CONVERT is always derived as REMAIN_TIME_BASE - REMAIN_TIME_GRADE and clamped to
    /// 0 when that is zero or less. For example, a base of 1800 and a grade of 300 give 1500
    /// seconds, shown as "25:00".
    /// </summary>
    public int REMAIN_TIME_BASE = 1800;
    public int REMAIN_TIME_CONVERT = 1800;
    /// <summary>
    /// The default text "30:00" matches the default of 1800 seconds.
    /// </summary>
    public string STR_REMAIN_TIME_CONVERT = (30).ToString("D2") + ":" + (0).ToString("D2");
    /// <summary>
    /// Set to 1800 - REMAIN_TIME_GRADE, which is the full reduced duration, whatever the current
    /// base is.
    /// </summary>
    public int REMAIN_TIME_SUM = 1800;


    // FOR DETAIL IN REMAIN
    public float CURRENT_TIME_FOR_DETAIL = 1800f;
    /// <summary>
    /// InitRemainTime resets this to 0, along with CURRENT_TIME_FOR_DETAIL to the base. Elsewhere
    /// in this class the two values are only copied by Clone.
    /// </summary>
    public int BEFORE_TIME_FOR_DETAIL = 0;

    // 진행 수준
    public int ADVENTURE_STATE = 0;

    // 시작 시간
    public System.DateTime START_TIME;

    /// <summary>
    /// A new slot starts in state 0 with all slots empty. In state 0, InitRemainTime does nothing
    /// until another state is set.
    /// </summary>
    public static DungeonBase Create(int index)
    {
        DungeonBase instance = new DungeonBase();
        instance.Index = index;

        instance.SetAdventureState(0);
        instance.MonsterIndex[0] = -1;
        instance.MonsterIndex[1] = -1;
        instance.MonsterIndex[2] = -1;
        instance.UpdateEmptyMonster();
        return instance;
    }

    /// <summary>
    /// Restores a slot from saved values without server calls. Only the empty flag is recomputed;
    /// grade and times keep their current values.
    /// </summary>
    public void Load(int index, int adventure_state, int mon0, int mon1, int mon2)
    {
        this.Index = index;

        SetAdventureState(adventure_state);
        this.MonsterIndex[0] = mon0;
        this.MonsterIndex[1] = mon1;
        this.MonsterIndex[2] = mon2;

        UpdateEmptyMonster();
    }

    /// <summary>
    /// The new instance has its own MonsterIndex array, and only the elements are copied, so
    /// changing a slot on the clone leaves the original untouched.
    /// </summary>
    public DungeonBase Clone()
    {
        DungeonBase instance = new DungeonBase();

        instance.Index = this.Index;
        instance.SetAdventureState(this.ADVENTURE_STATE);
        instance.START_TIME = this.START_TIME;

        instance.MonsterIndex[0] = this.MonsterIndex[0];
        instance.MonsterIndex[1] = this.MonsterIndex[1];
        instance.MonsterIndex[2] = this.MonsterIndex[2];

        instance.REMAIN_TIME_BASE = this.REMAIN_TIME_BASE;
        instance.REMAIN_TIME_GRADE = this.REMAIN_TIME_GRADE;
        instance.SetRemainTimeConvert(this.REMAIN_TIME_CONVERT);
        instance.STR_REMAIN_TIME_CONVERT = this.STR_REMAIN_TIME_CONVERT;
        instance.REMAIN_TIME_SUM = this.REMAIN_TIME_SUM;
        instance.CURRENT_TIME_FOR_DETAIL = this.CURRENT_TIME_FOR_DETAIL;
        instance.BEFORE_TIME_FOR_DETAIL = this.BEFORE_TIME_FOR_DETAIL;
        return instance;
    }

    /// <summary>
    /// 빈 몬스터 초기화 
    /// </summary>
    public void UpdateEmptyMonster()
    {
        if (MonsterIndex[0] != -1 || MonsterIndex[1] != -1 || MonsterIndex[2] != -1)
        {
            IS_EMPTY_MONSTER = false;
        }
        else
        {
            IS_EMPTY_MONSTER = true;

        }
    }

    public void SetAdventureState(int state)
    {
        ADVENTURE_STATE = state;
    }

    public int GetAdventureState()
    {
        return ADVENTURE_STATE;
    }

    public void SetRemainTimeConvert(int remainTime)
    {
        REMAIN_TIME_CONVERT = remainTime;
    }

    /// <summary>
    /// Sets state 1 and then sends the slot-plus request with the slot index and the RUBY resource
    /// name. In state 1, UpdateRemainTIme resets the base to 1800.
    /// </summary>
    public void DungeonClear()
    {
        SetAdventureState(1);

        Singleton<ServerManager>.Instance.Start_Co_API_SECRET_DUNGEON_SLOT_PLUS(Index.ToString(), StatesResources.RUBY.ToString());
    }

    /// <summary>
    /// 탐색 시작 
    /// </summary>
    public void AdventureStart()
    {
        // The state must change to 3 before InitRemainTime runs, because InitRemainTime is skipped
        // in state 0.
        SetAdventureState(3);

        InitRemainTime(1800);
    }

    public void AdventureCompletByRuby(bool isLoad = false)
    {
        // Zeroes every time field, which gives "00:00". With isLoad true, only these local fields
        // change, with no server commit and no menu refresh.
        SetAdventureState(2);

        REMAIN_TIME_BASE = 0;
        SetRemainTimeConvert(0);
        REMAIN_TIME_SUM = 0;
        STR_REMAIN_TIME_CONVERT = (REMAIN_TIME_CONVERT / 60).ToString("D2") + ":" + (REMAIN_TIME_CONVERT % 60).ToString("D2");

        if (isLoad == false)
        {
            Singleton<ServerManager>.Instance.Start_Co_API_SECRET_DUNGEON_SLOT_UNIT_COMMIT(Index.ToString(), StatesResources.RUBY.ToString());

            if (Manager_Menu.Instance != null)
            {
                Dungeon.UpdateRewardState(-1);
                Manager_Menu.Instance.UpdateNewDungeon();
            }
        }
    }

    #region TIME_FUNCTION 

    /// <summary>
    /// 남은 시간 초기화
    /// </summary>
    /// <param name="time"></param>
    public void InitRemainTime(int time)
    {
        // This does nothing in state 0.
        if (GetAdventureState() != 0)
        {
            REMAIN_TIME_BASE = time;
            // This call already computes the grade, the reduced time and a possible switch to
            // state 2. The next line then applies the same subtraction again.
            UpdateInitRemainTIme();
            SetRemainTimeConvert(REMAIN_TIME_BASE - REMAIN_TIME_GRADE);

            CURRENT_TIME_FOR_DETAIL = REMAIN_TIME_BASE;
            BEFORE_TIME_FOR_DETAIL = 0;

            // This is reached when the monsters' grade reduction is at least the base. For
            // example, a base of 1800 and a grade of 1900 give 0 and state 2 at once.
            if (REMAIN_TIME_CONVERT <= 0)
            {
                REMAIN_TIME_BASE = 0;
                SetRemainTimeConvert(0);
                SetAdventureState(2);
                if (Manager_Menu.Instance != null)
                {
                    Dungeon.UpdateRewardState(-1);
                    Manager_Menu.Instance.UpdateNewDungeon();
                }
            }
            STR_REMAIN_TIME_CONVERT = (REMAIN_TIME_CONVERT / 60).ToString("D2") + ":" + (REMAIN_TIME_CONVERT % 60).ToString("D2");
            REMAIN_TIME_SUM = 1800 - REMAIN_TIME_GRADE;

            UpdateEmptyMonster();
        }
    }

    /// <summary>
    /// 던전에 몬스터 추가 또는 삭제 
    /// </summary>
    /// <param name="monsIndexByDungeon"></param>
    /// <param name="monsIndexByMonsterList"></param>
    public void SetMonsterIndex(int monsIndexByDungeon, int monsIndexByMonsterList, bool needSave = true)
    {
        // monsIndexByDungeon picks a slot from 0 to 2. Passing -1 as monsIndexByMonsterList
        // empties that slot. The previous monster is unlinked before the new one is linked to this
        // dungeon's Index. The setting request is sent only when needSave is true, while emptying
        // a slot sends the OFF request with the previous index.
        int beforeMonsterIndex = MonsterIndex[monsIndexByDungeon];
        MonsterIndex[monsIndexByDungeon] = monsIndexByMonsterList;

        if (beforeMonsterIndex != -1)
        {
            StatesCurrent.MONSTER_LIST[StatesCurrent.GetMonsterListIndex(beforeMonsterIndex)].SetBelongDungeonIndex(-1);

        }

        if (monsIndexByMonsterList != -1)
        {
            StatesCurrent.MONSTER_LIST[StatesCurrent.GetMonsterListIndex(monsIndexByMonsterList)].SetBelongDungeonIndex(Index);
            if (needSave == true)
                Singleton<ServerManager>.Instance.Start_Co_API_SECRET_DUNGEON_SLOT_VS_MONSTER_SETTING(Index.ToString(), monsIndexByDungeon.ToString(), monsIndexByMonsterList.ToString());
        }
        else
        {
            Singleton<ServerManager>.Instance.Start_Co_API_SECRET_DUNGEON_SLOT_VS_MONSTER_SETTING_OFF(Index.ToString(), monsIndexByDungeon.ToString(), beforeMonsterIndex.ToString());
        }

        // The time is recomputed with the new slot contents before the empty flag is refreshed.
        UpdateRemainTIme();
        UpdateEmptyMonster();
    }

    /// <summary>
    /// 던전 상태 새로고침
    /// </summary>
    public void RefreshDungeonState()
    {
        UpdateRemainTIme();
    }

    /// <summary>
    /// 남은 시간 업데이트 
    /// </summary>
    /// <param name="time"></param>
    public void SetRemainTime(int time = -1)
    {
        // This counts only when at least one monster is assigned and the state is 3. The time is
        // added, so the default -1 takes one second off. For example, a base of 1800 and a grade
        // of 300 after one call give 1499, shown as "24:59". At zero this path resets the base to
        // 1800, while the other paths set it to 0.
        if (MonsterIndex[0] != -1 || MonsterIndex[1] != -1 || MonsterIndex[2] != -1)
        {
            if (GetAdventureState() == 3)
            {
                REMAIN_TIME_BASE += time;
                SetRemainTimeConvert(REMAIN_TIME_BASE - REMAIN_TIME_GRADE);

                if (REMAIN_TIME_CONVERT <= 0)
                {
                    REMAIN_TIME_BASE = 1800;
                    SetRemainTimeConvert(0);
                    SetAdventureState(2);
                    if (Manager_Menu.Instance != null)
                    {
                        Dungeon.UpdateRewardState(-1);
                        Manager_Menu.Instance.UpdateNewDungeon();
                    }
                }
                STR_REMAIN_TIME_CONVERT = (REMAIN_TIME_CONVERT / 60).ToString("D2") + ":" + (REMAIN_TIME_CONVERT % 60).ToString("D2");
                REMAIN_TIME_SUM = 1800 - REMAIN_TIME_GRADE;
            }
        }
    }

    /// <summary>
    /// 몬스터 변경에 따른 던전의 남은시간 변경
    /// </summary>
    private void UpdateRemainTIme()
    {

        // The grades of the filled slots are summed and then divided by 3 with integer division,
        // so empty slots count as zero. For example, grades 3, 3 and empty give 6 / 3 = 2, which
        // is the value passed to Formula.
        int sum = 0;
        for (int i = 0; i < MonsterIndex.Length; ++i)
        {
            if (MonsterIndex[i] != -1)
            {
                sum += (StatesCurrent.MONSTER_LIST[
                    StatesCurrent.GetMonsterListIndex(MonsterIndex[i])]).GetMonsterGrade();
            }
        }
        REMAIN_TIME_GRADE = Formula.GetCoolTImeDungeonExploration(sum / MonsterIndex.Length);
        // In state 1 the base goes back to 1800 before the reduction is applied.
        if (GetAdventureState() == 1)
        {
            REMAIN_TIME_BASE = 1800;
        }
        SetRemainTimeConvert(REMAIN_TIME_BASE - REMAIN_TIME_GRADE);

        if (REMAIN_TIME_CONVERT <= 0)
        {
            REMAIN_TIME_BASE = 0;
            SetRemainTimeConvert(0);
            SetAdventureState(2);
            if (Manager_Menu.Instance != null)
            {
                Dungeon.UpdateRewardState(-1);
                Manager_Menu.Instance.UpdateNewDungeon();
            }
        }
        STR_REMAIN_TIME_CONVERT = (REMAIN_TIME_CONVERT / 60).ToString("D2") + ":" + (REMAIN_TIME_CONVERT % 60).ToString("D2");
    }

    /// <summary>
    /// Same computation as UpdateRemainTIme, except that it never resets the base for state 1.
    /// InitRemainTime uses it after setting its own base.
    /// </summary>
    private void UpdateInitRemainTIme()
    {

        int sum = 0;

        for (int i = 0; i < MonsterIndex.Length; ++i)
        {
            if (MonsterIndex[i] != -1)
            {
                sum += (StatesCurrent.MONSTER_LIST[
                    StatesCurrent.GetMonsterListIndex(MonsterIndex[i])]).GetMonsterGrade();
            }
        }

        REMAIN_TIME_GRADE = Formula.GetCoolTImeDungeonExploration(sum / MonsterIndex.Length);

        SetRemainTimeConvert(REMAIN_TIME_BASE - REMAIN_TIME_GRADE);

        if (REMAIN_TIME_CONVERT <= 0)
        {
            REMAIN_TIME_BASE = 0;
            SetRemainTimeConvert(0);
            SetAdventureState(2);
            if (Manager_Menu.Instance != null)
            {
                Dungeon.UpdateRewardState(-1);
                Manager_Menu.Instance.UpdateNewDungeon();
            }
        }
        STR_REMAIN_TIME_CONVERT = (REMAIN_TIME_CONVERT / 60).ToString("D2") + ":" + (REMAIN_TIME_CONVERT % 60).ToString("D2");
    }

    /// <summary>
    /// 루비로 완료하기
    /// </summary>
    /// <returns></returns>
    public int GetCompletRuby()
    {
        // Passes whole minutes, rounded down. For example, 1499 seconds become 24.
        return
            Formula.GetRubyDungeonImmediComplete(REMAIN_TIME_CONVERT / 60);
    }

    #endregion
}
