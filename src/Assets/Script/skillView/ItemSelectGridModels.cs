/*
 * Holds the data behind the equipment selection grid. Each MyGridItemModel is one cell grouping
 * equipment by type and level, and MyGridParams keeps the list of cells the grid adapter reads.
 */
using System.Collections.Generic;
using frame8.ScrollRectItemsAdapter.Util.GridView;
using UnityEngine;
using UnityEngine.UI;
using ItemSelectGrids;

namespace ItemSelectGrids {
	public class MyGridItemModel {
        /// <summary>
        /// Positions in StatesCurrent.EQUIPMENT_LIST_USER of the equipment this cell groups.
        /// </summary>
        public List<int> EquipmentListIndex = new List<int>();
		public int EquipmentLevel;
		public int EquipmentType;
		public int Count;
		public bool IsFirst;
	}
}
namespace ItemSelectGrids {
	[System.Serializable]
	public class MyGridParams : GridParams
	{
		List<MyGridItemModel> _Data = new List<MyGridItemModel>();
		public List<MyGridItemModel> Data { get { return _Data; } }
	}
}
