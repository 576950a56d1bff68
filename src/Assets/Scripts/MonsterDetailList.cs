/*
 * Drives one row of a scrolling monster list. It shows the name, order number, icon, stats and
 * equipped items of the monster at ListIndex in StatesCurrent.MONSTER_LIST, plus gold level-up
 * buttons for 1, 10, 100 or max levels. SetIndex must come before UI_UpdateForSRIA, which applies
 * the font, then the fixed row data, then the gold and stat data. The row joins
 * StatesResources.iGoldUpdateList on Start and leaves it on OnDestroy, so gold changes re-check
 * which buttons are affordable. Rapid level-up taps are counted and pop an extra button open with
 * a scale animation, which closes again once tapping pauses.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MonsterDetailList : MonoBehaviour, StatesResources.IGoldUpdate {
	/// <summary>
	/// The extend button opens once the tap count exceeds this, i.e. on the fifth tap within one
	/// timer window.
	/// </summary>
	private const int MAX_TOUCH_COUNT_FOR_EXTEND = 4;
	/// <summary>
	/// Taps since the last pause; cleared by UnableTouchGoldExtend and ResetExtend.
	/// </summary>
	private int TOUCH_COUNT_FOR_GOLD_EXTEND;
	private bool IS_TOUCHING_GOLD;
	/// <summary>
	/// When true, UI_UpdateGoldButton and LevelUpByGold return early; ClickMonsterInfo clears it
	/// after the tutorial popup opens.
	/// </summary>
	private bool IS_TUTORIAL_BUTTON;
	public GameObject ExtendGoldButton;
	public GameObject OrderDown;
	public GameObject OrderDownBg;
	public GameObject OrderFakeBg;
	private int ListIndex;
	public Text monName;
	public Text orderNum;
	public MonsterIcon monIcon;
	public Text soulLv;
	public Text goldLv;
	public Text statAtk;
	public Text statHp;
	public Text statMagic;
	public GameObject[] Item;
	public MountItem[] ItemObj;
	public Text AddSlotExplain;
	public Text AddSlotValue;
	public Text AddMonsterExplain;
	public Text GoldLvUpText_1;
	public Text GoldLvUpText_10;
	public Text GoldLvUpText_100;
	public Button GoldLvUpButton_1;
	public Button GoldLvUpButton_10;
	public Button GoldLvUpButton_100;
	public Button GoldLvUpButton_Max;
	public Image GoldLvUpImage_1;
	public Image GoldLvUpImage_10;
	public Image GoldLvUpImage_100;
	public Image GoldLvUpImage_Max;
	public GameObject EffectGoldLevelUp;
	/// <summary>
	/// Starts at -1 so the first SetFont call loads a font for any valid language index; later
	/// calls reload only when the language changes.
	/// </summary>
	private int CURRENT_LANGUAGE = -1;
	
	void Start() {
		// Registering lets UpdateGoldResources refresh this row's buttons whenever gold changes.
		StatesResources.iGoldUpdateList.Add(this);
	}
	
	void OnDestroy() {
		// Removing the row keeps the static list from calling into a destroyed object.
		StatesResources.iGoldUpdateList.Remove(this);
	}
	
	public void SetIndex(int index) {
		ListIndex = index;
		// A recycled row drops the tap count, pending timer and extend animation left over from
		// the monster it showed before.
		ResetExtend();
	}
	
	public int GetIndex() {
		return ListIndex;
	}
	
	public void SetTutorialButton() {
		IS_TUTORIAL_BUTTON = true;
	}
	
	public void UI_UpdateForSRIA() {
		SetFont();
		UI_UpdateBase();
		UI_Update();
	}
	
	private void UI_UpdateBase() {
		monName.text = LanguageData.MONSTER_HERO_NAME[StatesCurrent.MONSTER_LIST[ListIndex].GetMonsterDicIndex()];
		orderNum.text = (ListIndex + 1).ToString();
		
		monIcon.UI_UpdateMonsterIconByList(ListIndex);
		
		OrderDown.SetActive(true);
		OrderDownBg.SetActive(true);
		OrderFakeBg.SetActive(true);
		
		// OrderFakeBg is hidden on row 0. The last row hides the order-down controls because
		// ClickOrderSwap reads ListIndex + 1.
		if(ListIndex == 0) {
			OrderFakeBg.SetActive(false);
		}
		
		if(ListIndex + 1 == StatesCurrent.MONSTER_LIST.Count) {
			OrderDown.SetActive(false);
			OrderDownBg.SetActive(false);
		}
		
		UI_UpdateItem();
	}
	
	private void SetFont() {
		if(CURRENT_LANGUAGE != StatesCurrent.OPT_LANGUAGE) {
			CURRENT_LANGUAGE = StatesCurrent.OPT_LANGUAGE;
			
			Font uiFont = (Font)Resources.Load("Fonts/" + LanguageConst.LANG_FONT_NAME[CURRENT_LANGUAGE]);
			
			statAtk.font = uiFont;
			statHp.font = uiFont;
			statMagic.font = uiFont;
			monName.font = uiFont;
			orderNum.font = uiFont;
			soulLv.font = uiFont;
			goldLv.font = uiFont;
			AddSlotValue.font = uiFont;
			
			GoldLvUpText_1.font = uiFont;
			GoldLvUpText_10.font = uiFont;
			GoldLvUpText_100.font = uiFont;
			
			AddSlotExplain.font = uiFont;
			AddMonsterExplain.font = uiFont;
		}
	}
	
	private void UI_UpdateItem() {
		// Slots 3 and 4 start hidden. Grade above 6 shows both and grade 6 shows only slot 3, so
		// grade 7 gets five slots and grade 5 gets three.
		Item[3].transform.parent.gameObject.SetActive(false);
		Item[4].transform.parent.gameObject.SetActive(false);
		if(StatesCurrent.MONSTER_LIST[ListIndex].GetMonsterGrade() > 6) {
			Item[3].transform.parent.gameObject.SetActive(true);
			Item[4].transform.parent.gameObject.SetActive(true);
		} else if(StatesCurrent.MONSTER_LIST[ListIndex].GetMonsterGrade() > 5) {
			Item[3].transform.parent.gameObject.SetActive(true);
		}
		
		// Each slot stores a server index, matched by linear search against EQUIPMENT_LIST_USER. A
		// slot is hidden when it is -1 or has no match in the user's list.
		for(int i = 0; i < StatesCurrent.MONSTER_LIST[ListIndex].GetEquipmentCount(); i++) {
			if(StatesCurrent.MONSTER_LIST[ListIndex].GetEquipmentIndex(i) != -1) {
				int index = -1;
				for(int j = 0; j < StatesCurrent.EQUIPMENT_LIST_USER.Count; j++) {
					if(StatesCurrent.EQUIPMENT_LIST_USER[j].GetServerIndex() == StatesCurrent.MONSTER_LIST[ListIndex].GetEquipmentIndex(i)) {
						index = j;
						break;
					}
				}
				if(index != -1) {
					Item[i].SetActive(true);
					ItemObj[i].UI_SetInit(StatesCurrent.EQUIPMENT_LIST_USER[index].GetEquipmentType(), StatesCurrent.EQUIPMENT_LIST_USER[index].GetLevel());
				} else {
					Item[i].SetActive(false);
				}
			} else {
				Item[i].SetActive(false);
			}
		}
	}
	
	private void UI_Update() {
		UI_UpdateGoldButton();
		
		statAtk.text = StatesCurrent.MONSTER_LIST[ListIndex].GetStatStrAtkView();
		statHp.text = StatesCurrent.MONSTER_LIST[ListIndex].GetStatStrHpView();
		statMagic.text = StatesCurrent.MONSTER_LIST[ListIndex].GetStatStrMagicView();
	}
	
	private void UI_UpdateGoldButton() {
		// Returns when no index is set yet, when the index is past the list end, or on a tutorial
		// row, whose button is driven by UI_UpdateGoldButtonForTutorial.
		if(ListIndex == -1 || StatesCurrent.MONSTER_LIST.Count <= ListIndex || IS_TUTORIAL_BUTTON) {
			return;
		}
		
		goldLv.text = "Lv." + StatesCurrent.MONSTER_LIST[ListIndex].CURRENT_GOLD_LV.ToString();
		
		// Cost labels exist only for 1, 10 and 100 levels. The max button gets a sprite state but
		// no cost text.
		GoldLvUpText_1.text = CommonUtil.GetDigitToAlphabetic(StatesCurrent.MONSTER_LIST[ListIndex].GetNeedGoldForGoldLvUp(1), false);
		GoldLvUpText_10.text = CommonUtil.GetDigitToAlphabetic(StatesCurrent.MONSTER_LIST[ListIndex].GetNeedGoldForGoldLvUp(10), false);
		GoldLvUpText_100.text = CommonUtil.GetDigitToAlphabetic(StatesCurrent.MONSTER_LIST[ListIndex].GetNeedGoldForGoldLvUp(100), false);
		
		UI_LvButtonUpdate(1, GoldLvUpButton_1, GoldLvUpImage_1);
		UI_LvButtonUpdate(10, GoldLvUpButton_10, GoldLvUpImage_10);
		UI_LvButtonUpdate(100, GoldLvUpButton_100, GoldLvUpImage_100);
		// 99999 is the cost type of the max button; EnableGoldLvUp decides whether it is
		// affordable.
		UI_LvButtonUpdate(99999, GoldLvUpButton_Max, GoldLvUpImage_Max);
	}
	
	/// <summary>
	/// Disabling the Button component blocks clicks, and the image swaps to the matching active or
	/// inactive sprite at index 0 to 3 for 1, 10, 100 and max. Any other btCostType leaves the
	/// sprite unchanged.
	/// </summary>
	private void UI_LvButtonUpdate(int btCostType, Button btTarget, Image imTarget) {
		if(StatesCurrent.MONSTER_LIST[ListIndex].EnableGoldLvUp(btCostType)) {
			btTarget.enabled = true;
			switch(btCostType) {
				case 1: imTarget.sprite = SpriteManager.Instance.GoldLvUpBtBgActiveBig[0]; break;
				case 10: imTarget.sprite = SpriteManager.Instance.GoldLvUpBtBgActiveBig[1]; break;
				case 100: imTarget.sprite = SpriteManager.Instance.GoldLvUpBtBgActiveBig[2]; break;
				case 99999: imTarget.sprite = SpriteManager.Instance.GoldLvUpBtBgActiveBig[3]; break;
			}
		} else {
			btTarget.enabled = false;
			switch(btCostType) {
				case 1: imTarget.sprite = SpriteManager.Instance.GoldLvUpBtBgInactiveBig[0]; break;
				case 10: imTarget.sprite = SpriteManager.Instance.GoldLvUpBtBgInactiveBig[1]; break;
				case 100: imTarget.sprite = SpriteManager.Instance.GoldLvUpBtBgInactiveBig[2]; break;
				case 99999: imTarget.sprite = SpriteManager.Instance.GoldLvUpBtBgInactiveBig[3]; break;
			}
		}
	}
	
	public void UI_AddSlotUpdate() {
		// _SLOT_ADD_COST is indexed by the current slot count, so with 3 slots the row shows
		// _SLOT_ADD_COST[3]. At MAX_SLOT the texts keep their previous values.
		if(StatesCurrent.GetMaxMonsterList() < Monster.MAX_SLOT) {
			AddSlotValue.text = Monster._SLOT_ADD_COST[StatesCurrent.GetMaxMonsterList()].ToString();
			AddSlotExplain.text = LanguageData.NORMALGAME_TEXT[72];
			SetFont();
		}
	}
	
	public void UI_AddMonsterExplain() {
		AddMonsterExplain.text = LanguageData.NORMALGAME_TEXT[266];
		SetFont();
	}
	
	public void LevelUpByGold(int lv) {
		if(ListIndex == -1 || StatesCurrent.MONSTER_LIST.Count <= ListIndex || IS_TUTORIAL_BUTTON) {
			return;
		}
		
		SoundManager.Instance.FxButtonUpgrade();
		
		if(!EffectGoldLevelUp.activeInHierarchy) {
			EffectGoldLevelUp.SetActive(true);
		}
		
		// After the level-up, the shared level-up gold data and the bottom menu's gold button are
		// refreshed before this row's own texts.
		StatesCurrent.MONSTER_LIST[ListIndex].GoldLevelUp(lv);
		Monster.UpdateAllMonsterLvUpGold();
		Manager_Menu.Instance.MiddleBottom_Monster.GetComponent<Monster_GameObject>().UI_UpdateGoldButton();
		UI_Update();
		
		// StartCoroutine cannot run on an inactive object, so tap tracking is reset instead of
		// animating.
		if(!this.gameObject.activeInHierarchy) {
			ResetExtend();
			return;
		}
		
		// Extend와 연동
		IS_TOUCHING_GOLD = true;
		TOUCH_COUNT_FOR_GOLD_EXTEND++;
		// Each tap restarts the timer, so UnableTouchGoldExtend fires only after a pause.
		// Multiplying by timeScale keeps the wait at HIDE_LV_UP unscaled seconds, because Invoke
		// counts scaled time.
		CancelInvoke("UnableTouchGoldExtend");
		Invoke("UnableTouchGoldExtend", StatesSpeed.HIDE_LV_UP * Time.timeScale);
		// The callback hides the button only when it receives false.
		if(TOUCH_COUNT_FOR_GOLD_EXTEND > MAX_TOUCH_COUNT_FOR_EXTEND && ExtendGoldButton.activeInHierarchy == false) {
			StartCoroutine(CoOpenExtend(ExtendGoldButton.transform, (bool onComplete) => { if(!onComplete) { ExtendGoldButton.SetActive(false); }}));
		}
	}
	
	/// <summary>
	/// Skips the index and tutorial guards and uses GoldLevelUpForTutorial. It refreshes the
	/// single-level button itself because UI_Update skips gold buttons on tutorial rows.
	/// </summary>
	public void LevelUpByGoldForTutorial() {
		SoundManager.Instance.FxButtonUpgrade();
		
		if(!EffectGoldLevelUp.activeInHierarchy) {
			EffectGoldLevelUp.SetActive(true);
		}
		
		StatesCurrent.MONSTER_LIST[ListIndex].GoldLevelUpForTutorial();
		UI_Update();
		UI_UpdateGoldButtonForTutorial();
		
		if(!this.gameObject.activeInHierarchy) {
			ResetExtend();
			return;
		}
		
		// Extend와 연동
		IS_TOUCHING_GOLD = true;
		TOUCH_COUNT_FOR_GOLD_EXTEND++;
		CancelInvoke("UnableTouchGoldExtend");
		Invoke("UnableTouchGoldExtend", StatesSpeed.HIDE_LV_UP * Time.timeScale);
		if(TOUCH_COUNT_FOR_GOLD_EXTEND > MAX_TOUCH_COUNT_FOR_EXTEND && ExtendGoldButton.activeInHierarchy == false) {
			StartCoroutine(CoOpenExtend(ExtendGoldButton.transform, (bool onComplete) => { if(!onComplete) { ExtendGoldButton.SetActive(false); }}));
		}
	}
	
	/// <summary>
	/// Shows the single-level button as active whether or not it is affordable, leaving the other
	/// three untouched.
	/// </summary>
	public void UI_UpdateGoldButtonForTutorial() {
		if(ListIndex == -1 || StatesCurrent.MONSTER_LIST.Count <= ListIndex) {
			return;
		}
		
		goldLv.text = "Lv." + StatesCurrent.MONSTER_LIST[ListIndex].CURRENT_GOLD_LV.ToString();
		GoldLvUpText_1.text = CommonUtil.GetDigitToAlphabetic(StatesCurrent.MONSTER_LIST[ListIndex].GetNeedGoldForGoldLvUp(1), false);
		GoldLvUpButton_1.enabled = true;
		GoldLvUpImage_1.sprite = SpriteManager.Instance.GoldLvUpBtBgActiveBig[0];
	}
	
	public void ClickMonsterInfo() {
		Singleton<Manager_Popup>.Instance.PopMonsterInfo.GetComponent<PopupMonsterInfo>().SetMonsterIndex(StatesCurrent.MONSTER_LIST[ListIndex].GetMonsterDicIndex(), StatesCurrent.MONSTER_LIST[ListIndex].GetMonsterGrade(), 0, ListIndex);
		
		// A tutorial row opens the popup object directly, clears its flag so the row acts normally
		// afterwards, and advances the tutorial; other rows open popup id 1001.
		if(IS_TUTORIAL_BUTTON) {
			Singleton<Manager_Popup>.Instance.PopupOpen(Singleton<Manager_Popup>.Instance.PopMonsterInfo, true);
			IS_TUTORIAL_BUTTON = false;
			Manager_Menu.Instance.tutorialManager.ClickTutorialSkip();
		} else {
			Singleton<Manager_Popup>.Instance.PopupOpen(1001);
		}
	}
	
	/// <summary>
	/// Swaps this monster with the next one, then rebuilds the list and saves the new order. It
	/// must not run on the last row.
	/// </summary>
	public void ClickOrderSwap() {
		SoundManager.Instance.FxSlotChange();
		MonsterUser mu = StatesCurrent.MONSTER_LIST[ListIndex];
		StatesCurrent.MONSTER_LIST[ListIndex] = StatesCurrent.MONSTER_LIST[ListIndex + 1];
		StatesCurrent.MONSTER_LIST[ListIndex + 1] = mu;
		
		Manager_Menu.Instance.RefreshOptiMonster();
		Singleton<LocalManager>.Instance.SaveMonsterOrder();
	}
	
	public void ClickAddMonster() {
		Manager_Menu.Instance.MiddleBottom_Monster.GetComponent<Monster_GameObject>().UI_SetSubTap(1);
	}
	
	/// <summary>
	/// Fires after a pause in taps: it clears the count and plays the close animation.
	/// </summary>
	private void UnableTouchGoldExtend() {
		if(!this.gameObject.activeInHierarchy) {
			ResetExtend();
			return;
		}
		
		TOUCH_COUNT_FOR_GOLD_EXTEND = 0;
		IS_TOUCHING_GOLD = false;
		
		StartCoroutine(CoCloseExtend(ExtendGoldButton.transform, (bool onComplete) => { if(!onComplete) { ExtendGoldButton.SetActive(false); }}));
	}
	
	private void ResetExtend() {
		// Stops every coroutine and pending Invoke on this component, cancelling open/close
		// animations and the tap timer together.
		StopAllCoroutines();
		CancelInvoke();
		ExtendGoldButton.SetActive(false);
		TOUCH_COUNT_FOR_GOLD_EXTEND = 0;
		IS_TOUCHING_GOLD = false;
	}
	
	/// <summary>
	/// Grows from scale 0 past 1.1, snaps to 1.1, then shrinks to 1 for an overshoot pop. deltaTime
	/// / timeScale gives roughly unscaled time, so the pop plays at the same speed at any game
	/// speed.
	/// </summary>
	IEnumerator CoOpenExtend(Transform target, Action<bool> onComplete) {
		target.localScale = new Vector3(0f, 0f, 1f);
		target.gameObject.SetActive(true);
		
		while(true) {
			if(target.localScale.x < 1.1f) {
				target.localScale += StatesSpeed.POPUP_OPEN * (Time.deltaTime / Time.timeScale);
			} else {
				break;
			}
			yield return null;
		}
		target.localScale = new Vector3(1.1f, 1.1f, 1f);
		
		while(true) {
			if(target.localScale.x > 1f) {
				target.localScale -= StatesSpeed.POPUP_OPEN * (Time.deltaTime / Time.timeScale);
			} else {
				break;
			}
			yield return null;
		}
		target.localScale = new Vector3(1f, 1f, 1f);
		
		onComplete(true);
	}
	
	/// <summary>
	/// Grows to 1.1, then shrinks until x drops below 0 before deactivating. Scale is restored to 1
	/// afterwards.
	/// </summary>
	IEnumerator CoCloseExtend(Transform target, Action<bool> onComplete) {
		while(true) {
			if(target.localScale.x < 1.1f) {
				target.localScale += StatesSpeed.POPUP_CLOSE * (Time.deltaTime / Time.timeScale);
			} else {
				break;
			}
			yield return null;
		}
		target.localScale = new Vector3(1.1f, 1.1f, 1f);
		
		while(true) {
			if(target.localScale.x >= 0f) {
				target.localScale -= StatesSpeed.POPUP_CLOSE * (Time.deltaTime / Time.timeScale);
			} else {
				break;
			}
			yield return null;
		}
		
		target.gameObject.SetActive(false);
		target.localScale = new Vector3(1f, 1f, 1f);
		
		onComplete(true);
	}
	
	#region IGoldUpdate implementation
	/// <summary>
	/// Called by StatesResources on gold changes to re-check button affordability.
	/// </summary>
	void StatesResources.IGoldUpdate.UpdateGoldResources()
	{
		UI_UpdateGoldButton();
	}
	
	/// <summary>
	/// Income notifications are ignored by this row.
	/// </summary>
	void StatesResources.IGoldUpdate.IncomeGoldResources()
	{
	}
	#endregion
}
