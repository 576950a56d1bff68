using System.Collections.Generic;
using SlotList;

namespace MineList {
	/// <summary>
	/// 광산 목록 (StatesCurrent.MINE_LIST), 셀은 MineDetailList
	/// 셀 데이터 : 0 이상은 목록 인덱스, ADD_ITEM 은 빈 칸(추가), ADD_SLOT 은 슬롯 구매 칸
	/// </summary>
	public class MineListSRIA : SlotListSRIA<MineDetailList>
	{
		protected override void UpdateCell(ViewsHolder newOrRecycled, int data)
		{
			newOrRecycled.SetType(data);
			newOrRecycled.cell.SetIndex(data >= 0 ? data : -1);
			if (data >= 0)
				newOrRecycled.cell.UI_UpdateForSRIA();
			else
				newOrRecycled.cell.UI_AddSlotUpdate();
		}

		protected override void AddData(List<int> data)
		{
			for (int i = 0; i < StatesCurrent.MINE_LIST.Count; i++)
				data.Add(i);
			if (StatesCurrent.GetMaxMineList() < Mine.MAX_SLOT)
				data.Add(ADD_SLOT);
		}
	}
}
