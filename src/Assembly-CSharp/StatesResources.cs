/*
 * Holds the currency balances and a listener list for each of gold, soul, ruby and iron. A spend
 * checks the balance first and, when short, returns false and changes nothing. A successful change
 * notifies the listeners and calls SaveResource with a per-currency code. Income calls each
 * listener's Update and then Income, while Load sets the balance and calls Update only. Dice
 * tickets have no listeners and are not saved by these methods.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class StatesResources
{
	public static ulong CASH_FOR_DEBUG										= (ulong)0;
	/// <summary>
	/// Balances are wrapped GPULong values with starting amounts, and the methods cast them to
	/// ulong to compare.
	/// </summary>
	public static GPresto.Protector.Variables.GPULong GOLD					= (GPresto.Protector.Variables.GPULong) 5000;
	public static GPresto.Protector.Variables.GPULong RUBY					= (GPresto.Protector.Variables.GPULong) 500;
	public static GPresto.Protector.Variables.GPULong SOUL					= (GPresto.Protector.Variables.GPULong) 0;
	public static GPresto.Protector.Variables.GPULong IRON					= (GPresto.Protector.Variables.GPULong) 10;
	public static GPresto.Protector.Variables.GPULong DICE_TICKET			= (GPresto.Protector.Variables.GPULong) 3;



	/// <summary>
	/// Listeners get Update on any change and Income only when the balance grows.
	/// </summary>
	public interface IGoldUpdate
	{
		void UpdateGoldResources();
		void IncomeGoldResources();
	}

	public interface ISoulUpdate
	{
		void UpdateSoulResources();
		void IncomeSoulResources();
	}

	public interface IRubyUpdate
	{
		void UpdateRubyResources();
		void IncomeRubyResources();
	}

	public interface IIronUpdate
	{
		void UpdateIronResources();
		void IncomeIronResources();
	}

    /// <summary>
    /// Each change walks the matching list in order, so a listener must be added before it sees any
    /// change.
    /// </summary>
    public static List<IGoldUpdate> iGoldUpdateList									= new List<IGoldUpdate>();
    public static List<ISoulUpdate> iSoulUpdateList                                 = new List<ISoulUpdate>();
    public static List<IRubyUpdate> iRubyUpdateList									= new List<IRubyUpdate>();
    public static List<IIronUpdate> iIronUpdateList									= new List<IIronUpdate>();



	/// <summary>
	/// Sets gold to zero and notifies listeners but does not call SaveResource, unlike LoadGold.
	/// </summary>
	public static void ResetGold()
	{
		GOLD					= 0;

		for(int i = 0; i < iGoldUpdateList.Count; i++)
		{
			iGoldUpdateList[i].UpdateGoldResources();
		}
	}


	public static void IncomeCashForDebug( ulong incomeCash )
	{
		CASH_FOR_DEBUG		+= incomeCash;

		Singleton< DummyServerDataForDebug >.Instance.SaveCash();

		Manager_Menu.Instance.UpdateDebugCash();
	}


	public static bool SpentRuby( ulong spentRuby )
	{
		bool spentOK		= false;

		// The check comes before the subtraction, so the unsigned balance cannot wrap below zero.
		if( (ulong)RUBY >= spentRuby )
		{
			RUBY			-= spentRuby;
			
			spentOK			= true;
			
			for( int i = 0; i < iRubyUpdateList.Count; i++ )
			{
				iRubyUpdateList[i].UpdateRubyResources();
			}
			
			// The first argument differs by currency: 0 for gold, 1 for ruby, 2 for soul and 3 for
			// iron.
			Singleton< DummyServerDataForDebug >.Instance.SaveResource( 1, 0 );
		}
		
		return spentOK;
	}


	public static bool EnoughRuby( ulong spentRuby )
	{
		bool spentOK		= false;

		if( (ulong)RUBY >= spentRuby )
		{
			spentOK			= true;
		}

		return spentOK;
	}


	public static void IncomeRuby( ulong incomeRyby )
	{
		// Ruby income has no upper cap, unlike gold and soul.
		RUBY	+= incomeRyby;

		for( int i = 0; i < iRubyUpdateList.Count; i++ )
		{
			iRubyUpdateList[i].UpdateRubyResources();
			iRubyUpdateList[i].IncomeRubyResources();
		}

		Singleton< DummyServerDataForDebug >.Instance.SaveResource( 1, 0 );
	}


	public static void LoadRuby( ulong ryby )
	{
		RUBY = (GPresto.Protector.Variables.GPULong)ryby;

		for (int i = 0; i < iRubyUpdateList.Count; i++)
		{
			iRubyUpdateList[i].UpdateRubyResources();
		}

		Singleton<DummyServerDataForDebug>.Instance.SaveResource(1, 0);
	}


	public static bool SpentGold( ulong spentGold )
	{
		bool spentOK		= false;

		if( (ulong)GOLD >= spentGold )
		{
			GOLD			-= spentGold;
			
			spentOK			= true;
			
			for( int i = 0; i < iGoldUpdateList.Count; i++ )
			{
				iGoldUpdateList[i].UpdateGoldResources();
			}
			
			Singleton< DummyServerDataForDebug >.Instance.SaveResource( 0, 0 );
		}
		
		return spentOK;
	}


	public static bool EnoughGold( ulong spentGold )
	{
		bool spentOK		= false;

		if( (ulong)GOLD >= spentGold )
		{
			spentOK			= true;
		}
		
		return spentOK;
	}


	public static void IncomeGold( ulong incomeGold )
	{
        // Adds only while the sum stays below Int64.MaxValue. With gold at MaxValue - 10, an
        // income of 10 fails the strict test (10 > 10 is false), so gold is set to MaxValue - 1.
        if ((ulong)(Int64.MaxValue) - (ulong)GOLD > incomeGold)
        {
			GOLD				+= incomeGold;
			
			for( int i = 0; i < iGoldUpdateList.Count; i++ )
			{
				iGoldUpdateList[i].UpdateGoldResources();
				iGoldUpdateList[i].IncomeGoldResources();
			}
			
			Singleton< DummyServerDataForDebug >.Instance.SaveResource( 0, 0 );
		}
        else
		{
			// The capped path notifies listeners with both calls but skips SaveResource.
			GOLD				= (Int64.MaxValue - 1);
			
			for( int i = 0; i < iGoldUpdateList.Count; i++ )
			{
				iGoldUpdateList[i].UpdateGoldResources();
				iGoldUpdateList[i].IncomeGoldResources();
			}
		}
	}


	/// <summary>
	/// Overwrites the balance with no cap and calls only Update, so listeners do not treat a load
	/// as income.
	/// </summary>
	public static void LoadGold( ulong gold )
	{
		GOLD				= gold;
		
		for( int i = 0; i < iGoldUpdateList.Count; i++ )
		{
			iGoldUpdateList[i].UpdateGoldResources();
		}
		
		Singleton< DummyServerDataForDebug >.Instance.SaveResource( 0, 0 );
	}




	public static bool SpentSoul(ulong spentSoul)
	{
		bool spentOK = false;

		if ((ulong)SOUL >= spentSoul)
		{
			SOUL -= spentSoul;

			spentOK = true;

			for (int i = 0; i < iSoulUpdateList.Count; i++)
			{
				iSoulUpdateList[i].UpdateSoulResources();
			}

			Singleton<DummyServerDataForDebug>.Instance.SaveResource(2, 0);
		}

		return spentOK;
	}


	public static bool EnoughSoul(ulong spentSoul)
	{
		bool spentOK = false;

		if ((ulong)SOUL >= spentSoul)
		{
			spentOK = true;
		}

		return spentOK;
	}


	public static void IncomeSoul(ulong incomeSoul)
	{
        // Uses the same Int64 cap as IncomeGold, including the unsaved capped path.
        if ((ulong)(Int64.MaxValue) - (ulong)SOUL > incomeSoul)
        {
			SOUL += incomeSoul;

			for (int i = 0; i < iSoulUpdateList.Count; i++)
			{
				iSoulUpdateList[i].UpdateSoulResources();
				iSoulUpdateList[i].IncomeSoulResources();
			}

			Singleton<DummyServerDataForDebug>.Instance.SaveResource(2, 0);
		}
		else
		{
			SOUL = (Int64.MaxValue - 1);

			for (int i = 0; i < iSoulUpdateList.Count; i++)
			{
				iSoulUpdateList[i].UpdateSoulResources();
				iSoulUpdateList[i].IncomeSoulResources();
			}
		}
	}


	public static void LoadSoul(ulong soul)
	{
		SOUL = soul;

		for (int i = 0; i < iSoulUpdateList.Count; i++)
		{
			iSoulUpdateList[i].UpdateSoulResources();
		}

		Singleton<DummyServerDataForDebug>.Instance.SaveResource(2, 0);
	}


	public static bool SpentIron( ulong spentIron )
	{
		bool spentOK		= false;

		if( (ulong)IRON >= spentIron )
		{
			IRON			-= spentIron;
			
			spentOK			= true;
			
			for( int i = 0; i < iIronUpdateList.Count; i++ )
			{
				iIronUpdateList[i].UpdateIronResources();
			}
			
			Singleton< DummyServerDataForDebug >.Instance.SaveResource( 3, 0 );
		}
		
		return spentOK;
	}


	public static bool EnoughIron( ulong spentIron )
	{
		bool spentOK		= false;

		if( (ulong)IRON >= spentIron )
		{
			spentOK			= true;
		}
		
		return spentOK;
	}


	public static void IncomeIron( ulong incomeIron )
	{
		// Iron income also has no cap check.
		IRON				+= incomeIron;

		for( int i = 0; i < iIronUpdateList.Count; i++ )
		{
			iIronUpdateList[i].UpdateIronResources();
			iIronUpdateList[i].IncomeIronResources();
		}

		Singleton< DummyServerDataForDebug >.Instance.SaveResource( 3, 0 );
	}


	public static void LoadIron( ulong iron )
	{
		IRON				= iron;
		
		for( int i = 0; i < iIronUpdateList.Count; i++ )
		{
			iIronUpdateList[i].UpdateIronResources();
		}

		Singleton< DummyServerDataForDebug >.Instance.SaveResource( 3, 0 );
	}


	/// <summary>
	/// Only the balance changes here. No listener is notified and nothing is saved.
	/// </summary>
	public static bool SpentDiceTicket( ulong spentDiceTicket )
	{
		bool spentOK		= false;

		if( (ulong)DICE_TICKET >= spentDiceTicket )
		{
			DICE_TICKET		-= spentDiceTicket;
			
			spentOK			= true;
		}

		return spentOK;
	}


	public static bool EnoughDiceTicket( ulong spentDiceTicket )
	{
		bool spentOK		= false;

		if( (ulong)DICE_TICKET >= spentDiceTicket )
		{
			spentOK			= true;
		}

		return spentOK;
	}


	public static void IncomeDiceTicket(ulong incomeDiceTicket)
	{
        // Uses the same Int64 cap as IncomeGold, with no notifications on either path.
        if ((ulong)(Int64.MaxValue) - (ulong)DICE_TICKET > incomeDiceTicket)
        {
			DICE_TICKET				+= incomeDiceTicket;
		}
		else
		{
			DICE_TICKET				= (Int64.MaxValue - 1);
		}
	}


	public static void LoadDiceTicket( ulong diceTicket )
	{
		DICE_TICKET				=  diceTicket;
	}


	/// <summary>
	/// Returns the wrapped value cast to ulong.
	/// </summary>
	public static ulong GetDiceTicket()
	{
		return (ulong)DICE_TICKET;
	}
}
