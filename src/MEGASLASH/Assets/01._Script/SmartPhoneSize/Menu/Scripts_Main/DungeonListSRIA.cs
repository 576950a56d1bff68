using System.Collections;
using System.Collections.Generic;
using frame8.ScrollRectItemsAdapter.Util.GridView;
using UnityEngine;
using UnityEngine.UI;

namespace DungeonList {
	/// <summary>
	/// 던전 목록 (StatesCurrent.DUNGEON_LIST), 셀은 DungeonDetailList
	/// </summary>
	public class DungeonListSRIA : GridAdapter<DungeonListSRIA.Params, DungeonListSRIA.ViewsHolder>
	{
		[System.Serializable]
		public class Params : GridParams
		{
			List<int> _Data = new List<int>();
			public List<int> Data { get { return _Data; } }
		}

		public class ViewsHolder : CellViewsHolder
		{
			public DungeonDetailList dungeonDetailList;

			public override void CollectViews()
			{
				base.CollectViews();
				dungeonDetailList = root.GetComponent<DungeonDetailList>();
			}
		}

		private bool IS_START = false;

		protected override void Start()
		{
			base.Start();
			StartCoroutine(FetchItemsFromDataSourceAndUpdate());
		}

		protected override void UpdateCellViewsHolder(ViewsHolder newOrRecycled)
		{
			newOrRecycled.dungeonDetailList.SetIndex(_Params.Data[newOrRecycled.ItemIndex]);
			newOrRecycled.dungeonDetailList.UI_UpdateForSRIA();
		}

		public void RefreshList()
		{
			if (IS_START)
			{
				Refresh();
			}
		}

		public void ResetData()
		{
			if (IS_START)
			{
				DataLoad();
			}
		}

		public void ScrollToTop()
		{
			ScrollRect scrollRect = GetComponent<ScrollRect>();
			if (scrollRect != null)
			{
				scrollRect.verticalNormalizedPosition = 1f;
			}
		}

		public void ScrollToBottom()
		{
			ScrollRect scrollRect = GetComponent<ScrollRect>();
			if (scrollRect != null)
			{
				scrollRect.verticalNormalizedPosition = 0f;
			}
		}

		IEnumerator FetchItemsFromDataSourceAndUpdate()
		{
			yield return new WaitForEndOfFrame();
			DataLoad();
		}

		private void DataLoad()
		{
			_Params.Data.Clear();
			for (int i = 0; i < StatesCurrent.DUNGEON_LIST.Count; i++)
				_Params.Data.Add(i);
			ResetItems(_Params.Data.Count);
			IS_START = true;
		}
	}
}
