using System.Collections;
using System.Collections.Generic;
using frame8.ScrollRectItemsAdapter.Util.GridView;
using UnityEngine;
using UnityEngine.UI;

namespace GarageList {
	/// <summary>
	/// 보관소 몬스터 목록 (StatesCurrent.GARAGE_LIST), 셀은 GarageDetailList
	/// 셀 데이터 : 0 이상은 목록 인덱스, ADD_ITEM 은 빈 칸(추가), ADD_SLOT 은 슬롯 구매 칸
	/// </summary>
	public class GarageListSRIA : GridAdapter<GarageListSRIA.Params, GarageListSRIA.ViewsHolder>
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
			public GarageDetailList garageDetailList;
			public GameObject objBase;      // 목록 표시
			public GameObject objAddItem;   // 빈 칸 표시
			public GameObject objAddSlot;   // 슬롯 구매 표시

			public override void CollectViews()
			{
				base.CollectViews();
				garageDetailList = root.GetComponent<GarageDetailList>();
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

		protected override void Start()
		{
			base.Start();
			StartCoroutine(FetchItemsFromDataSourceAndUpdate());
		}

		protected override void UpdateCellViewsHolder(ViewsHolder newOrRecycled)
		{
			int data = _Params.Data[newOrRecycled.ItemIndex];
			newOrRecycled.SetType(data);
			newOrRecycled.garageDetailList.SetIndex(data >= 0 ? data : -1);
			if (data >= 0)
				newOrRecycled.garageDetailList.UI_UpdateForSRIA();
			else
				newOrRecycled.garageDetailList.UI_AddMonsterExplain();
		}

		public void ResetData()
		{
			if (IS_START)
			{
				DataLoad();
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
			for (int i = 0; i < StatesCurrent.GARAGE_LIST.Count; i++)
				_Params.Data.Add(i);
			for (int i = StatesCurrent.GARAGE_LIST.Count; i < StatesCurrent.GetMaxGarageList(); i++)
				_Params.Data.Add(ADD_ITEM);
			ResetItems(_Params.Data.Count);
			IS_START = true;
		}
	}
}
