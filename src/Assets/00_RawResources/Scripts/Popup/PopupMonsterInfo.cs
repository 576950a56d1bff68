/*
 * Drives the detail popup for one owned monster, read from either the active monster list or the
 * garage list depending on PopupType. SetMonsterIndex is the entry point. It binds the list and
 * caches the server index, then fills the static info, stats, equipment slots, work icons and
 * localized text, all read through CURRENT_LIST[MonsterListIndex]. The soul level-up buttons
 * change the monster and redraw it through UI_Update, and quick repeated taps open an extra button
 * that a delayed Invoke closes again. MoveSlot asks the server to move the monster to the other
 * list; on success it updates local state, refreshes the other menus and closes the popup.
 */
using System.Collections;
using System.Collections.Generic;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class PopupMonsterInfo : MonoBehaviour
{
    /// <summary>
    /// Index into Monster.DIC_HERO, SpriteManager.SkletonData and the LanguageData per-monster
    /// arrays, so it must be a valid dictionary index for all of them.
    /// </summary>
    private int MonsterDicIndex;
    /// <summary>
    /// Position of the shown monster inside CURRENT_LIST; the soul-button guards treat -1 or any
    /// value past the end as "nothing to update".
    /// </summary>
    private int MonsterListIndex;
    /// <summary>
    /// Cached once in SetMonsterIndex from the list entry; used to identify the monster to
    /// equipment selection, selling and the move API.
    /// </summary>
    private int MonsterServerIndex;

    /// <summary>
    /// 0 binds CURRENT_LIST to StatesCurrent.MONSTER_LIST, and any other value binds it to
    /// StatesCurrent.GARAGE_LIST; MoveSlot also uses it as the source slot type.
    /// </summary>
    private int PopupType; // 0 : 몬스터, 1 : 가 라지

    public SkeletonGraphic spineMonster;
    public Image nationIcon;
    public Image charClassIcon;
    public Image charKindIcon;
    public GameObject tierBase;
    public GameObject tierList;
    public Text charName;
    public Text soulLv;
    public Text statAtk;
    public Text statHp;
    public Text statMagic;
    public Image workType0;
    public Image workType1;
    public Image workType2;
    public Text explainTitle;
    public Text explainContent;
    public Text[] skillTitle;
    public Text[] skillContent;
    public GameObject buttonForUser;
    public GameObject[] iconPlus;
    public GameObject[] iconLock;
    public GameObject[] iconItem;
    public Image[] itemsIcon;
    public Text[] itemsValue;       // 아이템 강화 값
    public Button[] itemsButton;

    /// <summary>
    /// Taps needed before the extend button opens: the check is "greater than", so the fifth
    /// level-up inside one timer window opens it.
    /// </summary>
    private const int MAX_TOUCH_COUNT_FOR_EXTEND = 4;
    /// <summary>
    /// Incremented on each soul level-up while the popup is active; UnableTouchSoulExtend and
    /// ResetExtend set it back to 0.
    /// </summary>
    private int TOUCH_COUNT_FOR_SOUL_EXTEND = 0;
    private bool IS_TOUCHING_SOUL = false;
    /// <summary>
    /// While true, LevelUpBySoul and UI_UpdateSoulButton return at once; only
    /// LevelUpBySoulForTutorial clears it.
    /// </summary>
    private bool IS_TUTORIAL_BUTTON = false;

    public Button BtMoveSlot;
    public Text TxMoveSlot;
    public Image ImgMoveSlot;

    // SOUL
    public Text SoulLvUpText_1;
    public Text SoulLvUpText_10;
    public Text SoulLvUpText_100;
    public Button SoulLvUpButton_1;
    public Button SoulLvUpButton_10;
    public Button SoulLvUpButton_100;
    public Button SoulLvUpButton_Max;
    public Image SoulLvUpImage_1;
    public Image SoulLvUpImage_10;
    public Image SoulLvUpImage_100;
    public Image SoulLvUpImage_Max;

    // EXTEND
    public GameObject ExtendSoulButton;
    public GameObject EffectSoulLevelUp;

    // NOW USER
    List<MonsterUser> CURRENT_LIST = null;

    /// <summary>
    /// The order matters: CURRENT_LIST must be chosen before the server index is read and before
    /// any UI method indexes it. ResetExtend clears timers and animations left from a previous
    /// showing before the new data is drawn.
    /// </summary>
    public void SetMonsterIndex(int dicIndex, int grade, int slotType, int listIndex = 0)
    {
        MonsterDicIndex = dicIndex;
        MonsterListIndex = listIndex;
        PopupType = slotType;

        if(PopupType == 0) CURRENT_LIST = StatesCurrent.MONSTER_LIST;
        else CURRENT_LIST = StatesCurrent.GARAGE_LIST;

        // Indexes the list directly with no range check, so listIndex must name an existing entry;
        // the default 0 needs a non-empty list.
        MonsterServerIndex = CURRENT_LIST[listIndex].GetServerIndex();
        UI_Init(grade);
        ResetExtend();
        UI_Update();
        UI_UpdateWork();
        SetText();

        
    }

    public int GetMonsterDicIndex()
    {
        return MonsterDicIndex;
    }

    public void SetTutorialButton()
    {
        IS_TUTORIAL_BUTTON = true;
    }

    private void UI_Init(int grade)
    {
        buttonForUser.SetActive(true);
        tierBase.SetActive(true);
        tierList.SetActive(true);
        soulLv.gameObject.SetActive(true);

        // Called before the rest of UI_Init, so the stats and equipment come from the owned list
        // entry, not from dictionary base values.
        UI_UpdateMonsterIconByList();

        // ETC
        charName.text = LanguageData.MONSTER_HERO_NAME[MonsterDicIndex];
        // The rect is resized to the sprite's texture size first, because kind icons can differ in
        // size and the Image would otherwise stretch them.
        charKindIcon.GetComponent<RectTransform>().sizeDelta = SpriteManager.Instance.KindIcon[Monster.DIC_HERO[MonsterDicIndex].BASE_CATEGORY].textureRect.size;
        charKindIcon.sprite = SpriteManager.Instance.KindIcon[Monster.DIC_HERO[MonsterDicIndex].BASE_CATEGORY];
        charClassIcon.sprite = SpriteManager.Instance.ClassIcon[Monster.DIC_HERO[MonsterDicIndex].BASE_CLASS_TYPE];
        nationIcon.sprite = SpriteManager.Instance.CountryFlag[Monster.DIC_HERO[MonsterDicIndex].BASE_NATION];
        // Grade 5 and above use the "up" skin; for example grade 4 gets "normal" and grade 5 gets
        // "up".
        if(grade > 4) spineMonster.initialSkinName = "up";
        else spineMonster.initialSkinName = "normal";
        spineMonster.skeletonDataAsset = SpriteManager.Instance.SkletonData[MonsterDicIndex];
        // Initialize(true) rebuilds the skeleton after the data asset and skin were swapped;
        // without it the previous monster's skeleton would keep playing.
        spineMonster.Initialize(true);
        spineMonster.AnimationState.SetAnimation(0, Monster.ANI_KIND[1], true);

        var isMoveSlotActive = false;

        // Moving between lists is offered only after at least two rebirths. After that, it needs
        // room in the destination list: the garage when viewing the monster list, and the monster
        // list when viewing the garage.
        if (StatesCurrent.REBIRTH_COUNT < 2)
        {
            isMoveSlotActive = false;
        }
        else
        {
            if (PopupType == 0) isMoveSlotActive = StatesCurrent.GARAGE_LIST.Count < StatesCurrent.GetMaxGarageList();
            else isMoveSlotActive = StatesCurrent.MONSTER_LIST.Count < StatesCurrent.GetMaxMonsterList();
        }

        if(PopupType == 0) TxMoveSlot.text = LanguageData.NORMALGAME_TEXT[366];
        else TxMoveSlot.text = LanguageData.NORMALGAME_TEXT[364];

        // Disabling the Button component blocks clicks; the grey tint is only the visual cue for
        // the same state.
        BtMoveSlot.enabled = isMoveSlotActive;
        if (isMoveSlotActive)
        {
            ImgMoveSlot.color = Color.white;
            TxMoveSlot.color = Color.white;
        }
        else
        {
            ImgMoveSlot.color = Color.gray;
            TxMoveSlot.color = Color.gray;
        }
    }

    public void UI_UpdateMonsterIconByList() // monster info, result popup, library Popup에서 실행
    {
        // user monster info
        soulLv.text = "+" + CURRENT_LIST[MonsterListIndex].CURRENT_SOUL_LV.ToString();
        tierList.GetComponent<TierList>().SetTier(CURRENT_LIST[MonsterListIndex].GetMonsterGrade());

        statAtk.text = CURRENT_LIST[MonsterListIndex].GetStatStrAtkView();
        statHp.text = CURRENT_LIST[MonsterListIndex].GetStatStrHpView();
        statMagic.text = CURRENT_LIST[MonsterListIndex].GetStatStrMagicView();

        // equipment update
        for(int i = 0; i < CURRENT_LIST[MonsterListIndex].GetEquipmentCount(); i++)
        {
            if(CURRENT_LIST[MonsterListIndex].GetEquipmentIndex(i) == -1)
            {
                if(i > 3)
                {
                    if(CURRENT_LIST[MonsterListIndex].GetMonsterGrade() > 6)
                    {
                        itemsButton[i].enabled = true;
                        iconLock[i].SetActive(false);
                        iconPlus[i].SetActive(true);
                        iconItem[i].SetActive(false);
                    }
                    else
                    {
                        itemsButton[i].enabled = false;
                        iconLock[i].SetActive(true);
                        iconPlus[i].SetActive(false);
                        iconItem[i].SetActive(false);
                    }
                }
                else if(i > 2)
                {
                    if(CURRENT_LIST[MonsterListIndex].GetMonsterGrade() > 5)
                    {
                        itemsButton[i].enabled = true;
                        iconLock[i].SetActive(false);
                        iconPlus[i].SetActive(true);
                        iconItem[i].SetActive(false);
                    }
                    else
                    {
                        itemsButton[i].enabled = false;
                        iconLock[i].SetActive(true);
                        iconPlus[i].SetActive(false);
                        iconItem[i].SetActive(false);
                    }
                }
                else
                {
                    itemsButton[i].enabled = true;
                    iconLock[i].SetActive(false);
                    iconPlus[i].SetActive(true);
                    iconItem[i].SetActive(false);
                }
            }
            else
            {
                itemsButton[i].enabled = true;
                iconLock[i].SetActive(false);
                iconPlus[i].SetActive(false);
                iconItem[i].SetActive(true);

                int itemIndex = -1;
                // The monster stores only the item's server index, so the owned equipment list is
                // searched linearly for the matching entry.
                for(int j = 0; j < StatesCurrent.EQUIPMENT_LIST_USER.Count; j++)
                {
                    if(StatesCurrent.EQUIPMENT_LIST_USER[j].GetServerIndex() == CURRENT_LIST[MonsterListIndex].GetEquipmentIndex(i))
                    {
                        itemIndex = j;
                        break;
                    }
                }
                // If no owned item matches, the slot still shows the item frame but keeps whatever
                // icon and value it had before.
                if(itemIndex != -1)
                {
                    itemsIcon[i].sprite = SpriteManager.Instance.IconEquipmentBig[StatesCurrent.EQUIPMENT_LIST_USER[itemIndex].GetEquipmentType()];
                    string str = string.Empty;
                    // Only positive levels are shown: level 0 leaves the text empty, and level 3
                    // gives "+3".
                    if(StatesCurrent.EQUIPMENT_LIST_USER[itemIndex].GetLevel() > 0) str =  "+" + StatesCurrent.EQUIPMENT_LIST_USER[itemIndex].GetLevel();

                    itemsValue[i].text = str;
                }
            }
        }
    }

    /// <summary>
    /// Shows the dictionary base stats, cast to ulong and formatted by
    /// CommonUtil.GetDigitToAlphabetic, instead of the owned monster's computed stats.
    /// </summary>
    public void UI_UpdateMonsterIconByDic()
    {
        statAtk.text = CommonUtil.GetDigitToAlphabetic((ulong)Monster.DIC_HERO[MonsterDicIndex].BASE_STAT_ATK);
        statHp.text = CommonUtil.GetDigitToAlphabetic((ulong)Monster.DIC_HERO[MonsterDicIndex].BASE_STAT_HP);
        statMagic.text = CommonUtil.GetDigitToAlphabetic((ulong)Monster.DIC_HERO[MonsterDicIndex].BASE_STAT_MAGIC);
    }

    /// <summary>
    /// The static Equipment fields must be set before popup 1006 opens, since they are the only way
    /// this code passes the target monster and slot to the selection popup.
    /// </summary>
    public void SelectItemInMonster(int index) // 몬스터 장비 버튼 호출
    {
        Equipment.CURRENT_STATE = Equipment.UPDATE_MODE.SELECT_MONSTER;
        Equipment.SELECT_MONSTER_SERVER_INDEX = MonsterServerIndex;
        Equipment.SELECT_MONSTER_LIST_SLOT_INDEX = index;
        Singleton<Manager_Popup>.Instance.PopEquipmentSelect.GetComponent<PopupSelectItem>().SetSubTapUI(100); // 장비 팝업 호출
        Singleton<Manager_Popup>.Instance.PopupOpen(1006); // 장비 팝업 호출
    }

    public void SellMonster()
    {
        // Stores both indexes through Monster.SetSellMonsterIndex before popup 18 opens, so that
        // popup's flow has the monster to act on.
        Monster.SetSellMonsterIndex(MonsterListIndex, MonsterServerIndex);
        Singleton<Manager_Popup>.Instance.PopupOpen(18);
    }

    // MOVE BUTTON FUNC - DONE
    public void MoveSlot()
    {
        // The leader of the monster list cannot be moved: popup 122 opens instead and nothing is
        // sent to the server.
        if(PopupType == 0)// monster
        {
            if(MonsterListIndex == StatesCurrent.GetMonsterListIndex(StatesCurrent.GetLeaderMonsterIndex()))
            {
                Singleton<Manager_Popup>.Instance.PopupOpen(122);
                return;
            }
        }

        // Slot type 0 is the monster list and 1 is the garage, matching PopupType; the monster is
        // removed from its own list type and added to the other.
        int addSlotType = 0;
        int delSlotType = 0;
        // A one-element array filled by ref; -1 is the sentinel meaning no free destination index
        // was found.
        int[] addServerIndex = new int[1];
        addServerIndex[0] = -1;
        int delServerIndex = MonsterServerIndex;

        if(PopupType == 0)
        {
            addSlotType = 1;
            delSlotType = 0;
            StatesCurrent.GetServerIndexForAddGarage(ref addServerIndex);
        }
        else
        {
            addSlotType = 0;
            delSlotType = 1;
            StatesCurrent.GetServerIndexForAddMonsters(ref addServerIndex);
        }

        // With no destination index the move is dropped silently, with no popup.
        if(addServerIndex[0] == -1) return;

        // The server is called first; local lists change only inside the callback and only on
        // success, so a failed call leaves local state untouched.
        StartCoroutine(CoMoveSlot(delServerIndex.ToString(), addServerIndex[0].ToString(), OnComplete =>
        {
            if(OnComplete)
            {
                // API
                StatesCurrent.MoveSlot(addServerIndex[0], delServerIndex, addSlotType, delSlotType, 0);

                // 다른 UI 업데이트
                for(int i = 0; i < StatesCurrent.DUNGEON_LIST.Count; i++) StatesCurrent.DUNGEON_LIST[i].UpdateEmptyMonster();

                Manager_Menu.Instance.ResetOptiMonster();
                Manager_Menu.Instance.ResetOptiGarage();

                Manager_Menu.Instance.RefreshOptiMine();
                Manager_Menu.Instance.RefreshOptiDungeon();
                Manager_Menu.Instance.RefreshOptiTraining();
                Manager_Menu.Instance.UpdateMiddleState();

                // 팝업 닫기
                Singleton<Manager_Popup>.Instance.PopupClose(1001);
            }
            else Singleton<ServerManager>.Instance.ShowErrorPopup(ServerManager.eErroType.FAIL_SERVER_ETC);
        }));
    }

    /// <summary>
    /// Refuses to act on an invalid index or while the tutorial flag is set, so a normal tap cannot
    /// level up during the tutorial step.
    /// </summary>
    public void LevelUpBySoul(int lv)
    {
        if (MonsterListIndex == -1  ||  CURRENT_LIST.Count <= MonsterListIndex  ||  IS_TUTORIAL_BUTTON)
        {
            return;
        }

        SoundManager.Instance.FxButtonUpgrade();
        if (!EffectSoulLevelUp.activeInHierarchy)
        {
            EffectSoulLevelUp.SetActive(true);    
        }

        // The monster is changed first and the buttons and stats are redrawn afterwards, so the
        // new costs and enabled states reflect the new level.
        CURRENT_LIST[MonsterListIndex].SoulLevelUp(lv);
        UI_Update();

        // Unity cannot start coroutines on an inactive object, so when hidden the tap counting is
        // cleared instead of continuing.
        if(gameObject.activeInHierarchy == false)
        {
            ResetExtend();
        }
        else
        {
            IS_TOUCHING_SOUL = true;

            ++TOUCH_COUNT_FOR_SOUL_EXTEND;
            // Cancelling before re-invoking restarts the quiet-period timer on every tap. The
            // window is therefore measured from the last tap; the delay is HIDE_LV_UP scaled by
            // Time.timeScale.
            CancelInvoke("UnableTouchSoulExtend");
            Invoke("UnableTouchSoulExtend", StatesSpeed.HIDE_LV_UP * Time.timeScale);

            if (TOUCH_COUNT_FOR_SOUL_EXTEND > MAX_TOUCH_COUNT_FOR_EXTEND && ExtendSoulButton.activeInHierarchy == false)
            {
                StartCoroutine(CoOpenExtend(ExtendSoulButton.transform,
                    (bool onComplete) =>
                    {
                        // CoOpenExtend only ever reports true, so this hide branch is reached only
                        // if that changes.
                        if (!onComplete)
                        {
                            ExtendSoulButton.SetActive(false);
                        }
                    }));
            }
        }
    }

    /// <summary>
    /// Runs with no index guard and ignores IS_TUTORIAL_BUTTON; the flag is cleared only at the
    /// end.
    /// </summary>
    public void LevelUpBySoulForTutorial()
    { 
        Debug.Log("MONSTER INFO LevelUpBySoulForTutorial");
        SoundManager.Instance.FxButtonUpgrade();

        CURRENT_LIST[MonsterListIndex].SoulLevelUpForTutorial();

        UI_Update();
        // Needed because UI_Update's soul-button pass returns early while IS_TUTORIAL_BUTTON is
        // still true.
        UI_UpdateSoulButtonForTutorial();

        if(gameObject.activeInHierarchy == false)
        {
            ResetExtend();
        }
        else
        {
            IS_TOUCHING_SOUL = true;

            ++TOUCH_COUNT_FOR_SOUL_EXTEND;
            CancelInvoke("UnableTouchSoulExtend");
            Invoke("UnableTouchSoulExtend", StatesSpeed.HIDE_LV_UP * Time.timeScale);

            if (TOUCH_COUNT_FOR_SOUL_EXTEND > MAX_TOUCH_COUNT_FOR_EXTEND && ExtendSoulButton.activeInHierarchy == false)
            {
                StartCoroutine(CoOpenExtend(ExtendSoulButton.transform,
                    (bool onComplete) =>
                    {
                        if (!onComplete)
                        {
                            ExtendSoulButton.SetActive(false);
                        }
                    }));
            }
        }

        IS_TUTORIAL_BUTTON = false;
    }

    /// <summary>
    /// Refreshes only the soul level and the x1 button, forcing it enabled with the active sprite
    /// whatever the cost check would say; the other buttons are left as they are.
    /// </summary>
    public void UI_UpdateSoulButtonForTutorial()
    {
        if (MonsterListIndex == -1 || CURRENT_LIST.Count <= MonsterListIndex)
        {
            return;
        }

        soulLv.text = "+" + CURRENT_LIST[MonsterListIndex].CURRENT_SOUL_LV;
        SoulLvUpText_1.text = CommonUtil.GetDigitToAlphabetic(CURRENT_LIST[MonsterListIndex].GetNeedSoulForSoulLvUp(1));
        SoulLvUpButton_1.enabled = true;
        SoulLvUpImage_1.sprite = SpriteManager.Instance.SoulLvUpBtBgActiveBig[0];
    }

    /// <summary>
    /// Work icons are packed from the left in the order mine, dungeon, training. For example, a
    /// monster in a dungeon and training but no mine shows the dungeon in slot 0 and training in
    /// slot 1, with slot 2 hidden.
    /// </summary>
    private void UI_UpdateWork()
    {
        workType0.gameObject.SetActive(false);
        workType1.gameObject.SetActive(false);
        workType2.gameObject.SetActive(false);

        bool isWorkType0 = false;
        bool isWorkType1 = false;

        if(CURRENT_LIST[MonsterListIndex].GetBelongMineIndex() != -1)
        {
            isWorkType0 = true;
            workType0.gameObject.SetActive(true);
            workType0.sprite = SpriteManager.Instance.IconWorkMine;
        }

        if(CURRENT_LIST[MonsterListIndex].GetBelongDungeonIndex() != -1)
        {
            isWorkType1 = true;
            if(isWorkType0)
            {
                workType1.gameObject.SetActive(true);
                workType1.sprite = SpriteManager.Instance.IconWorkDungeon;
            }
            else
            {
                workType0.gameObject.SetActive(true);
                workType0.sprite = SpriteManager.Instance.IconWorkDungeon;
            }
        }

        if(CURRENT_LIST[MonsterListIndex].GetBelongTrainningIndex() != -1)
        {
            if(isWorkType0 && isWorkType1)
            {
                workType2.gameObject.SetActive(true);
                workType2.sprite = SpriteManager.Instance.IconWorkTraining;
            }
            else if(isWorkType0 || isWorkType1)
            {
                workType1.gameObject.SetActive(true);
                workType1.sprite = SpriteManager.Instance.IconWorkTraining;
            }
            else
            {
                workType0.gameObject.SetActive(true);
                workType0.sprite = SpriteManager.Instance.IconWorkTraining;
            }
        }
    }

    /// <summary>
    /// Stats are rewritten here because a soul level-up changes them without the rest of the popup
    /// being rebuilt.
    /// </summary>
    public void UI_Update()
    {
        UI_UpdateSoulButton();

        statAtk.text = CURRENT_LIST[MonsterListIndex].GetStatStrAtkView();
        statHp.text = CURRENT_LIST[MonsterListIndex].GetStatStrHpView();
        statMagic.text = CURRENT_LIST[MonsterListIndex].GetStatStrMagicView();
    }

    /// <summary>
    /// The x1, x10 and x100 buttons show a cost, while the max button only has its state updated;
    /// 99999 is the amount passed for it.
    /// </summary>
    private void UI_UpdateSoulButton()
    {
        if (MonsterListIndex == -1  ||  CURRENT_LIST.Count <= MonsterListIndex  ||  IS_TUTORIAL_BUTTON)
        {
            return;
        }

        soulLv.text = "+" + CURRENT_LIST[MonsterListIndex].CURRENT_SOUL_LV;

        SoulLvUpText_1.text = CommonUtil.GetDigitToAlphabetic(CURRENT_LIST[MonsterListIndex].GetNeedSoulForSoulLvUp(1));
        SoulLvUpText_10.text = CommonUtil.GetDigitToAlphabetic(CURRENT_LIST[MonsterListIndex].GetNeedSoulForSoulLvUp(10));
        SoulLvUpText_100.text = CommonUtil.GetDigitToAlphabetic(CURRENT_LIST[MonsterListIndex].GetNeedSoulForSoulLvUp(100));

        UI_LvButtonUpdate(1, SoulLvUpButton_1, SoulLvUpImage_1);
        UI_LvButtonUpdate(10, SoulLvUpButton_10, SoulLvUpImage_10);
        UI_LvButtonUpdate(100, SoulLvUpButton_100, SoulLvUpImage_100);
        UI_LvButtonUpdate(99999, SoulLvUpButton_Max, SoulLvUpImage_Max);
    }

    /// <summary>
    /// Each button is enabled only if the monster reports it can afford that many levels. Amounts
    /// 1, 10, 100 and 99999 pick sprite 0 to 3 from the active or inactive set; any other amount
    /// only toggles the button.
    /// </summary>
    private void UI_LvButtonUpdate(int btCostType, Button btTarget, Image imTarget)
    {
        if (CURRENT_LIST[MonsterListIndex].EnableSoulLvUp(btCostType))
        {
            btTarget.enabled = true;

            switch (btCostType)
            {
                case 1:
                    imTarget.sprite = SpriteManager.Instance.SoulLvUpBtBgActiveBig[0];
                    break;
                case 10:
                    imTarget.sprite = SpriteManager.Instance.SoulLvUpBtBgActiveBig[1];
                    break;
                case 100:
                    imTarget.sprite = SpriteManager.Instance.SoulLvUpBtBgActiveBig[2];
                    break;
                case 99999:
                    imTarget.sprite = SpriteManager.Instance.SoulLvUpBtBgActiveBig[3];
                    break;
            }
        }
        else
        {
            btTarget.enabled = false;

            switch (btCostType)
            {
                case 1:
                    imTarget.sprite = SpriteManager.Instance.SoulLvUpBtBgInactiveBig[0];
                    break;
                case 10:
                    imTarget.sprite = SpriteManager.Instance.SoulLvUpBtBgInactiveBig[1];
                    break;
                case 100:
                    imTarget.sprite = SpriteManager.Instance.SoulLvUpBtBgInactiveBig[2];
                    break;
                case 99999:
                    imTarget.sprite = SpriteManager.Instance.SoulLvUpBtBgInactiveBig[3];
                    break;
            }
        }
    }

    /// <summary>
    /// Runs by name through Invoke once the taps stop. It zeroes the tap count and plays the close
    /// animation; if the popup has meanwhile become inactive, it falls back to ResetExtend, since
    /// no coroutine can start then.
    /// </summary>
    private void UnableTouchSoulExtend()
    {
        if (gameObject.activeInHierarchy == false)
        {
            ResetExtend();
            return;
        }

		TOUCH_COUNT_FOR_SOUL_EXTEND = 0;
		IS_TOUCHING_SOUL = false;

        StartCoroutine(CoCloseExtend(ExtendSoulButton.transform, 
            (bool onComplete) =>
            {
                if (!onComplete)
                {
                    ExtendSoulButton.SetActive(false);
                }
            }));
    }

    private void ResetExtend()
    {
        // Stops every coroutine on this component, including an unfinished CoMoveSlot, whose
        // completion callback then never runs.
        StopAllCoroutines();
		// With no argument, this cancels every pending Invoke on this component, including the
		// UnableTouchSoulExtend timer.
		CancelInvoke();
        
		ExtendSoulButton.SetActive(false);

		TOUCH_COUNT_FOR_SOUL_EXTEND = 0;
		IS_TOUCHING_SOUL = false;
    }

    /// <summary>
    /// Pops the target in from scale 0, overshoots to 1.1 and settles at 1.0, snapping to the exact
    /// scale after each phase. Dividing deltaTime by timeScale keeps the speed independent of the
    /// game speed.
    /// </summary>
    private IEnumerator CoOpenExtend(Transform target, System.Action<bool> onComplete)
    {
        target.localScale = new Vector3(0.0f, 0.0f, 1.0f);
        target.gameObject.SetActive(true);

        while (true)
        {
            if (target.localScale.x < 1.1f)
            {
                target.localScale += StatesSpeed.POPUP_OPEN * (Time.deltaTime / Time.timeScale);
            }
            else
            {
                break;
            }

            yield return null;
        }

        target.localScale = new Vector3(1.1f, 1.1f, 1.0f);

        while (true)
        {
            if (target.localScale.x > 1.0f)
            {
                target.localScale -= StatesSpeed.POPUP_OPEN * (Time.deltaTime / Time.timeScale);
            }
            else
            {
                break;
            }

            yield return null;
        }

        target.localScale = new Vector3(1.0f, 1.0f, 1.0f);

        onComplete(true);
    }

    /// <summary>
    /// Starts from the current scale and grows to 1.1, then shrinks until x drops below 0 before
    /// hiding. The scale is reset to 1 while hidden.
    /// </summary>
    private IEnumerator CoCloseExtend(Transform target, System.Action<bool> onComplete)
    {
        while (true)
        {
            if (target.localScale.x < 1.1f)
            {
                target.localScale += StatesSpeed.POPUP_CLOSE * (Time.deltaTime / Time.timeScale);
            }
            else
            {
                break;
            }

            yield return null;
        }

        target.localScale = new Vector3(1.1f, 1.1f, 1.0f);

        while (true)
        {
            if (target.localScale.x >= 0.0f)
            {
                target.localScale -= StatesSpeed.POPUP_CLOSE * (Time.deltaTime / Time.timeScale);
            }
            else
            {
                break;
            }

            yield return null;
        }
        target.gameObject.SetActive(false);
        target.localScale = new Vector3(1.0f, 1.0f, 1.0f);

        onComplete(true);
    }
    
    // MOVE SLOT
	private IEnumerator CoMoveSlot(string from_slot_number, string to_slot_number, System.Action<bool> OnComplete)
	{
		// The loading overlay covers the screen while the request is in flight and is hidden
		// before the result is reported.
		Manager_Menu.Instance.Loading.SetActive(true);
        
        var loadingAPI = true;
        var retValue = false;

		Singleton<ServerManager>.Instance.Start_Co_API_MONSTER_MOVE(from_slot_number, to_slot_number,
			(bool done) =>
			{
				loadingAPI = false;
				retValue = done;
			}
		);

		loadingAPI = true;
		retValue = true;

		// Waits one frame at a time until the API callback clears loadingAPI; retValue then
		// carries the server's success flag to OnComplete.
		while (loadingAPI)
        {
            yield return null;
        }

		Manager_Menu.Instance.Loading.SetActive(false);

		OnComplete(retValue);
	}

    /// <summary>
    /// Each skill title joins a localized header to the skill name with a space; skillTitle and
    /// skillContent need at least three entries.
    /// </summary>
    public void SetText()
    {
        charName.text = LanguageData.MONSTER_HERO_NAME[MonsterDicIndex];
        explainTitle.text = LanguageData.NORMALGAME_TEXT[196];
        explainContent.text = LanguageData.MONSTER_INFO_EXPLAIN[MonsterDicIndex];
        skillTitle[0].text = LanguageData.NORMALGAME_TEXT[197] + " " + LanguageData.MONSTER_SKILL_NAME_1[MonsterDicIndex];
        skillTitle[1].text = LanguageData.NORMALGAME_TEXT[198] + " " + LanguageData.MONSTER_SKILL_NAME_2[MonsterDicIndex];
        skillTitle[2].text = LanguageData.NORMALGAME_TEXT[199] + " " + LanguageData.MONSTER_SKILL_NAME_3[MonsterDicIndex];
        skillContent[0].text = LanguageData.MONSTER_SKILL_EXPLAIN_1[MonsterDicIndex];
        skillContent[1].text = LanguageData.MONSTER_SKILL_EXPLAIN_2[MonsterDicIndex];
        skillContent[2].text = LanguageData.MONSTER_SKILL_EXPLAIN_3[MonsterDicIndex];
    }
}
