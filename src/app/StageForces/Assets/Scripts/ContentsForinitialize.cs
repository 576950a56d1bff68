/*
 * Holds static game state in two classes: point totals in four categories for the player and the
 * enemy, and equipment selection and upgrade bookkeeping. The load methods turn strings into
 * points, storing 0 for any string that does not parse. Equipment keeps selected list indices
 * alongside the server indices read from StatesCurrent.EQUIPMENT_LIST_USER, so each index list has
 * a twin that must change in step with it. SetEquipmentIndex records one selection and also
 * gathers every owned item of the same type and level. All fields are static, so values persist
 * until a reset or load method overwrites them.
 */
using System.Collections.Generic;
using UnityEngine;
using GPresto.Protector.Variables;

public static class DevilAltar
{
    public static GPInt DEMON_POINT_PLAYER = 0;
    public static GPInt UNDEAD_POINT_PLAYER = 0;
    public static GPInt GHOST_POINT_PLAYER = 0;
    public static GPInt BEAST_POINT_PLAYER = 0;

    public static GPInt DEMON_POINT_ENEMY = 0;
    public static GPInt UNDEAD_POINT_ENEMY = 0;
    public static GPInt GHOST_POINT_ENEMY = 0;
    public static GPInt BEAST_POINT_ENEMY = 0;

    public static int USE_SLOT_INDEX;
    public static int[] USE_MONSTER_SERVER_INDEX = new int[4];

    /// <summary>
    /// Each argument is parsed on its own, so one bad string zeroes only its own category; for
    /// example ("12", "x", "", null) leaves 12, 0, 0, 0. int.TryParse fails on null, empty,
    /// non-numeric or out-of-range text such as "3000000000".
    /// </summary>
    public static void LoadPointPlayer(string demonPoint, string undeadPoint, string ghostPoint, string beastPoint)
    {
        int tempPoint = 0;
        
        if (int.TryParse(demonPoint, out tempPoint))
        {
            DEMON_POINT_PLAYER = tempPoint;
        }
        else
        {
            DEMON_POINT_PLAYER = 0;
        }

        if (int.TryParse(undeadPoint, out tempPoint))
        {
            UNDEAD_POINT_PLAYER = tempPoint;
        }
        else
        {
            UNDEAD_POINT_PLAYER = 0;
        }


        if (int.TryParse(ghostPoint, out tempPoint))
        {
            GHOST_POINT_PLAYER = tempPoint;
        }
        else
        {
            GHOST_POINT_PLAYER = 0;
        }


        if (int.TryParse(beastPoint, out tempPoint))
        {
            BEAST_POINT_PLAYER = tempPoint;
        }
        else
        {
            BEAST_POINT_PLAYER = 0;
        }
    }

    /// <summary>
    /// Same per-argument parsing as LoadPointPlayer, but it writes the enemy fields.
    /// </summary>
    public static void LoadPointEnemy(string demonPoint, string undeadPoint, string ghostPoint, string beastPoint)
    {
        int tempPoint = 0;

        if (int.TryParse(demonPoint, out tempPoint))
        {
            DEMON_POINT_ENEMY = tempPoint;
        }
        else
        {
            DEMON_POINT_ENEMY = 0;
        }

        if (int.TryParse(undeadPoint, out tempPoint))
        {
            UNDEAD_POINT_ENEMY = tempPoint;
        }
        else
        {
            UNDEAD_POINT_ENEMY = 0;
        }


        if (int.TryParse(ghostPoint, out tempPoint))
        {
            GHOST_POINT_ENEMY = tempPoint;
        }
        else
        {
            GHOST_POINT_ENEMY = 0;
        }


        if (int.TryParse(beastPoint, out tempPoint))
        {
            BEAST_POINT_ENEMY = tempPoint;
        }
        else
        {
            BEAST_POINT_ENEMY = 0;
        }
    }

    /// <summary>
    /// Only the enemy totals are cleared, and the player totals keep their values.
    /// </summary>
    public static void ResetEnemyStatAll()
    {
        DEMON_POINT_ENEMY = 0;
        UNDEAD_POINT_ENEMY = 0;
        GHOST_POINT_ENEMY = 0;
        BEAST_POINT_ENEMY = 0;
    }

    
}

public static partial class Equipment
{
    public enum STATE
    {
        BASE = 0,
        SELL,
        UPGRADE,
        EQUIP
    }

    public enum TYPE
    {
        NONE = -1,
        SWORD,
        SHIELD,
        WAND
    }

    public const int MAX_EQUIPMENT_LEVEL = 10;

    public static Dictionary<int, EquipmentBase> DIC_EQUIPMENT = new Dictionary<int, EquipmentBase>();

    public static int UPGRADE_TRY_COUNT = 0;

    public static int UPGRADE_TYPE = -1;
    public static int UPGRADE_LEVEL = -1;

    /// <summary>
    /// Entry k of SELECT_SERVER_INDEX is the server index of the item at list position
    /// SELECT_LIST_INDEX[k]. The add and remove methods below change both lists together so they
    /// keep the same length.
    /// </summary>
    public static List<int> SELECT_LIST_INDEX = new List<int>();
    public static List<int> SELECT_SERVER_INDEX = new List<int>();

    /// <summary>
    /// Rebuilt by SetEquipmentIndex with each list position, and its server index, whose item
    /// shares the selected item's type and level.
    /// </summary>
    public static List<int> TEMP_SELECT_LIST_INDEX = new List<int>();
    public static List<int> TEMP_SELECT_SERVER_INDEX = new List<int>();

    /// <summary>
    /// -1 in TEMP_SELECT_TYPE and TEMP_SELECT_LEVEL means no item is selected.
    /// </summary>
    public static int TEMP_SELECT_TYPE = -1;
    public static int TEMP_SELECT_LEVEL = -1;

    public static List<int> SELECT_SERVER_INDEX_FOR_UPGRADE = new List<int>();

    

    // 몬스터 정보창에서 선택한 몬스터의 서버 인덱스
    public static int SELECT_MONSTER_SERVER_INDEX = -1;
    public static int SELECT_MONSTER_LIST_SLOT_INDEX = -1;

    // 장비 리스트 정보창에서 선택한 장비의 인덱스
    public static int SELECT_EQUIPMENT_LIST_INDEX = -1;
    public static int SELECT_EQUIPMENT_LIST_INDEX_LEFT = -1;
    public static int SELECT_EQUIPMENT_LIST_INDEX_RIGHT = -1;

    public static int SELECT_EQUIPMENT_SERVER_INDEX = -1;
    public static int SELECT_EQUIPMENT_SERVER_INDEX_LEFT = -1;
    public static int SELECT_EQUIPMENT_SERVER_INDEX_RIGHT = -1;


   
    /// <summary>
    /// The STATE enum is stored as an int, so comparisons need a cast such as (int)STATE.SELL.
    /// </summary>
    public static int CURRENT_STATE = (int)STATE.BASE;
    public static int CURRENT_MAIN_SUB_TAP = 100;
    public static int CURRENT_SELECT_SUB_TAP = 100;


    public static int ATK = 0;
    public static int HP = 0;
    public static int MAGIC = 0;
    public static int REDUCE_DAMAGE = 0;
    public static int CRITICAL_RATE = 0;
    public static int CRITICAL_DAMAGE = 0;
    public static int MANACHARGE = 0;
    public static int GET_GOLD = 0;
    public static int GET_SOUL = 0;
    public static int ATK_SPEED = 0;
    public static int ATKED_CONDITION_TIME = 0;
    public static int ATK_CONDITION_TIME = 0;
    
    
    /// <summary>
    /// The temporary match lists and type/level are cleared before anything else, so matches from
    /// an earlier selection never survive. Passing -1 deselects and sets the server index to -1.
    /// Any other value must be a valid position in EQUIPMENT_LIST_USER.
    /// </summary>
    public static void SetEquipmentIndex(int listIndex)
    {
        SELECT_EQUIPMENT_LIST_INDEX = listIndex;

        TEMP_SELECT_LIST_INDEX.Clear();
        TEMP_SELECT_SERVER_INDEX.Clear();

        TEMP_SELECT_TYPE = -1;
        TEMP_SELECT_LEVEL = -1;

        if (listIndex == -1)
        {
            SELECT_EQUIPMENT_SERVER_INDEX = -1;
        }
        else
        {
            TEMP_SELECT_TYPE = StatesCurrent.EQUIPMENT_LIST_USER[SELECT_EQUIPMENT_LIST_INDEX].GetEquipmentType();
            TEMP_SELECT_LEVEL = StatesCurrent.EQUIPMENT_LIST_USER[SELECT_EQUIPMENT_LIST_INDEX].GetLevel();

            // The scan includes the selected item itself. With items (SWORD,3), (SHIELD,3),
            // (SWORD,3), selecting position 0 gives list indices {0, 2}.
            for (int i = 0; i < StatesCurrent.EQUIPMENT_LIST_USER.Count; ++i)
            {
                if (StatesCurrent.EQUIPMENT_LIST_USER[i].GetLevel() == TEMP_SELECT_LEVEL && StatesCurrent.EQUIPMENT_LIST_USER[i].GetEquipmentType() == TEMP_SELECT_TYPE)
                {
                    TEMP_SELECT_LIST_INDEX.Add(i);
                    TEMP_SELECT_SERVER_INDEX.Add(StatesCurrent.EQUIPMENT_LIST_USER[i].GetServerIndex());
                }
            }

            SELECT_EQUIPMENT_SERVER_INDEX = StatesCurrent.EQUIPMENT_LIST_USER[SELECT_EQUIPMENT_LIST_INDEX].GetServerIndex();
        }
    }

    public static int GetEquipmentListIndex()
    {
        return SELECT_EQUIPMENT_LIST_INDEX;
    }
    public static int GetEquipmentServerIndex()
    {
        return SELECT_EQUIPMENT_SERVER_INDEX;
    }

    /// <summary>
    /// -1 is ignored. Duplicates are not checked, so the same position can be added twice.
    /// </summary>
    public static void AddSelectEquipmentIndex(int listIndex)
    {
        if(listIndex != -1)
        {
            SELECT_LIST_INDEX.Add(listIndex);
            SELECT_SERVER_INDEX.Add(StatesCurrent.EQUIPMENT_LIST_USER[listIndex].GetServerIndex());
        }
    }

    /// <summary>
    /// Removes the newest pair from both lists, and does nothing when the selection is empty.
    /// </summary>
    public static void RemoveSelectEquipmentLast()
    {
        if(SELECT_LIST_INDEX.Count > 0)
        {
            SELECT_LIST_INDEX.RemoveAt(SELECT_LIST_INDEX.Count - 1);
            SELECT_SERVER_INDEX.RemoveAt(SELECT_SERVER_INDEX.Count - 1);
        }
        
    }

    public static void ResetSelectIndex()
    {
        SELECT_LIST_INDEX.Clear();
        SELECT_SERVER_INDEX.Clear();
    }

    /// <summary>
    /// Resets only the upgrade counters and leaves the selection lists as they are.
    /// </summary>
    public static void ResetUpgradeState()
    {
        UPGRADE_TRY_COUNT = 0;
        UPGRADE_TYPE = -1;
        UPGRADE_LEVEL = -1;
    }

}
