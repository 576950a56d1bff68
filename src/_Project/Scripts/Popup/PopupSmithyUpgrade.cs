/*
 * Drives the smithy upgrade popup, where a left item is upgraded using a right item as material,
 * and the right item is removed on success. Upgrade starts CoUpgrade. For up to maxCount tries,
 * CoUpgrade checks ruby, rolls success locally, and runs CoUpgradeEquipments to play the Spine
 * animation and send the result to the server; the callback then applies cost, level and removal
 * locally. Each try waits on two flags: IsServerCallBack from that callback, and IsSpineFinish,
 * set by HandleEvent when the result animation ends. The selected slots live in static Equipment
 * fields, so every UI_Update method rereads them, and AutoSetItem refills them from the queued
 * server indices.
 */
using Spine.Unity;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using Spine;

public class PopupSmithyUpgrade : MonoBehaviour
{

	public Text         RubyCount;

    public Image        IconLeft;
    public Image        IconRight;

    public Text         LvLeft;
    public Text         LvRight;

    public Text         ProbMain;
    public Text         ProbSub;

    public Text         MaterialRubyCount;

    public GameObject   PrefEffect;

    public GameObject   PrefEffectNum;

    public Image[]      TapBg;
    public Button[]     ButtonsForLock;

    public SkeletonGraphic _Spine;
    public Slider           _Slider;
    private int SubTapIndex = -1;

    public Button BtTry_1, BtTry_10;
    public Image ImgTryBg_1, ImgTryBg_10;
    public Image ImgTryIcon_1, ImgTryIcon_10;
    public Text TxTryText_1, TxTryText_10;

    void Start()
    {
        // Subscribing here lets HandleEvent chain the result animation and release CoUpgrade's
        // wait. TimeScale 2 plays clips at double speed, which CoUpgradeEquipments matches by
        // halving the clip duration.
        _Spine.AnimationState.Event += HandleEvent;
        _Spine.AnimationState.TimeScale = 2.0f;
    }

    void OnEnable()
    {
        // Buttons are re-enabled on every open, because CoUpgradeEquipments disables them and only
        // HandleEvent's end event turns them back on.
        for (int i = 0; i < ButtonsForLock.Length; i++)
        {
            ButtonsForLock[i].enabled = true;
        }

        Manager_Menu.Instance.InactiveOverSmthy();

        Equipment.CURRENT_STATE = 2;

        UI_Init();

        Manager_Menu.Instance.ResetOptiSmithUpgrade();
    }

    /// <summary>
    /// Clears both slots before refreshing, so each UI_Update method draws the empty state.
    /// SetSubTapUI returns early when the requested tab is already selected.
    /// </summary>
    public void UI_Init()
    {
        Equipment.SetEquipmentIndex(-1);

        Equipment.SELECT_EQUIPMENT_LIST_INDEX_LEFT = -1;
        Equipment.SELECT_EQUIPMENT_LIST_INDEX_RIGHT = -1;

        UI_UpdateRubyCount();
        UI_UpdateIconAll();
        UI_UpdateUpgradeExp();
        UI_UpdateTryButton();
        SetSubTapUI(Equipment.CURRENT_MAIN_SUB_TAP);

        _Slider.value = 0;

        Equipment.ResetUpgradeState();
    }

    public void Upgrade(int maxCount)
	{ 
        // Both slots are needed because CoUpgrade indexes the user list with them; otherwise popup
        // 113 opens and nothing starts.
        if (Equipment.SELECT_EQUIPMENT_LIST_INDEX_LEFT == -1 || Equipment.SELECT_EQUIPMENT_LIST_INDEX_RIGHT == -1)
        {
            Singleton<Manager_Popup>.Instance.PopupOpen(113);

            return;
        }

        StartCoroutine(CoUpgrade(maxCount));
    }



    /// <summary>
    /// Runs up to maxCount tries, one at a time. It stops at the first success, when ruby runs
    /// short, or after a server failure sets maxCount to 0 so the loop condition fails. Example:
    /// maxCount 10 with success on the third try breaks with i = 2 and successIndex set. The lambda
    /// runs before the wait loop ends, so the next checks see its writes to isSuccess, successIndex
    /// and maxCount.
    /// </summary>
    IEnumerator CoUpgrade(int maxCount)
    {
        int successIndex = 0;
        bool isSuccess = false;
        bool IsNotEnoughRuby = false;
        for (int i = 0; i < maxCount; i++)
        {
            isSuccess = false;

            if (StatesResources.EnoughRuby(StatesCurrent.EQUIPMENT_LIST_USER[Equipment.SELECT_EQUIPMENT_LIST_INDEX_LEFT].GetUpgradeRuby()))
            {
                // 검사
                isSuccess = StatesCurrent.EQUIPMENT_LIST_USER[Equipment.SELECT_EQUIPMENT_LIST_INDEX_LEFT].IsUpgradeSucces();

                // 서버로 보낼 정보
                int serIndex_L = StatesCurrent.EQUIPMENT_LIST_USER[Equipment.SELECT_EQUIPMENT_LIST_INDEX_LEFT].GetServerIndex();
                int tryCount = StatesCurrent.EQUIPMENT_LIST_USER[Equipment.SELECT_EQUIPMENT_LIST_INDEX_LEFT].GetUpgradeCount();
                int level = StatesCurrent.EQUIPMENT_LIST_USER[Equipment.SELECT_EQUIPMENT_LIST_INDEX_LEFT].GetLevel();
                int serIndex_R = StatesCurrent.EQUIPMENT_LIST_USER[Equipment.SELECT_EQUIPMENT_LIST_INDEX_RIGHT].GetServerIndex();

                int tempServerRet = -1; // 서버에서 내려주는값 (-1: temp, 0: 파괴, 1: 레벨증가)

                // 강화비용
                ulong saveRuby = StatesResources.RUBY - StatesCurrent.EQUIPMENT_LIST_USER[Equipment.SELECT_EQUIPMENT_LIST_INDEX_LEFT].GetUpgradeRuby();

                // The roll is made here, and the level and try count sent are the values after it:
                // success raises the level by one and resets the count to 0, while failure adds
                // one try.
                if (isSuccess)
                {
                    level++;
                    tryCount = 0;
                    tempServerRet = 1;
                }
                else
                {
                    tryCount++;
                }

                // Both flags are cleared before each try. TempIsSuccess tells HandleEvent which
                // result clip to play at the smithy_end event.
                IsServerCallBack = false;
                IsSpineFinish = false;
                TempIsSuccess = isSuccess;
                StartCoroutine(CoUpgradeEquipments(serIndex_L.ToString(), tryCount.ToString(), level.ToString(), saveRuby.ToString(), serIndex_R.ToString(), tempServerRet.ToString(), maxCount, i+1, (isDone) => {
                    if (isDone)
                    {
                        Manager_Menu.Instance.SendMassageReinforce();
                        Quest.IncreaseEquipmentReinforce(1);

                        // Local ruby and item state change only here, after the server reply
                        // arrives; the cost is read before TryUpgrade runs.
                        StatesResources.SpentRuby(StatesCurrent.EQUIPMENT_LIST_USER[Equipment.SELECT_EQUIPMENT_LIST_INDEX_LEFT].GetUpgradeRuby());
                        StatesCurrent.EQUIPMENT_LIST_USER[Equipment.SELECT_EQUIPMENT_LIST_INDEX_LEFT].TryUpgrade(isSuccess);

                        if (isSuccess)
                        {
                            Achievments.IncreaseAchieveReinforce(StatesCurrent.EQUIPMENT_LIST_USER[Equipment.SELECT_EQUIPMENT_LIST_INDEX_LEFT].GetLevel(), 1);

                            // On success, the first queued match of each server index in the pair
                            // is removed, so AutoSetItem won't select either item again.
                            for (int j = 0; j < Equipment.SELECT_SERVER_INDEX_FOR_UPGRADE.Count; j++)
                            {
                                if (Equipment.SELECT_SERVER_INDEX_FOR_UPGRADE[j] == serIndex_L)
                                {
                                    Equipment.SELECT_SERVER_INDEX_FOR_UPGRADE.RemoveAt(j);
                                    break;
                                }
                            }

                            for (int j = 0; j < Equipment.SELECT_SERVER_INDEX_FOR_UPGRADE.Count; j++)
                            {
                                if (Equipment.SELECT_SERVER_INDEX_FOR_UPGRADE[j] == serIndex_R)
                                {
                                    Equipment.SELECT_SERVER_INDEX_FOR_UPGRADE.RemoveAt(j);
                                    break;
                                }
                            }

                            // Kept as a server index rather than a list index, because
                            // RemoveEquipments below can shift list positions;
                            // UpgradeEquipmentReturn maps it back.
                            successIndex = StatesCurrent.EQUIPMENT_LIST_USER[Equipment.SELECT_EQUIPMENT_LIST_INDEX_LEFT].GetServerIndex();




                            List<int> removeIndexList = new List<int>();
                            removeIndexList.Add(StatesCurrent.EQUIPMENT_LIST_USER[Equipment.SELECT_EQUIPMENT_LIST_INDEX_RIGHT].GetServerIndex());
                            StatesCurrent.RemoveEquipments(removeIndexList);

                            // The slots are cleared so the list indices taken before the removal
                            // are no longer used.
                            Equipment.SELECT_EQUIPMENT_LIST_INDEX_LEFT = -1;
                            Equipment.SELECT_EQUIPMENT_LIST_INDEX_RIGHT = -1;
                        }

                        UI_UpdateUpgradeExp();

                        IsServerCallBack = true;
                    }
                    else
                    {
                        Singleton<ServerManager>.Instance.ShowErrorPopup(ServerManager.eErroType.FAIL_SERVER_ETC);
                        isSuccess = false; maxCount = 0; IsServerCallBack = true; // 서버 실패: 강화 중단
                    }
                }));

                // Waits until both the animation has ended and the server callback has run, in
                // either order.
                while (!IsSpineFinish || !IsServerCallBack)
                {
                    yield return null;
                }
            }
            else
            {
                IsNotEnoughRuby = true;
            }
                
            UI_UpdateRubyCount();

            // A success ends the run because the slots were just cleared.
            if (isSuccess || IsNotEnoughRuby)
                break;
        }

        yield return 0.5f;

        // When ruby runs short, the current popup closes and popup 101 opens instead of the result
        // popup, even if some tries already ran.
        if (IsNotEnoughRuby)
        {
            //보석이 부족합니다.
            Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTypeA);
            Singleton<Manager_Popup>.Instance.PopupOpen(101);
        }
        else
        {
            UpgradeEquipmentReturn(isSuccess, successIndex);
        }

        // Refreshed after either branch, so icons, rates and buttons reflect AutoSetItem or the
        // cleared slots.
        UI_UpdateIconAll();
        UI_UpdateUpgradeExp();
        UI_UpdateTryButton();
    }

    /// <summary>
    /// Handshake between CoUpgrade, its server callback and HandleEvent; see the wait loop in
    /// CoUpgrade.
    /// </summary>
    bool IsSpineFinish = false;
    bool IsServerCallBack = false;
    bool TempIsSuccess;
    public void FinishSpine()
    {
        IsSpineFinish = true;
    }

    /// <summary>
    /// Plays the result sound and popup, then refills the slots. On success, the left item's server
    /// index is turned back into its current position in EQUIPMENT_LIST_USER. That position is
    /// wrapped in a one-element list and given to the success popup with type 1016, the same number
    /// used to open it.
    /// </summary>
    public void UpgradeEquipmentReturn(bool isSuccess, int successIndex)
	{
		// 이 부분에서 업그레이드의 결과에 따라 결과창을 보여줘야 함.

		// 성공 실패에 따라서, 팝업을 띄워준다. 
		if (isSuccess)
		{
			//성공 팝업
			SoundManager.Instance.FxSmithySuccess ();

            for (int i = 0; i < StatesCurrent.EQUIPMENT_LIST_USER.Count; i++)
            {
                if (StatesCurrent.EQUIPMENT_LIST_USER[i].GetServerIndex() == successIndex)
                {
                    successIndex = i;
                    break;
                }
            }

            List<int> successList = new List<int>();
            successList.Add(successIndex);
            Singleton<Manager_Popup>.Instance.PopSmithUpgradeSuccess.GetComponent<PopupSmithyUpgradeSuccess>().SetIndex(successList, 1016);

            Singleton<Manager_Popup>.Instance.PopSmithUpgradeSuccess.GetComponent<PopupSmithyUpgradeSuccess>().SetExplain(LanguageData.NORMALGAME_TEXT[237]);
            Singleton <Manager_Popup>.Instance.PopupOpen(1016);
        }
		else
        {
			//실패 팝업
			SoundManager.Instance.FxSmithyDefeat ();
			Singleton <Manager_Popup>.Instance.PopupOpen (112);
		}

        Manager_Menu.Instance.ResetOptiSmithUpgrade();

        AutoSetItem();
    }

    /// <summary>
    /// Both remove handlers clear both slots and the queue, because the pair is chosen together.
    /// </summary>
    public void RemoveItemLeft()
	{
        RemoveItemAll();
	}

	public void RemoveItemRight()
	{
        RemoveItemAll();
    }

    /// <summary>
    /// Fills the slots from the first two queued server indices, mapped to list indices. With fewer
    /// than two queued, the slots keep their values, which are -1 after a success.
    /// </summary>
    private void AutoSetItem()
    {
        if (Equipment.SELECT_SERVER_INDEX_FOR_UPGRADE.Count > 1)
        {
            Equipment.SELECT_EQUIPMENT_LIST_INDEX_LEFT = StatesCurrent.GetEquipmentListIndex(Equipment.SELECT_SERVER_INDEX_FOR_UPGRADE[0]);
            Equipment.SELECT_EQUIPMENT_LIST_INDEX_RIGHT = StatesCurrent.GetEquipmentListIndex(Equipment.SELECT_SERVER_INDEX_FOR_UPGRADE[1]);
        }

        Manager_Menu.Instance.ResetOptiSmithUpgrade();

        UI_UpdateIconLeft();
        UI_UpdateIconRiaght();
        UI_UpdateUpgradeExp();
        UI_UpdateTryButton();
        Equipment.ResetUpgradeState();
    }

    private void RemoveItemAll()
    {
        Equipment.SELECT_EQUIPMENT_LIST_INDEX_LEFT = -1;
        Equipment.SELECT_EQUIPMENT_LIST_INDEX_RIGHT = -1;

        Manager_Menu.Instance.ResetOptiSmithUpgrade();

        UI_UpdateIconLeft();
        UI_UpdateIconRiaght();
        UI_UpdateUpgradeExp();
        UI_UpdateTryButton();
        Equipment.ResetUpgradeState();

        // Dropping the queue keeps AutoSetItem from refilling the slots later.
        Equipment.SELECT_SERVER_INDEX_FOR_UPGRADE.Clear();
    }

    /// <summary>
    /// 장비 탭
    /// </summary>
	public void SetSubTapUI(int subTab = 0)
	{
        // Returns early when the tab is unchanged, so selecting the current tab again skips the
        // sprite and reset work.
        if (Equipment.CURRENT_SELECT_SUB_TAP == subTab)
            return;

        Equipment.CURRENT_SELECT_SUB_TAP = subTab;
        for (int i = 0; i < TapBg.Length; i++)
        {
            if (i == Equipment.CURRENT_SELECT_SUB_TAP)
            {
                TapBg[i].sprite = SpriteManager.Instance.ButtonPopupTabBright;
            }
            else
            {
                TapBg[i].sprite = SpriteManager.Instance.ButtonPopupTabDark;
            }
        }
		switch (Equipment.CURRENT_SELECT_SUB_TAP) {
		case 0:
            Manager_Menu.Instance.ResetOptiSmithUpgrade();
            break;
		case 1:
            Manager_Menu.Instance.ResetOptiSmithUpgrade();

            break;
		case 2:
            Manager_Menu.Instance.ResetOptiSmithUpgrade();
            break;
            // Tab 100 matches no position in the loop unless TapBg has over 100 entries, so every
            // tab went dark and TapBg[3] is lit here.
            case 100:
                TapBg[3].sprite = SpriteManager.Instance.ButtonPopupTabBright;

                Manager_Menu.Instance.ResetOptiSmithUpgrade();
                break;
            default:
                Manager_Menu.Instance.ResetOptiSmithUpgrade();
                break;
		}
	}

    /// <summary>
    /// 장비
    /// </summary>
	public void UI_UpdateUpgradeExp()
    {
        // Shown only when both slots are set; the rate and cost come from the left item.
        if (Equipment.SELECT_EQUIPMENT_LIST_INDEX_LEFT != -1 && Equipment.SELECT_EQUIPMENT_LIST_INDEX_RIGHT != -1)
        {
            // One decimal, e.g. 37.24 shows 37.2%.
            ProbMain.text = string.Format("{0:0.0}", (StatesCurrent.EQUIPMENT_LIST_USER[Equipment.SELECT_EQUIPMENT_LIST_INDEX_LEFT].GetProbBase())) + "%";
            // The bonus shows +0.00% when the base rate is already 100 or there is no bonus;
            // otherwise it uses two decimals, e.g. 1.5 gives +1.50%.
            if (StatesCurrent.EQUIPMENT_LIST_USER[Equipment.SELECT_EQUIPMENT_LIST_INDEX_LEFT].GetProbBase() == 100 ||
                StatesCurrent.EQUIPMENT_LIST_USER[Equipment.SELECT_EQUIPMENT_LIST_INDEX_LEFT].GetProbBonus() == 0)
            {
                ProbSub.text = "+0.00%";
            }
            else
            {
                ProbSub.text = "+" + string.Format("{0:0.00}", (StatesCurrent.EQUIPMENT_LIST_USER[Equipment.SELECT_EQUIPMENT_LIST_INDEX_LEFT].GetProbBonus())) + "%";
            }
            MaterialRubyCount.text = "x " + StatesCurrent.EQUIPMENT_LIST_USER[Equipment.SELECT_EQUIPMENT_LIST_INDEX_LEFT].GetUpgradeRuby();
        }
        else
        {
            ProbMain.text = string.Empty;
            ProbSub.text = string.Empty;

            MaterialRubyCount.text = "x 0";
        }
    }

    public void UI_UpdateRubyCount()
    {
        RubyCount.text = StatesResources.RUBY.ToString();
    }

    public void UI_UpdateIconAll()
    {
        UI_UpdateIconLeft();
        UI_UpdateIconRiaght();
    }

    public void UI_UpdateIconLeft()
    {
        // The level label is hidden first, so an empty slot or a level-0 item shows none; level 3
        // shows +3.
        LvLeft.gameObject.SetActive(false);

        if (Equipment.SELECT_EQUIPMENT_LIST_INDEX_LEFT == -1)
        {
            IconLeft.sprite = SpriteManager.Instance.IconEquipmentEmpty;
        }
        else
        {
            // The equipment type is used directly as the index into IconEquipment.
            IconLeft.sprite = SpriteManager.Instance.IconEquipment[StatesCurrent.EQUIPMENT_LIST_USER[Equipment.SELECT_EQUIPMENT_LIST_INDEX_LEFT].GetEquipmentType()];

            if (StatesCurrent.EQUIPMENT_LIST_USER[Equipment.SELECT_EQUIPMENT_LIST_INDEX_LEFT].GetLevel() != 0)
            {
                LvLeft.text = "+" + StatesCurrent.EQUIPMENT_LIST_USER[Equipment.SELECT_EQUIPMENT_LIST_INDEX_LEFT].GetLevel();
                LvLeft.gameObject.SetActive(true);
            }
        }
    }

    public void UI_UpdateIconRiaght()
    {
        LvRight.gameObject.SetActive(false);

        if (Equipment.SELECT_EQUIPMENT_LIST_INDEX_RIGHT == -1)
        {
            IconRight.sprite = SpriteManager.Instance.IconEquipmentEmpty;
        }
        else
        {
            IconRight.sprite = SpriteManager.Instance.IconEquipment[StatesCurrent.EQUIPMENT_LIST_USER[Equipment.SELECT_EQUIPMENT_LIST_INDEX_RIGHT].GetEquipmentType()];

            if (StatesCurrent.EQUIPMENT_LIST_USER[Equipment.SELECT_EQUIPMENT_LIST_INDEX_RIGHT].GetLevel() != 0)
            {
                LvRight.text = "+" + StatesCurrent.EQUIPMENT_LIST_USER[Equipment.SELECT_EQUIPMENT_LIST_INDEX_RIGHT].GetLevel();
                LvRight.gameObject.SetActive(true);
            }
        }
    }

    public void UI_UpdateTryButton()
    {
        // Both buttons follow the same rule: they are disabled and grayed when either slot is
        // empty or ruby can't pay one try of the left item. So the 10-try button is enabled with
        // ruby for a single try, and CoUpgrade stops when ruby runs short.
        bool tryValue_1 = true;
        bool tryValue_10 = true;

        if (Equipment.SELECT_EQUIPMENT_LIST_INDEX_LEFT == -1 || Equipment.SELECT_EQUIPMENT_LIST_INDEX_RIGHT == -1)
        {
            tryValue_1 = false;
            tryValue_10 = false;
        }
        else if (!StatesResources.EnoughRuby(StatesCurrent.EQUIPMENT_LIST_USER[Equipment.SELECT_EQUIPMENT_LIST_INDEX_LEFT].GetUpgradeRuby()))
        {
            tryValue_1 = false;
            tryValue_10 = false;
        }

        BtTry_1.enabled = tryValue_1;
        BtTry_10.enabled = tryValue_10;

        if (tryValue_1)
        {
            ImgTryBg_1.color = Color.white;
            ImgTryIcon_1.color = Color.white;
            TxTryText_1.color = Color.white;
        }
        else
        {
            ImgTryBg_1.color = Color.gray;
            ImgTryIcon_1.color = Color.gray;
            TxTryText_1.color = Color.gray;
        }

        if (tryValue_10)
        {
            ImgTryBg_10.color = Color.white;
            ImgTryIcon_10.color = Color.white;
            TxTryText_10.color = Color.white;
        }
        else
        {
            ImgTryBg_10.color = Color.gray;
            ImgTryIcon_10.color = Color.gray;
            TxTryText_10.color = Color.gray;
        }
    }

    /// <summary>
    /// Plays one try's animation and server call. It locks the buttons, starts the upgrade clip,
    /// and shows Loading until the reinforce API replies. It then shows the try number for 10-try
    /// runs, fills the slider, and passes the reply to OnComplete.
    /// </summary>
    private IEnumerator CoUpgradeEquipments(string serverIndex, string tryCount, string level, string saveRuby,string rightIndex, string tempServerRet, int maxCount,int CurrentNum, System.Action<bool> OnComplete)
    {
        _Slider.value = 0;

        for(int i = 0;i< ButtonsForLock.Length; i++)
        {
            ButtonsForLock[i].enabled = false;
        }

        Manager_Menu.Instance.ActiveOverSmthy();

        TrackEntry entry = _Spine.AnimationState.SetAnimation(0,"smithy_upgrade",false);

        // Half the clip length matches real time at TimeScale 2; e.g. a 3 s clip fills the slider
        // over 1.5 s.
        float aniOriTime = entry.animation.duration * 0.5f;
        float aniTime = aniOriTime;

        Manager_Menu.Instance.Loading.SetActive(true);

        bool loadingAPI = true;
        bool retValue = false;
        Singleton<ServerManager>.Instance.Start_Co_API_SMITHY_EQUIPMENT_REINFORCE(serverIndex, tryCount.ToString(), "ability_level", level, saveRuby, rightIndex, tempServerRet, (done) => {
            loadingAPI = false;
            retValue = done;
        });

        while (loadingAPI)
        {
            yield return null;
        }

        Manager_Menu.Instance.Loading.SetActive(false);

        // Only a 10-try run shows the try number; CurrentNum is 1-based.
        if (maxCount == 10)
        {
            GameObject effectNum = Instantiate(PrefEffectNum, Singleton<Manager_Popup>.Instance.PopRoot.transform);

            effectNum.GetComponent<SmithyCount>().SetInit(CurrentNum);
        }

        // The slider starts filling only after the reply, as elapsed time over total: with 0.75 s
        // left of 1.5 s it shows 0.5.
        while (aniTime > 0)
        { 
            aniTime -= Time.deltaTime;
            _Slider.value = (aniOriTime - aniTime) / aniOriTime;

            yield return null;
        }

        // OnComplete receives the server result; CoUpgrade's callback sets IsServerCallBack either
        // way.
        OnComplete(retValue);
    }

    /// <summary>
    /// Chains the animation. A hit event plays a sound, and smithy_end switches to the success or
    /// fail clip according to TempIsSuccess. Either result's end event returns to looping idle,
    /// unlocks the UI and sets IsSpineFinish for CoUpgrade.
    /// </summary>
    private void HandleEvent(Spine.TrackEntry entry, Spine.Event e)
    {
        if (e.Data.Name.Equals("hit"))
        {
            SoundManager.Instance.FxSmithyHit();
        }
        else if (e.Data.Name.Equals("smithy_end"))
        {
            if(TempIsSuccess)
            {
                _Spine.AnimationState.SetAnimation(0, "special_smithy_upgrade_success", false);
            }
            else
            {
                _Spine.AnimationState.SetAnimation(0, "special_smithy_upgrade_fail", false);
            }
          
        }
        else if (e.Data.Name.Equals("special_smithy_upgrade_success_end") || e.Data.Name.Equals("special_smithy_upgrade_fail_end"))
        {
            _Spine.AnimationState.SetAnimation(0, "idle", true);

            for (int i = 0; i < ButtonsForLock.Length; i++)
            {
                ButtonsForLock[i].enabled = true;
            }

            Manager_Menu.Instance.InactiveOverSmthy();

            FinishSpine();
        }
    }

}
