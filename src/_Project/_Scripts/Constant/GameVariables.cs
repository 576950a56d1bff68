/*
 * Static state shared by Game1_Dice and Game1DiceActor: the roll, the current tile, the confirmed
 * path, tile transforms, and the last reward.
 */
using System.Collections.Generic;
using UnityEngine;

public static class GameVariables
{
	public static int				CURRENT_DICE_NUM 	= 0;
	public static int				DICE_SELECTED_POS 	= 0;
	public static int				REWARD_INDEX 		= 0;
	public static int				REWARD_TYPE 		= 0;
	public static List<int>			HERO_PATH 			= new List<int>();
	/// <summary>
	/// Indexed by tile number; Game1_Dice.Start fills it.
	/// </summary>
	public static Transform[]		MoveTileTrans		= new Transform[25];

	// dice
	public static int				REWARD_ITEM			= 0;
	public static int				REWARD_COUNT		= 0;

}
