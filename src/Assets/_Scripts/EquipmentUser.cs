/*
 * Holds one player equipment item: its type, server index, the server index of the monster holding
 * it, its upgrade level and its count of consecutive failed tries. IsUpgradeSucces rolls against
 * the table row for the current level without changing anything. The caller then passes the result
 * to TryUpgrade, which raises the level and resets the count on success, or increments the count
 * on failure, and saves in both cases. LEVEL is the key into Equipment.DIC_EQUIPMENT, so it must
 * stay within the table's range.
 */
using UnityEngine;

public class EquipmentUser
{
    private int SERVER_INDEX;
    private int DIC_INDEX;
    private int MONSTER_SERVER_INDEX;
    private int EQUIPMENT_TYPE;


    //강화 정보
    private int LEVEL = 0;    
    private int UPGRADE_TRY_COUNT = 0;


    // Ui 업데이트 유무
    private bool UI_UPDATE_STATE;

    /// <summary>
    /// A new item starts at level 0 with no failed tries and a monster index of -1. DIC_INDEX is
    /// left unset.
    /// </summary>
    public static EquipmentUser Create(int type, int serverIndex)
    {
        return new EquipmentUser()
        {
            SERVER_INDEX = serverIndex,
            MONSTER_SERVER_INDEX = -1,

            LEVEL = 0,
            UPGRADE_TRY_COUNT = 0,

            EQUIPMENT_TYPE = type
        };

    }

    public static EquipmentUser CreateToLoad(int type, int serverIndex, int monster_server_index, int level, int upgrade_try_count)
    {
        return new EquipmentUser()
        {
            SERVER_INDEX = serverIndex,
            MONSTER_SERVER_INDEX = monster_server_index,

            LEVEL = level,
            UPGRADE_TRY_COUNT = upgrade_try_count,

            EQUIPMENT_TYPE = type
        };

    }

    public void SetDicIndex(int index)
    {
        DIC_INDEX = index;
    }

    public int GetDicIndex()
    {
        return DIC_INDEX;
    }

    public void SetServerIndex(int index)
    {
        SERVER_INDEX = index;
    }

    public int GetServerIndex()
    {
        return SERVER_INDEX;
    }

    public void SetMonsterServerIndex(int monsterIndex)
    {
        MONSTER_SERVER_INDEX = monsterIndex;
    }

    public int GetMonsterServerIndex()
    {
        return MONSTER_SERVER_INDEX;
    }

    public void SetUiUpdateState(bool updateState = true)
    {
        UI_UPDATE_STATE = updateState;
    }

    public bool GetUiUpdateState()
    {
        return UI_UPDATE_STATE;
    }

    // 장착 아이템 타입 (무기/방어구)
    public int GetEquipmentType()
    {
        return EQUIPMENT_TYPE;
    }

    // 강화 정보
    // 확률
    public float GetProbBase()
    {
        return Equipment.DIC_EQUIPMENT[LEVEL].RATE;
    }

    // 누적확률
    public float GetProbBonus()
    {
        // Only up to STACK_MAX_TRY failures count. For example, a BONUSSTACK of 0.5, a
        // STACK_MAX_TRY of 10 and 14 failures give 0.5 × 10 = 5.
        int count = UPGRADE_TRY_COUNT;

        if (UPGRADE_TRY_COUNT > Equipment.DIC_EQUIPMENT[LEVEL].STACK_MAX_TRY)
        {
            count = Equipment.DIC_EQUIPMENT[LEVEL].STACK_MAX_TRY;
        }

        return Equipment.DIC_EQUIPMENT[LEVEL].BONUSSTACK * count;
    }

    // 강화 비용(루비)
    public int GetUpgradeRuby()
    {
        return Equipment.DIC_EQUIPMENT[LEVEL].RUBY;
    }

    // 강화 성공/실패
    public void TryUpgrade(bool isSucces)
    {
        if (isSucces)
        {
            LEVEL++;
            UPGRADE_TRY_COUNT = 0;
        }
        else
        {
            UPGRADE_TRY_COUNT++;
        }

        // The save happens after both success and failure.
        Singleton<DummyServerDataForDebug>.Instance.SaveUpdateEquipment();
    }

    // 강화 시도 후 상태
    public bool IsUpgradeSucces()
    {
        bool isSucces = false;
        // The float roll lies between 0 and 99 inclusive. The upgrade succeeds when rate + capped
        // bonus exceeds the roll, for example 30 + 5 = 35 against a roll of 20. A total above 99
        // always succeeds, and a total of 0 or less never does.
        float uniformRandom = Random.Range(0f, 99f);

        int count = UPGRADE_TRY_COUNT;
        if (UPGRADE_TRY_COUNT > Equipment.DIC_EQUIPMENT[LEVEL].STACK_MAX_TRY)
        {
            count = Equipment.DIC_EQUIPMENT[LEVEL].STACK_MAX_TRY;
        }

        if(Equipment.DIC_EQUIPMENT[LEVEL].RATE +
            Equipment.DIC_EQUIPMENT[LEVEL].BONUSSTACK * count > uniformRandom)
        {
            isSucces = true;
        }

        return isSucces;
    }

    // 현재 강화 레벨
    public int GetLevel()
    {
        return LEVEL;
    }

    // 강화 시도 횟수
    public int GetUpgradeCount()
    {
        return UPGRADE_TRY_COUNT;
    }
}
