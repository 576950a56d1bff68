/*
 * Finds the STAGE_INFO entry whose stage range contains a main stage number. It then grades a rate
 * against that entry's ascending thresholds R0 to R5.
 */
using System.Collections.Generic;
using UnityEngine;
using GPresto.Protector.Variables;

public static class Stage
{
    public static List<StageInfo> STAGE_INFO = new List<StageInfo>();
    


    /// <summary>
    /// The first entry whose inclusive STAGE_MIN..STAGE_MAX range contains mainStage is chosen. If
    /// no range matches, the last index is returned, which is -1 for an empty list.
    /// </summary>
    public static int GetStageInfoIndex(int mainStage)
    {
        int retValue = STAGE_INFO.Count - 1;

        for(int i = 0; i < STAGE_INFO.Count; ++i)
        {
            if(mainStage >= STAGE_INFO[i].STAGE_MIN && mainStage <= STAGE_INFO[i].STAGE_MAX)
            {
                retValue = i;
                break;
            }
        }


        return retValue;
    }

    /// <summary>
    /// The thresholds are compared in order. With R0..R5 = 10,20,30,40,50,60, a rate of 25 gives 2.
    /// A rate at or above R5, or an index not below Count, returns 0.
    /// </summary>
    public static int GetGradeByRate(int index, int rate)
    {
        int retValue = 0;
        
        if(STAGE_INFO.Count > index)
        {
            if (rate < STAGE_INFO[index].R0)
            {
                retValue = 0;
            }
            else if (rate < STAGE_INFO[index].R1)
            {
                retValue = 1;
            }
            else if (rate < STAGE_INFO[index].R2)
            {
                retValue = 2;
            }
            else if (rate < STAGE_INFO[index].R3)
            {
                retValue = 3;
            }
            else if (rate < STAGE_INFO[index].R4)
            {
                retValue = 4;
            }
            else if (rate < STAGE_INFO[index].R5)
            {
                retValue = 5;
            }
        }
        


        return retValue;
    }
}
