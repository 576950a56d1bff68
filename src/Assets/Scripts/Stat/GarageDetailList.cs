/*
 * Fills one row of the garage list from StatesCurrent.GARAGE_LIST at ListIndex and lets the player
 * move that monster into the battle roster. SetIndex must run before UI_UpdateForSRIA, because
 * every lookup uses ListIndex. UI_UpdateForSRIA reloads fonts when the language has changed, then
 * writes the name, order, icon, equipped items, gold level and stats, and refreshes the
 * go-to-battle button. That button is enabled only while MONSTER_LIST holds fewer monsters than
 * GetMaxMonsterList. MoveSlot asks the server through CoMoveSlot to move the garage monster into a
 * free battle slot, and changes local state and refreshes the menus only when the server reports
 * success.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class GarageDetailList : MonoBehaviour
{
    /// <summary>
    /// Position in StatesCurrent.GARAGE_LIST. UI_UpdateGoldLv and MoveSlot treat -1 as no monster
    /// and return early.
    /// </summary>
    private int ListIndex;
    /// <summary>
    /// Language whose font is currently applied. Starting at -1 makes the first SetFont call always
    /// load a font.
    /// </summary>
    private int CURRENT_LANGUAGE = -1;
    private bool EnableGoToBattle;
    public Text monName;        // monster name
    public Text orderNum;       // monster order
    public MonsterIcon monIcon;
    public Text soulLv;
    public Text goldLv;
    public Text statAtk;
    public Text statHp;
    public Text statMagic;
    public GameObject[] Item;
    public MountItem[] ItemObj;
    public Text AddMonsterExplain;
    public Button BtGoToBattle;
    public Image ImgGoToBattle;
    public Text TxGoToBattle;

    void Start()
    {
        // Stores the opposite of the enabled condition so UI_UpdateBtGoToBattle sees a change and
        // applies the button state and colours on its first call. Example: with 3 monsters and a
        // max of 5 this stores false, the check computes true, and the button is switched on.
        EnableGoToBattle = (StatesCurrent.MONSTER_LIST.Count >= StatesCurrent.GetMaxMonsterList()) ? true : false;
        UI_UpdateBtGoToBattle();
    }
    //===================================================================================
    public void SetIndex(int index)
    {
        ListIndex = index;
    }
    public int GetIndex()
    {
        return ListIndex;
    }
    //===================================================================================
    private void SetFont()
    {
        if (CURRENT_LANGUAGE != StatesCurrent.OPT_LANGUAGE)
        {
            CURRENT_LANGUAGE = StatesCurrent.OPT_LANGUAGE;
            // The font is loaded from Resources/Fonts under the name listed for the language, so
            // OPT_LANGUAGE must be a valid index into LANG_FONT_NAME.
            Font font = (Font)Resources.Load("Fonts/" + LanguageConst.LANG_FONT_NAME[CURRENT_LANGUAGE]);
            statAtk.font = font;
            statHp.font = font;
            statMagic.font = font;
            monName.font = font;
            orderNum.font = font;
            soulLv.font = font;
            goldLv.font = font;
            AddMonsterExplain.font = font;
            TxGoToBattle.font = font;
            // The button caption is rewritten only here, so it changes only when the language
            // changes.
            TxGoToBattle.text = LanguageData.NORMALGAME_TEXT[364];
        }
    }
    //===================================================================================
    public void UI_UpdateForSRIA()
    {
        SetFont();
        UI_UpdateBase();
        UI_Update();
        UI_UpdateBtGoToBattle();
    }

    private void UI_UpdateBase()
    {
        monName.text = LanguageData.MONSTER_HERO_NAME[StatesCurrent.GARAGE_LIST[ListIndex].GetMonsterDicIndex()];
        orderNum.text = (ListIndex + 1).ToString();
        monIcon.UI_UpdateMonsterIconByGarage(ListIndex);
        UI_UpdateItem();
    }

    private void UI_UpdateItem()
    {
        // Slots 3 and 4 are hidden first and then reopened by grade. Above 6 opens both, above 5
        // but not above 6 opens slot 3 only, and anything lower keeps both hidden. Example: grade
        // 7 shows both slots.
        Item[3].transform.parent.gameObject.SetActive(false);
        Item[4].transform.parent.gameObject.SetActive(false);
        if (StatesCurrent.GARAGE_LIST[ListIndex].GetMonsterGrade() > 6)
        {
            Item[3].transform.parent.gameObject.SetActive(true);
            Item[4].transform.parent.gameObject.SetActive(true);
        }
        else if (StatesCurrent.GARAGE_LIST[ListIndex].GetMonsterGrade() > 5)
        {
            Item[3].transform.parent.gameObject.SetActive(true);
        }

        for (int i = 0; i < StatesCurrent.GARAGE_LIST[ListIndex].GetEquipmentCount(); i++)
        {
            // An equipment index of -1 marks an empty slot.
            if (StatesCurrent.GARAGE_LIST[ListIndex].GetEquipmentIndex(i) != -1)
            {
                int index = -1;
                // Linear search for the user's equipment whose server index matches this slot. If
                // none matches, the slot is hidden instead of keeping old contents.
                for (int j = 0; j < StatesCurrent.EQUIPMENT_LIST_USER.Count; j++)
                {
                    if (StatesCurrent.EQUIPMENT_LIST_USER[j].GetServerIndex() ==
                        StatesCurrent.GARAGE_LIST[ListIndex].GetEquipmentIndex(i))
                    {
                        index = j;
                        break;
                    }
                }
                if (index != -1)
                {
                    Item[i].SetActive(true);
                    ItemObj[i].UI_SetInit(StatesCurrent.EQUIPMENT_LIST_USER[index].GetEquipmentType(), StatesCurrent.EQUIPMENT_LIST_USER[index].GetLevel());
                }
                else
                {
                    Item[i].SetActive(false);
                }
            }
            else
            {
                Item[i].SetActive(false);
            }
        }
    }

    private void UI_Update()
    {
        UI_UpdateGoldLv();
        statAtk.text = StatesCurrent.GARAGE_LIST[ListIndex].GetStatStrAtkView();
        statHp.text = StatesCurrent.GARAGE_LIST[ListIndex].GetStatStrHpView();
        statMagic.text = StatesCurrent.GARAGE_LIST[ListIndex].GetStatStrMagicView();
    }

    void UI_UpdateGoldLv()
    {
        // Guards against an unset or out-of-range index before reading the gold level.
        if (ListIndex == -1 || StatesCurrent.GARAGE_LIST.Count <= ListIndex)
        {
            return;
        }

        goldLv.text = "Lv." + StatesCurrent.GARAGE_LIST[ListIndex].CURRENT_GOLD_LV;
    }

    #region GOTO BATTLE
    private void UI_UpdateBtGoToBattle()
    {
        // Returns early when the stored state already matches the roster count, so the button and
        // colours are touched only on a change.
        if (EnableGoToBattle == ((StatesCurrent.MONSTER_LIST.Count < StatesCurrent.GetMaxMonsterList()) ? true : false))
        {
            return;
        }
        EnableGoToBattle = (StatesCurrent.MONSTER_LIST.Count < StatesCurrent.GetMaxMonsterList()) ? true : false;
        BtGoToBattle.enabled = EnableGoToBattle;
        if (EnableGoToBattle)
        {
            ImgGoToBattle.color = Color.white;
            TxGoToBattle.color = Color.white;
        }
        else
        {
            ImgGoToBattle.color = Color.gray;
            TxGoToBattle.color = Color.gray;
        }
    }
    #endregion 
    public void UI_AddMonsterExplain()
    {
        AddMonsterExplain.text = LanguageData.NORMALGAME_TEXT[344];
        SetFont();
    }

    public void ClickMonsterInfo()
    {
        Singleton<Manager_Popup>.Instance.PopMonsterInfo.GetComponent<PopupMonsterInfo>().SetMonsterIndex(StatesCurrent.GARAGE_LIST[ListIndex].GetMonsterDicIndex(), StatesCurrent.GARAGE_LIST[ListIndex].GetMonsterGrade(), 1, ListIndex);
        Singleton<Manager_Popup>.Instance.PopupOpen(1001);
    }

    public void ClickAddMonster()
    {
        Singleton<Manager_Popup>.Instance.PopupOpen(1030);
    }

    public void ClickGoToBattle()
    {
        MoveSlot();
    }

    public void MoveSlot()
    {
        if (ListIndex == -1)
        {
            return;
        }

        // One-element array filled by reference. It stays -1 when GetServerIndexForAddMonsters
        // finds no target, and then the move is abandoned.
        int[] addServerIndex = new int[1] { -1 };
        int delServerIndex = StatesCurrent.GARAGE_LIST[ListIndex].GetServerIndex();
        int addSlotType = 0;
        int delSlotType = 1;

        StatesCurrent.GetServerIndexForAddMonsters(ref addServerIndex);

        if (addServerIndex[0] == -1)
        {
            return;
        }

        // The garage monster's server index is sent as the from slot and the found index as the to
        // slot. Local state changes only inside the success branch of the callback.
        StartCoroutine(CoMoveSlot(delServerIndex.ToString(), addServerIndex[0].ToString(), (bool OnComplete) =>
        {
            if (OnComplete)
            {
                StatesCurrent.MoveSlot(addServerIndex[0], delServerIndex, addSlotType, delSlotType, 0);

                // After the local move, each dungeon rechecks its empty monster slots and the
                // menus are reset or refreshed so every view shows the new roster.
                for (int i = 0; i < StatesCurrent.DUNGEON_LIST.Count; i++)
                {
                    StatesCurrent.DUNGEON_LIST[i].UpdateEmptyMonster();
                }
                Manager_Menu.Instance.ResetOptiMonster();
                Manager_Menu.Instance.ResetOptiGarage();
                Manager_Menu.Instance.RefreshOptiMine();
                Manager_Menu.Instance.RefreshOptiDungeon();
                Manager_Menu.Instance.RefreshOptiTraining();
                Manager_Menu.Instance.UpdateMiddleState();
            }
            else
            {
                Singleton<ServerManager>.Instance.ShowErrorPopup(ServerManager.eErroType.FAIL_SERVER_ETC);
            }
        }));
    }

    IEnumerator CoMoveSlot(string from_slot_number, string to_slot_number, System.Action<bool> OnComplete)
    {
        // Shows the loading overlay and polls once per frame until the server callback clears
        // loadingAPI. It then hides the overlay and passes retValue to OnComplete.
        Manager_Menu.Instance.Loading.SetActive(true);
        bool loadingAPI = true;
        bool retValue = false;

        Singleton<ServerManager>.Instance.Start_Co_API_MONSTER_MOVE(from_slot_number, to_slot_number, (bool done) =>
        {
            loadingAPI = false;
            retValue = done;
        });
        loadingAPI = true;
        retValue = true;

        while (loadingAPI)
        {
            yield return null;
        }

        Manager_Menu.Instance.Loading.SetActive(false);
        OnComplete(retValue);
    }
}
