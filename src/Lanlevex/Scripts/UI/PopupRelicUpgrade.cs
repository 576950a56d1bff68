/*
 * Runs the relic upgrade popup for one relic dictionary index. UI_InitState stores the index and
 * sets the shared IsUpgradeEnablel flag to true. It then runs the iron check, the material check,
 * the result preview and the button refresh in that order, so each check can clear the flag before
 * the button reads it. The material check also collects server slot indexes of the material
 * relics. MakeButton builds dash-joined strings for the server and runs a coroutine that shows the
 * loading overlay until the server answers. On success it updates local state, opens the gain
 * popup and refreshes the menus and monster stats.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PopupRelicUpgrade : MonoBehaviour
{
    public Text TxIronTotal;
    public Text TxIronNeed;
    public Text TxRelicName;
    public Text TxRelicExp;

    public Button BtMake;
    public Text TxMake;

    /// <summary>
    /// One icon slot per combine material; the material loop indexes this array by material
    /// position, so it needs at least as many entries as the relic's material list.
    /// </summary>
    public UpgradeRelicsIcon[] UseRelicList;
    public BookRelicsIcon MakeRelic;

    //attribute
    private int DIC_INDEX=0;
    /// <summary>
    /// Any failed check sets this to false; only UI_InitState sets it back to true, so calling the
    /// update methods alone can disable the button but never enable it.
    /// </summary>
    private bool IsUpgradeEnablel = false;
    /// <summary>
    /// Server slot indexes recorded in material order; entry 0 is sent as the slot to update, and
    /// after success it is split off from the rest for the local upgrade.
    /// </summary>
    private List<int> UseRelicListServerIndex = new List<int>();

    //----------------------------------------------------------------
    //FUNC: page init state
    //----------------------------------------------------------------
    public void UI_InitState(int index)
    {
        DIC_INDEX = index;
        IsUpgradeEnablel = true;

        UI_UpdateResIronState();
        UI_UpdateResUseRelicState();
        UI_UpdateMakeRelicState();
        UI_UpdateMakeButton();
    }

    //----------------------------------------------------------------
    //FUNC: update state - resource iron
    //----------------------------------------------------------------
    public void UI_UpdateResIronState()
    {
        TxIronTotal.text = StatesResources.IRON.ToString();
        // The cost table is indexed by tier minus one, so a tier 1 relic reads entry 0 and the
        // tier must be at least 1.
        TxIronNeed.text = Relic._COST_IRON_UPGRADE[Relic.DIC_RELIC[DIC_INDEX].TIER - 1].ToString();

        //can make check.
        if (StatesResources.EnoughIron((ulong)Relic._COST_IRON_UPGRADE[Relic.DIC_RELIC[DIC_INDEX].TIER - 1]) == false)
        {
            IsUpgradeEnablel = false;
        }
    }

    //----------------------------------------------------------------
    //FUNC: update state - resource need list relics
    //----------------------------------------------------------------
    public void UI_UpdateResUseRelicState()
    {
        //initialize
        for (int i = 0; i < UseRelicList.Length; i++)
        {
            // Hiding every slot first keeps slots past this relic's material count hidden after
            // showing a relic that had more materials; the slot list is rebuilt each call.
            UseRelicList[i].gameObject.SetActive(false);
        }
        UseRelicListServerIndex.Clear();

        //check
        int needCount;
        int relicServerIndex;
        // Both the material count and the material ids come from the relic's
        // RELICS_COMBINE_MATERIAL list.
        for (int i = 0; i < Relic.DIC_RELIC[DIC_INDEX].RELICS_COMBINE_MATERIAL.Count; i++)
        {
            UseRelicList[i].gameObject.SetActive(true);

            // needCount comes back through the out parameter, and only a positive value records
            // the returned slot index.
            relicServerIndex = StatesCurrent.GetRelicServerIndex(Relic.DIC_RELIC[DIC_INDEX].RELICS_COMBINE_MATERIAL[i], out needCount);

            if (needCount > 0)
            {
                UseRelicListServerIndex.Add(relicServerIndex);
            }

            //can make check.
            if (UseRelicList[i].UI_UpdateRelicsIcon(Relic.DIC_RELIC[DIC_INDEX].RELICS_COMBINE_MATERIAL[i], 1, needCount) == false)
            {                
                // UI_UpdateRelicsIcon gets the material id, 1 and needCount, and a false return
                // blocks the upgrade.
                IsUpgradeEnablel = false;
            }
        }
    }

    //----------------------------------------------------------------
    //FUNC: update state - make relic
    //----------------------------------------------------------------
    public void UI_UpdateMakeRelicState()
    {
        MakeRelic.UI_UpdateRelicsIconByReward(DIC_INDEX);
        TxRelicName.text = LanguageData.RELIC_NAME[DIC_INDEX];
        TxRelicExp.text = LanguageData.RELIC_INFO[DIC_INDEX];
    }

    //----------------------------------------------------------------
    //FUNC: update state - button active
    //----------------------------------------------------------------
    public void UI_UpdateMakeButton()
    {
        // Disabling the Button component stops clicks, and the gray tint on the image and label
        // shows that state.
        BtMake.enabled = IsUpgradeEnablel;
        if(IsUpgradeEnablel)
        {
            BtMake.image.color = Color.white;
            TxMake.color = Color.white;
        }
        else
        {
            BtMake.image.color = Color.gray;
            TxMake.color = Color.gray;
        }
    }

    //----------------------------------------------------------------
    //FUNC: make relic button action
    //----------------------------------------------------------------
    public void MakeButton()
    {
        //server work asynch clientSave
        string del_relic_slot_number = string.Empty;
        string del_relic_slot_vs_id = string.Empty;
        // Remaining iron after the tier cost, sent as text; the unsigned subtraction relies on the
        // iron check having passed.
        string save_iron_value = (StatesResources.IRON - (ulong)Relic._COST_IRON_UPGRADE[Relic.DIC_RELIC[DIC_INDEX].TIER - 1]).ToString();
        
        // Joins material ids with '-' and leaves the dash off the last one, e.g. materials 12 and
        // 30 give "12-30".
        for (int i=0; i < Relic.DIC_RELIC[DIC_INDEX].RELICS_COMBINE_MATERIAL.Count; i++)
        {
            if (i == Relic.DIC_RELIC[DIC_INDEX].RELICS_COMBINE_MATERIAL.Count-1)
            {
                del_relic_slot_vs_id += Relic.DIC_RELIC[DIC_INDEX].RELICS_COMBINE_MATERIAL[i].ToString();
            }
            else
            {
                del_relic_slot_vs_id += Relic.DIC_RELIC[DIC_INDEX].RELICS_COMBINE_MATERIAL[i].ToString() + "-";
            }
        }
        
        // Same joining for the recorded slot indexes, e.g. slots 3 and 7 give "3-7"; an empty list
        // leaves the string empty.
        for (int i=0; i < UseRelicListServerIndex.Count; i++)
        {
            if (i == UseRelicListServerIndex.Count-1)
            {
                del_relic_slot_number += UseRelicListServerIndex[i].ToString();
            }
            else
            {
                del_relic_slot_number += UseRelicListServerIndex[i].ToString() + "-";
            }
        }

                
        // Reads UseRelicListServerIndex[0] here, so at least one slot must have been recorded; the
        // lambda runs only after the coroutine hides the loading overlay.
        StartCoroutine(CoAncientRuinsWork(del_relic_slot_number, del_relic_slot_vs_id, UseRelicListServerIndex[0].ToString(), DIC_INDEX.ToString(), save_iron_value, (OnComplete) => {
            if (OnComplete)
            {
                int useRelicSlotIndex = UseRelicListServerIndex[0];
                // After the first slot is removed, only the other material slots remain, and
                // UpgradeRelic receives them separately from the kept slot.
                UseRelicListServerIndex.RemoveAt(0);


                //local save
                StatesCurrent.UpgradeRelic(DIC_INDEX, useRelicSlotIndex, UseRelicListServerIndex);
                // Iron is deducted locally only after the server reports success, using the same
                // tier cost as the check.
                StatesResources.SpentIron((ulong)Relic._COST_IRON_UPGRADE[Relic.DIC_RELIC[DIC_INDEX].TIER - 1]);

                //page move
                Singleton<Manager_Popup>.Instance.PopupClose(this.gameObject, true);
                // The gain popup's icon is set before it opens, so it shows the upgraded relic's
                // index.
                Singleton<Manager_Popup>.Instance.PopRelicGain.GetComponent<PopupRelicGain>().UI_SetInit(DIC_INDEX);
                Singleton<Manager_Popup>.Instance.PopupOpen(Manager_Popup.ePopup.RelicGain);


                // @ Update all recovered relic state
                Manager_Menu.Instance.ResetOptiRelic();
                // The menus are refreshed first, then each monster in MONSTER_LIST recomputes its
                // current stats before the monster and ruins lists redraw.
                Manager_Menu.Instance.UpdateMiddleState();

                for (int i = 0; i < StatesCurrent.MONSTER_LIST.Count; i++)
                {
                    StatesCurrent.MONSTER_LIST[i].UpdateCurrentStat();
                }
                Manager_Menu.Instance.RefreshOptiMonster();
                Manager_Menu.Instance.UpdateRuinsList();

            }
            else
            {
                //server error processing.
                Singleton<ServerManager>.Instance.ShowErrorPopup(ServerManager.eErroType.FAIL_SERVER_ETC);
            }

        }));
        
    }

    //-------------------------------------------------------------------------------------
    //FUNC: ancient ruins (recover)
    //      - include loading effect
    //-------------------------------------------------------------------------------------
    System.Collections.IEnumerator CoAncientRuinsWork
        (string del_relic_slot_number, string del_relic_slot_vs_id, string update_relic_slot_number, string update_relic_id, string save_iron_value, System.Action<bool> OnComplete)
    {
        // The overlay stays on until the server callback clears loadingAPI.
        Manager_Menu.Instance.Loading.SetActive(true);
        
        bool loadingAPI = true;
        bool retValue = false;

        // The callback clears the flag and stores the result; the loop below yields one frame at a
        // time until then instead of blocking.
        Singleton<ServerManager>.Instance.Start_Co_API_ANCIENT_RUINS_WORK(del_relic_slot_number, del_relic_slot_vs_id, update_relic_slot_number, update_relic_id, save_iron_value, (done) => {
            loadingAPI = false;
            retValue = done;
        });

        while (loadingAPI)
        {
            yield return null;
        }

        Manager_Menu.Instance.Loading.SetActive(false);

        // Called after the overlay is hidden, with the server's success value.
        OnComplete(retValue);
    }

}
