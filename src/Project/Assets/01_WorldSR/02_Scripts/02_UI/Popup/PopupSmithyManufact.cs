/*
 * Runs the smithy manufacture popup. The player picks one of three equipment types and a count
 * from 1 to 10 that wraps around, at 5 iron each, then presses make. CreateEquipment checks the
 * iron and calls CreateEquipmentReturn, which gets server indices and runs CoAddEquipments. That
 * coroutine locks the buttons, plays the Spine animation, calls the make API and fills the slider.
 * Only on success does it spend iron, add the equipment and open the success popup. The tutorial
 * path sends the iron total unchanged and drives the tutorial overlay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;

public class PopupSmithyManufact : MonoBehaviour
{
    public Text IronCount;
    
    public Text MaterialCount;

    public Text ManufactName;
    public Image ManufactIcon;

    public Text ManufactEffect;
    public Image ManufactEffectIcon;

    public Text ManufactCount;

    public Text TxtMake;
    public Button BtPlus, BtMinus;
    public Button BtMake, BtClose;

    public GameObject PrefEffect;

    public GameObject[] ManufactSelBg;

    public SkeletonGraphic _Spine;
    public Slider _Slider;

    /// <summary>
    /// Selected type, 0 to 2, used to index ManufactSelBg and IconEquipment.
    /// </summary>
    int MANUFACT_INDEX;
    /// <summary>
    /// Number of items to make, kept from 1 to 10 by the plus and minus buttons.
    /// </summary>
    int MANUFACT_COUNT;
    /// <summary>
    /// Iron cost, always recomputed as 5 × MANUFACT_COUNT; for example, 4 items cost 20.
    /// </summary>
    int MATERIAL_COUNT;

    /// <summary>
    /// Set by SetTutorialButton; the next CreateEquipment call clears it and returns without making
    /// anything.
    /// </summary>
    bool IS_TUTORIAL_BUTTON = false;

    void Start()
    {
        // The handler is attached once in Start; a time scale of 2 makes every animation on this
        // skeleton play at double speed.
        _Spine.AnimationState.Event += HandleEvent;
        _Spine.AnimationState.TimeScale = 2.0f;
    }

    void OnEnable()
    {
        // Unlocks all four buttons and clears the smithy overlay each time the popup opens, then
        // resets to type 0 and count 1.
        BtPlus.enabled = true;
        BtMinus.enabled = true;
        BtMake.enabled = true;
        BtClose.enabled = true;

        Manager_Menu.Instance.InactiveOverSmthy();

        UI_Init();
    }

    public void UI_Init()
    {
        IronCount.text = StatesResources.IRON.ToString();

        MANUFACT_COUNT = 1;
        // Resets the count to 1, so the cost shows 5.
        MATERIAL_COUNT = 5 * MANUFACT_COUNT;

        _Slider.value = 0.0f;

        // Called with no argument, so the selection always returns to type 0.
        SelectIcon();

        UI_MaterialCount();
        UI_ManufactCount();
        UI_ButtonMake();
    }

    public void UI_Update()
    {
        // Keeps the chosen type and count and only refreshes the iron and the labels; unlike
        // UI_Init, it does not recheck the make button.
        IronCount.text = StatesResources.IRON.ToString();

        SelectIcon(MANUFACT_INDEX);
        UI_MaterialCount();
        UI_ManufactCount();
    }

    public void SetTutorialButton()
    {
        IS_TUTORIAL_BUTTON = true;
    }

    void UI_MaterialCount()
    {
        MaterialCount.text = MATERIAL_COUNT.ToString();
    }

    void UI_ManufactCount()
    {
        ManufactCount.text = MANUFACT_COUNT.ToString();
    }

    void UI_ButtonMake()
    {
        // Owned equipment plus this batch may not pass 1000: with 995 owned, a count of 5 (1000)
        // is allowed but 6 (1001) greys out the button.
        if (StatesCurrent.EQUIPMENT_LIST_USER.Count + MANUFACT_COUNT > 1000)
        {
            BtMake.enabled = false;
            BtMake.image.color = StatesColor.SKILL_INACTIVE;

            TxtMake.color = StatesColor.SKILL_INACTIVE;
        }
        else
        {
            BtMake.enabled = true;
            BtMake.image.color = StatesColor.WHITE;

            TxtMake.color = StatesColor.WHITE;
        }
    }

    void UI_MinusState()
    {
        if(MANUFACT_COUNT < 2)
        {
            BtMinus.enabled = false;
            BtMinus.image.color = StatesColor.SKILL_INACTIVE;
        }
        else
        {
            BtMinus.enabled = true;
            BtMinus.image.color = StatesColor.WHITE;
        }
    }

    /// <summary>
    /// Shows the selection frame for the index alone and sets the name and stat icon for types 0 to
    /// 2; the index must be within ManufactSelBg and IconEquipment.
    /// </summary>
    public void SelectIcon(int index = 0)
    {
        MANUFACT_INDEX = index;

        for(int i=0; i<ManufactSelBg.Length; i++)
        {
            ManufactSelBg[i].SetActive(false);
        }
        
        ManufactSelBg[MANUFACT_INDEX].SetActive(true);

        ManufactIcon.sprite = SpriteManager.Instance.IconEquipment[MANUFACT_INDEX];

        switch(MANUFACT_INDEX)
        {
            case 0:
                ManufactName.text = LanguageData.NORMALGAME_TEXT[224];
                ManufactEffectIcon.sprite = SpriteManager.Instance.IconStatAtk;
                // Sizes the stat icon to its sprite's texture rect, so each icon shows at its own
                // pixel size.
                ManufactEffectIcon.gameObject.GetComponent<RectTransform>().sizeDelta = SpriteManager.Instance.IconStatAtk.textureRect.size;
                break;
            case 1:
                ManufactName.text = LanguageData.NORMALGAME_TEXT[225];
                ManufactEffectIcon.sprite = SpriteManager.Instance.IconStatHp;
                ManufactEffectIcon.gameObject.GetComponent<RectTransform>().sizeDelta = SpriteManager.Instance.IconStatHp.textureRect.size;
                break;
            case 2:
                ManufactName.text = LanguageData.NORMALGAME_TEXT[226];
                ManufactEffectIcon.sprite = SpriteManager.Instance.IconStatMagic;
                ManufactEffectIcon.gameObject.GetComponent<RectTransform>().sizeDelta = SpriteManager.Instance.IconStatMagic.textureRect.size;
                break;
        }

        ManufactEffect.text = " +" + Equipment.DIC_EQUIPMENT[0].PERCENT + "%";
    }

    public void PlusManufactCount(int count = 1)
    {
        // Wraps around: with the default step, 9 becomes 10 and 10 becomes 1.
        if (MANUFACT_COUNT > 9)
        {
            MANUFACT_COUNT = 1;
        }
        else
        {
            MANUFACT_COUNT += count;
        }

        MATERIAL_COUNT = 5 * MANUFACT_COUNT;

        UI_MaterialCount();
        UI_ManufactCount();
        UI_ButtonMake();
    }

    public void MinusManufactCount(int count = 1)
    {
        // Wraps the other way: with the default step, 2 becomes 1 and 1 becomes 10.
        if (MANUFACT_COUNT > 1)
        {
            MANUFACT_COUNT -= count;
        }
        else
        {
            MANUFACT_COUNT = 10;
        }

        MATERIAL_COUNT = 5 * MANUFACT_COUNT;

        UI_MaterialCount();
        UI_ManufactCount();
        UI_ButtonMake();
    }

    public void CreateEquipment()
    {
        if (IS_TUTORIAL_BUTTON)
        {
            IS_TUTORIAL_BUTTON = false;
            return;
        }

        // Checks the iron needed for the whole batch; if there is not enough, the resource-short
        // popup opens instead.
        if (StatesResources.EnoughIron((ulong)MATERIAL_COUNT))
        {
            CreateEquipmentReturn(false);
        }
        else
        {
            Singleton<Manager_Popup>.Instance.PopupOpen(Popup.ID_103_POPUP_RESOURCE_SHORT);
        }
    }

    public void CreateEquipmentForTutorial()
    {
        // Removes the earlier tutorial clone and, if the current step has a Msg1 child, places the
        // small text box at it before making the equipment.
        Manager_Menu.Instance.tutorialManager.SetInactiveBaseBg();
        Destroy(Manager_Menu.Instance.tutorialManager.PrefClone0);
        Manager_Menu.Instance.tutorialManager.BaseBg.SetActive(true);
        Manager_Menu.Instance.tutorialManager.TextBgMini.SetActive(true);

        Transform msg1Pos = Manager_Menu.Instance.tutorialManager.Steps[StatesCurrent.GetTutorialStep()].transform.Find("Msg1");
        if (msg1Pos != null)
        {
            Manager_Menu.Instance.tutorialManager.TextBgMini.transform.position = msg1Pos.position;
        }

        CreateEquipmentReturn(true);
    }

    public void CreateEquipmentReturn(bool isTutorial)
    {
        List<int> tempServerIndex = new List<int>();

        List<int> tempListIndex = new List<int>();
        tempListIndex.Clear();
        // Fills tempServerIndex and returns the string sent to the server; after success each
        // entry is mapped to its local list index for the success popup.
        string serverIndex = StatesCurrent.GetServerIndexForAddEquipments(MANUFACT_COUNT, ref tempServerIndex);

        if (isTutorial)
        {
            // In the tutorial, the current iron is sent unchanged and no iron is spent on success.
            StartCoroutine(CoAddEquipments(MANUFACT_INDEX, StatesResources.IRON.ToString(), serverIndex, (isDone) =>
            {
                if (isDone)
                {
                    // Local equipment and menus change only after the server confirms.
                    StatesCurrent.AddEquipments(MANUFACT_INDEX, MANUFACT_COUNT);
                    Manager_Menu.Instance.ResetOptiSmithMain();
                    Manager_Menu.Instance.UpdateMiddleState();

                    for (int i = 0; i < tempServerIndex.Count; i++)
                    {
                        tempListIndex.Add(StatesCurrent.GetEquipmentListIndex(tempServerIndex[i]));
                    }

                    Singleton<Manager_Popup>.Instance.PopSmithUpgradeSuccess.GetComponent<PopupSmithyUpgradeSuccess>()
                                                                            .SetIndex(tempListIndex, Popup.ID_1031_POPUP_SMITHY_UPGRADE_SUCCESS);
                    Singleton<Manager_Popup>.Instance.PopSmithUpgradeSuccess.GetComponent<PopupSmithyUpgradeSuccess>()
                                                                            .SetExplain(LanguageData.NORMALGAME_TEXT[235]);
                    Singleton<Manager_Popup>.Instance.PopupOpen(Popup.ID_1031_POPUP_SMITHY_UPGRADE_SUCCESS);

                    // 튜토리얼
                    Manager_Menu.Instance.tutorialManager.BaseBg.SetActive(true);
                    Manager_Menu.Instance.tutorialManager.TextBgMini.SetActive(false);
                    GameObject objMsg1 = Manager_Menu.Instance.tutorialManager.Steps[StatesCurrent.GetTutorialStep()].transform.Find("Msg1").gameObject;
                    if (objMsg1 != null)
                    {
                        objMsg1.SetActive(false);
                    }

                    UI_ButtonMake();

                    // After CoWaitLoad reports completion, a SmithyMakeOk clone is put under the
                    // current step and the finger points at it. The scale is set back to 1 because
                    // SetParent keeps world scale by default.
                    StartCoroutine(Manager_Menu.Instance.tutorialManager.CoWaitLoad(0.2f, (onComplete) =>
                    {
                        if(onComplete)
                        {
                            Manager_Menu.Instance.tutorialManager.SmithyMakeExp.SetActive(false);
                            Manager_Menu.Instance.tutorialManager.PrefClone0 = Instantiate(Manager_Menu.Instance.tutorialManager.SmithyMakeOk,
                                                                                            Manager_Menu.Instance.tutorialManager.SmithyMakeOk.transform.position, transform.rotation);

                            Manager_Menu.Instance.tutorialManager.PrefClone0.transform.SetParent(Manager_Menu.Instance.tutorialManager.Steps[StatesCurrent.GetTutorialStep()].transform);
                            Manager_Menu.Instance.tutorialManager.PrefClone0.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                            Manager_Menu.Instance.tutorialManager.SetFinger(Manager_Menu.Instance.tutorialManager.PrefClone0.transform.position,
                                                                            Manager_Menu.Instance.tutorialManager.BASE_FINGER_OFFSET_X,
                                                                            Manager_Menu.Instance.tutorialManager.BASE_FINGER_OFFSET_Y, false, true);
                        }
                    }));
                }
                else
                    Singleton<ServerManager>.Instance.ShowErrorPopup(ServerManager.eErroType.FAIL_SERVER_ETC);
            }));
        }
        else
        {
            // The new iron total is worked out before the request: with 120 iron and 3 items (15
            // iron), "105" is sent.
            string minusIron = ((ulong)StatesResources.IRON - (ulong)MATERIAL_COUNT).ToString();
            StartCoroutine(CoAddEquipments(MANUFACT_INDEX, minusIron, serverIndex, (OnComplete) =>
            {
                if (OnComplete)
                {
                    // The iron spent locally is the same amount removed from the total sent to the
                    // server.
                    StatesResources.SpentIron((ulong)MATERIAL_COUNT);
                    StatesCurrent.AddEquipments(MANUFACT_INDEX, MANUFACT_COUNT);
                    Manager_Menu.Instance.ResetOptiSmithMain();
                    Manager_Menu.Instance.UpdateMiddleState();

                    for (int i = 0; i < tempServerIndex.Count; i++)
                    {
                        tempListIndex.Add(StatesCurrent.GetEquipmentListIndex(tempServerIndex[i]));
                    }

                    Singleton<Manager_Popup>.Instance.PopSmithUpgradeSuccess.GetComponent<PopupSmithyUpgradeSuccess>()
                                                                            .SetIndex(tempListIndex, Popup.ID_1031_POPUP_SMITHY_UPGRADE_SUCCESS);
                    Singleton<Manager_Popup>.Instance.PopSmithUpgradeSuccess.GetComponent<PopupSmithyUpgradeSuccess>()
                                                                            .SetExplain(LanguageData.NORMALGAME_TEXT[235]);
                    Singleton<Manager_Popup>.Instance.PopupOpen(Popup.ID_1031_POPUP_SMITHY_UPGRADE_SUCCESS);

                    UI_ButtonMake();
                }
                else
                    Singleton<ServerManager>.Instance.ShowErrorPopup(ServerManager.eErroType.FAIL_SERVER_ETC);
            }));
        }
    }

    /// <summary>
    /// The buttons and the smithy overlay stay locked from the start to the end, so the count, type
    /// and close cannot change during the request.
    /// </summary>
    private IEnumerator CoAddEquipments(int type, string saveIron, string serverIndex, System.Action<bool> OnComplete)
    {
        _Slider.value = 0.0f;
        BtPlus.enabled = false;
        BtMinus.enabled = false;
        BtMake.enabled = false;
        BtClose.enabled = false;

        Manager_Menu.Instance.ActiveOverSmthy();

        // Half the clip duration is how long the animation takes in real time, because the time
        // scale is 2; a 3 s clip fills the slider in 1.5 s.
        float aniOriTime = _Spine.AnimationState.SetAnimation(0, "smithy_manufacture", false).Animation.Duration * 0.5f;

        Manager_Menu.Instance.Loading.SetActive(true);

        bool loadingAPI = true;
        float aniTime = aniOriTime;
        bool retValue = false;

        Singleton<ServerManager>.Instance.Start_Co_API_SMITHY_EQUIPMENT_MAKE(type.ToString(), saveIron, serverIndex, (done) =>
        {
            loadingAPI = false;
            retValue = done;
        });

        // The slider stays at 0 while the loading overlay waits for the server response.
        while (loadingAPI)
        {
            yield return null;
        }

        Manager_Menu.Instance.Loading.SetActive(false);

        // Fills the slider from 0 toward 1 over aniOriTime; the last frame can overshoot 1, which
        // Slider clamps.
        while (aniTime > 0.0f)
        {
            aniTime -= Time.deltaTime;
            _Slider.value = (aniOriTime - aniTime) / aniOriTime;

            yield return null;
        }

        // An extra half second passes before the buttons unlock.
        yield return new WaitForSeconds(0.5f);

        BtPlus.enabled = true;
        BtMinus.enabled = true;
        BtMake.enabled = true;
        BtClose.enabled = true;

        Manager_Menu.Instance.InactiveOverSmthy();
        
        // The result is reported only after the buttons are unlocked and the overlay is cleared.
        OnComplete.Invoke(retValue);
    }

    /// <summary>
    /// Spine event handler attached in Start. "hit" plays the hammer sound, "smithy_end" moves to
    /// the success animation, and the end of that animation returns to a looping idle.
    /// </summary>
    void HandleEvent (Spine.TrackEntry entry, Spine.Event e)
    {
        if (e.Data.Name.Equals("hit"))
        {
            SoundManager.Instance.FxSmithyHit();
        }
        else if (e.Data.Name.Equals("smithy_end"))
        {
            _Spine.AnimationState.SetAnimation(0, "special_smithy_manufacture_success", false);
        }
        else if (e.Data.Name.Equals("special_smithy_manufacture_success_end"))
        {
            _Spine.AnimationState.SetAnimation(0, "idle", true);
        }
    }
}
