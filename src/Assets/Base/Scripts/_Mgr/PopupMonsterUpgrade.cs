/*
 * Runs the monster training popup. The player fills three sacrifice slots and pays iron, and the
 * sacrifices' spent soul is credited at 70% through the normal button or in full through the ad
 * path. InitPopup must run first: it finds the target in the garage or monster list by comparing
 * its server index with Monster.GARAGE_OFFSET, clears the slots and writes the target into
 * Training statics. ClickMonsterSelect stores the slot number in Training and opens the selection
 * popup, and SelectMonster fills that slot. Both start paths re-check iron and slots, then
 * CoTrainingStart sends the request and applies the server result locally before a callback
 * updates quests, achievements and menus.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PopupMonsterUpgrade : MonoBehaviour
{
    #region Fileds

    // 제물로 쓸 영혼의 양이 표시되는 텍스트
    public Text TxCollectSoulNormal_Title;
    public Text TxCollectSoulNormal_Exp;
    public Text TxCollectSoulNormal;
    public Text TxCollectSoulAds_Title;
    public Text TxCollectSoulAds_Exp;
    public Text TxCollectSoulAds;

    public Image ImgIconSoulNormal;
    public Image ImgIconSoulAds;
    public Image ImgIconAds;

    // 현재 가지고 있는 철
    public Text TxCurrentIron;

    // 필요한 철
    public Text TxNeedIron;

    // 티어 숫자 표시할 텍스트
    public Text TxTierValue;

    // 티어 표시할 아이콘
    public TierList TierIcon;

    // 현재 몬스터 아이콘
    public MonsterIcon BeforeMonIcon;

    // 다음 몬스터 아이콘
    public MonsterIcon AfterMonIcon;

    // 제물로 쓸 몬스터의 아이콘
    public MonsterIcon[] UseMonIcons;

    // 몬스터선택창 열때 몬스터의 아이콘 부분에 빈 슬롯
    public GameObject[] SlotInsert;

    // 몬스터선택창 열고 몬스터 선택 후 몬스터 부분에 표시할 슬롯
    public GameObject[] SlotMonster;

    // 확인, 일반 버튼
    public Button NormalTraining;

    // 광고 버튼
    public Button AdsTraining;

    /// <summary>
    /// -1 marks no valid target; most methods return immediately while this or MonsterListIndex is
    /// -1.
    /// </summary>
    private int MonsterServerIndex = -1;

    /// <summary>
    /// Position of the target within CURRENT_LIST.
    /// </summary>
    private int MonsterListIndex = -1;

    /// <summary>
    /// Selects the iron cost through _TRAINING_IRONBAR[grade - 1] and is shown one higher on
    /// AfterMonIcon.
    /// </summary>
    private int MonsterGrade = -1;

    // 제물 선택한 몬스터 Index
    int[] UseMonsterServerIndex = new int[3];
    /// <summary>
    /// Parallel to UseMonsterServerIndex, holding each slot's list position from
    /// GetMonsterListIndex; -1 means the slot is empty.
    /// </summary>
    int[] UseMonsterListIndex = new int[3];

    /// <summary>
    /// Per-slot soul, kept so each removed sacrifice can be given its own share after a successful
    /// request.
    /// </summary>
    ulong[] CollectSoulList = new ulong[3] { 0, 0, 0 };

    // 몬스터 영혼
    private ulong CollectSoul;

    // 필요한 철
    private ulong NeedIron;

    /// <summary>
    /// Set by whichever start path runs; CoTrainingStart reads it to choose the full soul amount or
    /// 70%.
    /// </summary>
    private bool IS_TRAINING_ADS = false;

    /// <summary>
    /// Points at the garage list or the monster list, chosen in InitPopup from the target's server
    /// index.
    /// </summary>
    List<MonsterUser> CURRENT_LIST;

    #endregion

    #region Methods

    /// <summary>
    /// 강화 팝업 열기
    /// </summary>
    /// <param name="monsterServerIndex"></param>
    public void InitPopup(int monsterServerIndex)
    {
        // Sets the fixed tier display (tier 5, "X 3") before any early return.
        UI_Init();

        MonsterServerIndex = monsterServerIndex;

        // Server indices above GARAGE_OFFSET belong to the garage; the same test picks the list
        // for each sacrifice elsewhere.
        if (MonsterServerIndex > Monster.GARAGE_OFFSET)
        {
            CURRENT_LIST = StatesCurrent.GARAGE_LIST;
        }
        else
        {
            CURRENT_LIST = StatesCurrent.MONSTER_LIST;
        }

        MonsterListIndex = StatesCurrent.GetMonsterListIndex(MonsterServerIndex);

        // When the target is not found, nothing is indexed and the rest of the popup is left as it
        // was.
        if (MonsterServerIndex == -1 || MonsterListIndex == -1)
        {
            return;
        }

        MonsterGrade = CURRENT_LIST[MonsterListIndex].GetMonsterGrade();

        // Grade 1 reads element 0 of the iron table.
        NeedIron = (ulong)Training._TRAINING_IRONBAR[MonsterGrade - 1];

        // Clears this popup's slots and the shared Training array, so picks from an earlier
        // opening don't carry over.
        for (int i = 0; i < UseMonsterServerIndex.Length; i++)
        {
            UseMonsterServerIndex[i] = -1;
            UseMonsterListIndex[i] = -1;
            CollectSoulList[i] = 0;

            Training.TRAINING_5_USE_MONSTER_SERVER_INDEX[i] = -1;
        }

        // Records the target in Training statics, where other classes can read it.
        Training.SELECT_TRAINING_GRADE = MonsterGrade;
        Training.TRAINING_MONSTER_SERVER_INDEX = MonsterServerIndex;
        Training.TRAINING_MONSTER_LIST_INDEX = MonsterListIndex;

        UI_UpdateCurrentIron();
        UI_UpdateNeedIron();

        UI_UpdateMainMonsterIcon();

        UI_UpdateUseMonsterIcon();

        UpdateCollectSoul();

        UI_UpdateCollectSoul();

        UI_UpdateButtonEnable();
    }

    /// <summary>
    /// 영혼의 합 업데이트
    /// </summary>
    void UpdateCollectSoul()
    {
        if (MonsterServerIndex == -1 || MonsterListIndex == -1)
        {
            return;
        }

        // Sums each filled slot's GetSpentSoul from the list its server index points to; e.g.
        // slots worth 100, 200 and 300 give CollectSoul 600 and CollectSoulList {100, 200, 300}.
        CollectSoul = 0;

        for (int i = 0; i < UseMonsterListIndex.Length; i++)
        {
            if (UseMonsterListIndex[i] == -1)
            {
                CollectSoulList[i] = 0;
                continue;
            }

            if (UseMonsterServerIndex[i] > Monster.GARAGE_OFFSET)
            {
                CollectSoul += StatesCurrent.GARAGE_LIST[UseMonsterListIndex[i]].GetSpentSoul();

                CollectSoulList[i] = StatesCurrent.GARAGE_LIST[UseMonsterListIndex[i]].GetSpentSoul();
            }
            else
            {
                CollectSoul += StatesCurrent.MONSTER_LIST[UseMonsterListIndex[i]].GetSpentSoul();

                CollectSoulList[i] = StatesCurrent.MONSTER_LIST[UseMonsterListIndex[i]].GetSpentSoul();
            }
        }
    }

    /// <summary>
    /// Ui 초기 설정
    /// </summary>
    void UI_Init()
    {
        TierIcon.SetTier(5);

        TxTierValue.text = "X 3";
    }

    /// <summary>
    /// 제물로 쓸 영혼의 양 ui 업데이트
    /// </summary>
    void UI_UpdateCollectSoul()
    {
        if (MonsterServerIndex == -1 || MonsterListIndex == -1)
        {
            return;
        }

        // The normal amount is 70% truncated to ulong, so 600 is shown as 420; the ad amount is
        // the full sum.
        TxCollectSoulNormal.text = CommonUtil.GetDigitToAlphabetic((ulong)(CollectSoul * 0.7f), false);
        TxCollectSoulAds.text = CommonUtil.GetDigitToAlphabetic(CollectSoul, false);
    }

    /// <summary>
    /// 현재 철 텍스트 업데이트
    /// </summary>
    void UI_UpdateCurrentIron()
    {
        TxCurrentIron.text = StatesResources.IRON.ToString();
    }

    /// <summary>
    /// 필요한 철 텍스트 업데이트
    /// </summary>
    void UI_UpdateNeedIron()
    {
        if (MonsterServerIndex == -1 || MonsterListIndex == -1)
        {
            return;
        }

        TxNeedIron.text = NeedIron.ToString();
    }

    /// <summary>
    /// 강화할 몬스터 아이콘 업데이트
    /// </summary>
    void UI_UpdateMainMonsterIcon()
    {
        // Both icons show the same monster entry; only the after icon is then given grade + 1.
        if (MonsterServerIndex > Monster.GARAGE_OFFSET)
        {
            BeforeMonIcon.UI_UpdateMonsterIconByGarage(MonsterListIndex);
            AfterMonIcon.UI_UpdateMonsterIconByGarage(MonsterListIndex);
        }
        else
        {
            BeforeMonIcon.UI_UpdateMonsterIconByList(MonsterListIndex);
            AfterMonIcon.UI_UpdateMonsterIconByList(MonsterListIndex);
        }
        AfterMonIcon.UI_UpdateMonsterGrade(MonsterGrade + 1);
    }

    /// <summary>
    /// 제물로 쓸 몬스터 아이콘 업데이트
    /// </summary>
    void UI_UpdateUseMonsterIcon()
    {
        // An empty slot (-1) shows the insert placeholder; a filled slot shows the monster icon,
        // taken from the garage or the monster list.
        for (int i = 0; i < UseMonsterServerIndex.Length; i++)
        {
            if (UseMonsterServerIndex[i] == -1)
            {
                SlotInsert[i].SetActive(true);
                SlotMonster[i].SetActive(false);
            }
            else
            {
                SlotInsert[i].SetActive(false);
                SlotMonster[i].SetActive(true);

                if (UseMonsterServerIndex[i] > Monster.GARAGE_OFFSET)
                {
                    UseMonIcons[i].UI_UpdateMonsterIconByGarage(UseMonsterListIndex[i]);
                }
                else
                {
                    UseMonIcons[i].UI_UpdateMonsterIconByList(UseMonsterListIndex[i]);
                }
            }
        }
    }

    /// <summary>
    /// 단련 버튼 활성화
    /// </summary>
    void UI_UpdateButtonEnable()
    {
        // Training is allowed only when owned iron covers NeedIron and all three slots are filled;
        // the start handlers repeat this check.
        bool Enable = true;

        if (Enable == true && NeedIron > (ulong)StatesResources.IRON)
        {
            Enable = false;
        }

        if (Enable == true)
        {
            for (int i = 0; i < UseMonsterServerIndex.Length; i++)
            {
                if (UseMonsterServerIndex[i] == -1)
                {
                    Enable = false;
                    break;
                }
            }
        }

        // Setting Button.enabled blocks clicks, and the tint below grays the buttons, soul texts
        // and icons when training is not allowed.
        NormalTraining.enabled = Enable;
        AdsTraining.enabled = Enable;

        if (Enable == true)
        {
            NormalTraining.gameObject.GetComponent<Image>().color = Color.white;
            AdsTraining.gameObject.GetComponent<Image>().color = Color.white;

            TxCollectSoulNormal_Title.color = Color.white;
            TxCollectSoulNormal_Exp.color = Color.white;
            TxCollectSoulNormal.color = Color.white;

            TxCollectSoulAds_Title.color = Color.white;
            TxCollectSoulAds_Exp.color = Color.white;
            TxCollectSoulAds.color = Color.white;

            ImgIconSoulNormal.color = Color.white;
            ImgIconSoulAds.color = Color.white;
            ImgIconAds.color = Color.white;
        }
        else
        {
            NormalTraining.gameObject.GetComponent<Image>().color = Color.gray;
            AdsTraining.gameObject.GetComponent<Image>().color = Color.gray;

            TxCollectSoulNormal_Title.color = Color.gray;
            TxCollectSoulNormal_Exp.color = Color.gray;
            TxCollectSoulNormal.color = Color.gray;

            TxCollectSoulAds_Title.color = Color.gray;
            TxCollectSoulAds_Exp.color = Color.gray;
            TxCollectSoulAds.color = Color.gray;

            ImgIconSoulNormal.color = Color.gray;
            ImgIconSoulAds.color = Color.gray;
            ImgIconAds.color = Color.gray;
        }
    }

    /// <summary>
    /// 몬스터 선택 버튼
    /// </summary>
    public void ClickMonsterSelect(int index)
    {
        if (MonsterServerIndex == -1 || MonsterListIndex == -1)
        {
            return;
        }

        // SelectMonster reads this slot number to know which slot the later pick fills.
        Training.TRAINING_USE_SLOT_INDEX = index;
        Singleton<Manager_Popup>.Instance.PopMonsterSelectAll.GetComponent<PopupSelectMonsterAll>().InitPopup(0, (int)Manager_Popup.TYPE.POPUP_SELECT_MONSTER_ALL);
        Singleton<Manager_Popup>.Instance.PopupOpen((int)Manager_Popup.TYPE.POPUP_SELECT_MONSTER_ALL);
    }

    /// <summary>
    /// Fills the slot recorded by ClickMonsterSelect, then recomputes the soul, slot icons and
    /// button state in that order, since the display depends on the new sum.
    /// </summary>
    public void SelectMonster(int serverIndex)
    {
        if (MonsterServerIndex == -1 || MonsterListIndex == -1)
        {
            return;
        }

        // Mirrored into the Training array so other code reading it sees the same picks.
        Training.TRAINING_5_USE_MONSTER_SERVER_INDEX[Training.TRAINING_USE_SLOT_INDEX] = serverIndex;

        UseMonsterServerIndex[Training.TRAINING_USE_SLOT_INDEX] = serverIndex;
        UseMonsterListIndex[Training.TRAINING_USE_SLOT_INDEX] = StatesCurrent.GetMonsterListIndex(serverIndex);

        UpdateCollectSoul();
        UI_UpdateCollectSoul();

        UI_UpdateUseMonsterIcon();

        UI_UpdateButtonEnable();
    }

    /// <summary>
    /// 단련 버튼
    /// </summary>
    public void ClickTrainingStartNormal()
    {
        if (MonsterServerIndex == -1 || MonsterListIndex == -1)
        {
            return;
        }

        // Re-checks iron and slots at click time; if they fail, the button visuals are refreshed
        // instead of starting.
        bool Enable = true;

        if (Enable == true && NeedIron > (ulong)StatesResources.IRON)
        {
            Enable = false;
        }

        if (Enable == true)
        {
            for (int i = 0; i < UseMonsterServerIndex.Length; i++)
            {
                if (UseMonsterServerIndex[i] == -1)
                {
                    Enable = false;
                    break;
                }
            }
        }

        if (Enable)
        {
            IS_TRAINING_ADS = false;
            // On success the target is placed in the selected training slot, a quest and an
            // achievement (at grade + 1) are counted, menus refresh and the popup closes; on
            // failure a generic server error popup is shown.
            StartCoroutine(CoTrainingStart(Training.SELECT_TRAINING_INDEX, MonsterServerIndex, onComplete =>
            {
                if (onComplete)
                {
                    StatesCurrent.TRAINING_LIST[Training.SELECT_TRAINING_INDEX].SetMonsterIndex(MonsterServerIndex);
                    Quest.IncreaseTrainning(1);
                    // The target is looked up again by server index, because the sacrifices were
                    // removed from the lists in CoTrainingStart.
                    Achievments.IncreaseAchieveTrainning(CURRENT_LIST[StatesCurrent.GetMonsterListIndex(MonsterServerIndex)].GetMonsterGrade() + 1, 1);

                    Manager_Menu.Instance.UpdateOptiTrainingByIndex(Training.SELECT_TRAINING_INDEX);
                    Manager_Menu.Instance.RefreshOptiTraining();
                    Manager_Menu.Instance.UpdateMiddleState();

                    Singleton<Manager_Popup>.Instance.PopupClose((int)Manager_Popup.TYPE.POPUP_MONSTER_UPGRADE);
                }
                else
                {
                    Singleton<ServerManager>.Instance.ShowErrorPopup(ServerManager.eErroType.FAIL_SERVER_ETC);
                }
            }));
        }
        else
        {
            UI_UpdateButtonEnable();
        }
    }

    /// <summary>
    /// 단련(광고) 버튼
    /// </summary>
    public void ClickTrainingStartAds()
    {
        if (MonsterServerIndex == -1 || MonsterListIndex == -1)
        {
            return;
        }

        bool Enable = true;

        if (Enable == true && NeedIron > (ulong)StatesResources.IRON)
        {
            Enable = false;
        }

        if (Enable == true)
        {
            for (int i = 0; i < UseMonsterServerIndex.Length; i++)
            {
                if (UseMonsterServerIndex[i] == -1)
                {
                    Enable = false;
                    break;
                }
            }
        }

        if (Enable)
        {
            // The ad path runs only when StatesCurrent.TERM_SERVER_OK is set; otherwise the terms
            // popup is opened with SetGotoShop(false). This popup is passed to the ad manager.
            if (StatesCurrent.TERM_SERVER_OK)
            {
                IS_TRAINING_ADS = true;
                SingletonShop<AdsMananger>.InstanceAds.ShowRewardVideoForTraining(this);
            }
            else
            {
                Singleton<Manager_Popup>.Instance.PopTerm.GetComponent<PopupTerm>().SetGotoShop(false);
                Singleton<Manager_Popup>.Instance.PopupOpen(Singleton<Manager_Popup>.Instance.PopTerm);
            }
        }
        else
        {
            UI_UpdateButtonEnable();
        }
    }

    /// <summary>
    /// Runs the same checks and success handling as the normal path, but with IS_TRAINING_ADS true
    /// so the full soul amount is credited.
    /// </summary>
    public void ResultTrainingStartAds()
    {
        if (MonsterServerIndex == -1 || MonsterListIndex == -1)
        {
            return;
        }

        bool Enable = true;

        if (Enable == true && NeedIron > (ulong)StatesResources.IRON)
        {
            Enable = false;
        }

        if (Enable == true)
        {
            for (int i = 0; i < UseMonsterServerIndex.Length; i++)
            {
                if (UseMonsterServerIndex[i] == -1)
                {
                    Enable = false;
                    break;
                }
            }
        }

        if (Enable)
        {
            IS_TRAINING_ADS = true;
            StartCoroutine(CoTrainingStart(Training.SELECT_TRAINING_INDEX, MonsterServerIndex, onComplete =>
            {
                if (onComplete)
                {
                    StatesCurrent.TRAINING_LIST[Training.SELECT_TRAINING_INDEX].SetMonsterIndex(MonsterServerIndex);
                    Quest.IncreaseTrainning(1);
                    Achievments.IncreaseAchieveTrainning(CURRENT_LIST[StatesCurrent.GetMonsterListIndex(MonsterServerIndex)].GetMonsterGrade() + 1, 1);

                    Manager_Menu.Instance.UpdateOptiTrainingByIndex(Training.SELECT_TRAINING_INDEX);
                    Manager_Menu.Instance.RefreshOptiTraining();
                    Manager_Menu.Instance.UpdateMiddleState();

                    Singleton<Manager_Popup>.Instance.PopupClose((int)Manager_Popup.TYPE.POPUP_MONSTER_UPGRADE);
                }
                else
                {
                    Singleton<ServerManager>.Instance.ShowErrorPopup(ServerManager.eErroType.FAIL_SERVER_ETC);
                }
            }));
        }
        else
        {
            UI_UpdateButtonEnable();
        }
    }

    /// <summary>
    /// Shows the loading overlay, builds the request, then yields each frame until the server
    /// callback clears loadingAPI. It hides the overlay before passing the result to OnComplete.
    /// </summary>
    IEnumerator CoTrainingStart(int index, int trainingMonsterIndex, Action<bool> OnComplete)
    {
        Manager_Menu.Instance.Loading.SetActive(true);

        bool loadingAPI = true;
        bool retValue = false;

        string useMonsterIndex = string.Empty;

        ulong convertCollectSoul = 0;

        for (int i = 0; i < UseMonsterServerIndex.Length; i++)
        {
            // Slots are joined with "|" and the last one has no separator, e.g. "12|34|56".
            if (i == UseMonsterServerIndex.Length - 1)
            {
                useMonsterIndex = useMonsterIndex + UseMonsterServerIndex[i].ToString();
            }
            else
            {
                useMonsterIndex = useMonsterIndex + UseMonsterServerIndex[i].ToString() + "|";
            }
        }

        // The ad path credits the full sum; the normal path credits 70% truncated, e.g. 600
        // becomes 420.
        if (IS_TRAINING_ADS)
        {
            convertCollectSoul = CollectSoul;
        }
        else
        {
            convertCollectSoul = (ulong)(CollectSoul * 0.7f);
        }

        // Sends the slot, target, sacrifices, iron cost and soul gain, plus the resulting iron and
        // soul totals computed here; the iron subtraction relies on the callers having checked
        // that IRON covers NeedIron.
        Singleton<ServerManager>.Instance.Start_Co_API_TRAINING_SLOT_VS_MONSTER_SETTING(
            index.ToString(),
            trainingMonsterIndex.ToString(),
            useMonsterIndex,
            NeedIron.ToString(),
            convertCollectSoul.ToString(),
            ((ulong)StatesResources.IRON - NeedIron).ToString(),
            ((ulong)StatesResources.SOUL + convertCollectSoul).ToString(),
            ret =>
            {
                string[] _d = ret.Split('/');
                // The reply is split on "/"; only a first field of "100" counts as success, and
                // the second field is parsed as the training start time.
                retValue = _d[0].Equals("100");
                if (retValue)
                {
                    // Local resources and lists change only after the server reports success.
                    StatesResources.SpentIron(NeedIron);

                    StatesCurrent.TRAINING_LIST[index].START_TIME = DateTime.Parse(_d[1]);

                    // Each sacrifice is removed from its own list with its own soul share, reduced
                    // to 70% in normal mode.
                    for (int i = 0; i < UseMonsterServerIndex.Length; i++)
                    {
                        if (UseMonsterServerIndex[i] > Monster.GARAGE_OFFSET)
                        {
                            if (IS_TRAINING_ADS)
                            {
                                StatesCurrent.RemoveGarage(UseMonsterServerIndex[i], CollectSoulList[i]);
                            }
                            else
                            {
                                StatesCurrent.RemoveGarage(UseMonsterServerIndex[i], ((ulong)(CollectSoulList[i] * 0.7f)));
                            }
                        }
                        else
                        {
                            if (IS_TRAINING_ADS)
                            {
                                StatesCurrent.RemoveMonster(UseMonsterServerIndex[i], CollectSoulList[i]);
                            }
                            else
                            {
                                StatesCurrent.RemoveMonster(UseMonsterServerIndex[i], (ulong)(CollectSoulList[i] * 0.7f));
                            }
                        }
                    }

                    // Every dungeon entry runs UpdateEmptyMonster after the removals, and the
                    // menus are then reset and refreshed.
                    for (int i = 0; i < StatesCurrent.DUNGEON_LIST.Count; ++i)
                    {
                        StatesCurrent.DUNGEON_LIST[i].UpdateEmptyMonster(); // 몬스터 목록 단련 확인
                    }

                    Manager_Menu.Instance.ResetOptiMonster();
                    Manager_Menu.Instance.ResetOptiGarage();
                    Manager_Menu.Instance.RefreshOptiMine();
                    Manager_Menu.Instance.RefreshOptiDungeon();
                    Manager_Menu.Instance.RefreshOptiTraining();
                    Manager_Menu.Instance.UpdateMiddleState();
                }
                // Cleared on both success and failure so the waiting loop ends either way.
                loadingAPI = false;
            });

        while (loadingAPI)
        {
            yield return null;
        }

        Manager_Menu.Instance.Loading.SetActive(false);

        OnComplete(retValue);
    }
    #endregion
}
