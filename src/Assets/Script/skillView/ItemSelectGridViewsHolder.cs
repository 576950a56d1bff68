/*
 * Holds the view of one equipment grid cell. After the base views are collected, it takes the
 * EquipmentDetailList on the cell root, which the adapter fills.
 */
using frame8.ScrollRectItemsAdapter.Util.GridView;
using UnityEngine;
using UnityEngine.UI;
using ItemSelectGrids;
using static StatesCurrent;

namespace ItemSelectGrids {
	public class MyGridItemViewsHolder : CellViewsHolder
    {
		public EquipmentDetailList equipmentDetailList;

		public override void CollectViews()
		{
			base.CollectViews();
			equipmentDetailList = root.GetComponent<EquipmentDetailList>();
		}
	}
}
