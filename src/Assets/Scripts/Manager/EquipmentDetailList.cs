/*
 * A Unity list cell for one stack of the user's equipment, stored as positions in
 * StatesCurrent.EQUIPMENT_LIST_USER, which reacts to taps according to Equipment.CURRENT_STATE.
 * SetIndex fills the cell and caches count, type and level, while UI_Update redraws the icon, the
 * level text and the selection highlight. In state 3, mounting or removing goes through the
 * CoSetEquipments coroutine to the server, and the local monster and equipment lists change only
 * after the call reports success. In state 2, the first two items of the stack become the left and
 * right upgrade pair.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EquipmentDetailList : MonoBehaviour
{
	public GameObject EquipmentObj;
	public GameObject RemoveObj;
	public GameObject MountIcon;
	public Image Icon;
	public Image BgSel;
	public Text UpgradeNum;
	public Text Count;
	public Text DebugListIndex;
	public Text DebugServerIndex;
	/// <summary>
	/// Positions in EQUIPMENT_LIST_USER for every item in this stack; a first entry of -1 marks the
	/// remove cell instead of an item.
	/// </summary>
	private List<int> Index;
	/// <summary>
	/// Set by SetTutorialButton and cleared inside the mount callback, which then advances the
	/// tutorial once.
	/// </summary>
	private bool IS_TUTORIAL_BUTTON;
	/// <summary>
	/// The -1 starting values differ from any real count, so the first Init always reaches the UI
	/// update methods.
	/// </summary>
	private int EquipCount = -1;
	private int EquipType = -1;
	private int EquipLevel = -1;

	public void SetTutorialButton()
	{
		this.IS_TUTORIAL_BUTTON = true;
	}

	public void SetIndex(List<int> index)
	{
		this.Index = index;
		// For a stack of three identical items, Index holds three list positions, so the count is
		// 3 and shows as "x3"; type and level come from the first item only.
		if (this.Index.Count > 0 && this.Index[0] != -1)
		{
			this.Init(this.Index.Count, StatesCurrent.EQUIPMENT_LIST_USER[this.Index[0]].GetEquipmentType(), StatesCurrent.EQUIPMENT_LIST_USER[this.Index[0]].GetLevel());
		}
		else
		{
			// An empty list or the remove cell keeps the cached count, which stays blank while it
			// is still -1.
			this.UI_UpdateCount();
		}
	}

	public void Init(int count, int type, int level)
	{
		this.SetCount(count);
		this.SetType(type);
		this.SetLevel(level);
	}

	public List<int> GetIndex()
	{
		return this.Index;
	}

	/// <summary>
	/// Each setter skips its UI refresh when the value is unchanged, so repeated Init calls with
	/// the same data do no redraw.
	/// </summary>
	private void SetCount(int count)
	{
		if (this.EquipCount == count)
		{
			return;
		}
		this.EquipCount = count;
		this.UI_UpdateCount();
	}

	private void SetType(int type)
	{
		if (this.EquipType == type)
		{
			return;
		}
		this.EquipType = type;
		this.UI_UpdateType();
	}

	private void SetLevel(int level)
	{
		if (this.EquipLevel == level)
		{
			return;
		}
		this.EquipLevel = level;
		this.UI_UpdateLevel();
	}

	public bool ExistIndex(int index)
	{
		bool result = false;
		// Linear scan over Index, so SetIndex must have run before this is called.
		for (int i = 0; i < this.Index.Count; i++)
		{
			if (this.Index[i] == index)
			{
				result = true;
				break;
			}
		}
		return result;
	}

	private void SetDebugIndex()
	{
	}

	public void SelectEquipment()
	{
		if (this.ExistIndex(-1) && Equipment.CURRENT_STATE != 3)
		{
			return;
		}
		// Every branch below reads Index[0] as a list position, so a real item must head the
		// stack.
		if (this.Index.Count <= 0 || this.Index[0] == -1)
		{
			return;
		}
		bool isUpgradePairSelected = false;
		if (Equipment.CURRENT_STATE == 1)
		{
			// In state 1 only a tap on a different item clears the previous selection and
			// refreshes the smith view.
			if (this.Index[0] != Equipment.GetEquipmentListIndex())
			{
				Equipment.ResetSelectIndex();
				Equipment.SetEquipmentIndex(this.Index[0]);
				Manager_Menu.Instance.RefreshOptiSmithMain();
			}
		}
		else if (Equipment.CURRENT_STATE == 0)
		{
			Equipment.SetEquipmentIndex(this.Index[0]);
			Manager_Menu.Instance.RefreshOptiSmithMain();
		}
		else if (Equipment.CURRENT_STATE == 3)
		{
			int monsterListIndex = StatesCurrent.GetMonsterListIndex(Equipment.SELECT_MONSTER_SERVER_INDEX);
			Equipment.SetEquipmentIndex(this.Index[0]);
			SoundManager.Instance.FxEquipEquipment();
			List<MonsterUser> CURRENT_LIST;
			// Monster server indices above Monster.GARAGE_OFFSET belong to the garage list, all
			// others to the main monster list.
			if (Equipment.SELECT_MONSTER_SERVER_INDEX > Monster.GARAGE_OFFSET)
			{
				CURRENT_LIST = StatesCurrent.GARAGE_LIST;
			}
			else
			{
				CURRENT_LIST = StatesCurrent.MONSTER_LIST;
			}
			// Server index of the item now in the chosen slot, or -1 for an empty slot; it is
			// mapped to a list position so the old item can be unmounted locally after success.
			int serverEquipIndex = CURRENT_LIST[monsterListIndex].GetEquipmentIndex(Equipment.SELECT_MONSTER_LIST_SLOT_INDEX);
			int listEquipIndex = -1;
			if (serverEquipIndex != -1)
			{
				for (int i = 0; i < StatesCurrent.EQUIPMENT_LIST_USER.Count; i++)
				{
					if (StatesCurrent.EQUIPMENT_LIST_USER[i].GetServerIndex() == serverEquipIndex)
					{
						listEquipIndex = i;
						break;
					}
				}
			}
			int serverIndex = -1;
			if (this.Index[0] == -1)
			{
				serverIndex = this.Index[0];
			}
			else
			{
				serverIndex = StatesCurrent.EQUIPMENT_LIST_USER[this.Index[0]].GetServerIndex();
			}
			// The callback runs once the server call ends; on success it unmounts the old item,
			// links the new item and monster to each other, and refreshes the views, and popup
			// 1006 is closed in both outcomes.
			base.StartCoroutine(this.CoSetEquipments(Equipment.SELECT_MONSTER_SERVER_INDEX, Equipment.SELECT_MONSTER_LIST_SLOT_INDEX, serverIndex, delegate(bool isDone)
			{
				if (isDone)
				{
					if (serverEquipIndex != -1 && listEquipIndex != -1)
					{
						StatesCurrent.EQUIPMENT_LIST_USER[listEquipIndex].SetMonsterServerIndex(-1);
					}
					// Looked up again because the monster lists may have changed while the request
					// was pending.
					monsterListIndex = StatesCurrent.GetMonsterListIndex(Equipment.SELECT_MONSTER_SERVER_INDEX);
					if (this.Index[0] == -1)
					{
						StatesCurrent.EQUIPMENT_LIST_USER[this.Index[0]].SetMonsterServerIndex(-1);
						CURRENT_LIST[monsterListIndex].SetEquipmentIndex(Equipment.SELECT_MONSTER_LIST_SLOT_INDEX, -1);
					}
					else
					{
						StatesCurrent.EQUIPMENT_LIST_USER[this.Index[0]].SetMonsterServerIndex(Equipment.SELECT_MONSTER_SERVER_INDEX);
						CURRENT_LIST[monsterListIndex].SetEquipmentIndex(Equipment.SELECT_MONSTER_LIST_SLOT_INDEX, StatesCurrent.EQUIPMENT_LIST_USER[this.Index[0]].GetServerIndex());
					}
					Manager_Menu.Instance.ResetOptiEquipmentSelect();
					Singleton<Manager_Popup>.Instance.UI_MonsterInfoForUser();
					Singleton<Manager_Popup>.Instance.PopupClose(1006);
				}
				else
				{
					Singleton<Manager_Popup>.Instance.PopupClose(1006);
				}
				if (this.IS_TUTORIAL_BUTTON)
				{
					this.IS_TUTORIAL_BUTTON = false;
					Manager_Menu.Instance.tutorialManager.ClickTutorialSkip();
				}
			}));
		}
		else if (Equipment.CURRENT_STATE == 2)
		{
			Equipment.SetEquipmentIndex(this.Index[0]);
			// A stack with fewer than two items cannot form an upgrade pair, so popup 113 opens
			// instead.
			if (this.Index.Count < 2)
			{
				Singleton<Manager_Popup>.Instance.PopupOpen(113);
			}
			else if (StatesCurrent.EQUIPMENT_LIST_USER[this.Index[0]].GetMonsterServerIndex() == -1 && StatesCurrent.EQUIPMENT_LIST_USER[this.Index[1]].GetMonsterServerIndex() == -1)
			{
				isUpgradePairSelected = true;
				Equipment.SELECT_EQUIPMENT_LIST_INDEX_LEFT = this.Index[0];
				Equipment.SELECT_EQUIPMENT_LIST_INDEX_RIGHT = this.Index[1];
				Equipment.SELECT_SERVER_INDEX_FOR_UPGRADE.Clear();
				// Every server index in the stack is copied, not only the two in the pair.
				for (int j = 0; j < this.Index.Count; j++)
				{
					Equipment.SELECT_SERVER_INDEX_FOR_UPGRADE.Add(StatesCurrent.EQUIPMENT_LIST_USER[this.Index[j]].GetServerIndex());
				}
				Singleton<Manager_Popup>.Instance.UI_SmithUpgradeIconLeft();
				Singleton<Manager_Popup>.Instance.UI_SmithUpgradeIconRight();
				Singleton<Manager_Popup>.Instance.UI_SmithTryButton();
				// Choosing a stack of a different type or level resets the stored upgrade state;
				// picking the same kind again keeps it.
				if (Equipment.UPGRADE_TYPE != StatesCurrent.EQUIPMENT_LIST_USER[this.Index[0]].GetEquipmentType() || Equipment.UPGRADE_LEVEL != StatesCurrent.EQUIPMENT_LIST_USER[this.Index[0]].GetLevel())
				{
					Equipment.ResetUpgradeState();
					Equipment.UPGRADE_TYPE = StatesCurrent.EQUIPMENT_LIST_USER[this.Index[0]].GetEquipmentType();
					Equipment.UPGRADE_LEVEL = StatesCurrent.EQUIPMENT_LIST_USER[this.Index[0]].GetLevel();
				}
			}
			// Also runs when this tap set no pair, as long as both sides are still held from an
			// earlier tap.
			if (Equipment.SELECT_EQUIPMENT_LIST_INDEX_LEFT != -1 && Equipment.SELECT_EQUIPMENT_LIST_INDEX_RIGHT != -1)
			{
				Singleton<Manager_Popup>.Instance.UI_SmithUpgradeExp();
			}
		}
		Manager_Menu.Instance.UpdateEquipmentStates();
		// The upgrade view is reset only when this tap chose a fresh pair.
		if (isUpgradePairSelected)
		{
			Manager_Menu.Instance.ResetOptiSmithUpgrade();
		}
		this.UI_Update(false);
	}

	/// <summary>
	/// Works only in state 3: it finds the item mounted in the chosen slot and asks the server to
	/// clear that slot by passing -1.
	/// </summary>
	public void RemoveEquipment()
	{
		if (Equipment.CURRENT_STATE == 3)
		{
			List<MonsterUser> CURRENT_LIST;
			int listIndex = StatesCurrent.GetMonsterListIndex(Equipment.SELECT_MONSTER_SERVER_INDEX);
			if (Equipment.SELECT_MONSTER_SERVER_INDEX > Monster.GARAGE_OFFSET)
			{
				CURRENT_LIST = StatesCurrent.GARAGE_LIST;
			}
			else
			{
				CURRENT_LIST = StatesCurrent.MONSTER_LIST;
			}
			// An empty slot has nothing to unmount, so only the popup is closed.
			if (CURRENT_LIST[listIndex].GetEquipmentIndex(Equipment.SELECT_MONSTER_LIST_SLOT_INDEX) != -1)
			{
				int equipListIndex = -1;
				int serverEquipIndex = CURRENT_LIST[listIndex].GetEquipmentIndex(Equipment.SELECT_MONSTER_LIST_SLOT_INDEX);
				for (int i = 0; i < StatesCurrent.EQUIPMENT_LIST_USER.Count; i++)
				{
					if (StatesCurrent.EQUIPMENT_LIST_USER[i].GetServerIndex() == serverEquipIndex)
					{
						equipListIndex = i;
						break;
					}
				}
				base.StartCoroutine(this.CoSetEquipments(Equipment.SELECT_MONSTER_SERVER_INDEX, Equipment.SELECT_MONSTER_LIST_SLOT_INDEX, -1, delegate(bool isDone)
				{
					if (isDone)
					{
						StatesCurrent.EQUIPMENT_LIST_USER[equipListIndex].SetMonsterServerIndex(-1);
						CURRENT_LIST[listIndex].SetEquipmentIndex(Equipment.SELECT_MONSTER_LIST_SLOT_INDEX, -1);
						Manager_Menu.Instance.ResetOptiEquipmentSelect();
						Singleton<Manager_Popup>.Instance.UI_MonsterInfoForUser();
						Singleton<Manager_Popup>.Instance.PopupClose(1006);
					}
					else
					{
						Singleton<Manager_Popup>.Instance.PopupClose(1006);
					}
				}));
			}
			else
			{
				Singleton<Manager_Popup>.Instance.PopupClose(1006);
			}
		}
	}

	/// <summary>
	/// In states other than 0 and 1, isFirest shows the remove object instead of the equipment
	/// object.
	/// </summary>
	public void UI_Update(bool isFirest = false)
	{
		// The remove cell shows only its remove graphic and never a highlight.
		if (this.Index[0] == -1)
		{
			this.RemoveObj.SetActive(true);
			this.EquipmentObj.SetActive(false);
			this.MountIcon.SetActive(false);
			this.BgSel.gameObject.SetActive(false);
			return;
		}
		if (Equipment.CURRENT_STATE == 1)
		{
			this.BgSel.gameObject.SetActive(this.ExistIndex(Equipment.GetEquipmentListIndex()));
		}
		else if (Equipment.CURRENT_STATE == 0)
		{
			this.BgSel.gameObject.SetActive(this.ExistIndex(Equipment.GetEquipmentListIndex()));
		}
		else
		{
			this.RemoveObj.SetActive(false);
			this.EquipmentObj.SetActive(false);
			this.MountIcon.SetActive(false);
			if (isFirest)
			{
				this.RemoveObj.SetActive(true);
			}
			else
			{
				this.EquipmentObj.SetActive(true);
			}
			this.BgSel.gameObject.SetActive(false);
		}
		if (this.Index[0] != -1)
		{
			this.Icon.sprite = SpriteManager.Instance.IconEquipment[StatesCurrent.EQUIPMENT_LIST_USER[this.Index[0]].GetEquipmentType()];
			string text = string.Empty;
			// Level 0 shows no text; level 3 shows "+3".
			if (StatesCurrent.EQUIPMENT_LIST_USER[this.Index[0]].GetLevel() > 0)
			{
				text = "+" + StatesCurrent.EQUIPMENT_LIST_USER[this.Index[0]].GetLevel();
			}
			this.UpgradeNum.text = text;
		}
	}

	private void UI_UpdateCount()
	{
		// -1 means no count has been set yet, so the text stays blank; a count of 2 shows as "x2".
		if (this.EquipCount == -1)
		{
			this.Count.text = string.Empty;
		}
		else
		{
			this.Count.text = "x" + this.EquipCount.ToString();
		}
	}

	private void UI_UpdateLevel()
	{
	}

	private void UI_UpdateType()
	{
	}

	/// <summary>
	/// Shows the loading overlay and calls the OFF API when equipmentIndex is -1, or the SETTING
	/// API with the item's server index otherwise, with every id sent as a string. It then polls
	/// once per frame until the callback clears loadingAPI, hides the overlay and passes the server
	/// result to OnComplete.
	/// </summary>
	private IEnumerator CoSetEquipments(int monsterServerIndex, int slotIndex, int equipmentIndex, Action<bool> OnComplete)
	{
		Manager_Menu.Instance.Loading.SetActive(true);
		bool loadingAPI = true;
		bool retValue = false;
		if (equipmentIndex == -1)
		{
			Singleton<ServerManager>.Instance.Start_Co_API_MONSTER_SLOT_EQUIPMENT_SETTING_OFF(monsterServerIndex.ToString(), slotIndex.ToString(), delegate(bool done)
			{
				loadingAPI = false;
				retValue = done;
			});
		}
		else
		{
			Singleton<ServerManager>.Instance.Start_Co_API_MONSTER_SLOT_EQUIPMENT_SETTING(monsterServerIndex.ToString(), slotIndex.ToString(), equipmentIndex.ToString(), delegate(bool done)
			{
				loadingAPI = false;
				retValue = done;
			});
		}
		while (loadingAPI)
		{
			yield return null;
		}
		Manager_Menu.Instance.Loading.SetActive(false);
		OnComplete(retValue);
		yield break;
	}
}
