/*
 * Constants and shared data for the dice board: tile type codes, the two reward kinds that choose
 * between the normal and special reward lists, and a 25-entry table.
 */
using System.Collections.Generic;
using UnityEngine;

public static class GameDice
{
    // BOARD type
    public const int                    TYPE_BASE = 0;
    public const int                    TYPE_NORM = 1;
    public const int                    TYPE_WARP = 2;
    public const int                    TYPE_BLAC = 3;
    public const int                    TYPE_R_NO = 4;
    public const int                    TYPE_R_SP = 5;

    // PROCESS
    public const int                    REWARD_NORMAL = 0;
    public const int                    REWARD_SPECIAL = 1;

    // DICE GAME VAR
    public static List<DiceRewardInfo> DICE_REWARD_INFO_NORMAL = new List<DiceRewardInfo>();
    public static List<DiceRewardInfo> DICE_REWARD_INFO_SPECIAL = new List<DiceRewardInfo>();

    // DICE INIT VAR
    public static int[] BLOCK_RESULT = new int[] { 0, 1, 1, 2, 4, 0, 1, 4, 1, 2,  0, 4, 2, 1 ,1, 0, 2, 1, 4, 1, 3, 3, 5, 3, 3 };
}
