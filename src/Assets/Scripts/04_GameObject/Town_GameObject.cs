/*
 * Runs the town screen: a map of buildings with lock overlays and label backgrounds, plus one
 * content panel and one tab button per building. SetSubTapUI is the single switch. It rebuilds
 * every lock from defaults, re-locks buildings from tutorial step and rebirth count, and sets the
 * map animation speeds. Then it checks the requested tab and opens a popup and returns early if
 * the tab is still locked. Otherwise it hides every panel and button and shows the chosen panel.
 * CURRENT_SUB_TAP holds the open tab for later calls, and the other public methods forward refresh
 * calls to child panel components.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class Town_GameObject : MonoBehaviour {
    public GameObject TapMainButton;
    public GameObject TapDungeonButton;
    public GameObject TapSkillAcademyButton;
    public GameObject TapSmithMainButton;
    public GameObject TapTrainingButton;
    public GameObject TapRebirtrhChoiceButton;
    public GameObject TapGarageButton;
    public GameObject TapDemonButton;
    public GameObject TapRuinsButton;

    public GameObject TapMain;
    public GameObject TapDungeon;
    public GameObject TapSkillAcademy;
    public GameObject TapSmithMain;
    public GameObject TapTraining;
    public GameObject TapRebirtrhChoice;
    public GameObject TapGarage;
    public GameObject TapDemon;
    public GameObject TapRuins;

    public GameObject MapGuildLock;
    public GameObject MapDungeonLock;
    public GameObject MapSkillAcademyLock;
    public GameObject MapSmithLock;
    public GameObject MapTrainingLock;
    public GameObject MapGarageLock;
    public GameObject MapDemonLock;
    public GameObject MapRuinsLock;
    public GameObject MapGameCenterLock;

    public GameObject GameCenter;

    public Image MapGuildTxBg;
    public Image MapDungeonTxBg;
    public Image MapSkillAcademyTxBg;
    public Image MapSmithTxBg;
    public Image MapTrainingTxBg;
    public Image MapGarageTxBg;
    public Image MapDemonTxBg;
    public Image MapRuinsTxBg;
    public Image MapGameCenterTxBg;

    public GameObject MapDungeonNew;
    public GameObject MapTrainingNew;

    public Animator MapDungeonAni;
    public Animator MapTrainingAni;

    /// <summary>
    /// Its data is reset each time the garage tab opens.
    /// </summary>
    public GarageList.GarageListSRIA garageList;

    /// <summary>
    /// Open tab as a Town.SUB_TAP value. It is assigned only after every lock check in SetSubTapUI
    /// passes, so a refused tap leaves the previous tab recorded. The GUILD and GAMECENTER taps
    /// record MAIN instead of themselves.
    /// </summary>
    int CURRENT_SUB_TAP = 0;

    // Start is called before the first frame update
    void Start() {
        // The first frame opens the main tab, which also applies the lock state. The skill academy
        // panel is reset to its first skill tab separately, so it starts at tab 0 when first
        // shown.
        SetSubTapUI(0);

        TapSkillAcademy.GetComponent<Town_SkillAcadmy_GameObject>().SetSubTapUI(0);
    }

    /// <summary>
    /// Hides every tab button when the town is disabled. The implicit UnityEngine.Object bool check
    /// skips any reference that is unassigned or already destroyed, which can happen when OnDisable
    /// runs while objects are being destroyed.
    /// </summary>
    void OnDisable() {
        if (TapMainButton) TapMainButton.SetActive(false);
        if (TapDungeonButton) TapDungeonButton.SetActive(false);
        if (TapSkillAcademyButton) TapSkillAcademyButton.SetActive(false);
        if (TapSmithMainButton) TapSmithMainButton.SetActive(false);
        if (TapTrainingButton) TapTrainingButton.SetActive(false);
        if (TapRebirtrhChoiceButton) TapRebirtrhChoiceButton.SetActive(false);
        if (TapGarageButton) TapGarageButton.SetActive(false);
        if (TapDemonButton) TapDemonButton.SetActive(false);
        if (TapRuinsButton) TapRuinsButton.SetActive(false);
    }

    /// <summary>
    /// Resets the map to a baseline: the guild is locked with an inactive label, and every other
    /// building is unlocked with an active label. UpdateLockState only ever adds locks, so without
    /// this reset a building locked earlier would stay locked after the player progresses.
    /// </summary>
    void InitLockState() {
        MapGuildLock.SetActive(true);
        MapDungeonLock.SetActive(false);
        MapSkillAcademyLock.SetActive(false);
        MapSmithLock.SetActive(false);
        MapTrainingLock.SetActive(false);
        MapGarageLock.SetActive(false);
        MapDemonLock.SetActive(false);
        MapRuinsLock.SetActive(false);
        MapGameCenterLock.SetActive(false);

        MapGuildTxBg.sprite = SpriteManager.Instance.BgTxTownInactive;
        MapDungeonTxBg.sprite = SpriteManager.Instance.BgTxTownActive;
        MapSkillAcademyTxBg.sprite = SpriteManager.Instance.BgTxTownActive;
        MapSmithTxBg.sprite = SpriteManager.Instance.BgTxTownActive;
        MapTrainingTxBg.sprite = SpriteManager.Instance.BgTxTownActive;
        MapGarageTxBg.sprite = SpriteManager.Instance.BgTxTownActive;
        MapDemonTxBg.sprite = SpriteManager.Instance.BgTxTownActive;
        MapRuinsTxBg.sprite = SpriteManager.Instance.BgTxTownActive;
        MapGameCenterTxBg.sprite = SpriteManager.Instance.BgTxTownActive;
    }

    /// <summary>
    /// Each map animator runs at speed 4 when its list has at least one busy entry, and at 1
    /// otherwise. A dungeon slot is busy when it holds a monster, and a training slot is busy when
    /// its monster index is not -1. The two lists are checked independently and an empty list
    /// leaves speed 1, so a busy dungeon with idle training gives 4 and 1.
    /// </summary>
    void UI_AniEffect() {
        float dungeonSpeed = 1f;
        float trainingSpeed = 1f;

        for (int i = 0; i < StatesCurrent.DUNGEON_LIST.Count; i++) {
            if (!StatesCurrent.DUNGEON_LIST[i].IS_EMPTY_MONSTER) {
                dungeonSpeed = 4f;
                break;
            }
        }

        for (int i = 0; i < StatesCurrent.TRAINING_LIST.Count; i++) {
            if (StatesCurrent.TRAINING_LIST[i].GetMonsterIndex() != -1) {
                trainingSpeed = 4f;
                break;
            }
        }

        this.MapDungeonAni.speed = dungeonSpeed;
        this.MapTrainingAni.speed = trainingSpeed;
    }

    /// <summary>
    /// While the tutorial is incomplete, each building stays locked while the step is below its
    /// LOCK_ step. Skill academy, training and smith stay open when the tutorial is enabled and the
    /// step equals their GO_TO_ step; dungeon has no such exception. After the tutorial completes
    /// these checks are skipped. The rebirth thresholds always apply: garage and game center need
    /// REBIRTH_COUNT_2, while demon and ruins need REBIRTH_COUNT_4.
    /// </summary>
    void UpdateLockState() {
        if (!StatesCurrent.IsTutorialAllComplete()) {
            if (StatesCurrent.GetTutorialStep() < (int)TUTORIAL.STEP.LOCK_SKILLACADEMY) {
                if (!StatesCurrent.GetTutorialEnable() || StatesCurrent.GetTutorialStep() != (int)TUTORIAL.STEP.GO_TO_SKILLACADEMY) {
                    MapSkillAcademyLock.SetActive(true);
                    MapSkillAcademyTxBg.sprite = SpriteManager.Instance.BgTxTownInactive;
                }
            }

            if (StatesCurrent.GetTutorialStep() < (int)TUTORIAL.STEP.LOCK_TRAINING) {
                if (!StatesCurrent.GetTutorialEnable() || StatesCurrent.GetTutorialStep() != (int)TUTORIAL.STEP.GO_TO_TRAINING) {
                    MapTrainingLock.SetActive(true);
                    MapTrainingTxBg.sprite = SpriteManager.Instance.BgTxTownInactive;
                }
            }

            if (StatesCurrent.GetTutorialStep() < (int)TUTORIAL.STEP.LOCK_DUNGEON) {
                MapDungeonLock.SetActive(true);
                MapDungeonTxBg.sprite = SpriteManager.Instance.BgTxTownInactive;
            }

            if (StatesCurrent.GetTutorialStep() < (int)TUTORIAL.STEP.LOCK_SMITH) {
                if (!StatesCurrent.GetTutorialEnable() || StatesCurrent.GetTutorialStep() != (int)TUTORIAL.STEP.GO_TO_SMITH) {
                    MapSmithLock.SetActive(true);
                    MapSmithTxBg.sprite = SpriteManager.Instance.BgTxTownInactive;
                }
            }
        }
        if (StatesCurrent.REBIRTH_COUNT < (int)AchievemnetData.ACHIEVEMENT_BARRIER.REBIRTH_COUNT_2) {
            MapGarageLock.SetActive(true);
            MapGarageTxBg.sprite = SpriteManager.Instance.BgTxTownInactive;
            MapGameCenterLock.SetActive(true);
            MapGameCenterTxBg.sprite = SpriteManager.Instance.BgTxTownInactive;
        }
        if (StatesCurrent.REBIRTH_COUNT < (int)AchievemnetData.ACHIEVEMENT_BARRIER.REBIRTH_COUNT_4) {
            MapDemonLock.SetActive(true);
            MapDemonTxBg.sprite = SpriteManager.Instance.BgTxTownInactive;
        }
        if (StatesCurrent.REBIRTH_COUNT < (int)AchievemnetData.ACHIEVEMENT_BARRIER.REBIRTH_COUNT_4) {
            MapRuinsLock.SetActive(true);
            MapRuinsTxBg.sprite = SpriteManager.Instance.BgTxTownInactive;
        }
        if (StatesCurrent.REBIRTH_COUNT < (int)AchievemnetData.ACHIEVEMENT_BARRIER.REBIRTH_COUNT_2) {
            MapGameCenterLock.SetActive(true);
            MapGameCenterTxBg.sprite = SpriteManager.Instance.BgTxTownInactive;
        }
    }

    /// <summary>
    /// Returns the recorded tab, which is MAIN after a GUILD or GAMECENTER tap.
    /// </summary>
    public int GetSubTabIndex() {
        return this.CURRENT_SUB_TAP;
    }

    /// <summary>
    /// Lock visuals and animation speeds are refreshed before any gate, so the map reflects the
    /// current state even when the tap is refused.
    /// </summary>
    public void SetSubTapUI(int subTap = 0) {
        InitLockState();

        UpdateLockState();

        UI_AniEffect();

        // These tutorial gates mirror UpdateLockState, so tapping a locked building opens a popup
        // instead of a panel, and the same GO_TO_ exceptions let the guided building through.
        if (!StatesCurrent.IsTutorialAllComplete()) {
            if (subTap == (int)Town.SUB_TAP.SKILLACADEMY) {
                if (StatesCurrent.GetTutorialStep() < (int)TUTORIAL.STEP.LOCK_SKILLACADEMY) {
                    if (!StatesCurrent.GetTutorialEnable() || StatesCurrent.GetTutorialStep() != (int)TUTORIAL.STEP.GO_TO_SKILLACADEMY) {
                        Singleton<Manager_Popup>.Instance.PopupOpen(201);
                        return;
                    }
                }
            }
            else if (subTap == (int)Town.SUB_TAP.TRAINING) {
                if (StatesCurrent.GetTutorialStep() < (int)TUTORIAL.STEP.LOCK_TRAINING) {
                    if (!StatesCurrent.GetTutorialEnable() || StatesCurrent.GetTutorialStep() != (int)TUTORIAL.STEP.GO_TO_TRAINING) {
                        Singleton<Manager_Popup>.Instance.PopupOpen(201);
                        return;
                    }
                }
            }
            else if (subTap == (int)Town.SUB_TAP.SMITH) {
                // Smith first requires the step to be past LOCK_DUNGEON and shows the same popup
                // the dungeon gate uses; only then does its own LOCK_SMITH check apply.
                if (StatesCurrent.GetTutorialStep() < (int)TUTORIAL.STEP.LOCK_DUNGEON) {
                    Singleton<Manager_Popup>.Instance.PopupOpen(202);
                    return;
                }
                else if (StatesCurrent.GetTutorialStep() < (int)TUTORIAL.STEP.LOCK_SMITH) {
                    if (!StatesCurrent.GetTutorialEnable() || StatesCurrent.GetTutorialStep() != (int)TUTORIAL.STEP.GO_TO_SMITH) {
                        Singleton<Manager_Popup>.Instance.PopupOpen(201);
                        return;
                    }
                }
            }
            else if (subTap == (int)Town.SUB_TAP.DUNGEON) {
                if (StatesCurrent.GetTutorialStep() < (int)TUTORIAL.STEP.LOCK_DUNGEON) {
                    Singleton<Manager_Popup>.Instance.PopupOpen(202);
                    return;
                }
            }
        }
        // These gates apply even after the tutorial. The rebirth tab needs MAIN_STAGE of at least
        // 51, so stage 50 is refused and 51 opens. Garage and game center need REBIRTH_COUNT_2,
        // while ruins and demon need REBIRTH_COUNT_4.
        if (subTap == (int)Town.SUB_TAP.REBIRTH) {
            if ((int)StatesCurrent.MAIN_STAGE < 51) {
                Singleton<Manager_Popup>.Instance.PopupOpen(203);
                return;
            }
        }
        else if (subTap == (int)Town.SUB_TAP.GARAGE) {
            if (StatesCurrent.REBIRTH_COUNT < (int)AchievemnetData.ACHIEVEMENT_BARRIER.REBIRTH_COUNT_2) {
                Singleton<Manager_Popup>.Instance.PopupOpen(209);
                return;
            }
        }
        else if (subTap == (int)Town.SUB_TAP.RUINS2) {
            if (StatesCurrent.REBIRTH_COUNT < (int)AchievemnetData.ACHIEVEMENT_BARRIER.REBIRTH_COUNT_4) {
                Singleton<Manager_Popup>.Instance.PopupOpen(212);
                return;
            }
        }
        else if (subTap == (int)Town.SUB_TAP.DEMON) {
            if (StatesCurrent.REBIRTH_COUNT < (int)AchievemnetData.ACHIEVEMENT_BARRIER.REBIRTH_COUNT_4) {
                Singleton<Manager_Popup>.Instance.PopupOpen(212);
                return;
            }
        }
        else if (subTap == (int)Town.SUB_TAP.GAMECENTER) {
            if (StatesCurrent.REBIRTH_COUNT < (int)AchievemnetData.ACHIEVEMENT_BARRIER.REBIRTH_COUNT_2) {
                Singleton<Manager_Popup>.Instance.PopupOpen(209);
                return;
            }
        }

        // Recorded only after every gate has passed; the switch below reads this value.
        CURRENT_SUB_TAP = subTap;

        // Everything is hidden first so only the chosen tab stays visible. The quick button and
        // exp text are set to defaults that the dungeon, demon and ruins cases then change.
        TapMain.SetActive(false);
        TapDungeon.SetActive(false);
        TapSkillAcademy.SetActive(false);
        TapSmithMain.SetActive(false);
        TapTraining.SetActive(false);
        TapRebirtrhChoice.SetActive(false);
        TapGarage.SetActive(false);
        TapDemon.SetActive(false);
        TapRuins.SetActive(false);

        TapMainButton.SetActive(false);
        TapDungeonButton.SetActive(false);
        TapSkillAcademyButton.SetActive(false);
        TapSmithMainButton.SetActive(false);
        TapTrainingButton.SetActive(false);
        TapRebirtrhChoiceButton.SetActive(false);
        TapGarageButton.SetActive(false);
        TapDemonButton.SetActive(false);
        TapRuinsButton.SetActive(false);

        GameCenter.SetActive(false);

        Manager_Menu.Instance.ActiveQuickButton(false);
        Manager_Menu.Instance.SetTextExp(true);

        switch (CURRENT_SUB_TAP) {
            case (int)Town.SUB_TAP.MAIN:
                TapMain.SetActive(true);
                TapMainButton.SetActive(true);
                break;

            case (int)Town.SUB_TAP.REBIRTH:
                TapRebirtrhChoice.SetActive(true);
                TapRebirtrhChoiceButton.SetActive(true);
                break;

            // Guild has no panel of its own: it shows the main tab, records MAIN and opens popup
            // 200 on top.
            case (int)Town.SUB_TAP.GUILD:
                this.CURRENT_SUB_TAP = (int)Town.SUB_TAP.MAIN;

                TapMain.SetActive(true);
                TapMainButton.SetActive(true);

                Singleton<Manager_Popup>.Instance.PopupOpen(200);
                break;

            case (int)Town.SUB_TAP.TRAINING:
                Manager_Menu.Instance.RefreshOptiTraining();
                TapTraining.SetActive(true);
                TapTrainingButton.SetActive(true);
                break;

            case (int)Town.SUB_TAP.SKILLACADEMY:
                TapSkillAcademy.SetActive(true);
                TapSkillAcademyButton.SetActive(true);
                break;

            // The sell check box is cleared every time the smith opens.
            case (int)Town.SUB_TAP.SMITH:
                Manager_Menu.Instance.ResetOptiSmithMain();
                UI_EquipmentSellStates(false);
                TapSmithMain.SetActive(true);
                TapSmithMainButton.SetActive(true);
                break;

            case (int)Town.SUB_TAP.DUNGEON:
                TapDungeon.SetActive(true);
                TapDungeonButton.SetActive(true);
                Manager_Menu.Instance.ActiveQuickButton(true);
                break;

            case (int)Town.SUB_TAP.GARAGE:
                TapGarage.SetActive(true);
                TapGarageButton.SetActive(true);
                this.garageList.ResetData();
                break;

            case (int)Town.SUB_TAP.DEMON:
                Manager_Menu.Instance.SetTextExp(false);
                TapDemon.SetActive(true);
                TapDemonButton.SetActive(true);
                break;

            // CURRENT_SUB_TAP already equals RUINS2 here, so the tab check in UI_UpdateRuinsList
            // passes and the list is refreshed on every open.
            case (int)Town.SUB_TAP.RUINS2:
                Manager_Menu.Instance.SetTextExp(false);
                this.CURRENT_SUB_TAP = (int)Town.SUB_TAP.RUINS2;
                TapRuins.SetActive(true);
                TapRuinsButton.SetActive(true);
                UI_UpdateRuinsList();
                break;

            // The game center opens as an overlay on the main tab and the recorded tab is MAIN.
            // For this reason UI_UpdateDiceTicketCoolTime tests the GameCenter object's active
            // state rather than the tab index.
            case (int)Town.SUB_TAP.GAMECENTER:
                this.CURRENT_SUB_TAP = (int)Town.SUB_TAP.MAIN;
                TapMain.SetActive(true);
                TapMainButton.SetActive(true);

                this.GameCenter.SetActive(true);
                break;
            // An unknown index shows only the main panel without its button, and CURRENT_SUB_TAP
            // keeps the unknown value.
            default:
                TapMain.SetActive(true);
                break;
        }

        Manager_Menu.Instance.UpdateMiddleState();
    }

    /// <summary>
    /// Re-shows the dungeon panel and quick button only while the dungeon tab is current; otherwise
    /// it does nothing.
    /// </summary>
    public void Dungeon_UpdateUI() {
        if (CURRENT_SUB_TAP == (int)Town.SUB_TAP.DUNGEON) {
            TapDungeon.SetActive(true);
            TapDungeonButton.SetActive(true);
            Manager_Menu.Instance.ActiveQuickButton(true);
        }
    }

    public void UpdateLanguage() {
        TapRuins.GetComponent<Town_Ruins_GameObject>().UpdateLanguage();
    }

    /// <summary>
    /// Forwards the call only while the game center is visible in the hierarchy, so a hidden dice
    /// panel is not updated.
    /// </summary>
    public void UI_UpdateDiceTicketCoolTime() {
        if (this.GameCenter.activeInHierarchy) {
            this.GameCenter.GetComponent<Game1_Dice>().UI_UpdateDiceTicketCoolTime();
        }
    }

    public void UI_UpdateSkillList() {
        TapSkillAcademy.GetComponent<Town_SkillAcadmy_GameObject>().UI_UpdateSkillList();
    }

    /// <summary>
    /// Refreshes the ruins list only while the ruins tab is open.
    /// </summary>
    public void UI_UpdateRuinsList() {
        if (CURRENT_SUB_TAP == (int)Town.SUB_TAP.RUINS2) {
            TapRuins.GetComponent<Town_Ruins_GameObject>().UI_UpdateRuinList();
        }
    }

    public void UI_EquipmentStates() {
        TapSmithMain.GetComponent<Town_SmithMain_GameObject>().UI_EquipmentStates();
    }
    /// <summary>
    /// SetSubTapUI passes false here to clear the smith's sell check box on entry.
    /// </summary>
    public void UI_EquipmentSellStates(bool state) {
        TapSmithMain.GetComponent<Town_SmithMain_GameObject>().ClickSellCheckBox(state);
    }

    public void ActiveNewDungeon(bool isActive) {
        this.MapDungeonNew.SetActive(isActive);
    }

    public void ActiveNewTraining(bool isActive) {
        this.MapTrainingNew.SetActive(isActive);
    }

}
