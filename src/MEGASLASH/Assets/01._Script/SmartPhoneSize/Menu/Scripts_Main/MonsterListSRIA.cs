using System.Collections.Generic;
using SlotList;

namespace BaseMonsterList {
	/// <summary>
	/// 전투 몬스터 목록 (StatesCurrent.MONSTER_LIST), 셀은 MonsterDetailList
	/// 셀 데이터 : 0 이상은 목록 인덱스, ADD_ITEM 은 빈 칸(추가), ADD_SLOT 은 슬롯 구매 칸
	/// </summary>
	public class MonsterListSRIA : SlotListSRIA<MonsterDetailList>
	{
		protected override void UpdateCell(ViewsHolder newOrRecycled, int data)
		{
			newOrRecycled.SetType(data);
			newOrRecycled.cell.SetIndex(data >= 0 ? data : -1);
			if (data >= 0)
				newOrRecycled.cell.UI_UpdateForSRIA();
			else if (data == ADD_ITEM)
				newOrRecycled.cell.UI_AddMonsterExplain();
			else
				newOrRecycled.cell.UI_AddSlotUpdate();
		}

		protected override void AddData(List<int> data)
		{
			for (int i = 0; i < StatesCurrent.MONSTER_LIST.Count; i++)
				data.Add(i);
			for (int i = StatesCurrent.MONSTER_LIST.Count; i < StatesCurrent.GetMaxMonsterList(); i++)
				data.Add(ADD_ITEM);
			if (StatesCurrent.GetMaxMonsterList() < Monster.MAX_SLOT)
				data.Add(ADD_SLOT);
		}
	}
}
