using System.Collections;
using System.Collections.Generic;
using frame8.ScrollRectItemsAdapter.Util.GridView;
using UnityEngine;
using UnityEngine.UI;

namespace DungeonList {
	/// <summary>
	/// 던전 목록 (StatesCurrent.DUNGEON_LIST) : 셀마다 던전 이름과 남은 탐험 시간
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
			public Text dungeonName;
			public Text remainTime;

			public override void CollectViews()
			{
				base.CollectViews();
				dungeonName = ChildText("Name");
				remainTime = ChildText("RemainTime");
			}

			Text ChildText(string name)
			{
				Transform t = root.Find(name);
				return t != null ? t.GetComponent<Text>() : null;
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
			DungeonBase dungeon = StatesCurrent.DUNGEON_LIST[_Params.Data[newOrRecycled.ItemIndex]];
			if (newOrRecycled.dungeonName != null)
				newOrRecycled.dungeonName.text = LanguageData.DUNGEON_NAME[dungeon.Index];
			if (newOrRecycled.remainTime != null)
				newOrRecycled.remainTime.text = dungeon.STR_REMAIN_TIME_CONVERT;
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
