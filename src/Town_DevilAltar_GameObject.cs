/*
 * Lets the player sacrifice up to four selected monsters at an altar in exchange for souls and
 * per-category altar points, which raise the Demon, Undead, Ghost and Beast power percentages.
 * OnEnable clears the selection, recomputes current and preview stats and redraws every label,
 * slot and button. Clicking a slot stores its index in the static DevilAltar.USE_SLOT_INDEX and
 * opens a picker, and SelectMonster then fills that slot and recalculates the preview. Starting a
 * run goes through CoUseStart, which sends dash-joined slot data and new totals to the server,
 * waits on a flag, applies the result locally and then hands success or failure to a callback that
 * resets and redraws the screen.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class Town_DevilAltar_GameObject : MonoBehaviour {
    //UI
    public Text TxCurrentDemonPoint;
    public Text TxCurrentUndeadPoint;
    public Text TxCurrentGhostPoint;
    public Text TxCurrentBeastPoint;

    /// <summary>
    /// Labels for the power percentage that the accumulated points give, filled from the
    /// Current*Stat fields.
    /// </summary>
    public Text TxCurrentDemonStat;
    public Text TxCurrentUndeadStat;
    public Text TxCurrentGhostStat;
    public Text TxCurrentBeastStat;
    
    /// <summary>
    /// Preview labels for the points the selected monsters would add; UI_UpdateUpdatePoint leaves
    /// them blank when a value is zero or below.
    /// </summary>
    public Text TxUpdateDemonPoint;
    public Text TxUpdateUndeadPoint;
    public Text TxUpdateGhostPoint;
    public Text TxUpdateBeastPoint;

    /// <summary>
    /// Preview labels for the power that the preview points alone would give, shown as "+N%" or
    /// left blank.
    /// </summary>
    public Text TxUpdateDemonStat;
    public Text TxUpdateUndeadStat;
    public Text TxUpdateGhostStat;
    public Text TxUpdateBeastStat;
    
    /// <summary>
    /// Soul reward labels: the full sum of the selected monsters' spent soul, and 70% of it,
    /// matching the 0.7 factor the normal run applies.
    /// </summary>
    public Text TxCollectionSoul_100;
    public Text TxCollectionSoul_70;
    
    /// <summary>
    /// Both start buttons are enabled and tinted white only while at least one slot holds a
    /// monster, otherwise disabled and grey.
    /// </summary>
    public Button BtActive_100;
    public Button BtActive_70;
    
    /// <summary>
    /// Extra images tinted together with their button by UI_UpdateButtonEnable.
    /// </summary>
    public Image[] ImgActive_100;
    public Image[] ImgActive_70;
    
    public Text TxActive_100;
    public Text TxActive_70;
    
    //CustomClass
    public MonsterIcon[] UseMonIcons;

    /// <summary>
    /// Per-slot objects indexed in parallel with UseMonsterList: SlotInsert shows an empty slot and
    /// SlotMonster a filled one, so each array needs at least four entries.
    /// </summary>
    public GameObject[]  SlotInsert;
    public GameObject[] SlotMonster;
    ////////////////////Setting
    //CurrentStat
    int CurrentDemonStat;
    int CurrentUndeadStat;
    int CurrentGhostStat;
    int CurrentBeastStat;
    //UpdatePoint
    int UpdateDemonPoint;
    int UpdateUndeadPoint;
    int UpdateGhostPoint;
    int UpdateBeastPoint;
    //UpdateStat
    int UpdateDemonStat;
    int UpdateUndeadStat;
    int UpdateGhostStat;
    int UpdateBeastStat;
    
    /// <summary>
    /// CollectSoul is the full spent-soul sum of the current selection; retCollectSoul is the
    /// amount awarded by the last run (70% for a normal run) and is read by the result popup after
    /// completion.
    /// </summary>
    ulong CollectSoul;
    ulong retCollectSoul;
    ulong[] CollectSoulList = new ulong[4];
    
    /// <summary>
    /// Four selection slots; entries stay null until ResetUseMonster creates them, and a
    /// ServerIndex of -1 marks a slot as empty.
    /// </summary>
    MonsterSimple[] UseMonsterList = new MonsterSimple[4];
    List<MonsterUser> CURRENT_LIST;
    
    /// <summary>
    /// Resets run before any calculation so that stale picks from an earlier visit neither feed the
    /// preview nor stay in the static slot array.
    /// </summary>
    void OnEnable()
    {
        ResetUpatePoint();
        ResetUseMonster();

        // Current stats must be computed before the UI methods below read them.
        UpdateCurrentStat();
        UpdateUpdateStat();
        
        UI_UpdateCurrentPoint();
        UI_UpdateCurrentStat();
        
        UI_UpdateUpdatePoint();
        UI_UpdateUpdateStat();
        
       UI_UpdateUseMonsterIcon();
        UI_UpdateCollectSoul();
        
        UI_UpdateButtonEnable();
    }

    /// <summary>
    /// Stores the clicked slot in a static so that SelectMonster, called once a monster is picked,
    /// knows which slot to fill.
    /// </summary>
    public void ClickMonsterSelect(int index)
    {
        DevilAltar.USE_SLOT_INDEX = index;
        Singleton<Manager_Popup>.Instance.PopMonsterSelectAll.GetComponent<PopupSelectMonsterAll>().InitPopup(0, PopupType.DevilAltarMonsterSelect);
        Singleton<Manager_Popup>.Instance.PopupOpen(PopupType.DevilAltarMonsterSelect);
    }

    public void SelectMonster(int serverIndex)
    {

        // USE_SLOT_INDEX is -1 after ResetUseMonster, so a pick that arrives without a slot having
        // been clicked is ignored.
        if (DevilAltar.USE_SLOT_INDEX == -1)
        {
            return;
        }

        // The choice is kept both in the static server-index array and in the local slot object,
        // which supplies category, grade and soul for the calculations.
        DevilAltar.USE_MONSTER_SERVER_INDEX[DevilAltar.USE_SLOT_INDEX] = serverIndex;
        UseMonsterList[DevilAltar.USE_SLOT_INDEX].SetServerIndex(serverIndex);

        // Points are recomputed before stats because UpdateUpdateStat derives the preview stats
        // from the preview points.
        UpdateUpdatePoint();
        UpdateUpdateStat();
        UI_UpdateCollectSoul();
        UI_UpdateUpdatePoint();
        UI_UpdateUpdateStat();
        UI_UpdateUseMonsterIcon();
        UI_UpdateButtonEnable();
    }

    /// <summary>
    /// Normal run: requires at least one filled slot and awards 70% of the spent soul; with no
    /// filled slot it only refreshes the buttons.
    /// </summary>
    public void ClickUseStartNormal()
    {
        bool canUse = false;

        for (int i = 0; i < UseMonsterList.Length; i++)
        {
            if (UseMonsterList[i].ServerIndex != -1)
            {
                canUse = true;
                break;
            }
        }

        if (canUse)
        {
            // The result popup is given the preview points and retCollectSoul before
            // ResetUpatePoint clears them, so this order must be kept.
            StartCoroutine(CoUseStart(false, (onComplete) => {

                if (onComplete)
                {
                    Singleton<Manager_Popup>.Instance.PopResultPoint.GetComponent<PopupResultPoint>().UI_SetInit(UpdateDemonPoint, UpdateUndeadPoint, UpdateGhostPoint, UpdateBeastPoint, retCollectSoul);
                    Singleton<Manager_Popup>.Instance.PopupOpen(PopupType.DevilAltarFinish);

                    // After a successful run the sacrificed monsters are gone, so selection and
                    // preview are cleared and every display is rebuilt from the new totals.
                    ResetUpatePoint();
                    ResetUseMonster();

                    UpdateCurrentStat();
                    UpdateUpdateStat();

                    UI_UpdateCurrentPoint();
                    UI_UpdateCurrentStat();

                    UI_UpdateUpdatePoint();
                    UI_UpdateUpdateStat();

                    UI_UpdateUseMonsterIcon();
                    UI_UpdateCollectSoul();

                    UI_UpdateButtonEnable();

                    Manager_Menu.Instance.UpdateMiddleState();
                }
                else
                {
                    // On failure nothing is reset, so the selection stays in place for another
                    // attempt.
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
    /// Ad run: checks for a filled slot, then either shows a rewarded video or, when
    /// StatesCurrent.TERM_SERVER_OK is false, opens the terms popup instead.
    /// </summary>
    public void ClickUseStartAds()
    {
        bool canUse = false;

        for (int i = 0; i < UseMonsterList.Length; i++)
        {
            if (UseMonsterList[i].ServerIndex != -1)
            {
                canUse = true;
                break;
            }
        }

        if (canUse)
        {

            if (StatesCurrent.TERM_SERVER_OK)
            {
                // The loading overlay is switched on before the video and the component itself is
                // passed to the ads manager.
                Manager_Menu.Instance.Loading.SetActive(true);
                SingletonShop<AdsMananger>.InstanceAds.ShowRewardVideoForDevilAltar(this);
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
    /// Runs the altar with isAds true, so the full spent soul is awarded instead of 70%; it checks
    /// the slots itself, separately from ClickUseStartAds.
    /// </summary>
    public void ResultUseStartAds()
    {
        bool canUse = false;

        for (int i = 0; i < UseMonsterList.Length; i++)
        {
            if (UseMonsterList[i].ServerIndex != -1)
            {
                canUse = true;
                break;
            }
        }

        if (canUse)
        {
            // Same completion handling as the normal run, including reading the preview points
            // before they are reset.
            StartCoroutine(CoUseStart(true, (onComplete) => {

                if (onComplete)
                {
                    Singleton<Manager_Popup>.Instance.PopResultPoint.GetComponent<PopupResultPoint>().UI_SetInit(UpdateDemonPoint, UpdateUndeadPoint, UpdateGhostPoint, UpdateBeastPoint, retCollectSoul);
                    Singleton<Manager_Popup>.Instance.PopupOpen(PopupType.DevilAltarFinish);

                    ResetUpatePoint();
                    ResetUseMonster();

                    UpdateCurrentStat();
                    UpdateUpdateStat();

                    UI_UpdateCurrentPoint();
                    UI_UpdateCurrentStat();

                    UI_UpdateUpdatePoint();
                    UI_UpdateUpdateStat();

                    UI_UpdateUseMonsterIcon();
                    UI_UpdateCollectSoul();

                    UI_UpdateButtonEnable();

                    Manager_Menu.Instance.UpdateMiddleState();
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
    /// All four point labels share one language entry as their prefix and differ only in the total
    /// shown.
    /// </summary>
    public void UI_UpdateCurrentPoint()
    {
        TxCurrentDemonPoint.text = LanguageData.NORMALGAME_TEXT[359] + " : " + DevilAltar.DEMON_POINT_PLAYER.ToString();
        TxCurrentUndeadPoint.text = LanguageData.NORMALGAME_TEXT[359] + " : " + DevilAltar.UNDEAD_POINT_PLAYER.ToString();
        TxCurrentGhostPoint.text = LanguageData.NORMALGAME_TEXT[359] + " : " + DevilAltar.GHOST_POINT_PLAYER.ToString();
        TxCurrentBeastPoint.text = LanguageData.NORMALGAME_TEXT[359] + " : " + DevilAltar.BEAST_POINT_PLAYER.ToString();
    }

    /// <summary>
    /// Each category uses its own language entry followed by "+N%", where N comes from the
    /// Current*Stat fields.
    /// </summary>
    public void UI_UpdateCurrentStat()
    {
        TxCurrentDemonStat.text = LanguageData.NORMALGAME_TEXT[22] + " : +" + (CurrentDemonStat).ToString() + "%";
        TxCurrentUndeadStat.text = LanguageData.NORMALGAME_TEXT[23] + " : +" + (CurrentUndeadStat).ToString() + "%";
        TxCurrentGhostStat.text = LanguageData.NORMALGAME_TEXT[24] + " : +" + (CurrentGhostStat).ToString() + "%";
        TxCurrentBeastStat.text = LanguageData.NORMALGAME_TEXT[27] + " : +" + (CurrentBeastStat).ToString() + "%";
    }
    
    /// <summary>
    /// Only positive preview points are shown, so categories without a selected monster stay blank.
    /// </summary>
    public void UI_UpdateUpdatePoint()
    {
        if (UpdateDemonPoint > 0)
        {
            TxUpdateDemonPoint.text = "+" + UpdateDemonPoint.ToString();
        }
        else
        {
            TxUpdateDemonPoint.text = string.Empty;
        }

        if (UpdateUndeadPoint > 0)
        {
            TxUpdateUndeadPoint.text = "+" + UpdateUndeadPoint.ToString();
        }
        else
        {
            TxUpdateUndeadPoint.text = string.Empty;
        }

        if (UpdateGhostPoint > 0)
        {
            TxUpdateGhostPoint.text = "+" + UpdateGhostPoint.ToString();
        }
        else
        {
            TxUpdateGhostPoint.text = string.Empty;
        }

        if (UpdateBeastPoint > 0)
        {
            TxUpdateBeastPoint.text = "+" + UpdateBeastPoint.ToString();
        }
        else
        {
            TxUpdateBeastPoint.text = string.Empty;
        }
    }

    /// <summary>
    /// Same positive-only rule for the preview power percentages.
    /// </summary>
    public void UI_UpdateUpdateStat()
    {
        if (UpdateDemonStat > 0)
        {
            TxUpdateDemonStat.text = "+" + UpdateDemonStat.ToString() + "%";
        }
        else
        {
            TxUpdateDemonStat.text = string.Empty;
        }

        if (UpdateUndeadStat > 0)
        {
            TxUpdateUndeadStat.text = "+" + UpdateUndeadStat.ToString() + "%";
        }
        else
        {
            TxUpdateUndeadStat.text = string.Empty;
        }

        if (UpdateGhostStat > 0)
        {
            TxUpdateGhostStat.text = "+" + UpdateGhostStat.ToString() + "%";
        }
        else
        {
            TxUpdateGhostStat.text = string.Empty;
        }

        if (UpdateBeastStat > 0)
        {
            TxUpdateBeastStat.text = "+" + UpdateBeastStat.ToString() + "%";
        }
        else
        {
            TxUpdateBeastStat.text = string.Empty;
        }
    }

    /// <summary>
    /// Sums the spent soul of every created slot; for example a total of 1000 shows 1000 on the
    /// full label and 700 on the 70% label.
    /// </summary>
    void UI_UpdateCollectSoul()
    {
        CollectSoul = 0;
        for(int i = 0; i < UseMonsterList.Length; i++)
        {
            if(UseMonsterList[i] != null)
            {
                // Unlike the other slot loops this one skips null entries, so it also works before
                // ResetUseMonster has filled the array.
                CollectSoul += UseMonsterList[i].GetSpentSoul();
            }
        }        
        TxCollectionSoul_70.text = CommonUtil.GetDigitToAlphabetic((ulong)(CollectSoul * (float)(0.7)), false);
        TxCollectionSoul_100.text = CommonUtil.GetDigitToAlphabetic(CollectSoul, false);
    }

    /// <summary>
    /// Dereferences every slot without a null check, so ResetUseMonster must have run first, as
    /// OnEnable ensures.
    /// </summary>
    void UI_UpdateButtonEnable()
    {
        bool canUse = false;

        for (int i = 0; i < UseMonsterList.Length; i++)
        {
            if (UseMonsterList[i].ServerIndex != -1)
            {
                canUse = true;
                break;
            }
        }

        // Setting Button.enabled turns off the click handling, while the colour change below shows
        // the state visually.
        BtActive_100.enabled = canUse;
        BtActive_70.enabled = canUse;

        Color color;

        if (canUse)
            color = Color.white;
        else
            color = Color.grey;

        BtActive_100.gameObject.GetComponent<Image>().color = color;
        BtActive_70.gameObject.GetComponent<Image>().color = color;
        TxCollectionSoul_100.color = color;
        TxCollectionSoul_70.color = color;
        TxActive_100.color = color;
        TxActive_70.color = color;
        
        for (int i = 0; i < ImgActive_100.Length; i++)
        {
            ImgActive_100[i].color = color;
        }

        for (int i = 0; i < ImgActive_70.Length; i++)
        {
            ImgActive_70[i].color = color;
        }
    }

    /// <summary>
    /// Empty slots show the insert placeholder, filled slots show a monster icon.
    /// </summary>
    void UI_UpdateUseMonsterIcon()
    {
        for (int i = 0; i < UseMonsterList.Length; i++)
        {
            if (UseMonsterList[i].ServerIndex == -1)
            {
                SlotInsert[i].SetActive(true);
                SlotMonster[i].SetActive(false);
            }
            else
            {
                SlotInsert[i].SetActive(false);
                SlotMonster[i].SetActive(true);

                // Server indexes above Monster.GARAGE_OFFSET belong to garage monsters, whose
                // icons are looked up through the garage rather than the main list; the same test
                // picks the removal call after a successful run.
                if (UseMonsterList[i].ServerIndex > Monster.GARAGE_OFFSET)
                {
                    UseMonIcons[i].UI_UpdateMonsterIconByGarage(UseMonsterList[i].GetListIndex());
                }
                else
                {
                    UseMonIcons[i].UI_UpdateMonsterIconByList(UseMonsterList[i].GetListIndex());
                }
            }
        }
    }

    /// <summary>
    /// Clears and rebuilds the preview points: each slot adds Formula.GetAltarPoint of its grade to
    /// its category's total, and category values outside 0–3 add nothing. For example, two category
    /// 1 monsters of the same grade give UpdateUndeadPoint twice that grade's point value.
    /// </summary>
    void UpdateUpdatePoint()
    {
        UpdateDemonPoint = 0;            
        UpdateUndeadPoint = 0;             
        UpdateGhostPoint = 0;       
        UpdateBeastPoint = 0;

        for (int i = 0; i < UseMonsterList.Length; i++)
        {
            switch (UseMonsterList[i].Category)
            {
                case 0:
                    UpdateDemonPoint += Formula.GetAltarPoint(UseMonsterList[i].Grade);
                    break;
                case 1:
                    UpdateUndeadPoint += Formula.GetAltarPoint(UseMonsterList[i].Grade);
                    break;
                case 2:
                    UpdateGhostPoint += Formula.GetAltarPoint(UseMonsterList[i].Grade);
                    break;
                case 3:
                    UpdateBeastPoint += Formula.GetAltarPoint(UseMonsterList[i].Grade);
                    break;
            }
        }
    }

    /// <summary>
    /// Derives the current power of each category from the player's accumulated altar points.
    /// </summary>
    void UpdateCurrentStat()
    {
        CurrentDemonStat = Formula.GetDemonPower(DevilAltar.DEMON_POINT_PLAYER);          
        CurrentUndeadStat = Formula.GetUndeadPower(DevilAltar.UNDEAD_POINT_PLAYER);          
        CurrentGhostStat = Formula.GetGhostPower(DevilAltar.GHOST_POINT_PLAYER);
        CurrentBeastStat = Formula.GetBeastPower(DevilAltar.BEAST_POINT_PLAYER);
    }

    /// <summary>
    /// Preview power is computed from the preview points alone, not from current plus preview, so
    /// it shows only what the new points contribute.
    /// </summary>
    void UpdateUpdateStat()
    {
        UpdateDemonStat = Formula.GetDemonPower(UpdateDemonPoint);
        UpdateUndeadStat = Formula.GetUndeadPower(UpdateUndeadPoint);
        UpdateGhostStat = Formula.GetGhostPower(UpdateGhostPoint);
        UpdateBeastStat = Formula.GetBeastPower(UpdateBeastPoint);
    }

    void ResetUpatePoint()
    {
        UpdateDemonPoint = 0;
        UpdateUndeadPoint = 0;
        UpdateGhostPoint = 0;
        UpdateBeastPoint = 0;
    }

    void ResetUpateStat()
    {
        UpdateDemonStat = 0;
        UpdateUndeadStat = 0;
        UpdateGhostStat = 0;
        UpdateBeastStat = 0;
    }

    /// <summary>
    /// Creates slot objects on first use, then empties each slot and its static server index, and
    /// sets USE_SLOT_INDEX to -1 so SelectMonster ignores picks until a slot is clicked again.
    /// </summary>
    void ResetUseMonster()
    {
        for (int i = 0; i < UseMonsterList.Length; i++)
        {
            if (UseMonsterList[i] == null)
            {
                UseMonsterList[i] = new MonsterSimple();
            }

            UseMonsterList[i].Reset();
            DevilAltar.USE_MONSTER_SERVER_INDEX[i] = -1;
        }
        CollectSoul = 0;
        DevilAltar.USE_SLOT_INDEX = -1;
    }

    /// <summary>
    /// Shows the loading overlay, builds the request, waits for the server callback and finally
    /// reports the result to OnComplete.
    /// </summary>
    IEnumerator CoUseStart(bool isAds, System.Action<bool> OnComplete)
    {
        Manager_Menu.Instance.Loading.SetActive(true);
        bool loadingAPI = true;
        bool retValue = false;

        // Cleared here because it is rebuilt from the filled slots below.
        retCollectSoul = 0;
        string monster_slot_number = string.Empty;
        string monster_slot_vs_id = string.Empty;
        string monster_slot_vs_soul_lv = string.Empty;
        string monster_slot_vs_grade = string.Empty;

        // Each filled slot appends its value and a dash to four parallel strings; for example
        // slots holding server indexes 12 and 40 give "12-40-" before the trailing dash is
        // removed.
        for (int i = 0; i < UseMonsterList.Length; i++)
        {
            if (UseMonsterList[i].ServerIndex != -1)
            {
                monster_slot_number += UseMonsterList[i].ServerIndex+"-";
                monster_slot_vs_id += UseMonsterList[i].DicIndex + "-";
                monster_slot_vs_grade += UseMonsterList[i].Grade+  "-";
                monster_slot_vs_soul_lv += UseMonsterList[i].GetSoulLv()+"-";
                retCollectSoul += UseMonsterList[i].GetSpentSoul();
            }
        }
        // Removing from the last dash drops the trailing separator; callers check for a filled
        // slot first because with no dash LastIndexOf returns -1 and Remove throws.
        monster_slot_number = monster_slot_number.Remove(monster_slot_number.LastIndexOf('-'));
        monster_slot_vs_id = monster_slot_vs_id.Remove(monster_slot_vs_id.LastIndexOf('-'));
        monster_slot_vs_grade = monster_slot_vs_grade.Remove(monster_slot_vs_grade.LastIndexOf('-'));
        monster_slot_vs_soul_lv = monster_slot_vs_soul_lv.Remove(monster_slot_vs_soul_lv.LastIndexOf('-'));

        if (!isAds)
        {
            // A normal run keeps 70% of the spent soul: 1000 becomes 700, the cast truncating any
            // fraction.
            retCollectSoul = (ulong)(retCollectSoul * 0.7f);
        }

        // The server receives the new totals, current soul plus the reward and each player point
        // total plus its preview, rather than just the amounts gained.
        Singleton<ServerManager>.Instance.Start_Co_API_DEVIL_ALTAR_WORK(monster_slot_number,
                                                                        monster_slot_vs_id,
                                                                        monster_slot_vs_soul_lv,
                                                                        monster_slot_vs_grade,
                                                                        (retCollectSoul + (ulong)StatesResources.SOUL).ToString(),
                                                                        (UpdateDemonPoint + DevilAltar.DEMON_POINT_PLAYER).ToString(),
                                                                        (UpdateUndeadPoint + DevilAltar.UNDEAD_POINT_PLAYER).ToString(),
                                                                        (UpdateGhostPoint + DevilAltar.GHOST_POINT_PLAYER).ToString(),
                                                                        (UpdateBeastPoint + DevilAltar.BEAST_POINT_PLAYER).ToString(),
                                                                        (ret) => {

                                                                            // Only on success are the same changes applied
                                                                            // locally: message, soul income, point totals and
                                                                            // removal of the sacrificed monsters.
                                                                            if (ret)
                                                                            {
                                                                                Manager_Menu.Instance.SendMassageDevil();
                                                                                StatesResources.IncomeSoul(retCollectSoul);

                                                                                DevilAltar.DEMON_POINT_PLAYER += UpdateDemonPoint;
                                                                                DevilAltar.UNDEAD_POINT_PLAYER += UpdateUndeadPoint;
                                                                                DevilAltar.GHOST_POINT_PLAYER += UpdateGhostPoint;
                                                                                DevilAltar.BEAST_POINT_PLAYER += UpdateBeastPoint;

                                                                                // Each filled slot's monster is removed from the
                                                                                // garage or the main list, depending on
                                                                                // GARAGE_OFFSET.
                                                                                for (int i = 0; i < UseMonsterList.Length; i++)
                                                                                {
                                                                                    if (UseMonsterList[i].ServerIndex != -1)
                                                                                    {
                                                                                        if (UseMonsterList[i].ServerIndex > Monster.GARAGE_OFFSET)
                                                                                        {
                                                                                            StatesCurrent.RemoveGarage(UseMonsterList[i].ServerIndex, 0);
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            StatesCurrent.RemoveMonster(UseMonsterList[i].ServerIndex, 0);
                                                                                        }
                                                                                    }
                                                                                }

                                                                                // Dungeons are refreshed after the removal so they
                                                                                // reflect monsters that no longer exist.
                                                                                for (int i = 0; i < StatesCurrent.DUNGEON_LIST.Count; i++)
                                                                                {
                                                                                    StatesCurrent.DUNGEON_LIST[i].UpdateEmptyMonster();
                                                                                }
                                                                                
                                                                                // The cached monster and garage views are reset and
                                                                                // the mine, dungeon and training views refreshed so
                                                                                // no screen still shows the sacrificed monsters.
                                                                                Manager_Menu.Instance.ResetOptiMonster();
                                                                                Manager_Menu.Instance.ResetOptiGarage();

                                                                                Manager_Menu.Instance.RefreshOptiMine();
                                                                                Manager_Menu.Instance.RefreshOptiDungeon();
                                                                                Manager_Menu.Instance.RefreshOptiTraining();
                                                                                Manager_Menu.Instance.UpdateMiddleState();
                                                                            }

                                                                            // The flag is cleared whatever the result, so the
                                                                            // wait loop below always ends once the server
                                                                            // responds.
                                                                            retValue = ret;
                                                                            loadingAPI = false;

                                                                        });

        while (loadingAPI) yield return null;

        // The overlay is hidden before OnComplete runs, so the result popup or error popup opened
        // there appears without it.
        Manager_Menu.Instance.Loading.SetActive(false);

        OnComplete(retValue);
    }
}
