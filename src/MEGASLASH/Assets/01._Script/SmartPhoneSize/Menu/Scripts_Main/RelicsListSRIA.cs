using System.Collections.Generic;
using SlotList;

namespace RelicsList {
	/// <summary>
	/// 유물 목록 (StatesCurrent.RELIC_LIST), 셀은 RelicsDetailList
	/// 셀 데이터 : 0 이상은 목록 인덱스, ADD_ITEM 은 빈 칸(추가), ADD_SLOT 은 슬롯 구매 칸
	/// </summary>
	public class RelicsListSRIA : SlotListSRIA<RelicsDetailList>
	{
		protected override void UpdateCell(ViewsHolder newOrRecycled, int data)
		{
			newOrRecycled.SetType(data);
			newOrRecycled.cell.SetIndex(data >= 0 ? data : -1);
			if (data >= 0)
				newOrRecycled.cell.UI_UpdateForSRIA();
			else if (data == ADD_ITEM)
				newOrRecycled.cell.UI_AddRelicUpdate();
			else
				newOrRecycled.cell.UI_AddSlotUpdate();
		}

		protected override void AddData(List<int> data)
		{
			for (int i = 0; i < StatesCurrent.RELIC_LIST.Count; i++)
				data.Add(i);
			for (int i = StatesCurrent.RELIC_LIST.Count; i < StatesCurrent.GetMaxRelicList(); i++)
				data.Add(ADD_ITEM);
			if (StatesCurrent.GetMaxRelicList() < Relic.MAX_SLOT)
				data.Add(ADD_SLOT);
		}
	}
}
