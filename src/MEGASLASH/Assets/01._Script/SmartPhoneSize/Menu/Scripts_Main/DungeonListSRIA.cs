using System.Collections.Generic;
using SlotList;

namespace DungeonList {
	/// <summary>
	/// 던전 목록 (StatesCurrent.DUNGEON_LIST), 셀은 DungeonDetailList
	/// </summary>
	public class DungeonListSRIA : SlotListSRIA<DungeonDetailList>
	{
		protected override void UpdateCell(ViewsHolder newOrRecycled, int data)
		{
			newOrRecycled.cell.SetIndex(data);
			newOrRecycled.cell.UI_UpdateForSRIA();
		}

		protected override void AddData(List<int> data)
		{
			for (int i = 0; i < StatesCurrent.DUNGEON_LIST.Count; i++)
				data.Add(i);
		}
	}
}
