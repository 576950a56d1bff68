using System.Collections;
using System.Collections.Generic;
using frame8.ScrollRectItemsAdapter.Util.GridView;
using UnityEngine;
using UnityEngine.UI;

namespace MonsterSelectGrids {
	/// <summary>
	/// 몬스터 선택 팝업의 목록 : 탭 0 은 전투 몬스터(MONSTER_LIST), 탭 1 은 보관소(GARAGE_LIST)
	/// 셀을 고르면 팝업을 연 쪽(StatesMain.POPUP_STATE)의 SelectMonster 로 서버 인덱스를 넘긴다.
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
				monsterIcon = root.GetComponentInChildren<MonsterIcon>();
			}
		}

		private bool IS_START = false;

		protected override void Start()
		{
			base.Start();
			StartCoroutine(FetchItemsFromDataSourceAndUpdate());
		}

		List<MonsterUser> CurrentList()
		{
			return (Monster.CURRENT_SELECT_TAP == 1) ? StatesCurrent.GARAGE_LIST : StatesCurrent.MONSTER_LIST;
		}

		protected override void UpdateCellViewsHolder(ViewsHolder newOrRecycled)
		{
			newOrRecycled.monsterIcon.UI_UpdateMonsterIconByListType(_Params.Data[newOrRecycled.ItemIndex], (Monster.CURRENT_SELECT_TAP == 1) ? 1 : 0);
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

		IEnumerator FetchItemsFromDataSourceAndUpdate()
		{
			yield return new WaitForEndOfFrame();
			DataLoad();
		}

		private void DataLoad()
		{
			_Params.Data.Clear();
			for (int i = 0; i < CurrentList().Count; i++)
				_Params.Data.Add(i);
			ResetItems(_Params.Data.Count);
			IS_START = true;
		}
	}
}
