/*
 * Holds training slot constants, per-grade time and iron-bar tables, the current selection, and
 * UpdateRewardState, which sets StatesCurrent.NEW_ICON_TRAINING from the states in
 * StatesCurrent.TRAINING_LIST.
 */
using System.Collections.Generic;
using UnityEngine;

public static class Training
{
	public const int MAX_SLOT = 30;

	public const int SLOT_STATE_EMPTY = 0;
	public const int SLOT_STATE_COMPLETE = 1;
	public const int SLOT_STATE_PROCESS = 2;

	/// <summary>
	/// Both tables hold six entries each.
	/// </summary>
	public static int[] _TRAINING_TIME_MIN = { 60, 240, 720, 1440, 2880, 5760 };
	public static int[] _TRAINING_IRONBAR = { 0, 0, 0, 0, 500, 1000 };

	public static Dictionary<int, int> _SLOT_ADD_COST = new Dictionary<int, int>();

	public static int SELECT_TRAINING_INDEX;
	public static int SELECT_TRAINING_GRADE;

	public static int[] TRAINING_5_USE_MONSTER_SERVER_INDEX = new int[3];

	public static int TRAINING_MONSTER_SERVER_INDEX;
	public static int TRAINING_MONSTER_LIST_INDEX;
	public static int TRAINING_USE_SLOT_INDEX;

	/// <summary>
	/// Clears the flag first. With -1, it scans every slot and sets the flag at the first completed
	/// one. With an index, it checks only that slot, so completed slots elsewhere leave the flag
	/// false.
	/// </summary>
	public static void UpdateRewardState(int index = -1)
	{
		StatesCurrent.NEW_ICON_TRAINING = false;

		if (index == -1)
		{
			for (int i = 0; i < StatesCurrent.TRAINING_LIST.Count; i++)
			{
				if (StatesCurrent.TRAINING_LIST[i].GetTrainingStae() == SLOT_STATE_COMPLETE)
				{
					StatesCurrent.NEW_ICON_TRAINING = true;
					break;
				}
			}
		}
		else
		{
			if (StatesCurrent.TRAINING_LIST[index].GetTrainingStae() == SLOT_STATE_COMPLETE)
			{
				StatesCurrent.NEW_ICON_TRAINING = true;
			}
		}
	}
}
