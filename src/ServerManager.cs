using System;
using UnityEngine;
using UnityEngine.Networking;

#if UNITY_IOS
using UnityEngine.SocialPlatforms;
#endif

public partial class ServerManager : Singleton<ServerManager>
{
	#region PvP API Loader
    public void Start_Co_API_LOAD_PVP_LIST_DATA(string attack_average, string update_save_value, string pvp_member_prev_exist, Action<int> done)
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			ShowErrorPopup(3100);
			return;
		}

		int ret = 2;

		StartCoroutine(Co_API_LOAD_PVP_LIST_DATA(attack_average, update_save_value, pvp_member_prev_exist, (complete) =>
		{
			string[] com = complete.Split('/');
			if (com[0].Equals("100"))
			{
				if (DataManager.Instance.LoadPvpList(com[1]))
					ret = 1;
				else
					ret = 2;

				string[] info = com[2].Split('|');
				StatesCurrent.PVP_RANK = int.Parse(info[0]);
				StatesCurrent.PVP_WIN_COUNT = int.Parse(info[1]);
				StatesCurrent.PVP_LOSE_COUNT = int.Parse(info[2]);

				if (StatesCurrent.PVP_RANK != 0 && StatesCurrent.PVP_RANK < StatesCurrent.PVP_TOP_RANK)
					StatesCurrent.PVP_TOP_RANK = StatesCurrent.PVP_RANK;

				if (pvp_member_prev_exist.Equals("RefreshOn"))
					DataManager.Instance.LoadTimePvpRefresh(info[3], false);

				done(ret);
			}
			else if (com[0].Equals("300"))
			{
				done(3);
			}
			else
			{
				done(2);
			}
		}));
	}

	public void Start_Co_API_LOAD_PVP_DETAIL_DATA(int index, string m_player_gamecode, string dummy_ok, string save_gem_value, string save_pvp_ticket, string pvp_member_prev_exist_value, Action<int> done)
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			ShowErrorPopup(3100);
			return;
		}

		StartCoroutine(Co_API_DEVILDOM_BATTLE_LIST_VS_INFO(m_player_gamecode, dummy_ok, save_gem_value, save_pvp_ticket, pvp_member_prev_exist_value, (complete) =>
		{
			string[] com = complete.Split('/');
			if (com[0].Equals("100"))
			{
				if (DataManager.Instance.LoadPvpDetail(index, complete))
					done(1);
				else
					done(2);
			}
			else if (com[0].Equals("300"))
			{
				done(3);
			}
			else
			{
				done(2);
			}
		}));
	}

	public void Start_Co_API_DEVILDOM_BATTLE_RESULT(string m_player_gamecode, string winner, string save_gold_value, string save_gem_value, string save_soul_value, string save_iron_value, string slot_number, string except_player_gamecode1, string except_player_gamecode2, string except_rank_1, string except_rank_2, Action<bool> done)
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			ShowErrorPopup(3100);
			return;
		}

		bool ret = false;

		StartCoroutine(Co_API_DEVILDOM_BATTLE_RESULT(m_player_gamecode, winner, save_gold_value, save_gem_value, save_soul_value, save_iron_value, slot_number, except_player_gamecode1, except_player_gamecode2, except_rank_1, except_rank_2, (complete) =>
		{
			string[] com = complete.Split('/');
			
			if (com[0].Equals("100"))
			{
				ret = true;

				string[] info = com[1].Split('|');
				StatesCurrent.PVP_RANK = int.Parse(info[0]);
				StatesCurrent.PVP_WIN_COUNT = int.Parse(info[1]);
				StatesCurrent.PVP_LOSE_COUNT = int.Parse(info[2]);

				if (StatesCurrent.PVP_RANK != 0 && StatesCurrent.PVP_RANK < StatesCurrent.PVP_TOP_RANK)
					StatesCurrent.PVP_TOP_RANK = StatesCurrent.PVP_RANK;

				done(ret);
			}
			else
			{
				done(false);
			}
		}));
	}

	public void Start_Co_API_GET_LIST_RANKING_FOR_TYPE(string tab_type, string inner_type, Action<bool> done)
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			ShowErrorPopup(3100);
			return;
		}

		StartCoroutine(Co_API_GET_LIST_RANKING_FOR_TYPE(tab_type, inner_type, (complete) =>
		{
			string[] com = complete.Split('/');
			if (com[0].Equals("100"))
			{
				bool ret = true;
				
				if (ret)
					ret = DataManager.Instance.LoadListPvpRankingTop(com[1]);
				if (ret)
					ret = DataManager.Instance.LoadListPvpRankingMy(com[2]);
				
				done(ret);
			}
			else
			{
				done(false);
			}
		}));
	}

	public void Start_Co_API_GET_LIST_PVP_BATTLE_RECORD(Action<bool> done)
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			ShowErrorPopup(3100);
			return;
		}
		StartCoroutine(Co_API_GET_LIST_PVP_BATTLE_RECORD((complete) =>
		{
			string[] com = complete.Split('/');
			if (com[0].Equals("100"))
			{
				bool ret = true;
				ret = DataManager.Instance.LoadListPvpBattleRecord(com[1]);
				done(ret);
			}
			else
			{
				done(false);
			}
		}));
	}

	public void Start_Co_API_GET_LIST_PVP_HONOR(Action<bool> done)
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			ShowErrorPopup(3100);
			return;
		}
		
		StartCoroutine(Co_API_GET_LIST_PVP_HONOR((complete) =>
		{
			string[] com = complete.Split('/');
			if (com[0].Equals("100"))
			{
				bool ret = true;
				if (ret)
					ret = DataManager.Instance.LoadListPvpHonor(com[1]);
				done(ret);
			}
			else
			{
				done(false);
			}
		}));
	}

	public void Start_Co_API_PVP_TICKET_FILL(string save_pvp_ticket_count)
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			ShowErrorPopup(3100);
			return;
		}
		StartCoroutine(Co_API_PVP_TICKET_FILL(save_pvp_ticket_count, (done) =>
		{
			string[] com = done.Split('/');
			if (com[0].Equals("100"))
			{
				DataManager.Instance.LoadPvpTicketTime(com[1]);
			}
		}));
	}
	#endregion

	#region Round API Loader
	public void Start_Co_API_LOAD_ROUND_LIST_DATA(string attack_average, string update_save_value, string pvp_member_prev_exist, Action<int> done)
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			ShowErrorPopup(3100);
			return;
		}
		
		int ret = 2;
		
		StartCoroutine(Co_API_LOAD_ROUND_LIST_DATA(attack_average, update_save_value, pvp_member_prev_exist, (complete) =>
		{
			string[] com = complete.Split('/');
			if (com[0].Equals("100"))
			{
				if (DataManager.Instance.LoadRoundList(com[1]))
					ret = 1;
				else
					ret = 2;
				
				string[] info = com[2].Split('|');
				StatesCurrent.ROUND_RANK = int.Parse(info[0]);
				StatesCurrent.ROUND_WIN_COUNT = int.Parse(info[1]);
				StatesCurrent.ROUND_LOSE_COUNT = int.Parse(info[2]);
				
				if (StatesCurrent.ROUND_RANK != 0 && StatesCurrent.ROUND_RANK < StatesCurrent.ROUND_TOP_RANK)
					StatesCurrent.ROUND_TOP_RANK = StatesCurrent.ROUND_RANK;
				
				if (pvp_member_prev_exist.Equals("RefreshOn"))
					DataManager.Instance.LoadTimeRoundRefresh(info[3], false);
				
				done(ret);
			}
			else if (com[0].Equals("300"))
			{
				done(3);
			}
			else
			{
				done(2);
			}
		}));
	}
	
	public void Start_Co_API_LOAD_ROUND_DETAIL_DATA(int index, string m_player_gamecode, string dummy_ok, string save_gem_value, string save_pvp_ticket, string pvp_member_prev_exist_value, Action<int> done)
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			ShowErrorPopup(3100);
			return;
		}
		
		StartCoroutine(Co_API_ROUND_BATTLE_LIST_VS_INFO(m_player_gamecode, dummy_ok, save_gem_value, save_pvp_ticket, pvp_member_prev_exist_value, (complete) =>
		{
			string[] com = complete.Split('/');
			if (com[0].Equals("100"))
			{
				if (DataManager.Instance.LoadRoundDetail(index, complete))
					done(1);
				else
					done(2);
			}
			else if (com[0].Equals("300"))
			{
				done(3);
			}
			else
			{
				done(2);
			}
		}));
	}
	public void Start_Co_API_ROUND_BATTLE_RESULT(string m_player_gamecode, string winner, string save_gold_value, string save_gem_value, string save_soul_value, string save_iron_value, string slot_number, string except_player_gamecode1, string except_player_gamecode2, string except_rank_1, string except_rank_2, Action<bool> done)
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			ShowErrorPopup(3100);
			return;
		}
		
		bool ret = false;
		
		StartCoroutine(Co_API_ROUND_BATTLE_RESULT(m_player_gamecode, winner, save_gold_value, save_gem_value, save_soul_value, save_iron_value, slot_number, except_player_gamecode1, except_player_gamecode2, except_rank_1, except_rank_2, (complete) =>
		{
			string[] com = complete.Split('/');
			
			if (com[0].Equals("100"))
			{
				ret = true;
				
				string[] info = com[1].Split('|');
				StatesCurrent.ROUND_RANK = int.Parse(info[0]);
				StatesCurrent.ROUND_WIN_COUNT = int.Parse(info[1]);
				StatesCurrent.ROUND_LOSE_COUNT = int.Parse(info[2]);
				
				if (StatesCurrent.ROUND_RANK != 0 && StatesCurrent.ROUND_RANK < StatesCurrent.ROUND_TOP_RANK)
					StatesCurrent.ROUND_TOP_RANK = StatesCurrent.ROUND_RANK;
				
				done(ret);
			}
			else
			{
				done(false);
			}
		}));
	}
	
	public void Start_Co_API_ROUND_PARTY_SET(string attack_average, string d_league_set_position_list, bool isReady, Action<bool> done)
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			ShowErrorPopup(3100);
			return;
		}
		
		StartCoroutine(Co_API_ROUND_PARTY_SET(attack_average, d_league_set_position_list, isReady, (complete) =>
		{
			done(complete);
		}));
	}

	public void Start_Co_API_ROUND_TICKET_FILL(string save_round_ticket_count)
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			ShowErrorPopup(3100);
			return;
		}
		StartCoroutine(Co_API_ROUND_TICKET_FILL(save_round_ticket_count, (done) =>
		                                         {
			string[] com = done.Split('/');
			if (com[0].Equals("100"))
			{
				DataManager.Instance.LoadRoundTicketTime(com[1]);
			}
		}));
	}

	public void Start_Co_API_ROUND_ENTER(Action<bool> done)
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			ShowErrorPopup(3100);
			return;
		}
		
		StartCoroutine(Co_API_ROUND_ENTER((complete) =>
		{
			done(complete);
		}));
	}

	public void Start_Co_API_GET_LIST_ROUND_RANKING_FOR_TYPE(string tab_type, string inner_type, Action<bool> done)
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			ShowErrorPopup(3100);
			return;
		}
		
		StartCoroutine(Co_API_GET_LIST_ROUND_RANKING_FOR_TYPE(tab_type, inner_type, (complete) =>
		                                                     {
			string[] com = complete.Split('/');
			if (com[0].Equals("100"))
			{
				bool ret = true;
				
				if (ret)
					ret = DataManager.Instance.LoadListRoundRankingTop(com[1]);
				if (ret)
					ret = DataManager.Instance.LoadListRoundRankingMy(com[2]);
				
				done(ret);
			}
			else
			{
				done(false);
			}
		}));
	}
	
	public void Start_Co_API_GET_LIST_ROUND_BATTLE_RECORD(Action<bool> done)
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			ShowErrorPopup(3100);
			return;
		}
		StartCoroutine(Co_API_GET_LIST_ROUND_BATTLE_RECORD((complete) =>
		                                                   {
			string[] com = complete.Split('/');
			if (com[0].Equals("100"))
			{
				bool ret = true;
				ret = DataManager.Instance.LoadListRoundBattleRecord(com[1]);
				done(ret);
			}
			else
			{
				done(false);
			}
		}));
	}
	
	public void Start_Co_API_GET_LIST_ROUND_HONOR(Action<bool> done)
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			ShowErrorPopup(3100);
			return;
		}
		
		StartCoroutine(Co_API_GET_LIST_ROUND_HONOR((complete) =>
		                                           {
			string[] com = complete.Split('/');
			if (com[0].Equals("100"))
			{
				bool ret = true;
				if (ret)
					ret = DataManager.Instance.LoadListRoundHonor(com[1]);
				done(ret);
			}
			else
			{
				done(false);
			}
		}));
	}
	#endregion
	#region Cursed Mine API Loader
	
	public void Start_Co_API_CURSED_MINE_ENTER(string save_gem_value, string save_cursed_ticket, Action<int> done)
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			ShowErrorPopup(3100);
			return;
		}
		
		StartCoroutine(Co_API_CURSED_MINE_ENTER(save_gem_value, save_cursed_ticket, (complete) =>
		                                                      {
			string[] com = complete.Split('/');
			
			if (com.Length > 1)
			{
				int.TryParse(com[1], out EndContent.LEAGUE_COUNT_CURSED);
			}
			
			if (com[0].Equals("100"))
			{
				done(1);
			}
			else if (com[0].Equals("300"))
			{
				done(3);
			}
			else
			{
				done(2);
			}
		}));
	}
	
	public void Start_Co_API_DAY_KILL_LOG(string current_kill, string max_kill, Action<bool> done)
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			ShowErrorPopup(3100);
			return;
		}
		
		StartCoroutine(Co_API_DAY_KILL_LOG(current_kill, max_kill, (complete) => {
			
			string[] com = complete.Split('/');
			if (com[0].Equals("100"))
			{
				done(true);
			}
			else
			{
				done(false);
			}
		}));
	}
	
	public void Start_Co_API_GET_LIST_CURSED_BATTLE_RECORD_5(Action<bool> done)
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			ShowErrorPopup(3100);
			return;
		}
		
		StartCoroutine(Co_API_GET_LIST_CURSED_BATTLE_RECORD_5((complete) =>
		{
			string[] com = complete.Split('/');
			if (com[0].Equals("100"))
			{
				bool ret = true;
				
				int.TryParse(com[1], out StatesCurrent.CURSED_RANK);
				
				ret = DataManager.Instance.LoadListCursedBattleRecord(com[2]);
				done(ret);
			}
			else
			{
				done(false);
			}
		}));
	}
	
	public void Start_Co_API_GET_LIST_CURSED_BATTLE_RECORD_50(Action<bool> done)
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			ShowErrorPopup(3100);
			return;
		}
		
		StartCoroutine(Co_API_GET_LIST_CURSED_BATTLE_RECORD_50((complete) =>
		                                                      {
			string[] com = complete.Split('/');
			if (com[0].Equals("100"))
			{
				bool ret = true;
				
				ret = DataManager.Instance.LoadListCursedBattleRecord(com[1]);
				done(ret);
			}
			else
			{
				done(false);
			}
		}));
	}
	
	public void Start_Co_API_GET_LIST_CURSED_RANKING(Action<bool> done)
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			ShowErrorPopup(3100);
			return;
		}
		
		StartCoroutine(Co_API_GET_LIST_CURSED_RANKING((complete) =>
		                                              {
			string[] com = complete.Split('/');
			if (com[0].Equals("100"))
			{
				bool ret = true;
				
				if (ret)
					ret = DataManager.Instance.LoadListCursedRankingTop(com[1]);
				if (ret)
					ret = DataManager.Instance.LoadListCursedRankingMy(com[2]);
				
				done(ret);
			}
			else
			{
				done(false);
			}
		}));
	}
	
	public void Start_Co_API_GET_LIST_CURSED_HONOR(Action<bool> done)
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			ShowErrorPopup(3100);
			return;
		}
		
		StartCoroutine(Co_API_GET_LIST_CURSED_HONOR((complete) =>
		                                            {
			string[] com = complete.Split('/');
			if (com[0].Equals("100"))
			{
				bool ret = true;
				if (ret)
					ret = DataManager.Instance.LoadListCursedHonor(com[1]);
				done(ret);
			}
			else
			{
				done(false);
			}
		}));
	}
	
	public void Start_Co_API_CURSED_TICKET_FILL(string save_cursed_ticket_count)
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			ShowErrorPopup(3100);
			return;
		}
		StartCoroutine(Co_API_CURSED_TICKET_FILL(save_cursed_ticket_count, (done) =>
		                                         {
			string[] com = done.Split('/');
			if (com[0].Equals("100"))
			{
				DataManager.Instance.LoadCursedTicketTime(com[1]);
			}
		}));
	}

	#endregion
	#region Stage API Loader

	public void Start_Co_API_STAGE_ENTER(Action<int> done)
	{
		int ret;
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			ShowErrorPopup(3100);
			return;
		}
		
		StartCoroutine(Co_API_STAGE_ENTER((complete) =>
		                                  {
			string[] com = complete.Split('/');
			
			if (com[0].Equals("100"))
			{
				ret = 1;
			}
			else if (com[0].Equals("300"))
			{
				ret = 3;
			}
			else
			{
				ret = 2;
			}
			
			if (com.Length > 1)
			{
				int.TryParse(com[1], out EndContent.LEAGUE_COUNT_STAGE);
			}
			
			done(ret);
		}));
	}

	public void Start_Co_API_SERVER_TIME_RETURN(Action<int> done)
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			ShowErrorPopup(3100);
			return;
		}
		
		int ret = 1;
		
		StartCoroutine(Co_API_SERVER_TIME_RETURN((complete) =>
		                                         {
			string[] com = complete.Split('/');
			
			if (com.Length > 1)
			{
				DateTime getDateTime;
				if (DateTime.TryParse(com[1], out getDateTime))
				{
					//server time
					if ((getDateTime - StatesCurrent.LAST_REBIRTH_TIME).TotalMinutes > 30)
					{
						ret = 4;
					}
				}
				else
				{
					ret = 2;
				}
			}

			done(ret);
		}));
	}

	public void Start_Co_API_GET_LIST_STAGE_BATTLE_RECORD_5(Action<bool> done)
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			ShowErrorPopup(3100);
			return;
		}
		
		StartCoroutine(Co_API_GET_LIST_STAGE_BATTLE_RECORD_5((complete) =>
		                                                     {
			string[] com = complete.Split('/');
			if (com[0].Equals("100"))
			{
				bool ret = true;
				
				int.TryParse(com[1], out StatesCurrent.STAGE_CLIMBING_RANK);
				
				ret = DataManager.Instance.LoadListStageBattleRecord(com[2]);
				done(ret);
			}
			else
			{
				done(false);
			}
		}));
	}
	
	public void Start_Co_API_GET_LIST_STAGE_BATTLE_RECORD_50(Action<bool> done)
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			ShowErrorPopup(3100);
			return;
		}
		
		StartCoroutine(Co_API_GET_LIST_STAGE_BATTLE_RECORD_50((complete) =>
		                                                      {
			string[] com = complete.Split('/');
			if (com[0].Equals("100"))
			{
				bool ret = true;
				
				ret = DataManager.Instance.LoadListStageBattleRecord(com[1]);
				done(ret);
			}
			else
			{
				done(false);
			}
		}));
	}
	
	public void Start_Co_API_GET_LIST_STAGE_RANKING(Action<bool> done)
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			ShowErrorPopup(3100);
			return;
		}
		
		StartCoroutine(Co_API_GET_LIST_STAGE_RANKING((complete) =>
		                                             {
			string[] com = complete.Split('/');
			if (com[0].Equals("100"))
			{
				bool ret = true;
				
				if (ret)
					ret = DataManager.Instance.LoadListStageRankingTop(com[1]);
				if (ret)
					ret = DataManager.Instance.LoadListStageRankingMy(com[2]);
				
				done(ret);
			}
			else
			{
				done(false);
			}
		}));
	}
	
	public void Start_Co_API_GET_LIST_STAGE_HONOR(Action<bool> done)
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			ShowErrorPopup(3100);
			return;
		}
		
		StartCoroutine(Co_API_GET_LIST_STAGE_HONOR((complete) =>
		                                           {
			string[] com = complete.Split('/');
			if (com[0].Equals("100"))
			{
				bool ret = true;
				if (ret)
					ret = DataManager.Instance.LoadListStageHonor(com[1]);
				done(ret);
			}
			else
			{
				done(false);
			}
		}));
	}

	#endregion
	#region Dante API Loader

	public void Start_Co_API_DANTE_ENTER(string save_gem_value, string save_ticket_count, string dante_current_stair, string attack_average, Action<int> done)
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			ShowErrorPopup(3100);
			return;
		}
		
		StartCoroutine(Co_API_DANTE_ENTER(save_gem_value, save_ticket_count, dante_current_stair, attack_average, (complete) =>
		                                  {
			if (complete.Equals("100"))
			{
				done(1);
			}
			else if (complete.Equals("300"))
			{
				done(3);
			}
			else
			{
				done(2);
			}
		}));
	}
	
	public void Start_Co_API_DANTE_TRY_RESULT(string dante_try_result, string dante_current_stair, string save_gold_value, string save_gem_value, string save_soul_value, string save_iron_value, string dice_ticket_count, Action<bool> done)
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			ShowErrorPopup(3100);
			return;
		}
		
		StartCoroutine(CO_API_DANTE_TRY_RESULT(dante_try_result, dante_current_stair, save_gold_value, save_gem_value, save_soul_value, save_iron_value, dice_ticket_count, (complete) =>
		                                       {
			string[] com = complete.Split('/');
			if (com[0].Equals("100"))
			{
				int dante_stair = 0;
				if (com.Length > 1)
				{
					if (!int.TryParse(com[1], out dante_stair))
					{
						dante_stair = 0;
					}
					
					StatesCurrent.DANTE_RANK = dante_stair;
				}
				done(true);
			}
			else
			{
				done(false);
			}
		}));
	}
	
	public void Start_Co_API_GET_LIST_DANTE_BATTLE_RECORD_50(Action<bool> done)
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			ShowErrorPopup(3100);
			return;
		}
		
		StartCoroutine(Co_API_GET_LIST_DANTE_BATTLE_RECORD_50((complete) =>
		                                                      {
			string[] com = complete.Split('/');
			if (com[0].Equals("100"))
			{
				bool ret = true;
				
				ret = DataManager.Instance.LoadListDanteBattleRecord(com[1]);
				done(ret);
			}
			else
			{
				done(false);
			}
		}));
	}
	
	public void Start_Co_API_GET_LIST_DANTE_RANKING(Action<bool> done)
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			ShowErrorPopup(3100);
			return;
		}
		
		StartCoroutine(Co_API_GET_LIST_DANTE_RANKING((complete) =>
		                                             {
			string[] com = complete.Split('/');
			if (com[0].Equals("100"))
			{
				bool ret = true;
				if (ret)
					ret = DataManager.Instance.LoadListDanteRankingTop(com[1]);
				if (ret)
					ret = DataManager.Instance.LoadListDanteRankingMy(com[2]);
				done(ret);
			}
			else
			{
				done(false);
			}
		}));
	}
	
	public void Start_Co_API_DANTE_TICKET_FILL(string save_ticket_count)
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			ShowErrorPopup(3100);
			return;
		}
		StartCoroutine(Co_API_DANTE_TICKET_FILL(save_ticket_count, (done) =>
		                                        {
			string[] com = done.Split('/');
			if (com[0].Equals("100"))
			{
				DataManager.Instance.LoadDanteTicketTime(com[1]);
			}
		}));
	}

	#endregion

	#region Ancient Ruins API Loader

	public void Start_Co_API_ANCIENT_RUINS_WORK(string del_relic_slot_number, string del_relic_slot_vs_id, string update_relic_slot_number, string update_relic_id, string save_iron_value, Action<bool> done)
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			ShowErrorPopup(3100);
			return;
		}
		
		StartCoroutine(Co_API_ANCIENT_RUINS_WORK(del_relic_slot_number, del_relic_slot_vs_id, update_relic_slot_number, update_relic_id, save_iron_value, (complete) =>
		                                         {
			done(complete);
		}));

	}

	#endregion

	#region Message API Loader

	public void Start_Co_API_MSG_SEND(string type_index, ServerMessage reward_content, string couponCode, Action<bool> done)
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			ShowErrorPopup(3100);
			return;
		}
		
		StartCoroutine(Co_API_MSG_SEND(type_index, reward_content, couponCode, (complete) =>
		{
			done(complete);
		}));
	}

	public void Start_Co_API_MSG_GET(Action<string> ret)
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			ShowErrorPopup(3100);
			return;
		}
		
		StartCoroutine(Co_API_MSG_GET((result) =>
		{
			ret(result);
		}));
	}

	public void Start_Co_API_MSG_RECIVE(string idx,
                                        string gem,
                                        string iron,
                                        string soul,
                                        string monster_id,
                                        string monsters_grade,
                                        string monsters_slot_number,
                                        string relics_id,
                                        string relics_slot_number,
	                                    string get_case,
                                        Action<bool> done)
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			ShowErrorPopup(3100);
			return;
		}

		StartCoroutine(Co_API_MSG_RECIVE(idx, gem, iron, soul, monster_id, monsters_grade, monsters_slot_number, relics_id, relics_slot_number, get_case, (complete) =>
		{
			done(complete);
		}));
	}

	//모두 지우기 파라미터 없음
	public void Start_Co_API_MSG_DELETE_ALL(Action<bool> done)
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			ShowErrorPopup(3100);
			return;
		}

		StartCoroutine(Co_API_MSG_DELETE_ALL((complete) =>
		{
			done(complete);
		}));
	}

	//지정한 하나만 지우기 				string idx
	public void Start_Co_API_MSG_DELETE_INDIVISUAL(string idx, Action<bool> done)
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			ShowErrorPopup(3100);
			return;
		}
		
		StartCoroutine(Co_API_MSG_DELETE_INDIVISUAL(idx, (complete) =>
		{
			done(complete);
		}));
	}

	#endregion

	#region Coupon API Loader
	public void Start_Co_API_COUPON_PROCESS(string coupon_number, Action<string> done)
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			ShowErrorPopup(3100);
			done("200");
			return;
		}
		
		StartCoroutine(Co_API_COUPON_PROCESS(coupon_number, (complate) =>
		{
			done(complate);
		}));
	}
	#endregion
}
