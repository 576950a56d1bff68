/*
 * Holds shared dungeon state: the adventure state codes, the current dungeon and monster
 * selection, and the loaded dungeon tables. UpdateRewardState recomputes the dungeon new-icon flag
 * from StatesCurrent.DUNGEON_LIST, and GetGradeByRate maps a rate to a grade using thresholds from
 * DUNGEON_INFO.
 */
using System.Collections.Generic;
using UnityEngine;

public static class Dungeon
{
    public const int ADVENTURE_LOCK = 0;
    public const int ADVENTURE_READY = 1;
    public const int ADVENTURE_COMPLETE = 2;
    public const int ADVENTURE_PROCESS = 3;

    public static int SELECT_DUNGEON_INDEX = 0;
    public static int SELECT_MONSTER_INDEX = 0;
    
    public static List<DungeonInfo> DUNGEON_INFO = new List<DungeonInfo>();
    public static List<DungeonAdventureInfo> DUNGEON_ADVENTURE_INFO = new List<DungeonAdventureInfo>();

    /// <summary>
    /// With the default -1 it scans every dungeon and sets the flag if any has a completed
    /// adventure. With an index it checks only that entry, and the flag is cleared first either
    /// way, so completions elsewhere are dropped.
    /// </summary>
    public static void UpdateRewardState(int index = -1)
    {
        StatesCurrent.NEW_ICON_DUNGEON = false;

        if (index == -1)
        {
            for (int i = 0; i < StatesCurrent.DUNGEON_LIST.Count; i++)
            {
                if (StatesCurrent.DUNGEON_LIST[i].GetAdventureState() == ADVENTURE_COMPLETE)
                {
                    StatesCurrent.NEW_ICON_DUNGEON = true;
                    break;
                }
            }
        }
        else
        {
            if (StatesCurrent.DUNGEON_LIST[index].GetAdventureState() == ADVENTURE_COMPLETE)
                StatesCurrent.NEW_ICON_DUNGEON = true;
        }
    }

    /// <summary>
    /// Walks thresholds R0 to R5 in order and returns the band the rate first falls below. For
    /// example, with R0=10 and R1=20, a rate of 15 gives 1. A rate at or above R5, or an index past
    /// DUNGEON_INFO, yields 0.
    /// </summary>
    public static int GetGradeByRate(int index, int rate)
    {
        int result = 0;
        
        if(DUNGEON_INFO.Count > index)
        {
            if(rate < DUNGEON_INFO[index].R0)
                result = 0;
            else if(rate < DUNGEON_INFO[index].R1)
                result = 1;
            else if(rate < DUNGEON_INFO[index].R2)
                result = 2;
            else if(rate < DUNGEON_INFO[index].R3)
                result = 3;
            else if(rate < DUNGEON_INFO[index].R4)
                result = 4;
            else if(rate < DUNGEON_INFO[index].R5)
                result = 5;
        }

        return result;
    }
}
