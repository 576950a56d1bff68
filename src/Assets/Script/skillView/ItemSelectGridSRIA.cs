/*
 * Builds a grid of equipment cells from the user's equipment list. After the first frame ends,
 * DataLoad groups items by type and level into models, sorts them, and resets the grid to that
 * count. Each shown cell then passes its model's index list to its EquipmentDetailList. IS_START
 * stays false until the first load, and before that RefreshList and ResetData do nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using frame8.ScrollRectItemsAdapter.Util;
using frame8.ScrollRectItemsAdapter.Util.GridView;
using frame8.Logic.Misc.Other.Extensions;
using frame8.Logic.Misc.Visual.UI;
using ItemSelectGrids;
using static StatesCurrent;


namespace ItemSelectGrids {
	/// <summary>
	/// Example of usage of <see cref="GridAdapter{TParams, TItemViewsHolder}"/>, using <see cref="MyGridParams"/> and <see cref="MyGridItemViewsHolder"/>
	/// </summary>
	public class ItemSelectGridSRIA : GridAdapter<MyGridParams, MyGridItemViewsHolder>
	{
        /// <summary>
        /// Set when a load finishes, and read by IsLoaded, RefreshList and ResetData.
        /// </summary>
        private bool IS_START = false;

		#region GridAdapter implementation
		protected override void Start()
		{
			base.Start();
			RetrieveDataAndUpdate(StatesCurrent.EQUIPMENT_LIST_USER.Count);
		}

		/// <summary>
		/// Runs for each cell as it is shown or reused, and its ItemIndex selects the model, so
		/// Data must hold at least as many entries as the grid was reset to.
		/// </summary>
		protected override void UpdateCellViewsHolder(MyGridItemViewsHolder newOrRecycled)
        {
			var model = _Params.Data[newOrRecycled.ItemIndex];
            newOrRecycled.equipmentDetailList.SetIndex(model.EquipmentListIndex);
            newOrRecycled.equipmentDetailList.UI_Update(false);
        }
		#endregion

		#region Public Set/Reset All Items Methods (external config calls)
		public bool IsLoaded() {
			return IS_START;
		}

		/// <summary>
		/// A call made before the first load is dropped, not queued.
		/// </summary>
		public void RefreshList() {
			if (IS_START) {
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
        #endregion
        #region Public Data Changing API
        /// <summary>
        /// List.InsertRange throws if index is negative or greater than Count.
        /// </summary>
        public void AddItemsAt(int index, params MyGridItemModel[] models)
		{
			_Params.Data.InsertRange(index, models);
			Refresh();
		}

		public void RemoveItemFrom(int index, int count)
		{
            _Params.Data.RemoveRange(index, count);
            Refresh();
        }

		/// <summary>
		/// Unlike the two methods above, this replaces the whole list and resets the grid to the
		/// new count.
		/// </summary>
		public void SetItems(IEnumerable<MyGridItemModel> items)
		{
			_Params.Data.Clear();
			_Params.Data.AddRange(items);
			ResetItems(_Params.Data.Count);
		}
        #endregion
        #region Internal mechanics
        void RetrieveDataAndUpdate(int count)
		{
			StartCoroutine(FetchItemsFromDataSourceAndUpdate(count));
		}

		IEnumerator FetchItemsFromDataSourceAndUpdate(int count)
		{
            // Loading waits until the end of the first frame after Start before it reads the
            // equipment list.
            yield return new WaitForEndOfFrame();
            DataLoad();

			OnDataRetrieved();
			IS_START = true;
		}

		private void DataLoad()
        {
			int count = StatesCurrent.EQUIPMENT_LIST_USER.Count;

			_Params.Data.Clear();

            bool isFirst = true;

			{
				// The placeholder cell always leads the list, because IsFirst true sorts it ahead,
				// and its single -1 index is what its cell receives through SetIndex.
				var _i = new MyGridItemModel
				{
					EquipmentLevel = 1,
					EquipmentType = 100,
					IsFirst = true,
				};
				_i.EquipmentListIndex.Add(-1);

                _Params.Data.Add(_i);
            }

            int select_tap_index = 0;
            // 대장간 목록은 대장간 탭(CURRENT_MAIN_SUB_TAP), 팝업 목록은 팝업 탭(CURRENT_SELECT_SUB_TAP)으로 거른다
            int sub_tap = (this == Manager_Menu.Instance.SmithMain_List) ? Equipment.CURRENT_MAIN_SUB_TAP : Equipment.CURRENT_SELECT_SUB_TAP;
            // Sub tabs 0 to 2 select that equipment type, and any other value leaves type 0,
            // although 100 takes the all-types branch below.
            switch (sub_tap)
            {
                case 0:
                    select_tap_index = 0;
                    break;
                case 1:
                    select_tap_index = 1;
                    break;
                case 2:
                    select_tap_index = 2;
                    break;
            }

            // Tab 100 builds groups for types 0 to 2 at levels 0 to 10 each. Items at other
            // levels, or whose monster server index is not -1, are left out.
            if (sub_tap == 100)
			{
				for (int i = 0; i < 3; ++i)
				{
					for (int k = 0; k < 11; ++k)
					{
						isFirst = true;

						var _i = new MyGridItemModel
						{
						};

						for (int l = 0; l < count; ++l)
						{
							if (StatesCurrent.EQUIPMENT_LIST_USER[l].GetEquipmentType() == i
                                && StatesCurrent.EQUIPMENT_LIST_USER[l].GetMonsterServerIndex() == -1
								&& k == StatesCurrent.EQUIPMENT_LIST_USER[l].GetLevel())
							{
								if (isFirst == true)
								{
									_i.EquipmentLevel = StatesCurrent.EQUIPMENT_LIST_USER[l].GetLevel();
									_i.Count = 1;
									_i.EquipmentType = StatesCurrent.EQUIPMENT_LIST_USER[l].GetEquipmentType();
									_i.IsFirst = false;
									isFirst = false;
								}
								else
								{
									_i.Count += 1;
								}

								_i.EquipmentListIndex.Add(l);
                            }
						}

						// A group with no match keeps isFirst true and is dropped, so empty level
						// slots add no cell.
						if (isFirst == false)
						{
							_Params.Data.Add(_i);
						}
                    }					
				}
			}
            else
			{
				// Builds one group per level, 0 to 10, of the selected type. For example, three
				// matching level-4 items at list positions 2, 5 and 9 give one model with Count 3
				// and EquipmentListIndex [2, 5, 9].
				for (int k = 0; k < 11; ++k)
				{
					isFirst = true;

                    var _i = new MyGridItemModel
					{
					};

					for (int l = 0; l < count; ++l)
					{
                        if (StatesCurrent.EQUIPMENT_LIST_USER[l].GetEquipmentType() == select_tap_index
                            && StatesCurrent.EQUIPMENT_LIST_USER[l].GetMonsterServerIndex() == -1
                            && k == StatesCurrent.EQUIPMENT_LIST_USER[l].GetLevel())
						{
							if (isFirst == true)
							{
								_i.EquipmentLevel = StatesCurrent.EQUIPMENT_LIST_USER[l].GetLevel();
								_i.Count = 1;
								_i.EquipmentType = StatesCurrent.EQUIPMENT_LIST_USER[l].GetEquipmentType();
								_i.IsFirst = false;
								isFirst = false;
							}
							else
							{
								_i.Count += 1;
							}
							
							_i.EquipmentListIndex.Add(l);
						}
					}

					if (isFirst == false)
					{
						_Params.Data.Add(_i);
					}
				}
			}

			// The placeholder comes first, then higher levels, then lower types. For example,
			// level 3 type 1 precedes level 2 type 0, and level 3 type 0 precedes level 3 type 2.
			_Params.Data.Sort((MyGridItemModel A, MyGridItemModel B) =>
			{
				if (A.IsFirst ^ B.IsFirst)
                {
					if (A.IsFirst)
                    {
						return -1;
                    }
					else
                    {
						return 1;
                    }
				}
				
				if (A.EquipmentLevel < B.EquipmentLevel)
				{
					return 1;
				}
				else if (A.EquipmentLevel > B.EquipmentLevel)
				{
					return -1;
				}

				if (A.EquipmentType > B.EquipmentType)
                {
					return 1;
                }
				else if (A.EquipmentType < B.EquipmentType)
                {
					return -1;
                }

				return 0;
			});

			// Resetting the grid here means ResetData also resizes the grid, not just the data.
			OnDataRetrieved();
			IS_START = true;
		}

		void OnDataRetrieved()
		{
			ResetItems(_Params.Data.Count);
		}
		#endregion
	}
}
