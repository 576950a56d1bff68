using System.Collections;
using System.Collections.Generic;
using frame8.ScrollRectItemsAdapter.Util.GridView;
using UnityEngine;
using UnityEngine.UI;

namespace SlotList {
	/// <summary>
	/// 슬롯 목록 그리드의 공통 부분 (몬스터, 유물, 광산, 던전, 보관소 목록), 셀은 TCell
	/// 셀 데이터 : 0 이상은 목록 인덱스, ADD_ITEM 은 빈 칸(추가), ADD_SLOT 은 슬롯 구매 칸
	/// 하위 클래스는 목록 데이터(AddData)와 셀 표시(UpdateCell)만 정한다
	/// </summary>
	public abstract class SlotListSRIA<TCell> : GridAdapter<SlotListSRIA<TCell>.Params, SlotListSRIA<TCell>.ViewsHolder>
		where TCell : Component
	{
		public const int ADD_ITEM = -1;
		public const int ADD_SLOT = -2;

		[System.Serializable]
		public class Params : GridParams
		{
			List<int> _Data = new List<int>();
			public List<int> Data { get { return _Data; } }
		}

		public class ViewsHolder : CellViewsHolder
		{
			public TCell cell;
			public GameObject objBase;      // 목록 표시
			public GameObject objAddItem;   // 빈 칸 표시
			public GameObject objAddSlot;   // 슬롯 구매 표시

			public override void CollectViews()
			{
				base.CollectViews();
				cell = root.GetComponent<TCell>();
				objBase = Child("Base");
				objAddItem = Child("AddItem");
				objAddSlot = Child("AddSlot");
			}

			GameObject Child(string name)
			{
				Transform t = root.Find(name);
				return t != null ? t.gameObject : null;
			}

			public void SetType(int data)
			{
				if (objBase != null) objBase.SetActive(data >= 0);
				if (objAddItem != null) objAddItem.SetActive(data == ADD_ITEM);
				if (objAddSlot != null) objAddSlot.SetActive(data == ADD_SLOT);
			}
		}

		private bool IS_START = false;

		// 목록 데이터 채우기 (목록 인덱스, ADD_ITEM, ADD_SLOT)
		protected abstract void AddData(List<int> data);

		// 셀 하나 표시
		protected abstract void UpdateCell(ViewsHolder newOrRecycled, int data);

		protected override void Start()
		{
			base.Start();
			StartCoroutine(FetchItemsFromDataSourceAndUpdate());
		}

		protected override void UpdateCellViewsHolder(ViewsHolder newOrRecycled)
		{
			UpdateCell(newOrRecycled, _Params.Data[newOrRecycled.ItemIndex]);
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
			AddData(_Params.Data);
			ResetItems(_Params.Data.Count);
			IS_START = true;
		}
	}
}
