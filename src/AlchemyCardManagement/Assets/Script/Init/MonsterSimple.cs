/*
 * Keeps a small handle to one user monster by its server index, along with a cached dictionary
 * index, grade and category, and which list holds it. SetServerIndex looks the monster up through
 * StatesCurrent.GetMonsterListIndex and fills these fields, while Reset and UpdateRemove clear
 * them. The getters pick the list again from ServerIndex against Monster.GARAGE_OFFSET on every
 * call, updating ListType and CURRENT_LIST as they go. They then read live values from that list
 * and return 0 when the monster is not found.
 */
using System.Collections.Generic;
/// <summary>
/// 팀 생성할때 가볍게 만들어서 작업용으로 사용할 몬스터
/// </summary>
public class MonsterSimple {
    public int ServerIndex;
    public int DicIndex;
    public int Grade;
    public int Category;
    /// <summary>
    /// 1 means the garage list and 0 the monster list, chosen by whether ServerIndex is greater
    /// than Monster.GARAGE_OFFSET; Reset sets it to -1.
    /// </summary>
    public int ListType;
    public List<MonsterUser> CURRENT_LIST;

    public MonsterSimple() {
    }
    public void Reset() {
        ServerIndex = -1;
        DicIndex = -1;
        Grade = 0;
        Category = -1;
        ListType = -1;
        CURRENT_LIST = null;
    }
    /// <summary>
    /// Returns true and clears every field when the server index is no longer found; otherwise it
    /// changes nothing and returns false.
    /// </summary>
    public bool UpdateRemove() {
        bool check = false;
        int index = StatesCurrent.GetMonsterListIndex(ServerIndex);
        if (index == -1) {
            ServerIndex = -1;
            DicIndex = -1;
            Grade = 0;
            Category = -1;
            ListType = -1;
            CURRENT_LIST = null;
            check = true;
        }
        return check;
    }
    public void SetServerIndex(int serverIndex) {
        //-1로 넘어오면 삭제
        if (serverIndex == -1) {
            Reset();
        }
        //-1 아니면 새로 할당함
        else {
            ServerIndex = serverIndex;
            //해당 리스트에서 현제 몬스터 인덱스 찾기
            int index = StatesCurrent.GetMonsterListIndex(ServerIndex);
            //몬스터가 현제 리스트에 있을때
            if (index != -1) {
                //garages
                if (ServerIndex > Monster.GARAGE_OFFSET) {                    
                    // Only an index strictly greater than GARAGE_OFFSET goes to the garage list;
                    // an index equal to it uses the monster list.
                    ListType = 1;
                    CURRENT_LIST = StatesCurrent.GARAGE_LIST;
                }
                //monsters
                else {
                    ListType = 0;
                    CURRENT_LIST = StatesCurrent.MONSTER_LIST;
                }
                //할당
                Grade = CURRENT_LIST[index].GetMonsterGrade();
                Category = CURRENT_LIST[index].GetCategory();
                DicIndex = CURRENT_LIST[index].GetMonsterDicIndex();
            }
            //해당 리스트에 목록이 없을때 
            else {
                // Only ServerIndex is set back to -1 here; DicIndex, Grade, Category and ListType
                // keep whatever values they had before.
                ServerIndex = -1;
            }
        }
    }
    /// <summary>
    /// Looked up fresh on each call rather than cached, so it returns -1 once the monster leaves
    /// its list.
    /// </summary>
    public int GetListIndex() {
        return StatesCurrent.GetMonsterListIndex(ServerIndex);
    }
    public List<MonsterUser> GetCurrentList() {
        int index = StatesCurrent.GetMonsterListIndex(ServerIndex);
        if (ServerIndex > Monster.GARAGE_OFFSET) {
            ListType = 1;
            CURRENT_LIST = StatesCurrent.GARAGE_LIST;
        } else {
            ListType = 0;
            CURRENT_LIST = StatesCurrent.MONSTER_LIST;
        }
        return CURRENT_LIST;
    }
    public int GetListType() {
        int index = StatesCurrent.GetMonsterListIndex(ServerIndex);
        if (ServerIndex > Monster.GARAGE_OFFSET) {
            ListType = 1;
            CURRENT_LIST = StatesCurrent.GARAGE_LIST;
        } else {
            ListType = 0;
            CURRENT_LIST = StatesCurrent.MONSTER_LIST;
        }
        return ListType;
    }
    /// <summary>
    /// The index is found before the list is chosen, and a missing monster gives 0 instead of
    /// reading from the list.
    /// </summary>
    public int GetSoulLv() {
        int retVal = 0;
        int index = StatesCurrent.GetMonsterListIndex(ServerIndex);
        if (ServerIndex > Monster.GARAGE_OFFSET) {
            ListType = 1;
            CURRENT_LIST = StatesCurrent.GARAGE_LIST;
        } else {
            ListType = 0;
            CURRENT_LIST = StatesCurrent.MONSTER_LIST;
        }
        if (index != -1) {
            // The soul level is cast to int before it is returned.
            retVal = (int)CURRENT_LIST[index].CURRENT_SOUL_LV;
        }
        return retVal;
    }
    public ulong GetSpentSoul() {
        ulong retVal = 0;
        int index = StatesCurrent.GetMonsterListIndex(ServerIndex);
        if (ServerIndex > Monster.GARAGE_OFFSET) {
            ListType = 1;
            CURRENT_LIST = StatesCurrent.GARAGE_LIST;
        } else {
            ListType = 0;
            CURRENT_LIST = StatesCurrent.MONSTER_LIST;
        }
        if (index != -1) {
            retVal = CURRENT_LIST[index].GetSpentSoul();
        }
        return retVal;
    }
    public ulong GetBattlePoint() {
        ulong retVal = 0;
        int index = StatesCurrent.GetMonsterListIndex(ServerIndex);
        if (ServerIndex > Monster.GARAGE_OFFSET) {
            ListType = 1;
            CURRENT_LIST = StatesCurrent.GARAGE_LIST;
        } else {
            ListType = 0;
            CURRENT_LIST = StatesCurrent.MONSTER_LIST;
        }
        if (index != -1) {
            // The battle point is computed by the monster on every call rather than read from a
            // cached field.
            retVal = CURRENT_LIST[index].GetEndBattleScoreByCalculate();
        }
        return retVal;
    }
}
