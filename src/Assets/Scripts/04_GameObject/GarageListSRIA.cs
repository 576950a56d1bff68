using System.Collections.Generic;
using SlotList;

namespace GarageList {
	/// <summary>
	/// 보관소 몬스터 목록 (StatesCurrent.GARAGE_LIST), 셀은 GarageDetailList
	/// 셀 데이터 : 0 이상은 목록 인덱스, ADD_ITEM 은 빈 칸(추가), ADD_SLOT 은 슬롯 구매 칸
	/// </summary>
	public class GarageListSRIA : SlotListSRIA<GarageDetailList>
	{
		protected override void UpdateCell(ViewsHolder newOrRecycled, int data)
		{
			newOrRecycled.SetType(data);
			newOrRecycled.cell.SetIndex(data >= 0 ? data : -1);
			if (data >= 0)
				newOrRecycled.cell.UI_UpdateForSRIA();
			else
				newOrRecycled.cell.UI_AddMonsterExplain();
		}

		protected override void AddData(List<int> data)
		{
			for (int i = 0; i < StatesCurrent.GARAGE_LIST.Count; i++)
				data.Add(i);
			for (int i = StatesCurrent.GARAGE_LIST.Count; i < StatesCurrent.GetMaxGarageList(); i++)
				data.Add(ADD_ITEM);
		}
	}
}
