using System.Collections;
using System.Collections.Generic;
using frame8.ScrollRectItemsAdapter.Util.GridView;
using UnityEngine;
using UnityEngine.UI;

namespace MonsterSelectGrids {
	/// <summary>
	/// 몬스터 선택 팝업의 목록 : 탭 0 은 전투 몬스터(MONSTER_LIST), 탭 1 은 보관소(GARAGE_LIST)
	/// 셀을 고르면 팝업을 연 쪽(StatesMain.POPUP_STATE)에 따라 광산 배치, 보관소 이동, 또는 그쪽 SelectMonster 로 서버 인덱스를 넘긴다.
	/// </summary>
	public class MonSelectGridSRIA : GridAdapter<MonSelectGridSRIA.Params, MonSelectGridSRIA.ViewsHolder>
	{
		[System.Serializable]
		public class Params : GridParams
		{
			List<int> _Data = new List<int>();
			public List<int> Data { get { return _Data; } }
		}

		public class ViewsHolder : CellViewsHolder
		{
			public MonsterIcon monsterIcon;

			public override void CollectViews()
			{
				base.CollectViews();
				monsterIcon = root.GetComponentInChildren<MonsterIcon>(true); // 팝업이 닫혀 있을 때 만든 셀도
			}
		}

		private bool IS_START = false;

		protected override void Start()
		{
			base.Start();
			StartCoroutine(FetchItemsFromDataSourceAndUpdate());
		}

		// 0 : 전투 몬스터, 1 : 보관소 (광산 · 던전 배치와 보관소 이동은 전투 몬스터만)
		int ListType()
		{
			return (Monster.CURRENT_SELECT_TAP == 1 && StatesMain.POPUP_STATE != 1002 && StatesMain.POPUP_STATE != 1030 && StatesMain.POPUP_STATE != 1008) ? 1 : 0;
		}

		List<MonsterUser> CurrentList()
		{
			return (ListType() == 1) ? StatesCurrent.GARAGE_LIST : StatesCurrent.MONSTER_LIST;
		}

		protected override void UpdateCellViewsHolder(ViewsHolder newOrRecycled)
		{
			newOrRecycled.monsterIcon.UI_UpdateMonsterIconByListType(_Params.Data[newOrRecycled.ItemIndex], ListType());
		}

		public void ResetData()
		{
			if (IS_START)
			{
				DataLoad();
			}
		}

		// 셀 선택
		public void ClickSelect(int itemIndex)
		{
			if (itemIndex < 0 || itemIndex >= _Params.Data.Count)
			{
				return;
			}

			int serverIndex = CurrentList()[_Params.Data[itemIndex]].GetServerIndex();
			Manager_Popup popup = Singleton<Manager_Popup>.Instance;

			switch (StatesMain.POPUP_STATE)
			{
				// 광산 슬롯에 몬스터 배치
				case 1002:
					StatesCurrent.MINE_LIST[Mine.SELECT_MINE_INDEX].SetMonsterIndex(Mine.SELECT_MONSTER_INDEX, serverIndex);
					Manager_Menu.Instance.RefreshOptiMine();
					Manager_Menu.Instance.MiddleBottom_Mine.UI_UpdateAverageStat();
					Manager_Menu.Instance.UpdateMiddleState();
					popup.PopupClose(popup.PopMonsterSelect);
					return;

				// 던전 슬롯에 몬스터 보내기
				case 1008:
					StatesCurrent.DUNGEON_LIST[Dungeon.SELECT_DUNGEON_INDEX].SetMonsterIndex(Dungeon.SELECT_MONSTER_INDEX, serverIndex);
					Manager_Menu.Instance.RefreshOptiDungeon();
					Manager_Menu.Instance.RefreshOptiMonster();
					Manager_Menu.Instance.UpdateMiddleState();
					popup.PopupClose(popup.PopMonsterSelect);
					return;

				// 수련장 빈 슬롯에 수련할 몬스터 선택 → 단련 팝업
				case 1007:
					popup.PopupClose(popup.PopMonsterSelect);
					popup.PopTrainingMonster5.GetComponent<PopupMonsterUpgrade>().InitPopup(serverIndex);
					popup.PopupOpen((int)Manager_Popup.TYPE.POPUP_MONSTER_UPGRADE);
					return;

				// 내 정보에서 연 경우 : 대표 몬스터 선택, 아니면 전투 몬스터를 보관소로 옮기기
				case 1030:
					if (popup.PopMyInfo.activeSelf)
					{
						StatesCurrent.SetLeaderMonsterIndex(serverIndex, true);
						Manager_Menu.Instance.UpdateMenuTop();
						popup.PopMyInfo.GetComponent<PopupMyInfo>().UI_UpdateUserInfo();
						popup.PopupClose(popup.PopMonsterSelect);
						return;
					}
					MoveToGarage(serverIndex);
					popup.PopupClose(popup.PopMonsterSelect);
					return;
			}

			if (StatesMain.POPUP_STATE == (int)Manager_Popup.TYPE.POPUP_SELECT_MONSTER_ALL)
			{
				popup.PopTrainingMonster5.GetComponent<PopupMonsterUpgrade>().SelectMonster(serverIndex);
			}
			else if (StatesMain.POPUP_STATE == PopupType.DevilAltarMonsterSelect)
			{
				Manager_Menu.Instance.MiddleBottom_Town.GetComponent<Town_GameObject>().TapDemon.GetComponent<Town_DevilAltar_GameObject>().SelectMonster(serverIndex);
			}
			else if (StatesMain.POPUP_STATE == Mode_Type.GPBL_Param.ID.POPUP_BT_MONSTER_SELECT)
			{
				popup.PopRoundSet.GetComponent<PopupRoundSet>().SelectMonster(serverIndex);
			}

			popup.PopupClose(popup.PopMonsterSelectAll);
		}

		void MoveToGarage(int serverIndex)
		{
			int[] addServerIndex = new int[1] { -1 };
			StatesCurrent.GetServerIndexForAddGarage(ref addServerIndex);
			if (addServerIndex[0] == -1 || StatesCurrent.GARAGE_LIST.Count >= StatesCurrent.GetMaxGarageList())
			{
				return;
			}

			Singleton<ServerManager>.Instance.Start_Co_API_MONSTER_MOVE(serverIndex.ToString(), addServerIndex[0].ToString(), (bool done) =>
			{
				if (!done)
				{
					Singleton<ServerManager>.Instance.ShowErrorPopup(ServerManager.eErroType.FAIL_SERVER_ETC);
					return;
				}

				StatesCurrent.MoveSlot(addServerIndex[0], serverIndex, 1, 0, 0);
				for (int i = 0; i < StatesCurrent.DUNGEON_LIST.Count; i++)
				{
					StatesCurrent.DUNGEON_LIST[i].UpdateEmptyMonster();
				}
				Manager_Menu.Instance.ResetOptiMonster();
				Manager_Menu.Instance.ResetOptiGarage();
				Manager_Menu.Instance.RefreshOptiMine();
				Manager_Menu.Instance.RefreshOptiDungeon();
				Manager_Menu.Instance.RefreshOptiTraining();
				Manager_Menu.Instance.UpdateMiddleState();
			});
		}

		IEnumerator FetchItemsFromDataSourceAndUpdate()
		{
			yield return new WaitForEndOfFrame();
			DataLoad();
		}

		private void DataLoad()
		{
			_Params.Data.Clear();
			List<MonsterUser> list = CurrentList();
			for (int i = 0; i < list.Count; i++)
			{
				// 광산 배치 : 이미 광산에 있는 몬스터는 빼고
				if (StatesMain.POPUP_STATE == 1002 && list[i].GetBelongMineIndex() != -1)
					continue;
				// 던전 : 이미 던전에 간 몬스터는 빼고
				if (StatesMain.POPUP_STATE == 1008 && list[i].GetBelongDungeonIndex() != -1)
					continue;
				// 수련 : 이미 수련 중인 몬스터는 빼고
				if (StatesMain.POPUP_STATE == 1007 && list[i].GetBelongTrainningIndex() != -1)
					continue;
				// 수련 제물 : 수련할 몬스터, 수련 중인 몬스터, 대표 몬스터, 이미 고른 몬스터는 빼고
				if (StatesMain.POPUP_STATE == (int)Manager_Popup.TYPE.POPUP_SELECT_MONSTER_ALL && !CanGiveUp(list[i], Training.TRAINING_MONSTER_SERVER_INDEX, Training.TRAINING_5_USE_MONSTER_SERVER_INDEX))
					continue;
				// 악마의 제단 : 수련 중인 몬스터, 대표 몬스터, 이미 고른 몬스터는 빼고
				if (StatesMain.POPUP_STATE == PopupType.DevilAltarMonsterSelect && !CanGiveUp(list[i], -1, DevilAltar.USE_MONSTER_SERVER_INDEX))
					continue;
				_Params.Data.Add(i);
			}
			ResetItems(_Params.Data.Count);
			IS_START = true;
		}

		// 제물로 바칠 수 있는 몬스터 : 수련할 몬스터도, 수련 중인 몬스터도, 대표 몬스터도, 이미 고른 몬스터도 아닌 것
		bool CanGiveUp(MonsterUser monster, int traineeServerIndex, int[] chosenServerIndex)
		{
			int serverIndex = monster.GetServerIndex();
			return serverIndex != traineeServerIndex && monster.GetBelongTrainningIndex() == -1
				&& serverIndex != StatesCurrent.GetLeaderMonsterIndex() && System.Array.IndexOf(chosenServerIndex, serverIndex) == -1;
		}
	}
}
