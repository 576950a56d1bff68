/*
 * Drives the game's modal popups: a numeric popup index or a popup object becomes a scaled open or
 * close animation, a shared backdrop (PopBase) is kept one sibling below the topmost open popup,
 * and closing certain popups triggers work in other managers. Indices up to 99 reuse the PopTypeA
 * popup and 100 to 999 reuse PopTypeB, each filled from a state value before it opens; larger
 * indices map to dedicated popups. Only one animation coroutine runs at a time, because starting
 * another first calls PopupAllClose, which hides anything still animating and stops the old
 * coroutine. Three lists track popups that are opening, closing and opened, and the Escape key
 * closes the most recently opened one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class Manager_Popup : Singleton<Manager_Popup> {

    //---------------------------------------------------------------------------------------------
    private const int EXCEPTION_MAX_COUNT = 100;
    /// <summary>
    /// Overshoot scale. Opening grows a popup past 1 to this value and settles back to 1. Closing
    /// grows it to this value and then shrinks it below 0.9.
    /// </summary>
    private const float MAX_SIZE = 1.05f;

    //popup start~end animation
    private Coroutine CoOpenClose = null;

    /// <summary>
    /// Larger per-frame scale step. Opening uses it to grow and closing uses it to shrink. Only x
    /// and y change, so the z scale stays 1.
    /// </summary>
    private Vector3 OFFSET = new Vector3(0.06f, 0.06f, 0);

    /// <summary>
    /// Smaller per-frame step. Opening uses it for the last grow step and to settle back down, and
    /// closing uses it to grow to MAX_SIZE.
    /// </summary>
    private Vector3 OFFSET_MIN = new Vector3(0.05f, 0.05f, 0);

    //popup open/close animation state
    private bool PopupOpening = false;
    /// <summary>
    /// Set while a close animation runs and exposed through GetPopupClosingState. It is cleared at
    /// the end of CoClosePopup or by ResetOpenCloseState.
    /// </summary>
    private bool PopupClosing = false;

    public GameObject PopRoot;
    /// <summary>
    /// Shared backdrop. Open and close paths move it to one sibling index below the chosen popup,
    /// and they hide it when no tracked popup is still active.
    /// </summary>
    public GameObject PopBase;
    /// <summary>
    /// Only hidden here, by PopupAllClose.
    /// </summary>
    public GameObject PopSub;

    //popup typeA/B
    public GameObject PopTypeA;
    /// <summary>
    /// PopTypeA and PopTypeB are reused for every index in their range. Their PopupState value
    /// decides the text and price shown, so it must be set before the matching UI_UpdatePopupType
    /// method runs.
    /// </summary>
    public GameObject PopTypeB;

    public GameObject PopMonsterSelect;
    public GameObject PopMonsterInfo;
    public GameObject PopMonsterInfoBook;

    public GameObject PopDungeonReward;

    public GameObject PopSkillUpgrade;

    public GameObject PopSmithManufact;
    public GameObject PopSmithUpgrade;
    public GameObject PopSmithUpgradeSuccess;

    public GameObject PopEquipmentSelect;

    public GameObject PopSetting;

    public GameObject PopMyInfo;

    public GameObject PopEffectSummon;
    public GameObject PopEffectTraining;
    public GameObject PopVictory;
    public GameObject PopDefeat;

    public GameObject PopShopRuby;
    public GameObject PopShopPackageA;
    public GameObject PopShopPackageB;

    public GameObject PopRebirthYesNo;
    public GameObject PopRebirthResult;

    public GameObject PopMimicAdsReward;

    public GameObject PopIdleReward;

    public GameObject PopMailbox;
    public GameObject PopMailReward;

    public GameObject PopUpdateNote;
    public GameObject PopNoticeNote;
    public GameObject PopCurseFinish;
    public GameObject PopQuestAndAchieve;
    public GameObject PopRelicGain;
    public GameObject PopTrainingMonster5;

    public GameObject PopMonsterSelectAll;

    public GameObject PopRoundSet;

    public GameObject PopResultPoint;

    public GameObject PopTerm;
    public GameObject PopReview;

    public GameObject PopCreateNick;
    public GameObject PopChangeNick;

    public GameObject PopBootyReward;

    public GameObject PopInduceLogIn;

    public GameObject PopMonsterAndRelicsReward;

    public GameObject PopDanteEnter;

    public GameObject PopRelicUpgrade;

    //OPTIONS_SETTINGS
    public GameObject Setting_Setting;
    public GameObject Setting_ServerChange;
    public GameObject Setting_Save;
    public GameObject Setting_Load;
    public GameObject Setting_Restore;
    public GameObject Setting_Help;

    //OPTIONS_Dice
    public GameObject Dice_Dice;

    /// <summary>
    /// Popups whose open animation is in progress. CoOpenPopup adds and removes entries, and
    /// PopupAllClose clears the list.
    /// </summary>
    List<GameObject> PopupOpeningList = new List<GameObject>();
    /// <summary>
    /// Popups whose close animation is in progress. CoClosePopup adds and removes entries, and
    /// PopupAllClose clears the list.
    /// </summary>
    List<GameObject> PopupClosingList = new List<GameObject>();
    /// <summary>
    /// Every popup opened through PopupOpen, in opening order. Entries that have become inactive
    /// are removed only when a popup is later closed, so code that reads the list checks
    /// activeInHierarchy first.
    /// </summary>
    List<GameObject> PopupOpenedList = new List<GameObject>();

    //---------------------------------------------------------------------------------------------

    private void Start()
    {
        // Starts from a state with nothing animating and the backdrop hidden.
        InitUI();
    }

    private void Update()
    {
        // Escape closes the popup that was most recently added to PopupOpenedList and is still
        // active, skipping PopTerm. If no such popup exists, it opens index 206 instead, which
        // falls in the PopTypeB range.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            int closeTargetIndex = -1;

            // The loop does not break, so the last matching entry wins. With [A active, B
            // inactive, C active], closeTargetIndex ends at 2 (C).
            for (int i = 0; i < PopupOpenedList.Count; i++)
            {
                if (PopupOpenedList[i].activeInHierarchy)
                {
                    if (PopupOpenedList[i] != PopTerm)
                    {
                        closeTargetIndex = i;
                    }
                }
            }

            // Reached when no popup is open, or when the only active one is PopTerm.
            if (closeTargetIndex == -1)
            {
                //esc index = 206
                PopupOpen(206);
            }
            else
            {
                // Closes without animation, so the popup vanishes in the same frame and the
                // backdrop moves at once. This overload plays no close sound.
                PopupClose(PopupOpenedList[closeTargetIndex], true);
            }
        }
    }

    //---------------------------------------------------------------------------------------------

    //hide all popup
    public void InitUI()
    {
        // PopupAllClose hides only the popups that are mid-animation. Popups that have finished
        // opening keep their state.
        PopupAllClose();

        // PopupAllClose already resets these flags, so this second call has no further effect on
        // them.
        ResetOpenCloseState();
    }

    //---------------------------------------------------------------------------------------------

    public void PopupOpen(GameObject targetObject)
    {
        // Plays the sound even when the popup is already opening.
        SoundManager.Instance.FxPopupOpen();

        // A non-null handle means an earlier open or close animation has not finished. That
        // animation is stopped and its popup hidden, so two coroutines never animate at once.
        if (CoOpenClose != null)
        {
            PopupAllClose();
        }

        // Unity runs a coroutine up to its first yield inside StartCoroutine, so the popup is
        // activated, added to the lists and given its first scale step before this call returns.
        CoOpenClose = StartCoroutine(CoOpenPopup(targetObject.transform, (bool onComplete) =>
        {
            // Clearing the handle on completion is what lets the next open or close skip
            // PopupAllClose.
            if (onComplete)
            {
                CoOpenClose = null;
            }
            else
            {
                targetObject.SetActive(false);
                ResetOpenCloseState();
            }
        }));
    }

    /// <summary>
    /// Runs cleanup for particular popups, then animates the close. When PopupClose(int) calls this
    /// method, the close sound plays twice.
    /// </summary>
    public void PopupClose(GameObject targetObject)
    {
        SoundManager.Instance.FxPopupClose();

        // Closing the monster info popup refreshes the monster menu, and closing the smith upgrade
        // popup resets the shared Equipment selection to index -1 and state 0.
        if (targetObject == PopMonsterInfo)
        {
            Manager_Menu.Instance.RefreshOptiMonster();
        }
        else if (targetObject == PopSmithUpgrade)
        {
            Equipment.CURRENT_STATE = 0;
            Equipment.SetEquipmentIndex(-1);
            Manager_Menu.Instance.ResetOptiSmithMain();
        }
        else if (targetObject == PopSmithUpgradeSuccess && PopSmithUpgradeSuccess.GetComponent<PopupSmithyUpgradeSuccess>().PopupType == 1031)
        {
            // Closing PopSmithUpgradeSuccess when its PopupType is 1031 refreshes the manufacture
            // popup. The exception is while a tutorial is enabled but not yet fully complete, when
            // the current tutorial step is skipped instead.
            if (StatesCurrent.IsTutorialAllComplete())
            {
                PopSmithManufact.GetComponent<PopupSmithyManufact>().UI_Update();
            }
            else if (StatesCurrent.GetTutorialEnable())
            {
                Manager_Menu.Instance.tutorialManager.ClickTutorialSkip();
            }
            else
            {
                PopSmithManufact.GetComponent<PopupSmithyManufact>().UI_Update();
            }
        }

        // Runs for every close. After the 1031 branch above, the manufacture popup can be
        // refreshed twice.
        if (PopSmithManufact.activeInHierarchy)
        {
            PopSmithManufact.GetComponent<PopupSmithyManufact>().UI_Update();
        }

        // Stops any open or close animation still running, and hides its popup, before this close
        // starts.
        if (CoOpenClose != null)
        {
            PopupAllClose();
        }

        // If PopupAllClose stops this coroutine before it finishes, the callback never runs, so
        // CheckStageClimbByPopClose is skipped for that popup.
        CoOpenClose = StartCoroutine(CoClosePopup(targetObject.transform, (bool onComplete) =>
        {
            if (onComplete)
            {
                CoOpenClose = null;
            }
            else
            {
                targetObject.SetActive(false);
                ResetOpenCloseState();
            }

            // Runs after the handle is cleared. A popup opened from here therefore finds no
            // running animation and does not trigger PopupAllClose.
            CheckStageClimbByPopClose(targetObject);
        }));
    }
    //---------------------------------------------------------------------------------------------

    public void PopupOpen(GameObject targetObject, bool noCoroutine)
    {
        SoundManager.Instance.FxPopupOpen();

        if (CoOpenClose != null)
        {
            PopupAllClose();
        }

        // The instant path sets the backdrop's sibling index to one below the target and activates
        // the target. It leaves the scale as it is and does not add the target to
        // PopupOpeningList. Only the opened list is updated, so a later close still finds the
        // popup.
        if (noCoroutine)
        {
            PopBase.SetActive(true);
            PopBase.transform.SetSiblingIndex(targetObject.transform.GetSiblingIndex() - 1);
            targetObject.gameObject.SetActive(true);
            PopupOpenedList.Add(targetObject.gameObject);
        }
        else
        {
            CoOpenClose = StartCoroutine(CoOpenPopup(targetObject.transform, (bool onComplete) =>
            {
                if (onComplete)
                {
                    CoOpenClose = null;
                }
                else
                {
                    targetObject.SetActive(false);
                    ResetOpenCloseState();
                }
            }));
        }
    }

    /// <summary>
    /// Unlike PopupClose(GameObject), this overload plays no sound and skips the
    /// PopSmithUpgradeSuccess and manufacture refresh steps.
    /// </summary>
    public void PopupClose(GameObject targetObject, bool noCoroutine)
    {
        if (targetObject == PopMonsterInfo)
        {
            Manager_Menu.Instance.RefreshOptiMonster();
        }
        else if (targetObject == PopSmithUpgrade)
        {
            Equipment.CURRENT_STATE = 0;
            Equipment.SetEquipmentIndex(-1);
            Manager_Menu.Instance.ResetOptiSmithMain();
        }

        // The instant path repeats the tail of CoClosePopup in the same frame: it untracks and
        // hides the target, prunes inactive entries and moves the backdrop below the highest
        // remaining sibling.
        if (noCoroutine)
        {
            // List.Remove removes only the first match, so a popup added twice keeps one entry.
            // That entry is now inactive and the pruning loop below drops it.
            PopupOpenedList.Remove(targetObject);
            targetObject.SetActive(false);

            Transform targetSiblingTrans = null;

            // Removes entries hidden by other means, such as PopupAllClose or OpenedPopupAllColse.
            // i is decremented so the element that shifts into slot i is checked too.
            for (int i = 0; i < PopupOpenedList.Count; i++)
            {
                if (PopupOpenedList[i].activeInHierarchy == false)
                {
                    PopupOpenedList.RemoveAt(i);
                    i--;
                }
            }

            // Picks the remaining popup with the largest sibling index, which draws last in the
            // Unity UI hierarchy. With A at index 8 and B at 12, B is chosen and the backdrop goes
            // to index 11.
            for (int i = 0; i < PopupOpenedList.Count; i++)
            {
                if (i == 0)
                {
                    targetSiblingTrans = PopupOpenedList[i].transform;
                }
                else
                {
                    if (targetSiblingTrans.GetSiblingIndex() < PopupOpenedList[i].transform.GetSiblingIndex())
                    {
                        targetSiblingTrans = PopupOpenedList[i].transform;
                    }
                }
            }

            // A null value means no tracked popup is still active, so the backdrop is hidden
            // rather than left with no popup in front of it.
            if (targetSiblingTrans == null)
            {
                PopBase.SetActive(false);
            }
            else
            {
                PopBase.transform.SetSiblingIndex(targetSiblingTrans.GetSiblingIndex() - 1);
            }

            // Called directly here because no coroutine callback follows.
            CheckStageClimbByPopClose(targetObject);
        }
        else
        {
            // The animated path matches the one in PopupClose(GameObject), without the sound and
            // smith-success steps.
            if (CoOpenClose != null)
            {
                PopupAllClose();
            }

            CoOpenClose = StartCoroutine(CoClosePopup(targetObject.transform, (bool onComplete) =>
            {
                if (onComplete)
                {
                    CoOpenClose = null;
                }
                else
                {
                    targetObject.SetActive(false);
                    ResetOpenCloseState();
                }

                CheckStageClimbByPopClose(targetObject);
            }));
        }
    }
    //---------------------------------------------------------------------------------------------

    //popup type constant variable
    private const int POPUP_A_MAX = 99;

    /// <summary>
    /// POPUP_A_MAX and POPUP_B_MAX split indices into ranges: 99 and below selects PopTypeA,
    /// including zero and negatives; 100 to 999 selects PopTypeB; anything higher goes to the
    /// switch. For example, 206 opens PopTypeB and 1002 reaches the switch.
    /// </summary>
    private const int POPUP_B_MAX = 999;
    //---------------------------------------------------------------------------------------------

    public void PopupOpen(int popupIndex)
    {
        // PopupOpen(GameObject), called below, always plays the open sound as well. For 205 only
        // this first sound is skipped, and the other indices play it twice.
        if (popupIndex != 205)
        {
            SoundManager.Instance.FxPopupOpen();
        }

        //IF UI PopTypeA
        if (popupIndex <= POPUP_A_MAX)
        {
            // PopTypeA opens when every tutorial is complete, or otherwise only when the tutorial
            // step is neither 30 nor 4. At step 4, PopupOpen(5) plays the sound and shows nothing.
            if (StatesCurrent.IsTutorialAllComplete())
            {
                PopTypeA.GetComponent<PopupState>().SetState(popupIndex);

                UI_UpdatePopupTypeA();

                PopupOpen(PopTypeA);
            }
            else if (StatesCurrent.GetTutorialStep() != 30 && StatesCurrent.GetTutorialStep() != 4)
            {
                // SetState must come first, because UI_UpdatePopupTypeA reads the state back to
                // choose its text and price.
                PopTypeA.GetComponent<PopupState>().SetState(popupIndex);

                UI_UpdatePopupTypeA();

                PopupOpen(PopTypeA);
            }
        }
        //IF UI PopTypeB
        else if (popupIndex <= POPUP_B_MAX)
        {
            // PopTypeB is not gated by the tutorial. Its text comes from UI_UpdatePopupTypeB.
            PopTypeB.GetComponent<PopupState>().SetState(popupIndex);

            UI_UpdatePopupTypeB();

            PopupOpen(PopTypeB);
        }
        else
        {
            // Indices above 999 with no case here, such as 1005, do nothing beyond the sound.
            switch (popupIndex)
            {
                //OPEN_SELECT_MONSTER
                case 1002:
                    // Cases 1002, 1007, 1008 and 1030 all open PopMonsterSelect. They differ only
                    // in the state stored on its PopupState, and the menu lists are reset and
                    // refreshed before it becomes visible.
                    PopMonsterSelect.GetComponent<PopupState>().SetState(popupIndex);
                    Manager_Menu.Instance.ResetOptiMonsterSelect();
                    Manager_Menu.Instance.RefreshOptiMonsterSelect();
                    PopupOpen(PopMonsterSelect);
                    break;

                //OPEN_SELECT_ALL_MONSTER
                case 1003:
                    // Only 1003 calls InitPopup on PopMonsterSelectAll and refreshes the menu
                    // lists. Cases 1028, 1032 and 1033 open the same popup without either step.
                    PopMonsterSelectAll.GetComponent<PopupSelectMonsterAll>().InitPopup(1, popupIndex);
                    Manager_Menu.Instance.ResetOptiMonsterSelect();
                    Manager_Menu.Instance.RefreshOptiMonsterSelect();
                    PopupOpen(PopMonsterSelectAll);
                    break;

                // The skill upgrade popup takes its skill from Skill.SELECT_SKILL_INDEX, so that
                // value must be set before this index is opened.
                case 1004:
                    //SkillUpgrade
                    PopSkillUpgrade.GetComponent<PopupSkillUpgrade>().SetSkillIndex(Skill.SELECT_SKILL_INDEX);
                    PopupOpen(PopSkillUpgrade);
                    break;

                //OPEN_SELECT_MONSTER_INFO
                case 1001:
                    // Most remaining cases simply open one dedicated popup with the animated
                    // overload.
                    PopupOpen(PopMonsterInfo);
                    break;

                //OPEN_SELECT_SETTING_MANAGE_SELECT
                case 1006:
                    // The equipment menu list is reset before its popup opens.
                    Manager_Menu.Instance.ResetOptiEquipmentSelect();
                    PopupOpen(PopEquipmentSelect);
                    break;

                //OPEN_SELECT_MONSTER
                case 1007:
                    PopMonsterSelect.GetComponent<PopupState>().SetState(popupIndex);
                    Manager_Menu.Instance.ResetOptiMonsterSelect();
                    Manager_Menu.Instance.RefreshOptiMonsterSelect();
                    PopupOpen(PopMonsterSelect);
                    break;

                //OPEN_SELECT_MONSTER
                case 1008:
                    PopMonsterSelect.GetComponent<PopupState>().SetState(popupIndex);
                    Manager_Menu.Instance.ResetOptiMonsterSelect();
                    Manager_Menu.Instance.RefreshOptiMonsterSelect();
                    PopupOpen(PopMonsterSelect);
                    break;

                //EFFECT_PANEL_SUMMON
                case 1009:
                    PopupOpen(PopEffectSummon);
                    break;

                case 1010:
                    PopupOpen(PopVictory);
                    break;

                case 1011:
                    PopupOpen(PopDefeat);
                    break;
                //SHOP_RUBY
                case 1012:
                    PopupOpen(PopShopRuby);
                    break;
                //SHOP_PACKAGE
                case 1013:
                    PopupOpen(PopShopPackageA);
                    break;
                //SHOP_PACKAGE
                case 1014:
                    PopupOpen(PopShopPackageB);
                    break;
                //DUNGEON_REWARD
                case 1015:
                    PopupOpen(PopDungeonReward);
                    break;
                // Indices 1016 and 1031 open the same PopSmithUpgradeSuccess object. The close
                // path branches on that popup's own PopupType, not on the index used here.
                case 1016:
                    PopupOpen(PopSmithUpgradeSuccess);
                    break;
                case 1017:
                    PopupOpen(PopRebirthYesNo);
                    break;
                case 1018:
                    PopupOpen(PopRebirthResult);
                    break;
                case 1019:
                    PopupOpen(PopMimicAdsReward);
                    break;
                //IDLE_REWARD
                case 1020:
                    PopupOpen(PopIdleReward);
                    break;
                case 1021:
                    PopupOpen(PopMailReward);//NOTE_REWARD
                    break;
                //TRAINING_EFFECT
                case 1022:
                    PopupOpen(PopEffectTraining);
                    break;
                //UPDATE_NOTE
                case 1023:
                    PopupOpen(PopUpdateNote);
                    break;
                //NOTICE_NOTE
                case 1024:
                    PopupOpen(PopNoticeNote);
                    break;
                //CURSE_FINISH
                case 1025:
                    PopupOpen(PopCurseFinish);
                    break;
                case 1026:
                    PopupOpen(PopRelicGain);
                    break;

                case 1027:
                    PopupOpen(PopTrainingMonster5);
                    break;

                case 1028:
                    PopupOpen(PopMonsterSelectAll);
                    break;

                case 1029:
                    PopupOpen(PopMonsterInfoBook);
                    break;

                case 1030:
                    // Same steps as 1002, with a different stored state.
                    PopMonsterSelect.GetComponent<PopupState>().SetState(popupIndex);
                    Manager_Menu.Instance.ResetOptiMonsterSelect();
                    Manager_Menu.Instance.RefreshOptiMonsterSelect();
                    PopupOpen(PopMonsterSelect);
                    break;                

                case 1031:
                    PopupOpen(PopSmithUpgradeSuccess);
                    break;

                case 1032:
                    PopupOpen(PopMonsterSelectAll);
                    break;

                case 1033:
                    PopupOpen(PopMonsterSelectAll);
                    break;

                case 1034:
                    PopupOpen(PopResultPoint);
                    break;

                case 1035:
                    PopupOpen(PopTerm);
                    break;

                case 1036:
                    PopupOpen(PopReview);
                    break;

                case 1037:
                    PopupOpen(PopCreateNick);
                    break;

                case 1038:
                    PopupOpen(PopChangeNick);
                    break;

                case 1039:
                    PopupOpen(PopBootyReward);
                    break;

                case 1040:
                    PopupOpen(PopInduceLogIn);
                    break;

                case 1041:
                    PopupOpen(PopMonsterAndRelicsReward);
                    break;

                case 1042:
                    PopupOpen(PopDanteEnter);
                    break;

                case 1043:
                    PopupOpen(PopRelicUpgrade);
                    break;                                                                             
            }

        }
    }

    //---------------------------------------------------------------------------------------------

    public void PopupClose(int popupIndex)
    {
        // Any index up to 99 closes PopTypeA and any index up to 999 closes PopTypeB, whichever
        // state they show.
        SoundManager.Instance.FxPopupClose();

        if (popupIndex <= POPUP_A_MAX)
        {
            PopupClose(PopTypeA);
        }
        else if (popupIndex <= POPUP_B_MAX)
        {
            PopupClose(PopTypeB);
        }
        else
        {
            // Indices that have no case here, including 1012 to 1016, 1019, 1022, 1026 and 1031,
            // only play the close sound. The popups they opened stay open until a GameObject
            // overload closes them.
            switch (popupIndex)
            {
                //OPEN_SELECT_MONSTER
                case 1002:
                    PopupClose(PopMonsterSelect);
                    break;
                //OPEN_SELECT_ALL_MONSTER
                case 1003:
                    PopupClose(PopMonsterSelectAll);
                    break;
                case 1004:
                    PopupClose(PopSkillUpgrade);
                    break;

                //OPEN_SELECT_MONSTER_INFO
                case 1001:
                    PopupClose(PopMonsterInfo);
                    break;

                //OPEN_SELECT_SETTING_MANAGE_SELECT
                case 1006:
                    PopupClose(PopEquipmentSelect);
                    break;

                //OPEN_SELECT_MONSTER
                case 1007:
                    PopupClose(PopMonsterSelect);
                    break;

                //OPEN_SELECT_MONSTER
                case 1008:
                    PopupClose(PopMonsterSelect);
                    break;

                //EFFECT_PANEL_SUMMON
                case 1009:
                    // Cases 1009, 1010, 1011 and 1025 close instantly, so the close sound plays
                    // only once for them.
                    PopupClose(PopEffectSummon, true);
                    break;
                case 1010:
                    PopupClose(PopVictory, true);
                    // After the instant close, the stage manager is switched with true and the
                    // dungeon menu is refreshed. The popup is already hidden and untracked when
                    // this runs.
                    Singleton<Manager_StagePlay>.Instance.ChangeNormalMode(true);
                    Manager_Menu.Instance.RefreshOptiDungeon();
                    break;
                case 1011:
                    // Defeat passes false to ChangeNormalMode where victory passes true, and it
                    // does not refresh the dungeon menu.
                    PopupClose(PopDefeat, true);
                    Singleton<Manager_StagePlay>.Instance.ChangeNormalMode(false);
                    break;
                case 1017:
                    PopupClose(PopRebirthYesNo);
                    break;
                case 1018:
                    PopupClose(PopRebirthResult);
                    break;
                //IDLE_REWARD
                case 1020:
                    PopupClose(PopIdleReward);
                    break;
                //SMAIL_REWARD
                case 1021:
                    PopupClose(PopMailReward);
                    break;
                //UPDATE_NOTE
                case 1023:
                    PopupClose(PopUpdateNote);
                    break;
                //NOTICE_NOTE
                case 1024:
                    PopupClose(PopNoticeNote);
                    break;
                //CURSE_FINISH
                case 1025:
                    // Same pattern as 1010, without the dungeon refresh.
                    PopupClose(PopCurseFinish, true);
                    Singleton<Manager_StagePlay>.Instance.ChangeNormalMode(true);
                    break;
                case 1028:
                    PopupClose(PopMonsterSelectAll);
                    break;

                case 1027:
                    PopupClose(PopTrainingMonster5);
                    break;

                case 1029:
                    PopupClose(PopMonsterInfoBook);
                    break;

                case 1030:
                    PopupClose(PopMonsterSelect);
                    break;                

                case 1032:
                    PopupClose(PopMonsterSelectAll);
                    break;

                case 1033:
                    PopupClose(PopMonsterSelectAll);
                    break;

                case 1034:
                    PopupClose(PopResultPoint);
                    break;

                case 1035:
                    PopupClose(PopTerm);
                    break;

                case 1036:
                    PopupClose(PopReview);
                    break;

                case 1037:
                    PopupClose(PopCreateNick);
                    break;

                case 1038:
                    PopupClose(PopChangeNick);
                    break;

                case 1039:
                    PopupClose(PopBootyReward);
                    break;

                case 1040:
                    PopupClose(PopInduceLogIn);
                    break;

                case 1041:
                    PopupClose(PopMonsterAndRelicsReward);
                    break;

                case 1042:
                    PopupClose(PopDanteEnter);
                    break;

                case 1043:
                    PopupClose(PopRelicUpgrade);
                    break;                                                                
            }
        }
    }

    /// <summary>
    /// Runs after a close finishes. Only PopRebirthResult triggers anything: it opens index 120 on
    /// PopTypeB.
    /// </summary>
    private void CheckStageClimbByPopClose(GameObject targetObject)
    {
        if (targetObject == PopRebirthResult)
        {
            // Both conditions must hold: no end-content stage is in progress, and the stored
            // nickname is not the literal "unknown".
            if (EndContent.IS_PROCESS_STAGE == false && "unknown".Equals(StatesCurrent.GetNickName()) == false)
                PopupOpen(120);
        }
    }

    //---------------------------------------------------------------------------------------------

    public void UI_SmithUpgradeIconLeft()
    {
        // These wrappers let callers refresh parts of a popup's UI through the manager. Each one
        // forwards to the component on its popup.
        PopSmithUpgrade.GetComponent<PopupSmithyUpgrade>().UI_UpdateIconLeft();
    }
    public void UI_SmithUpgradeIconRight()
    {
        PopSmithUpgrade.GetComponent<PopupSmithyUpgrade>().UI_UpdateIconRiaght();
    }
    public void UI_SmithTryButton()
    {
        PopSmithUpgrade.GetComponent<PopupSmithyUpgrade>().UI_UpdateTryButton();
    }
    public void UI_SmithUpgradeExp()
    {
        PopSmithUpgrade.GetComponent<PopupSmithyUpgrade>().UI_UpdateUpgradeExp();
    }

    public void UI_MonsterInfoForUser()
    {
        PopMonsterInfo.GetComponent<PopupMonsterInfo>().UI_UpdateMonsterIconByList();
    }

    public void UI_MyInfoUpdateUserInfo()
    {
        PopMyInfo.GetComponent<PopupMyInfo>().UI_UpdateUserInfo();
    }

    //---------------------------------------------------------------------------------------------

    //popup open/close animation state
    public bool GetPopupOpeningState()
    {
        // True from the start of an open animation until it ends or is interrupted, so callers can
        // test for an animation in progress.
        return PopupOpening;
    }

    public bool GetPopupClosingState()
    {
        return PopupClosing;
    }

    //---------------------------------------------------------------------------------------------

    private void ResetOpenCloseState()
    {
        // Clears both animation flags. Called after an interrupted animation or a full reset.
        PopupOpening = false;
        PopupClosing = false;
    }

    /// <summary>
    /// Hides only popups that are mid-animation and leaves fully opened popups active. The backdrop
    /// is hidden even if such popups remain visible.
    /// </summary>
    private void PopupAllClose()
    {
        // A popup stopped mid-open stays in PopupOpenedList but is now inactive, so the next close
        // prunes it.
        for (int i = 0; i < PopupOpeningList.Count; i++)
        {
            PopupOpeningList[i].SetActive(false);
        }

        for (int i = 0; i < PopupClosingList.Count; i++)
        {
            PopupClosingList[i].SetActive(false);
        }

        PopBase.SetActive(false);
        PopSub.SetActive(false);

        // Stopping the coroutine means its onComplete callback never fires. For an interrupted
        // close, CheckStageClimbByPopClose does not run.
        if (CoOpenClose != null)
        {
            StopCoroutine(CoOpenClose);
            CoOpenClose = null;
        }
        
        // Without these clears, the Contains checks in CoOpenPopup and CoClosePopup would treat
        // the stopped popups as still animating.
        PopupOpeningList.Clear();
        PopupClosingList.Clear();
        ResetOpenCloseState();
    }

    // for quest popup
    public void OpenedPopupAllColse()
    {
        // Hides every tracked popup, fully opened ones included. The list itself is not cleared,
        // so the now inactive entries are pruned on the next close.
        for (int i = 0; i < PopupOpenedList.Count; i++)
        {
            PopupOpenedList[i].SetActive(false);
        }

        // Also stops any running animation and hides the backdrop and PopSub.
        PopupAllClose();
    }

    public bool IsOpenedPopup()
    {
        // Entries left over from popups hidden elsewhere do not count, because each entry is
        // checked for activeInHierarchy.
        for (int i = 0; i < PopupOpenedList.Count; i++)
        {
            if (PopupOpenedList[i].activeInHierarchy)
                return true;
        }

        return false;
    }

    //---------------------------------------------------------------------------------------------

    private IEnumerator CoOpenPopup(Transform target, System.Action<bool> onComplete)
    {
        #region EXCEPTION_OPEN_ERROR
        // A popup already mid-open is not restarted. The callback fires at once and nothing else
        // changes.
        if (PopupOpeningList.Contains(target.gameObject))
        {
            onComplete(true);
        }
        else
        {
            // Runs inside StartCoroutine before the first yield, so the flag, the backdrop and the
            // list entries are all set up before PopupOpen returns.
            PopupOpening = true;

            PopBase.SetActive(true);
            // The backdrop takes the target's sibling index minus one, which puts it next to the
            // target below it in draw order.
            PopBase.transform.SetSiblingIndex(target.GetSiblingIndex() - 1);
            PopupOpeningList.Add(target.gameObject);
            // PopupOpenedList gets an entry each time an open starts, even for a popup that is
            // already active.
            PopupOpenedList.Add(target.gameObject);

            int countForException = 0;

            // Starting at 0.9 with z at 1 lets the popup visibly grow into place. Any scale left
            // over from an earlier use is discarded.
            target.localScale = new Vector3(0.9f, 0.9f, 1f);

            // The target is activated only after its scale is set, so it is never drawn at its old
            // size.
            target.gameObject.SetActive(true);

            // Trace from 0.9: 0.9+0.06=0.96 and 0.96+0.06=1.02 both stay below 1.05, so OFFSET is
            // added each time. At 1.02 the next step would reach 1.08, so OFFSET_MIN gives 1.07.
            // At 1.07 the loop breaks. That makes three frames of growth.
            while (EXCEPTION_MAX_COUNT > countForException)
            {
                if (target.localScale.x < MAX_SIZE)
                {
                    // When a full OFFSET step would reach or pass MAX_SIZE, the smaller step is
                    // used instead. The popup can still end above MAX_SIZE, as 1.07 shows, and the
                    // snap below corrects this.
                    if (MAX_SIZE <= target.localScale.x + OFFSET.x)
                    {
                        target.localScale += OFFSET_MIN;
                    }
                    else
                    {
                        target.localScale += OFFSET;
                    }
                }
                else
                {
                    // Breaking here skips the yield, so the shrink phase starts in the same frame.
                    break;
                }

                countForException++;
                // Waits one frame between steps, so the animation speed depends on frame rate
                // rather than time.
                yield return null;
            }

            // Snapping to exactly MAX_SIZE removes the overshoot and float drift before the shrink
            // phase.
            target.localScale = new Vector3(MAX_SIZE, MAX_SIZE, 1f);

            countForException = 0;

            // Shrinks 1.05 by 0.05 per frame until x is no longer above 1. That takes one step, or
            // two if float rounding leaves it just above 1.
            while (EXCEPTION_MAX_COUNT > countForException)
            {
                if (target.localScale.x > 1)
                {
                    target.localScale -= OFFSET_MIN;
                }
                else
                {
                    break;
                }
                countForException++;
                yield return null;
            }

            // The popup rests at exactly 1 whatever the rounding in the loops.
            target.localScale = new Vector3(1f, 1f, 1f);

            countForException = 0;

            // The popup is now fully open. It leaves the opening list but stays in
            // PopupOpenedList.
            PopupOpeningList.Remove(target.gameObject);

            PopupOpening = false;

            // Always reports success here. PopupOpen then clears CoOpenClose.
            onComplete(true);
        }
        #endregion
    }

    //---------------------------------------------------------------------------------------------

    private IEnumerator CoClosePopup(Transform target, System.Action<bool> onComplete)
    {
        #region EXCEPTION_CLOSE_ERROR

        // A popup already mid-close is not restarted. The callback fires at once.
        if (PopupClosingList.Contains(target.gameObject))
        {
            onComplete(true);
        }
        else
        {

            // The popup stays visible while this coroutine animates it, and it is hidden only at
            // the end.
            PopupClosing = true;

            PopupClosingList.Add(target.gameObject);

            int countForException = 0;

            // From a resting scale of 1, steps of 0.05 reach MAX_SIZE in one or two frames,
            // depending on float rounding. Scales at or above 1.05 skip this phase.
            while (EXCEPTION_MAX_COUNT > countForException)
            {
                if (target.localScale.x < MAX_SIZE)
                {
                    target.localScale += OFFSET_MIN;
                }
                else
                {
                    break;
                }

                countForException++;

                yield return null;
            }

            // Snapping to MAX_SIZE gives the shrink phase a fixed starting point.
            target.localScale = new Vector3(MAX_SIZE, MAX_SIZE, 1);

            countForException = 0;

            while (EXCEPTION_MAX_COUNT > countForException)
            {
                // Trace from 1.05 by 0.06 per frame: 0.99, then 0.93, then 0.87. The 0.87 is not
                // above 0.9, so the loop ends after three frames.
                if (target.localScale.x > 0.9f)
                {
                    target.localScale -= OFFSET;
                }
                else
                {
                    break;
                }
                countForException++;

                yield return null;
            }

            // The popup is hidden before its scale is restored, so the reset to 1 is never drawn.
            // The next open sets its own 0.9 start scale regardless.
            target.gameObject.SetActive(false);

            // LOG_EXCEPTION receives the number of shrink frames, not the grow count, because the
            // counter was reset in between.
            target.localScale = new Vector3(1f, 1f, 1f);

            LOG_EXCEPTION(countForException);

            PopupClosingList.Remove(target.gameObject);

            // List.Remove drops only the first entry for this popup. A remaining duplicate is now
            // inactive and the loop below removes it.
            PopupOpenedList.Remove(target.gameObject);

            Transform targetSiblingTrans = null;

            // popup imageeffect remove from openlist
            for (int i = 0; i < PopupOpenedList.Count; i++)
            {
                // Also drops popups hidden by other means, such as a stopped open animation.
                // Stepping i back avoids skipping the element that shifts into slot i.
                if (PopupOpenedList[i].activeInHierarchy == false)
                {
                    PopupOpenedList.RemoveAt(i);
                    i--;
                }
            }

            // Chooses the active tracked popup with the largest sibling index, the one drawn last,
            // so the backdrop stays under the popup that ends up on top.
            for (int i = 0; i < PopupOpenedList.Count; i++)
            {
                if (i == 0)
                {
                    targetSiblingTrans = PopupOpenedList[i].transform;
                }
                else
                {
                    if (targetSiblingTrans.GetSiblingIndex() < PopupOpenedList[i].transform.GetSiblingIndex())
                    {
                        targetSiblingTrans = PopupOpenedList[i].transform;
                    }
                }
            }

            // A null value means no tracked popup is still active, so the backdrop goes away with
            // the last one.
            if (targetSiblingTrans == null)
            {
                PopBase.SetActive(false);
            }
            else
            {
                PopBase.transform.SetSiblingIndex(targetSiblingTrans.GetSiblingIndex() - 1);
            }

            // The flag is cleared before the callback runs, so code in the callback sees no close
            // in progress.
            PopupClosing = false;


            onComplete(true);
        }
        #endregion
    }

    //---------------------------------------------------------------------------------------------
    private void UI_UpdatePopupTypeA()
    {
        // Fills PopTypeA's explanation text and price from its stored state. Each SetPrice call
        // passes an amount and a price-type code. States with no case, such as 20, leave whatever
        // text and price the popup showed before.
        switch (PopTypeA.GetComponent<PopupState>().GetState())
        {
            //OPEN_SELECT_SUMMON_MONSTER
            case (1):
                // Explanation texts come from LanguageData tables by fixed index. Several states
                // share the same text and differ only in price.
                PopTypeA.GetComponent<PopupState>().SetExplain(LanguageData.NORMALGAME_TEXT[37]);

                PopTypeA.GetComponent<PopupState>().SetPrice(Monster._SUMMON_COST_RESET, 1);
                break;

            case (2):
                PopTypeA.GetComponent<PopupState>().SetExplain(LanguageData.NORMALGAME_TEXT[195]);
                // States 2 to 4 read buy-list entries 0, 1 and 2. The price is set only when that
                // entry is active, so an inactive entry leaves the previous price in place.
                if (Manager_Menu.Instance.MiddleBottom_Monster.GetComponent<Monster_GameObject>().ListDetailForBuy[0].activeInHierarchy)
                    PopTypeA.GetComponent<PopupState>().SetPrice(Manager_Menu.Instance.MiddleBottom_Monster.GetComponent<Monster_GameObject>().ListDetailForBuy[0].GetComponent<MonsterListForBuy>().priceValue, 1);
                break;
            case (3):
                PopTypeA.GetComponent<PopupState>().SetExplain(LanguageData.NORMALGAME_TEXT[195]);
                if (Manager_Menu.Instance.MiddleBottom_Monster.GetComponent<Monster_GameObject>().ListDetailForBuy[1].activeInHierarchy)
                    PopTypeA.GetComponent<PopupState>().SetPrice(Manager_Menu.Instance.MiddleBottom_Monster.GetComponent<Monster_GameObject>().ListDetailForBuy[1].GetComponent<MonsterListForBuy>().priceValue, 1);
                break;
            case (4):
                PopTypeA.GetComponent<PopupState>().SetExplain(LanguageData.NORMALGAME_TEXT[195]);
                if (Manager_Menu.Instance.MiddleBottom_Monster.GetComponent<Monster_GameObject>().ListDetailForBuy[2].activeInHierarchy)
                    PopTypeA.GetComponent<PopupState>().SetPrice(Manager_Menu.Instance.MiddleBottom_Monster.GetComponent<Monster_GameObject>().ListDetailForBuy[2].GetComponent<MonsterListForBuy>().priceValue, 1);
                break;


            case (5):
                PopTypeA.GetComponent<PopupState>().SetExplain(LanguageData.NORMALGAME_TEXT[73]);

                // Slot costs are indexed by the current maximum slot count. Opening this state
                // when the count equals the array length would read past its end.
                PopTypeA.GetComponent<PopupState>().SetPrice(Monster._SLOT_ADD_COST[StatesCurrent.GetMaxMonsterList()], 1);
                break;

            case (6):
                PopTypeA.GetComponent<PopupState>().SetExplain(LanguageData.NORMALGAME_TEXT[73]);

                // Same slot-cost pattern for relics. States 12 and 13 repeat it for mines and
                // training.
                PopTypeA.GetComponent<PopupState>().SetPrice(Relic._SLOT_ADD_COST[StatesCurrent.GetMaxRelicList()], 1);
                break;

            case (7):
                PopTypeA.GetComponent<PopupState>().SetExplain(LanguageData.NORMALGAME_TEXT[37]);

                PopTypeA.GetComponent<PopupState>().SetPrice(Relic._SUMMON_COST_RESET, 1);
                break;
            case (8):
                PopTypeA.GetComponent<PopupState>().SetExplain(LanguageData.NORMALGAME_TEXT[206]);

                if (Manager_Menu.Instance.MiddleBottom_Relics.GetComponent<Relics_GameObject>().ListDetailForBuy[0].activeInHierarchy)
                    PopTypeA.GetComponent<PopupState>().SetPrice(Manager_Menu.Instance.MiddleBottom_Relics.GetComponent<Relics_GameObject>().ListDetailForBuy[0].GetComponent<RelicList>().priceValue, Manager_Menu.Instance.MiddleBottom_Relics.GetComponent<Relics_GameObject>().ListDetailForBuy[0].GetComponent<RelicList>().priceType);
                break;
            case (9):
                PopTypeA.GetComponent<PopupState>().SetExplain(LanguageData.NORMALGAME_TEXT[206]);
                if (Manager_Menu.Instance.MiddleBottom_Relics.GetComponent<Relics_GameObject>().ListDetailForBuy[1].activeInHierarchy)
                    PopTypeA.GetComponent<PopupState>().SetPrice(Manager_Menu.Instance.MiddleBottom_Relics.GetComponent<Relics_GameObject>().ListDetailForBuy[1].GetComponent<RelicList>().priceValue, Manager_Menu.Instance.MiddleBottom_Relics.GetComponent<Relics_GameObject>().ListDetailForBuy[1].GetComponent<RelicList>().priceType);
                break;
            case (10):
                PopTypeA.GetComponent<PopupState>().SetExplain(LanguageData.NORMALGAME_TEXT[206]);
                if (Manager_Menu.Instance.MiddleBottom_Relics.GetComponent<Relics_GameObject>().ListDetailForBuy[2].activeInHierarchy)
                    PopTypeA.GetComponent<PopupState>().SetPrice(Manager_Menu.Instance.MiddleBottom_Relics.GetComponent<Relics_GameObject>().ListDetailForBuy[2].GetComponent<RelicList>().priceValue, Manager_Menu.Instance.MiddleBottom_Relics.GetComponent<Relics_GameObject>().ListDetailForBuy[2].GetComponent<RelicList>().priceType);
                break;

            case (11):
                PopTypeA.GetComponent<PopupState>().SetExplain(LanguageData.NORMALGAME_TEXT[207]);

                // Tiers start at 1, so tier 1 reads element 0 of the sell table.
                PopTypeA.GetComponent<PopupState>().SetPrice(Relic._COST_SELL[StatesCurrent.RELIC_LIST[Relic.SELL_INDEX].TIER - 1], 2);
                break;

            case (12):
                PopTypeA.GetComponent<PopupState>().SetExplain(LanguageData.NORMALGAME_TEXT[73]);

                PopTypeA.GetComponent<PopupState>().SetPrice(Mine._SLOT_ADD_COST[StatesCurrent.GetMaxMineList()], 1);
                break;

            case (13):
                PopTypeA.GetComponent<PopupState>().SetExplain(LanguageData.NORMALGAME_TEXT[73]);

                PopTypeA.GetComponent<PopupState>().SetPrice(Training._SLOT_ADD_COST[StatesCurrent.GetMaxTrainingList()], 1);
                break;

            case (14):
                PopTypeA.GetComponent<PopupState>().SetExplain(LanguageData.NORMALGAME_TEXT[217]);

                PopTypeA.GetComponent<PopupState>().SetPrice(StatesCurrent.TRAINING_LIST[Training.SELECT_TRAINING_INDEX].GetCompletRuby(), 1);
                break;

            case (15):
                PopTypeA.GetComponent<PopupState>().SetExplain(LanguageData.NORMALGAME_TEXT[218]);
                {
                    // Adds the completion cost of every training entry whose state is 2. The sum
                    // is a ulong, and with no such entries the price shown is 0.
                    ulong finishRuby = 0;
                    for (int i = 0; i < StatesCurrent.TRAINING_LIST.Count; i++)
                    {
                        // Each cost is cast to ulong before adding, so the sum does not wrap at
                        // the range of the value GetCompletRuby returns.
                        if (StatesCurrent.TRAINING_LIST[i].GetTrainingStae() == 2)
                            finishRuby += (ulong)StatesCurrent.TRAINING_LIST[i].GetCompletRuby();
                    }
                    PopTypeA.GetComponent<PopupState>().SetPrice(finishRuby, 1);
                }
                break;

            case (16):
                PopTypeA.GetComponent<PopupState>().SetExplain(LanguageData.NORMALGAME_TEXT[222]);

                PopTypeA.GetComponent<PopupState>().SetPrice(StatesCurrent.SKILL_LIST[Skill.SELECT_SKILL_INDEX].GetPrice(), 1);
                break;

            case (17):
                PopTypeA.GetComponent<PopupState>().SetExplain(LanguageData.NORMALGAME_TEXT[236]);

                // The price is the number of selected equipment indices, with type code 3.
                // Selecting four items shows 4.
                PopTypeA.GetComponent<PopupState>().SetPrice((ulong)Equipment.SELECT_LIST_INDEX.Count, 3);
                break;
            //SELL MONSTER 200
            case (18):
                PopTypeA.GetComponent<PopupState>().SetExplain(LanguageData.NORMALGAME_TEXT[200]);
                {
                    List<MonsterUser> CHANGE_MONSTER_LIST;
                    // A sell server index above GARAGE_OFFSET means the monster is looked up in
                    // the garage list. Otherwise it comes from the main monster list. Both lists
                    // use the same sell list index.
                    if (Monster.GetSellServerIndex() > Monster.GARAGE_OFFSET) CHANGE_MONSTER_LIST = StatesCurrent.GARAGE_LIST;
                    else CHANGE_MONSTER_LIST = StatesCurrent.MONSTER_LIST;
                    // The sell value comes from the monster's grade and the soul already spent on
                    // it, with type code 2.
                    PopTypeA.GetComponent<PopupState>().SetPrice(Formula.GetReturnSoulForSell(CHANGE_MONSTER_LIST[Monster.GetSellListIndex()].GetMonsterGrade(), CHANGE_MONSTER_LIST[Monster.GetSellListIndex()].GetSpentSoul()), 2);
                }
                break;
            case (19):
                PopTypeA.GetComponent<PopupState>().SetExplain(LanguageData.NORMALGAME_TEXT[291]);

                PopTypeA.GetComponent<PopupState>().SetPrice(StatesCurrent.DUNGEON_LIST[Dungeon.SELECT_DUNGEON_INDEX].GetCompletRuby(), 1);
                break;

            // States 21, 23, 24 and 26 set identical text and price, all read from CONTENT_INFO
            // entry 2.
            case (21):
                PopTypeA.GetComponent<PopupState>().SetExplain(LanguageData.ENDCONTENTS_TEXT[15]);
                PopTypeA.GetComponent<PopupState>().SetPrice(EndContent.CONTENT_INFO[2].GetRuby(), 1);
                break;
            case (22):
                PopTypeA.GetComponent<PopupState>().SetExplain(LanguageData.NORMALGAME_TEXT[37]);
                PopTypeA.GetComponent<PopupState>().SetPrice(EndContent.CONTENT_INFO[1].GetRuby(), 1);
                break;
            case (23):
                PopTypeA.GetComponent<PopupState>().SetExplain(LanguageData.ENDCONTENTS_TEXT[15]);
                PopTypeA.GetComponent<PopupState>().SetPrice(EndContent.CONTENT_INFO[2].GetRuby(), 1);
                break;

            case (24):
                PopTypeA.GetComponent<PopupState>().SetExplain(LanguageData.ENDCONTENTS_TEXT[15]);
                PopTypeA.GetComponent<PopupState>().SetPrice(EndContent.CONTENT_INFO[2].GetRuby(), 1);
                break;

            case (25):
                PopTypeA.GetComponent<PopupState>().SetExplain(LanguageData.NORMALGAME_TEXT[169]);
                // Both the amount and the type code come from GameVariables, so this popup shows
                // whatever reward they hold at open time.
                PopTypeA.GetComponent<PopupState>().SetPrice(GameVariables.REWARD_COUNT, GameVariables.REWARD_ITEM);
                break;

            case (26):
                PopTypeA.GetComponent<PopupState>().SetExplain(LanguageData.ENDCONTENTS_TEXT[15]);
                PopTypeA.GetComponent<PopupState>().SetPrice(EndContent.CONTENT_INFO[2].GetRuby(), 1);
                break;

            // Unknown states change nothing, so the popup keeps its previous content.
            default:
                break;
        }


    }
    //---------------------------------------------------------------------------------------------
    private void UI_UpdatePopupTypeB()
    {
        // Sets only the explanation text, because PopTypeB has no price. Cases match by value, not
        // by position, and states with no case, such as 109, keep the previous text.
        switch (PopTypeB.GetComponent<PopupState>().GetState())
        {
            case (101):
                PopTypeB.GetComponent<PopupState>().SetExplain(LanguageData.NORMALGAME_TEXT[60]);
                break;
            case (102):
                PopTypeB.GetComponent<PopupState>().SetExplain(LanguageData.NORMALGAME_TEXT[61]);
                break;
            case (103):
                PopTypeB.GetComponent<PopupState>().SetExplain(LanguageData.NORMALGAME_TEXT[63]);
                break;
            case (104):
                PopTypeB.GetComponent<PopupState>().SetExplain(LanguageData.NORMALGAME_TEXT[62]);
                break;
            case (105):
                PopTypeB.GetComponent<PopupState>().SetExplain(LanguageData.NORMALGAME_TEXT[82]);
                break;
            case (106):
                PopTypeB.GetComponent<PopupState>().SetExplain(LanguageData.NORMALGAME_TEXT[83]);
                break;
            case (107):
                PopTypeB.GetComponent<PopupState>().SetExplain(LanguageData.NORMALGAME_TEXT[84]);
                break;
            case (108):
                PopTypeB.GetComponent<PopupState>().SetExplain(LanguageData.NORMALGAME_TEXT[85]);
                break;
            // The ENDCONTENTS_TEXT cases and the NORMALGAME_TEXT cases differ only in which table
            // the text comes from.
            case (200):
                PopTypeB.GetComponent<PopupState>().SetExplain(LanguageData.NORMALGAME_TEXT[127]);
                break;

            case (110):
                PopTypeB.GetComponent<PopupState>().SetExplain(LanguageData.NORMALGAME_TEXT[235]);
                break;

            case (112):
                PopTypeB.GetComponent<PopupState>().SetExplain(LanguageData.NORMALGAME_TEXT[238]);
                break;

            case (113):
                PopTypeB.GetComponent<PopupState>().SetExplain(LanguageData.NORMALGAME_TEXT[239]);
                break;

            case (114):
                PopTypeB.GetComponent<PopupState>().SetExplain(LanguageData.NORMALGAME_TEXT[201]);
                break;

            case (116):
                PopTypeB.GetComponent<PopupState>().SetExplain(LanguageData.NORMALGAME_TEXT[290]);
                break;

            case (117):
                PopTypeB.GetComponent<PopupState>().SetExplain(LanguageData.NORMALGAME_TEXT[278]);
                break;

            case (118):
                PopTypeB.GetComponent<PopupState>().SetExplain(LanguageData.NORMALGAME_TEXT[277]);
                break;

            case (201):
                PopTypeB.GetComponent<PopupState>().SetExplain(LanguageData.NORMALGAME_TEXT[58]);
                break;

            case (202):
                PopTypeB.GetComponent<PopupState>().SetExplain(LanguageData.NORMALGAME_TEXT[59]);
                break;

            case (203):
                PopTypeB.GetComponent<PopupState>().SetExplain(LanguageData.NORMALGAME_TEXT[295]);
                break;

            case (204):
                PopTypeB.GetComponent<PopupState>().SetExplain(LanguageData.NORMALGAME_TEXT[302]);
                break;

            case (119):
                PopTypeB.GetComponent<PopupState>().SetExplain(LanguageData.NORMALGAME_TEXT[294]);
                break;

            case (205):
                PopTypeB.GetComponent<PopupState>().SetExplain(LanguageData.NORMALGAME_TEXT[77]);
                break;

            case (206):
                PopTypeB.GetComponent<PopupState>().SetExplain(LanguageData.NORMALGAME_TEXT[312]);
                break;
            case (207):
                PopTypeB.GetComponent<PopupState>().SetExplain(LanguageData.NORMALGAME_TEXT[316]);
                break;

            case (120):
                PopTypeB.GetComponent<PopupState>().SetExplain(LanguageData.ENDCONTENTS_TEXT[101]);
                break;

            case (121):
                PopTypeB.GetComponent<PopupState>().SetExplain(LanguageData.ENDCONTENTS_TEXT[104]);
                break;

            case (208):
                PopTypeB.GetComponent<PopupState>().SetExplain(LanguageData.NORMALGAME_TEXT[338]);
                break;

            case (209):
                PopTypeB.GetComponent<PopupState>().SetExplain(LanguageData.NORMALGAME_TEXT[350]);
                break;           

            case (122):
                PopTypeB.GetComponent<PopupState>().SetExplain(LanguageData.NORMALGAME_TEXT[367]);
                break;

            case (210):
                // Appends fixed text after two line breaks to the localized line, so only the
                // first part changes with language.
                string Receive_Text = LanguageData.NORMALGAME_TEXT[368] + "\n\n12/20/2018 ~ 01/03/2019";
                PopTypeB.GetComponent<PopupState>().SetExplain(Receive_Text);
                break;

            case (211):
                PopTypeB.GetComponent<PopupState>().SetExplain(LanguageData.NORMALGAME_TEXT[351]);
                break;

            case (212):
                PopTypeB.GetComponent<PopupState>().SetExplain(LanguageData.NORMALGAME_TEXT[352]);
                break;

            case (213):
                PopTypeB.GetComponent<PopupState>().SetExplain(LanguageData.ENDCONTENTS_TEXT[106]);
                break;

            case (123):
                PopTypeB.GetComponent<PopupState>().SetExplain(LanguageData.ENDCONTENTS_TEXT[67]);
                break;
            case (124):
                PopTypeB.GetComponent<PopupState>().SetExplain(LanguageData.ENDCONTENTS_TEXT[109]);
                break;


            // Unmatched states leave the text unchanged.
            default:
                break;
        }


    }

    //---------------------------------------------------------------------------------------------
    private IEnumerator CoStageEnter(System.Action<int> OnComplete)
    {
        // The loading overlay stays up for the whole server call.
        Manager_Menu.Instance.Loading.SetActive(true);

        // retValue starts at 1 and keeps that value only until the callback overwrites it with the
        // server's result.
        bool loadingAPI = true;
        int retValue = 1;

        // The callback notifies the stage menu and adds 1 to achievement 46 before it stores the
        // result. Clearing loadingAPI last releases the wait loop below.
        Singleton<ServerManager>.Instance.Start_Co_API_STAGE_ENTER((int ret) =>
        {
            Manager_Menu.Instance.SendMassageStage();
            Achievments.IncreaseAchieveNormal(46, 1);

            retValue = ret;
            loadingAPI = false;
        });

        // Polls once per frame with no frame cap, unlike the animation loops, so it waits as long
        // as the callback takes to arrive.
        while (loadingAPI)
        {
            yield return null;
        }

        Manager_Menu.Instance.Loading.SetActive(false);

        // The caller receives the server's value, or 1 if the callback left it unchanged.
        OnComplete(retValue);
    }

    private void LOG_EXCEPTION(int count)
    {

    }

    /* *
     * OPTIONS
     * */

    public void Popup_Dice_Dice_Open()
    {
        // The option panels are toggled directly with SetActive. They skip the animation, the
        // backdrop and PopupOpenedList, so Escape and IsOpenedPopup do not see them.
        Dice_Dice.SetActive(true);
    }

    public void Popup_Dice_Dice_Close()
    {
        Dice_Dice.SetActive(false);
    }
    //-------------------------
    public void Popup_Setting_Setting_Open()
    {
        Setting_Setting.SetActive(true);
    }

    public void Popup_Setting_Setting_Close()
    {
        Setting_Setting.SetActive(false);
    }
    //-------------------------
    public void Popup_Setting_ServerChange_Open()
    {
        Setting_ServerChange.SetActive(true);
    }

    public void Popup_Setting_ServerChange_Close()
    {
        Setting_ServerChange.SetActive(false);
    }
    //-------------------------
    public void Popup_Setting_Review_Open()
    {
        // Opens a fixed address in the system browser through Application.OpenURL. The CS and Help
        // entries call the same method.
        Application.OpenURL("http://unity3d.com/");
    }
    //-------------------------
    public void Popup_Setting_CS_Open()
    {
        Application.OpenURL("http://unity3d.com/");
    }
    //-------------------------
    public void Popup_Setting_Save_Open()
    {
        // The Save, Load and Restore panels open and close by activation only.
        Setting_Save.SetActive(true);
    }
    
    public void Popup_Setting_Save_Close()
    {
        Setting_Save.SetActive(false);
    }

    public void Popup_Setting_Save_OK()
    {
        // The OK handlers only hide their panel, the same as the matching Close handlers.
        Setting_Save.SetActive(false);
    }
    //-------------------------
    public void Popup_Setting_Load_Open()
    {
        Setting_Load.SetActive(true);
    }

    public void Popup_Setting_Load_Close()
    {
        Setting_Load.SetActive(false);
    }

    public void Popup_Setting_Load_OK()
    {
        Setting_Load.SetActive(false);
    }
    //-------------------------
    public void Popup_Setting_Restore_Open()
    {
        Setting_Restore.SetActive(true);
    }

    public void Popup_Setting_Restore_Close()
    {
        Setting_Restore.SetActive(false);
    }

    public void Popup_Setting_Restore_OK()
    {
        Setting_Restore.SetActive(false);
    }
    //-------------------------
    public void Popup_Setting_Help_Open()
    {
        Application.OpenURL("http://unity3d.com/");
    }

    public void Popup_Setting_Help_Close()
    {

    }
}
