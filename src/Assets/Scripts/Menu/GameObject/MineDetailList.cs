/*
 * Shows one mine's detail row: its name, background, three monster slots with Spine animations,
 * revenue, a remaining-time bar, and the gold and soul level-up buttons. The row reads its mine
 * from StatesCurrent.MINE_LIST at Index, and most refresh methods do nothing while Index is -1.
 * UI_UpdateForSRIA does a full refresh, Update advances the time bar each frame, and the resource
 * callbacks registered in Start refresh only the button states. Rapid level-up taps are counted
 * and can open an extend panel with a scale animation, which an Invoke timer closes after a pause.
 * While the tutorial flag is set, the next gold level-up or monster selection takes a separate
 * path.
 */
using Spine.Unity;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MineDetailList : MonoBehaviour, StatesResources.IGoldUpdate, StatesResources.ISoulUpdate
{
    //! member value
    int Index;

    /// <summary>
    /// The tap count must exceed this value before an extend panel opens, so the fifth tap opens
    /// it. Each tap restarts the hide timer, so the taps only accumulate while they come less than
    /// StatesSpeed.HIDE_LV_UP apart.
    /// </summary>
    private const int    MAX_TOUCH_COUNT_FOR_EXTEND = 4;
    /// <summary>
    /// Button kind codes, used only as the first argument and switch key of UI_LvButtonUpdate.
    /// </summary>
    private const int    SOUL_BUTTON = 1;
    private const int    GOLD_BUTTON = 2;
    /// <summary>
    /// Tap counters. LevelUpByGold and LevelUpBySoul increment them, and the timer callbacks and
    /// ResetExtend set them back to 0.
    /// </summary>
    private int          TOUCH_COUNT_FOR_GOLD_EXTEND = 0;
    private int          TOUCH_COUNT_FOR_SOUL_EXTEND = 0;
    /// <summary>
    /// Set on every level-up tap and cleared when the matching timer fires or ResetExtend runs.
    /// </summary>
    private bool         IS_TOUCHING_GOLD = false;
    private bool         IS_TOUCHING_SOUL = false;
    /// <summary>
    /// Set by SetTutorialButton. While it is true, UI_UpdateGoldButton does nothing, and the next
    /// gold level-up, insert or change call takes its tutorial branch and clears the flag.
    /// </summary>
    private bool         IS_TUTORIAL_BUTTON = false;

    //! local unity value
    public  GameObject ExtendGoldButton;
    public  GameObject ExtendSoulButton;
    public  Text       mineName;
    public  Text       soulLv;
    public  Text       goldLv;
    public  Text       revenueGold;
    public  Text       remainTime;
    public  Slider     remainTimeBar;
    public  Text       AddSlotExplain;
    public  Text       AddSlotValue;
    public  Text       SoulLvUpText_1;
    public  Text       SoulLvUpText_10;
    public  Text       GoldLvUpText_1;
    public  Text       GoldLvUpText_10;
    public  Text       GoldLvUpText_100;
    public  Button     SoulLvUpButton_1;
    public  Button     SoulLvUpButton_10;
    public  Button     SoulLvUpButton_Max;
    public  Button     GoldLvUpButton_1;
    public  Button     GoldLvUpButton_10;
    public  Button     GoldLvUpButton_100;
    public  Button     GoldLvUpButton_Max;
    public  Image      SoulLvUpImage_1;
    public  Image      SoulLvUpImage_10;
    public  Image      SoulLvUpImage_Max;
    public  Image      GoldLvUpImage_1;
    public  Image      GoldLvUpImage_10;
    public  Image      GoldLvUpImage_100;
    public  Image      GoldLvUpImage_Max;
    /// <summary>
    /// SlotMonster, SlotAdd and SpineMonster are indexed by mine slot 0 to 2 in UI_UpdateBase, so
    /// each needs at least three entries. SlotAdd is shown for empty slots; the other two are shown
    /// for occupied ones.
    /// </summary>
    public  GameObject[] SlotMonster;
    public  GameObject[] SlotAdd;
    public  SkeletonGraphic[] SpineMonster;
    public  Image      MineBg;
    public Text        Slot1Bg;
    public Text        Slot2Bg;
    public  Text        CharList_Slot0_soulLv;
    public  Text        CharList_Slot1_soulLv;
    public  Text        CharList_Slot2_soulLv;
    public  GameObject  EffectLevelUp;

    /// <summary>
    /// Starts at -1, which is never a valid language index because the value indexes
    /// LANG_FONT_NAME, so the first SetFont call always loads a font.
    /// </summary>
    private int         CURRENT_LANGUAGE = -1;

    void Start()
    {
        // Registering here lets the resource system call UpdateGoldResources and
        // UpdateSoulResources on this row.
        StatesResources.iGoldUpdateList.Add(this);
        StatesResources.iSoulUpdateList.Add(this);
    }

    void SetFont()
    {
        // Reloads and reassigns the font only when the language option has changed since the last
        // call, so repeated calls from refresh paths cost little.
        if (CURRENT_LANGUAGE != StatesCurrent.OPT_LANGUAGE)
        {
            CURRENT_LANGUAGE = StatesCurrent.OPT_LANGUAGE;
            Font font = (Font)Resources.Load("Fonts/"+LanguageConst.LANG_FONT_NAME[CURRENT_LANGUAGE]);

            mineName.font = font;
            soulLv.font = font;
            goldLv.font = font;
            revenueGold.font = font;
            remainTime.font = font;
            AddSlotValue.font = font;
            SoulLvUpText_1.font = font;
            SoulLvUpText_10.font = font;
            GoldLvUpText_1.font = font;
            GoldLvUpText_10.font = font;
            GoldLvUpText_100.font = font;
            AddSlotExplain.font = font;
            Slot1Bg.font = font;
            Slot2Bg.font = font;
            CharList_Slot0_soulLv.font = font;
            CharList_Slot1_soulLv.font = font;
            CharList_Slot2_soulLv.font = font;
        }
    }

    /// <summary>
    /// Changes only the stored index; the labels keep their old values until UI_UpdateForSRIA is
    /// called.
    /// </summary>
    public void SetIndex(int index)
    {
        this.Index = index;
    }

    public int GetIndex()
    {
        return this.Index;
    }

    public void SetTutorialButton()
    {
        IS_TUTORIAL_BUTTON = true;
    }

    public void UI_UpdateForSRIA()
    {
        // The order matters: the font is applied first, UI_UpdateBase then rebuilds the slots and
        // background, and UI_Update last fills in the buttons, revenue and bar.
        this.SetFont();
        this.UI_UpdateBase();
        this.UI_Update();
    }

    void Update()
    {
        if (Index == -1) return;

        // The timer bar advances only when at least one of the three slots holds a monster (an id
        // other than -1).
        if(StatesCurrent.MINE_LIST[Index].MonsterIndex[0] != -1 || StatesCurrent.MINE_LIST[Index].MonsterIndex[1] != -1 || StatesCurrent.MINE_LIST[Index].MonsterIndex[2] != -1)
        {
            // 시간 관련 업데이트
            remainTime.text = StatesCurrent.MINE_LIST[Index].STR_REMAIN_TIME_CONVERT;

            // REMAIN_TIME_CONVERT changes in steps. While it matches the value seen last frame,
            // CURRENT_TIME_FOR_DETAIL counts down by frame time so the bar moves smoothly between
            // steps. When it changes, the local count resyncs to it. For example, with a value of
            // 10 and 0.1 s frames, the count goes 10, 9.9, 9.8 until the stored value changes.
            if(StatesCurrent.MINE_LIST[Index].BEFORE_TIME_FOR_DETAIL == StatesCurrent.MINE_LIST[Index].REMAIN_TIME_CONVERT)
            {
                StatesCurrent.MINE_LIST[Index].CURRENT_TIME_FOR_DETAIL = StatesCurrent.MINE_LIST[Index].CURRENT_TIME_FOR_DETAIL - Time.deltaTime;
            }
            else
            {
                StatesCurrent.MINE_LIST[Index].BEFORE_TIME_FOR_DETAIL = StatesCurrent.MINE_LIST[Index].REMAIN_TIME_CONVERT;
                StatesCurrent.MINE_LIST[Index].CURRENT_TIME_FOR_DETAIL = StatesCurrent.MINE_LIST[Index].REMAIN_TIME_CONVERT;
            }

            // The bar shows the elapsed fraction. For example, with REMAIN_TIME_SUM 60 and a
            // current value of 45, it shows (60-45)/60 = 0.25.
            remainTimeBar.value = (StatesCurrent.MINE_LIST[Index].REMAIN_TIME_SUM - StatesCurrent.MINE_LIST[Index].CURRENT_TIME_FOR_DETAIL) / StatesCurrent.MINE_LIST[Index].REMAIN_TIME_SUM;
        }
    }

    void UI_UpdateBase()
    {
        if(Index == -1) return;

        // The displayed mine number is 1-based, so Index 0 is shown as mine 1.
        mineName.text = LanguageUtil.NumberMine(LanguageData.NORMALGAME_TEXT[202], Index + 1);
        remainTime.text = StatesCurrent.MINE_LIST[Index].STR_REMAIN_TIME_CONVERT;

        // Even and odd rows alternate layouts. Index 4 gives mod 0, which selects BgMine[0],
        // MINE_SPINE_POS_1 and MINE_SPINE_FLIP_1; index 5 uses BgMine[1] and the _2 tables.
        int mod = Index % 2;

        MineBg.sprite = SpriteManager.Instance.BgMine[mod];

        // Every slot object is hidden first and then re-enabled by state, so nothing from a
        // previously shown mine stays visible.
        for (int i = 0; i < 3; i++)
        {
            this.SlotMonster[i].gameObject.SetActive(false);
            this.SlotAdd[i].gameObject.SetActive(false);
            SpineMonster[i].gameObject.SetActive(false);

            if (StatesCurrent.MINE_LIST[Index].MonsterIndex[i] == -1)
            {
                SlotAdd[i].gameObject.SetActive(true);
            }
            else
            {
                SlotMonster[i].gameObject.SetActive(true);
                SpineMonster[i].gameObject.SetActive(true);
                // MonsterIndex holds an id that GetMonsterListIndex maps to a position in
                // MONSTER_LIST; the same mapping is repeated for the grade and the skeleton
                // lookup.
                SlotMonster[i].GetComponent<MonsterIcon>().UI_UpdateMonsterIconByList(StatesCurrent.GetMonsterListIndex(StatesCurrent.MINE_LIST[Index].MonsterIndex[i]));

                // A monster grade above 4 selects the "up" skin; any other grade uses "normal".
                if (StatesCurrent.MONSTER_LIST[StatesCurrent.GetMonsterListIndex(StatesCurrent.MINE_LIST[Index].MonsterIndex[i])].GetMonsterGrade() > 4)
                {
                    SpineMonster[i].initialSkinName = "up";
                }
                else
                {
                    SpineMonster[i].initialSkinName = "normal";
                }

                SpineMonster[i].skeletonDataAsset = SpriteManager.Instance.SkletonData[StatesCurrent.MONSTER_LIST[StatesCurrent.GetMonsterListIndex(StatesCurrent.MINE_LIST[Index].MonsterIndex[i])].GetMonsterDicIndex()];   // 스파인 이미지 변경
                // The skeleton asset and initial skin are set before Initialize(true) rebuilds the
                // graphic, so both take effect before AnimationState is used on the next line.
                SpineMonster[i].Initialize(true);

                // A looping animation on track 0.
                SpineMonster[i].AnimationState.SetAnimation(0, Monster.ANI_KIND[8], true);

                if (mod == 0)
                {
                    SpineMonster[i].gameObject.transform.localPosition = StatesConst.MINE_SPINE_POS_1[i];
                    // Only the x scale goes through GetFlipX with the layout's flip flag; y and z
                    // keep their current values.
                    SpineMonster[i].gameObject.transform.localScale = new Vector3(CommonUtil.GetFlipX(SpineMonster[i].gameObject.transform.localScale.x, StatesConst.MINE_SPINE_FLIP_1[i]), SpineMonster[i].gameObject.transform.localScale.y, SpineMonster[i].gameObject.transform.localScale.z);
                }
                else
                {
                    SpineMonster[i].gameObject.transform.localPosition = StatesConst.MINE_SPINE_POS_2[i];
                    SpineMonster[i].gameObject.transform.localScale = new Vector3(CommonUtil.GetFlipX(SpineMonster[i].gameObject.transform.localScale.x, StatesConst.MINE_SPINE_FLIP_2[i]), SpineMonster[i].gameObject.transform.localScale.y, SpineMonster[i].gameObject.transform.localScale.z);
                }
            }
        }
    }

    void UI_Update()
    {
        // Soul buttons are refreshed before gold buttons. The bar uses CURRENT_TIME_FOR_DETAIL as
        // last set by Update.
        if (Index == -1) return;

        this.UI_UpdateSoulButton();
        this.UI_UpdateGoldButton();

        // 수익 골드
        revenueGold.text = CommonUtil.GetDigitToAlphabetic(StatesCurrent.MINE_LIST[Index].REVENUE_GOLD, false);

        // 시간 관련 업데이트 (슬라이더)
        remainTimeBar.value = (StatesCurrent.MINE_LIST[Index].REMAIN_TIME_SUM - StatesCurrent.MINE_LIST[Index].CURRENT_TIME_FOR_DETAIL) / StatesCurrent.MINE_LIST[Index].REMAIN_TIME_SUM;
    }

    void UI_UpdateGoldButton()
    {
        // Skipped entirely while the tutorial flag is set, including calls from the gold resource
        // callback, so the state set by UI_UpdateGoldButtonForTutorial is kept.
        if(Index == -1 || IS_TUTORIAL_BUTTON == true) return;

        // 1. 골드 레벨 업 관련
        // 레벨 표시
        goldLv.text = "Lv." + StatesCurrent.MINE_LIST[Index].CURRENT_GOLD_LV.ToString();

        // 버튼 소모 골드 표시
        GoldLvUpText_1.text = CommonUtil.GetDigitToAlphabetic(StatesCurrent.MINE_LIST[Index].GetNeedGoldForGoldLvUp(1), false);
        GoldLvUpText_10.text = CommonUtil.GetDigitToAlphabetic(StatesCurrent.MINE_LIST[Index].GetNeedGoldForGoldLvUp(10), false);
        GoldLvUpText_100.text = CommonUtil.GetDigitToAlphabetic(StatesCurrent.MINE_LIST[Index].GetNeedGoldForGoldLvUp(100), false);

        // 버튼 온 오프 및 이미지 변경
        UI_LvButtonUpdate(GOLD_BUTTON, 1, GoldLvUpButton_1, GoldLvUpImage_1);
        UI_LvButtonUpdate(GOLD_BUTTON, 10, GoldLvUpButton_10, GoldLvUpImage_10);
        UI_LvButtonUpdate(GOLD_BUTTON, 100, GoldLvUpButton_100, GoldLvUpImage_100);
        // 99999 is the amount passed for the Max button, both to the cost check and as the sprite
        // selector in UI_LvButtonUpdate.
        UI_LvButtonUpdate(GOLD_BUTTON, 99999, GoldLvUpButton_Max, GoldLvUpImage_Max);
    }
    
    void UI_UpdateSoulButton()
    {
        if(Index == -1) return;

        // 2. 소울 레벨 업 관련
        // 레벨 표시
        soulLv.text = "+" + StatesCurrent.MINE_LIST[Index].CURRENT_SOUL_LV.ToString();

        // 버튼 소모 소울 표시
        SoulLvUpText_1.text = CommonUtil.GetDigitToAlphabetic(StatesCurrent.MINE_LIST[Index].GetNeedSoulForSoulLvUp(1), false);
        SoulLvUpText_10.text = CommonUtil.GetDigitToAlphabetic(StatesCurrent.MINE_LIST[Index].GetNeedSoulForSoulLvUp(10), false);

        // 버튼 온 오프 및 이미지 변경
        UI_LvButtonUpdate(SOUL_BUTTON, 1, SoulLvUpButton_1, SoulLvUpImage_1);
        UI_LvButtonUpdate(SOUL_BUTTON, 10, SoulLvUpButton_10, SoulLvUpImage_10);
        UI_LvButtonUpdate(SOUL_BUTTON, 99999, SoulLvUpButton_Max, SoulLvUpImage_Max);
    }

    /// <summary>
    /// Turns the Button component on or off from EnableGoldLvUp or EnableSoulLvUp for the given
    /// amount, then picks the active or inactive sprite: amount 1 gives index 0, 10 gives 1, 100
    /// gives 2 (gold only), and 99999 gives 3. Any other amount leaves the sprite unchanged, and an
    /// unknown button kind changes nothing.
    /// </summary>
    void UI_LvButtonUpdate(int btType, int btCostType, Button btTarget, Image imTarget)
    {
        switch (btType)
        {
            // 골드 버튼
            case GOLD_BUTTON:
                if (StatesCurrent.MINE_LIST[Index].EnableGoldLvUp(btCostType))
                {
                    btTarget.enabled = true;
                    switch (btCostType)
                    {
                        case 1:
                            imTarget.sprite = SpriteManager.Instance.GoldLvUpBtBgActiveSmall[0]; break;
                        case 10:
                            imTarget.sprite = SpriteManager.Instance.GoldLvUpBtBgActiveSmall[1]; break;
                        case 100:
                            imTarget.sprite = SpriteManager.Instance.GoldLvUpBtBgActiveSmall[2]; break;
                        case 99999:
                            imTarget.sprite = SpriteManager.Instance.GoldLvUpBtBgActiveSmall[3]; break;
                    }
                }
                else
                {
                    btTarget.enabled = false;
                    switch (btCostType)
                    {
                        case 1:
                            imTarget.sprite = SpriteManager.Instance.GoldLvUpBtBgInactiveSmall[0]; break;
                        case 10:
                            imTarget.sprite = SpriteManager.Instance.GoldLvUpBtBgInactiveSmall[1]; break;
                        case 100:
                            imTarget.sprite = SpriteManager.Instance.GoldLvUpBtBgInactiveSmall[2]; break;
                        case 99999:
                            imTarget.sprite = SpriteManager.Instance.GoldLvUpBtBgInactiveSmall[3]; break;
                    }
                }

                break;

            // 소울 버튼
            case SOUL_BUTTON:
                if (StatesCurrent.MINE_LIST[Index].EnableSoulLvUp(btCostType))
                {
                    btTarget.enabled = true;
                    switch (btCostType)
                    {
                        case 1:
                            // The soul sprites use indices 0, 1 and 3, because the soul side has
                            // no 100 button.
                            imTarget.sprite = SpriteManager.Instance.SoulLvUpBtBgActiveSmall[0]; break;
                        case 10:
                            imTarget.sprite = SpriteManager.Instance.SoulLvUpBtBgActiveSmall[1]; break;
                        case 99999:
                            imTarget.sprite = SpriteManager.Instance.SoulLvUpBtBgActiveSmall[3]; break;
                    }
                }
                else
                {
                    btTarget.enabled = false;
                    switch (btCostType)
                    {
                        case 1:
                            imTarget.sprite = SpriteManager.Instance.SoulLvUpBtBgInactiveSmall[0]; break;
                        case 10:
                            imTarget.sprite = SpriteManager.Instance.SoulLvUpBtBgInactiveSmall[1]; break;
                        case 99999:
                            imTarget.sprite = SpriteManager.Instance.SoulLvUpBtBgInactiveSmall[3]; break;
                    }
                }

                break;
        }
    }

    // StateResources 인터페이스를 구현함으로써 골드, 소울 획득 및 지출 시 강제로 함수들이 업데이트됨
    void StatesResources.IGoldUpdate.UpdateGoldResources()
    {
        // 골드 버튼다시 정의
        this.UI_UpdateGoldButton();
    }

    /// <summary>
    /// Refreshes only the soul level text, costs and buttons, not the revenue or the bar.
    /// </summary>
    void StatesResources.ISoulUpdate.UpdateSoulResources()
    {
        // 소울 버튼 다시 정의
        this.UI_UpdateSoulButton();
    }

    public void UI_AddSlotUpdate()
    {
        // The result of GetMaxMineList indexes the slot cost table. The guard keeps that index
        // below MAX_SLOT; once the limit is reached, both texts keep their previous values.
        int mineSlot = StatesCurrent.GetMaxMineList();

        if (mineSlot < Mine.MAX_SLOT)
        {
            AddSlotValue.text = Mine._SLOT_ADD_COST[mineSlot].ToString();
            AddSlotExplain.text = LanguageData.NORMALGAME_TEXT[72];

            this.SetFont();
        }
    }

    /// <summary>
    /// Plays the sound, applies the level-up, refreshes the shared mine panel and this row, and
    /// then counts the tap toward opening the gold extend panel.
    /// </summary>
    public void LevelUpByGold(int lv)
    {
        SoundManager.Instance.FxButtonUpgrade();

        if (IS_TUTORIAL_BUTTON == true)
        {
            IS_TUTORIAL_BUTTON = false;

            // The tutorial path ignores lv, clears the flag first, and then tells the tutorial
            // manager to advance.
            StatesCurrent.MINE_LIST[Index].GoldLevelUpForTutorial();

            Manager_Menu.Instance.tutorialManager.ClickTutorialSkip();
        }
        else
        {
            StatesCurrent.MINE_LIST[Index].GoldLevelUp(lv);
        }

        Mine.UpdateAllMineLvUpGold();
        Manager_Menu.Instance.MiddleBottom_Mine.GetComponent<Mine_GameObject>().UI_UpdateGoldButton();
        Manager_Menu.Instance.MiddleBottom_Mine.GetComponent<Mine_GameObject>().UI_UpdateAverageStat();
        UI_Update();

        // Unity cannot start a coroutine on an inactive object, so an inactive row resets its
        // extend state and returns before the tap counting.
        if (gameObject.activeInHierarchy == false)
        {
            this.ResetExtend();
            return;
        }

        IS_TOUCHING_GOLD = true;
        TOUCH_COUNT_FOR_GOLD_EXTEND = TOUCH_COUNT_FOR_GOLD_EXTEND + 1;
        
        // Cancelling first means the panel closes StatesSpeed.HIDE_LV_UP after the last tap rather
        // than the first.
        CancelInvoke("UnableTouchGoldExtend");
        Invoke("UnableTouchGoldExtend", StatesSpeed.HIDE_LV_UP);

        // The panel opens only when it is not already active, so later taps over the threshold do
        // not restart the animation.
        if (TOUCH_COUNT_FOR_GOLD_EXTEND > MAX_TOUCH_COUNT_FOR_EXTEND && ExtendGoldButton.activeInHierarchy == false)
        {
            StartCoroutine(CoOpenExtend(ExtendGoldButton.transform, delegate (bool onComplete)
            {
                if (!onComplete)
                {
                    ExtendGoldButton.SetActive(false);
                }
            }));
        }
    }

    /// <summary>
    /// Same tap and extend flow as LevelUpByGold, but with no tutorial branch, and only the average
    /// stat of the shared mine panel is refreshed.
    /// </summary>
    public void LevelUpBySoul(int lv)
    {
        SoundManager.Instance.FxButtonUpgrade();

        StatesCurrent.MINE_LIST[Index].SoulLevelUp(lv);

        Manager_Menu.Instance.MiddleBottom_Mine.GetComponent<Mine_GameObject>().UI_UpdateAverageStat();
        UI_Update();

        if (gameObject.activeInHierarchy == false)
        {
            this.ResetExtend();
            return;
        }

        IS_TOUCHING_SOUL = true;
        TOUCH_COUNT_FOR_SOUL_EXTEND = TOUCH_COUNT_FOR_SOUL_EXTEND + 1;

        CancelInvoke("UnableTouchSoulExtend");
        Invoke("UnableTouchSoulExtend", StatesSpeed.HIDE_LV_UP);

        if (TOUCH_COUNT_FOR_SOUL_EXTEND > MAX_TOUCH_COUNT_FOR_EXTEND && ExtendSoulButton.activeInHierarchy == false)
        {
            StartCoroutine(CoOpenExtend(ExtendSoulButton.transform, delegate (bool onComplete)
            {
                if (!onComplete)
                {
                    ExtendSoulButton.SetActive(false);
                }
            }));
        }
    }

    void ResetExtend()
    {
        // Stops every coroutine and every pending Invoke on this component, so both panels'
        // animations and timers end together, not just one side's.
        this.StopAllCoroutines();
        this.CancelInvoke();

        ExtendSoulButton.SetActive(false);
        ExtendGoldButton.SetActive(false);
        TOUCH_COUNT_FOR_SOUL_EXTEND = 0;
        TOUCH_COUNT_FOR_GOLD_EXTEND = 0;
        IS_TOUCHING_SOUL = false;
        IS_TOUCHING_GOLD = false;
    }

    /// <summary>
    /// Stores the chosen slot and this mine's index in Mine's static selection fields before any
    /// popup opens. The tutorial branch prepares the monster-select popup's state and list, opens
    /// it directly, advances the tutorial and clears the flag; otherwise the popup is opened by id
    /// 1002.
    /// </summary>
    public void InsertMonsterInMine(int index)
    {
        //! member value
        Mine.SELECT_MONSTER_INDEX = index;
        Mine.SELECT_MINE_INDEX = Index;

        if (IS_TUTORIAL_BUTTON == true)
        {
            Singleton<Manager_Popup>.Instance.PopMonsterSelect.GetComponent<PopupState>().SetState(1002);
            Manager_Menu.Instance.ResetOptiMonsterSelect();
            Manager_Menu.Instance.RefreshOptiMonsterSelect();
            Singleton<Manager_Popup>.Instance.PopupOpen(Singleton<Manager_Popup>.Instance.PopMonsterSelect, true);

            Manager_Menu.Instance.tutorialManager.ClickTutorialSkip();

            IS_TUTORIAL_BUTTON = false;
        }
        else
        {
            Singleton<Manager_Popup>.Instance.PopupOpen(1002);
        }
    }

    /// <summary>
    /// Same body as InsertMonsterInMine: same selection fields, same tutorial branch and same popup
    /// id.
    /// </summary>
    public void ChangeMonsterInMine(int index)
    {
        //! member value
        Mine.SELECT_MONSTER_INDEX = index;
        Mine.SELECT_MINE_INDEX = Index;

        if (IS_TUTORIAL_BUTTON == true)
        {
            Singleton<Manager_Popup>.Instance.PopMonsterSelect.GetComponent<PopupState>().SetState(1002);
            Manager_Menu.Instance.ResetOptiMonsterSelect();
            Manager_Menu.Instance.RefreshOptiMonsterSelect();
            Singleton<Manager_Popup>.Instance.PopupOpen(Singleton<Manager_Popup>.Instance.PopMonsterSelect, true);

            Manager_Menu.Instance.tutorialManager.ClickTutorialSkip();

            IS_TUTORIAL_BUTTON = false;
        }
        else
        {
            Singleton<Manager_Popup>.Instance.PopupOpen(1002);
        }
    }

    /// <summary>
    /// Runs through Invoke once StatesSpeed.HIDE_LV_UP passes with no further gold taps. It resets
    /// the gold counter and starts the close animation even if the panel never opened; in that case
    /// only the scale of the hidden panel changes and it stays inactive.
    /// </summary>
    void UnableTouchGoldExtend()
    {
        if (gameObject.activeInHierarchy == false)
        {
            this.ResetExtend();
            return;
        }

        TOUCH_COUNT_FOR_GOLD_EXTEND = 0;
        IS_TOUCHING_GOLD = false;

        StartCoroutine(CoCloseExtend(ExtendGoldButton.transform, delegate (bool onComplete)
        {
            if (!onComplete)
            {
                ExtendGoldButton.SetActive(false);
            }
        }));
    }

    /// <summary>
    /// The soul-side counterpart of UnableTouchGoldExtend, with the same timing and reset.
    /// </summary>
    void UnableTouchSoulExtend()
    {
        if (gameObject.activeInHierarchy == false)
        {
            this.ResetExtend();
            return;
        }

        TOUCH_COUNT_FOR_SOUL_EXTEND = 0;
        IS_TOUCHING_SOUL = false;

        StartCoroutine(CoCloseExtend(ExtendSoulButton.transform, delegate (bool onComplete)
        {
            if (!onComplete)
            {
                ExtendSoulButton.SetActive(false);
            }
        }));
    }

    public void UI_UpdateGoldButtonForTutorial()
    {
        // Also checks that Index is inside MINE_LIST, since this can be called for a row whose
        // mine entry is not yet present.
        if (Index == -1 || StatesCurrent.MINE_LIST.Count <= Index) return;

        // 1. 골드 레벨 업 관련
        // 레벨 표시
        goldLv.text = "Lv." + StatesCurrent.MINE_LIST[Index].CURRENT_GOLD_LV.ToString();

        // 버튼 소모 골드 표시
        GoldLvUpText_1.text = CommonUtil.GetDigitToAlphabetic(StatesCurrent.MINE_LIST[Index].GetNeedGoldForGoldLvUp(1), false);

        // Forces the 1-level gold button on with the large active sprite, without checking
        // EnableGoldLvUp.
        GoldLvUpButton_1.enabled = true;
        GoldLvUpImage_1.sprite = SpriteManager.Instance.GoldLvUpBtBgActiveBig[0];
    }

    /// <summary>
    /// Pops the panel in from scale 0: it grows to just past 1.1 and then shrinks back to 1. The
    /// step is StatesSpeed.POPUP_OPEN times deltaTime divided by timeScale, which cancels the
    /// game's time scaling. Only x is compared.
    /// </summary>
    IEnumerator CoOpenExtend(Transform target, System.Action<bool> onComplete)
    {
        target.localScale = new Vector3(0f, 0f, 1f);
        target.gameObject.SetActive(true);

        while (true)
        {
            if (target.localScale.x < 1.1f)
            {
                target.localScale = target.localScale + StatesSpeed.POPUP_OPEN * (Time.deltaTime / Time.timeScale);
            }
            else
            {
                break;
            }

            yield return null;
        }

        // Snapping to exactly 1.1 and then to 1 removes any overshoot from the last step and also
        // sets z back to 1.
        target.localScale = new Vector3(1.1f, 1.1f, 1f);

        while (true)
        {
            if (target.localScale.x > 1f)
            {
                target.localScale = target.localScale - StatesSpeed.POPUP_OPEN * (Time.deltaTime / Time.timeScale);
            }
            else
            {
                break;
            }

            yield return null;
        }

        target.localScale = new Vector3(1f, 1f, 1f);

        onComplete(true);
    }

    /// <summary>
    /// Starts from the panel's current scale, grows to 1.1, then shrinks until x goes below 0. It
    /// then deactivates the panel and restores scale 1 while it is hidden.
    /// </summary>
    IEnumerator CoCloseExtend(Transform target, System.Action<bool> onComplete)
    {
        while (true)
        {
            if (target.localScale.x < 1.1f)
            {
                target.localScale = target.localScale + StatesSpeed.POPUP_CLOSE * (Time.deltaTime / Time.timeScale);
            }
            else
            {
                break;
            }

            yield return null;
        }

        target.localScale = new Vector3(1.1f, 1.1f, 1f);

        while (true)
        {
            // The loop ends only once x is negative, so a step that lands exactly on 0 still runs
            // one more time.
            if (target.localScale.x >= 0f)
            {
                target.localScale = target.localScale - StatesSpeed.POPUP_CLOSE * (Time.deltaTime / Time.timeScale);
            }
            else
            {
                break;
            }

            yield return null;
        }

        target.gameObject.SetActive(false);
        target.localScale = new Vector3(1f, 1f, 1f);

        onComplete(true);
    }

    /// <summary>
    /// Gold income notifications trigger no refresh in this row.
    /// </summary>
    void StatesResources.IGoldUpdate.IncomeGoldResources()
    {
    }

    /// <summary>
    /// Soul income notifications likewise trigger no refresh here.
    /// </summary>
    void StatesResources.ISoulUpdate.IncomeSoulResources()
    {
    }
}
