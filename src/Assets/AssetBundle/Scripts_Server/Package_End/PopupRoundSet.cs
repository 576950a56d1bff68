/*
 * Lets the player fill twelve round party slots with monsters, see their combined battle point,
 * and save the party to the server. Slots are edited in TEMP_ROUND_LIST, which OnEnable loads from
 * StatesCurrent.ROUND_LIST; auto fill and manual selection both recompute BattlePoint and refresh
 * slot icons and the save button. EndContent.ROUND_MONSTER_SERVER_INDEX is written on load and on
 * manual selection, and EndContent.CURRENT_ROUND_SLOT carries the slot being picked from
 * ClickMonsterSelect to SelectMonster. Saving copies the working slots into
 * StatesCurrent.ROUND_LIST and sends them only when no slot is empty.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;

public class PopupRoundSet : MonoBehaviour {

    /// <summary>
    /// UseMonIcons, SlotInsert and SlotMonster are indexed in parallel with TEMP_ROUND_LIST, so
    /// each needs at least twelve entries.
    /// </summary>
    public MonsterIcon[] UseMonIcons;
    public GameObject[] SlotInsert;
    public GameObject[] SlotMonster;

    public Text TxBattlePoint;
    public Text TxSave;

    public Button BtSave;

    /// <summary>
    /// Screen total already passed through Formula.GetShowAttackPower; it is also the value sent on
    /// save.
    /// </summary>
    private ulong BattlePoint;

    /// <summary>
    /// Working copy of the twelve slots; a ServerIndex of -1 marks an empty slot.
    /// </summary>
    public MonsterSimple[] TEMP_ROUND_LIST = new MonsterSimple[12];

    void OnEnable()
    {
        for (int i = 0; i < TEMP_ROUND_LIST.Length; i++)
        {
            // Fills any null entry so later loops can read ServerIndex without null checks.
            if (TEMP_ROUND_LIST[i] == null)
                TEMP_ROUND_LIST[i] = new MonsterSimple();

            TEMP_ROUND_LIST[i].Reset();
            // Clears every slot first, so slots beyond StatesCurrent.ROUND_LIST's length stay
            // empty after UpdateRoundMonster.
            EndContent.ROUND_MONSTER_SERVER_INDEX[i] = -1;
        }

        UpdateRoundMonster();
        UpdateBattlePoint();
        UI_UpdateBattlePoint();
        UI_UpdateMonster();
        UI_UpdateButtonEnable();
    }

    public void ClickSaveSet()
    {
        // Every slot is copied into StatesCurrent.ROUND_LIST even when some are empty, before
        // readiness decides whether to send.
        bool isReady = true;
        ulong battlePower = 0;
        for (int i = 0; i < TEMP_ROUND_LIST.Length; i++)
        {
            if (TEMP_ROUND_LIST[i].ServerIndex == -1) isReady = false;
            StatesCurrent.ROUND_LIST[i].SetServerIndex(TEMP_ROUND_LIST[i].ServerIndex);
            battlePower += StatesCurrent.ROUND_LIST[i].GetBattlePoint();
        }

        StatesCurrent.BATTLE_POWER_ROUND = Formula.GetShowAttackPower(battlePower);

        // A party with any empty slot records a round battle power of 0 instead of the summed
        // value.
        if (!isReady) StatesCurrent.BATTLE_POWER_ROUND = 0;

        if (isReady)
        {
            StartCoroutine(CoSaveStart(
                (onComplete) =>
                {
                    if (onComplete)
                    {
                        Manager_Menu.Instance.Round_UpdateUserInfo();
                    }
                    else
                    {
                        Singleton<ServerManager>.Instance.ShowErrorPopup(ServerManager.eErroType.FAIL_SERVER_ETC);
                    }
                    // The popup closes after the request whether it succeeded or not.
                    Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopRoundSet);
                }
            ));
        }
        else
        {
            // With an empty slot nothing is sent; the button is refreshed to its disabled look.
            UI_UpdateButtonEnable();
        }
    }

    public void ClickAutoSet()
    {
        // Candidates come from MONSTER_LIST first, then GARAGE_LIST, so monster-list entries fill
        // slots before garage entries.
        List<MonsterSimple> addMonsterList = new List<MonsterSimple>();

        bool isAlreadyExist;
        bool isDuplicate = false;
        // A candidate is skipped when any slot already holds the same server index or the same
        // DicIndex.
        for (int i = 0; i < StatesCurrent.MONSTER_LIST.Count; i++)
        {
            isAlreadyExist = false;
            for (int j = 0; j < TEMP_ROUND_LIST.Length; j++)
            {
                // 중복 몬스터 체크
                if (TEMP_ROUND_LIST[j].ServerIndex == StatesCurrent.MONSTER_LIST[i].GetServerIndex() || TEMP_ROUND_LIST[j].DicIndex == StatesCurrent.MONSTER_LIST[i].GetMonsterDicIndex())
                {
                    isAlreadyExist = true;
                    break;
                }
            }

            if (!isAlreadyExist)
            {
                MonsterSimple monsterInfo = new MonsterSimple();
                monsterInfo.Reset();
                monsterInfo.SetServerIndex(StatesCurrent.MONSTER_LIST[i].GetServerIndex());
                addMonsterList.Add(monsterInfo);
            }
        }

        for (int i = 0; i < StatesCurrent.GARAGE_LIST.Count; i++)
        {
            isAlreadyExist = false;
            for (int j = 0; j < TEMP_ROUND_LIST.Length; j++)
            {
                // 중복 몬스터 체크
                if (TEMP_ROUND_LIST[j].ServerIndex == StatesCurrent.GARAGE_LIST[i].GetServerIndex() || TEMP_ROUND_LIST[j].DicIndex == StatesCurrent.GARAGE_LIST[i].GetMonsterDicIndex())
                {
                    isAlreadyExist = true;
                    break;
                }
            }

            if (!isAlreadyExist)
            {
                MonsterSimple monsterInfo = new MonsterSimple();
                monsterInfo.Reset();
                monsterInfo.SetServerIndex(StatesCurrent.GARAGE_LIST[i].GetServerIndex());
                addMonsterList.Add(monsterInfo);
            }
        }

        //가라지, 몬스터리스트 중복되는 몹 제거
        while (true)
        {
            isDuplicate = false;
            for (int i = 0; i < addMonsterList.Count; i++)
            {

                for (int j = 0; j < addMonsterList.Count; j++)
                {
                    if (i != j && addMonsterList[i].DicIndex == addMonsterList[j].DicIndex)
                    {
                        addMonsterList.RemoveAt(j);
                        isDuplicate = true;
                        break;
                    }
                }


            }

            if (!isDuplicate)
                break;

        }

        // Empty slots are filled in slot order from the front of the candidate list, e.g. empty
        // slots 3 and 7 with candidates A, B, C receive A and B and C goes unused; filled slots
        // are left alone.
        int count = 0;
        for (int i = 0; i < TEMP_ROUND_LIST.Length; i++)
        {
            if (TEMP_ROUND_LIST[i].ServerIndex == -1 && addMonsterList.Count > count)
            {
                TEMP_ROUND_LIST[i].SetServerIndex(addMonsterList[count].ServerIndex);
                count++;
            }
        }

        UpdateBattlePoint();
        UI_UpdateBattlePoint();
        UI_UpdateMonster();
        UI_UpdateButtonEnable();
    }

    public void ClickMonsterSelect(int index)
    {
        EndContent.CURRENT_ROUND_SLOT = index;
        // Stores the slot being edited, then opens the monster picker in ROUNDSET mode;
        // SelectMonster reads the stored slot.
        Singleton<Manager_Popup>.Instance.PopMonsterSelectAll.GetComponent<PopupSelectMonsterAll>().InitPopup(POPUP_TYPE.ROUNDSET, Mode_Type.GPBL_Param.ID.POPUP_BT_MONSTER_SELECT);
        Singleton<Manager_Popup>.Instance.PopupOpen(Mode_Type.GPBL_Param.ID.POPUP_BT_MONSTER_SELECT);
    }

    public void SelectMonster(int serverIndex)
    {
        // Ignores the call when no slot is pending (-1) or the slot is past the twelfth.
        if (EndContent.CURRENT_ROUND_SLOT == -1 || EndContent.CURRENT_ROUND_SLOT > 11) return;
        EndContent.ROUND_MONSTER_SERVER_INDEX[EndContent.CURRENT_ROUND_SLOT] = serverIndex;
        TEMP_ROUND_LIST[EndContent.CURRENT_ROUND_SLOT].SetServerIndex(serverIndex);
        UpdateBattlePoint();
        UI_UpdateBattlePoint();
        UI_UpdateMonster();
        UI_UpdateButtonEnable();
    }

    void UpdateBattlePoint()
    {
        BattlePoint = 0;
        for (int i = 0; i < TEMP_ROUND_LIST.Length; i++)
        {
            BattlePoint += TEMP_ROUND_LIST[i].GetBattlePoint();
        }
        // Sums raw per-slot points first, then converts the total once with
        // Formula.GetShowAttackPower.
        BattlePoint = (ulong)Formula.GetShowAttackPower(BattlePoint);
    }

    void UpdateRoundMonster()
    {
        // Loops over ROUND_LIST's length, which must not exceed TEMP_ROUND_LIST's length because
        // both are indexed with the same i.
        for (int i = 0; i < StatesCurrent.ROUND_LIST.Length; i++)
        {
            TEMP_ROUND_LIST[i].SetServerIndex(StatesCurrent.ROUND_LIST[i].ServerIndex);
            EndContent.ROUND_MONSTER_SERVER_INDEX[i] = StatesCurrent.ROUND_LIST[i].ServerIndex;
        }
    }

    public void UI_UpdateBattlePoint()
    {
        TxBattlePoint.text = LanguageData.ENDCONTENTS_TEXT[(int)ENDCONTENTS_TEXT.ENDCONTENTS_TOTAL] + ":" + BattlePoint.ToString();
    }

    public void UI_UpdateMonster()
    {
        for (int i = 0; i < TEMP_ROUND_LIST.Length; i++)
        {
            if (TEMP_ROUND_LIST[i].ServerIndex == -1)
            {
                SlotInsert[i].SetActive(true);
                SlotMonster[i].SetActive(false);
            }
            else
            {
                SlotInsert[i].SetActive(false);
                SlotMonster[i].SetActive(true);
                // Filled slots draw their icon from the MonsterSimple's list index and list type.
                UseMonIcons[i].UI_UpdateMonsterIconByListType(TEMP_ROUND_LIST[i].GetListIndex(), TEMP_ROUND_LIST[i].GetListType());
            }
        }
    }

    void UI_UpdateButtonEnable()
    {
        bool isReady = true;
        for (int i = 0; i < TEMP_ROUND_LIST.Length; i++)
        {
            if (TEMP_ROUND_LIST[i].ServerIndex == -1)
            {
                isReady = false;
                break;
            }
        }

        // Disabling the Button component blocks clicks; the gray tint on image and label marks
        // that state.
        BtSave.enabled = isReady;
        Color btColor;
        if (isReady) btColor = Color.white;
        else btColor = Color.gray;

        BtSave.gameObject.GetComponent<Image>().color = btColor;
        TxSave.color = btColor;
    }

    IEnumerator CoSaveStart(Action<bool> OnComplete)
    {
        Manager_Menu.Instance.Loading.SetActive(true);
        bool loadingAPI = true;
        bool retValue = false;
        bool isReady = true;

        // Builds the slot string from StatesCurrent.ROUND_LIST, which ClickSaveSet has just
        // updated, joining server indices with '@', e.g. 5, 9, 12 gives 5@9@12@ before the
        // trailing separator is removed.
        string monster_slot_number = string.Empty;
        for (int i = 0; i < StatesCurrent.ROUND_LIST.Length; i++)
        {
            monster_slot_number += StatesCurrent.ROUND_LIST[i].ServerIndex + "@";
            if(StatesCurrent.ROUND_LIST[i].ServerIndex == -1)
            {
                isReady = false;
            }
        }
        monster_slot_number = monster_slot_number.Remove(monster_slot_number.LastIndexOf('@'));

        Singleton<ServerManager>.Instance.Start_Co_API_ROUND_PARTY_SET(BattlePoint.ToString(), monster_slot_number, isReady, (ret)=> {
            retValue = ret;
            loadingAPI = false;
        });

        // Waits frame by frame until the save callback clears loadingAPI.
        while (loadingAPI)
        {
            yield return null;
        }

        Manager_Menu.Instance.Loading.SetActive(false);
        OnComplete(retValue);
    }
}
