/*
 * Holds the index of the selected main tab and a popup state, plus enums for the main tabs and
 * each section's sub-tabs.
 */
using UnityEngine;
using GPresto.Protector.Variables;



public static class StatesMain
{
	/// <summary>
	/// The tab is stored as an int, so comparing it with TAP values needs a cast.
	/// </summary>
	public static int MAIN_TAP_INDEX						= (int)TAP.MONSTER;
	public static int POPUP_STATE							= 0;
	public enum TAP
	{
		MONSTER	= 0,
		MINE,
		RELICS,
		TOWN,
		CONTENT,
		SHOP
	}

	public enum TAP_BOOK
	{
		MONSTER = 0,
		RELICS
	}

	public enum TAP_MONSTER
	{
		MAIN = 0,
		BUY
	}
	
	public enum TAP_MINE
	{
		MAIN = 0,
	}

	public enum TAP_RELICS
	{
		MAIN = 0,
		BUY
	}

	public enum TAP_CONTENT
	{
		MAIN = 0,
		KIND_PVP,
		STAGE,
		CURSED_MINE,
        ROUND,
		DANTE
	}

	public enum TAP_TOWN
	{
		MAIN = 0,
		REBIRTRH_CHOICE,
		GUILD_MAIN,
		TRAINING,
		SKILL_ACADEMY,
		SMITH_MAIN,
		DUNGEON,
		SMITH_SELL,
		GARAGE,
		DEMON,
		RUINS,
        GAME_CENTER
	}
	
	public enum TAP_QUEST
	{
		QUEST = 0,
		ACHIEVEMENT
	}

    public enum TAP_SMITH
    {
        SWORD = 0,
        SHIELD,
        WAND,
        MAX,
        /// <summary>
        /// Set apart at 100 so it stays outside the 0 to MAX range of the three kinds.
        /// </summary>
        ALL = 100
    }

	public enum TAP_SHOP
	{
		ITEM	= 0,
		PACKAGE,
		RUBY,
		PERIOD
	}
}
