/*
 * Fills the player info popup from shared static game state, with all labels built from
 * LanguageData tables at fixed indexes. InitUI runs the four section updates. They cover the
 * leader portrait and account text, rebirth and stage progress, idle speed and gold rate, and the
 * PVP, round, stage-climb and cursed records. The remaining methods are button handlers that open
 * other popups or jump to the rebirth tab.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupMyInfo : MonoBehaviour
{
    [Header("User Info")]
    public Image MonsterIcon;
    public Image MonsterBg;
    public Text MonsterSoulLv;
    public Text NickValue;
    public Text IDValue;
    public Text ServerValue;

    [Header("Play Info")]
    public Text RebirthValue;
    public Text MaxStageValue;
    public Text TotlaSoulValue;
    public Text MonsterCountValue;

    [Header("Idle Info")]
    public Text SpeedValue;
    public Text MaxCanStageValue;
    public Text GoldValue;

    [Header("Content Info")]
    public Text PVPValue;
    public Text StageValue;
    public Text CursedValue;
    public Text RoundValue;
   
    //----------------------------------------------------------------
    //FUNC: init popupMyinfo UI
    //----------------------------------------------------------------
    public void InitUI()
    {
        UI_UpdateUserInfo();
        UI_UpdatePlayInfo();
        UI_UpdateIdleInfo();
        UI_UpdateContentInfo();
    }

    //----------------------------------------------------------------
    //FUNC: update popupMyinfo User state
    //----------------------------------------------------------------
    public void UI_UpdateUserInfo()
    {
        // Turns the leader's index into a position in MONSTER_LIST; -1 means no match, and the
        // portrait and background then keep their previous sprites.
        int index = StatesCurrent.GetMonsterListIndex(StatesCurrent.GetLeaderMonsterIndex());
        if (index != -1)
        {
            // Grade 5 and above uses the upgraded portrait set. The image rect is resized to the
            // sprite's own rect size so portraits of different sizes keep their proportions.
            if(StatesCurrent.MONSTER_LIST[index].GetMonsterGrade() >= 5)
            {
                MonsterIcon.sprite = SpriteManager.Instance.PortaitSimpleUp[StatesCurrent.MONSTER_LIST[index].GetMonsterDicIndex()];
                MonsterIcon.gameObject.GetComponent<RectTransform>().sizeDelta = SpriteManager.Instance.PortaitSimpleUp[StatesCurrent.MONSTER_LIST[index].GetMonsterDicIndex()].rect.size;
            }
            else
            {
                MonsterIcon.sprite = SpriteManager.Instance.PortaitSimpleNormal[StatesCurrent.MONSTER_LIST[index].GetMonsterDicIndex()];
                MonsterIcon.gameObject.GetComponent<RectTransform>().sizeDelta = SpriteManager.Instance.PortaitSimpleNormal[StatesCurrent.MONSTER_LIST[index].GetMonsterDicIndex()].rect.size;
            }

            // The background is set only when the dictionary index falls inside DIC_HERO; the
            // hero's BASE_CATEGORY selects the KindBg sprite.
            if (StatesCurrent.MONSTER_LIST[index].GetMonsterDicIndex() != -1 && StatesCurrent.MONSTER_LIST[index].GetMonsterDicIndex() < Monster.DIC_HERO.Count)
            {
                MonsterBg.sprite = SpriteManager.Instance.KindBg[Monster.DIC_HERO[StatesCurrent.MONSTER_LIST[index].GetMonsterDicIndex()].BASE_CATEGORY];
            }
        }

        NickValue.text = LanguageData.NORMALGAME_TEXT[92] + " : " + StatesCurrent.GetNickName();
        IDValue.text = LanguageData.NORMALGAME_TEXT[93] + " : " + StatesCurrent.PLAYER_GAMECODE;
        // The server name comes from a two-dimensional table indexed by current language and
        // server index.
        ServerValue.text = LanguageData.NORMALGAME_TEXT[94] + " : " + LanguageData.SERVER[StatesCurrent.OPT_LANGUAGE,StatesCurrent.GetServerIndex()];
    }

    //----------------------------------------------------------------
    //FUNC: update popupMyinfo Play state
    //----------------------------------------------------------------
    public void UI_UpdatePlayInfo()
    {
        RebirthValue.text = LanguageData.NORMALGAME_TEXT[98] + " " + StatesCurrent.REBIRTH_COUNT;
        MaxStageValue.text = LanguageData.NORMALGAME_TEXT[100] + " " + StatesCurrent.GetMaxArrivalStage();
    }

    //----------------------------------------------------------------
    //FUNC: update popupMyinfo Idle state
    //----------------------------------------------------------------
    public void UI_UpdateIdleInfo()
    {
        // A negative idle speed counts as not yet computed, so it is recomputed before display.
        if(StatesCurrent.IDEL_SPEED < 0)
            StatesCurrent.UpdateIdeleSpeed();
        
        // Average stats are refreshed first so GOLD_EARNING_PER_MINUTE is current when read below.
        Mine.UpdateAverageStat();
        // Two decimals, e.g. a speed of 1.5 shows as "1.50", followed by a unit label.
        SpeedValue.text = string.Format("{0:0.00}", StatesCurrent.IDEL_SPEED) + "/" + LanguageData.NORMALGAME_TEXT[310];
        MaxCanStageValue.text = StatesCurrent.IDEL_MAX_REACHABLE_STAGE.ToString();
        // Gold per minute is multiplied by 0.2 and truncated before abbreviation, e.g. 1000 shows
        // as 200.
        GoldValue.text = CommonUtil.GetDigitToAlphabetic((System.UInt64)(Mine.GOLD_EARNING_PER_MINUTE*0.2)) + "/" + LanguageData.NORMALGAME_TEXT[310];
    }

    //----------------------------------------------------------------
    //FUNC: update popupMyinfo Content state
    //----------------------------------------------------------------
    public void UI_UpdateContentInfo()
    {
        // A top rank of 0 shows a dash instead of a number; win and lose counts are appended in
        // both cases.
        if (StatesCurrent.PVP_TOP_RANK == 0)
        {
            PVPValue.text = LanguageData.ENDCONTENTS_TEXT[LanguageData.ENDCONTENTS_TEXT_INDEX_RANK] + " -";
        }
        else
        {
            PVPValue.text = LanguageData.ENDCONTENTS_TEXT[LanguageData.ENDCONTENTS_TEXT_INDEX_RANK] + " " + StatesCurrent.PVP_TOP_RANK;
        }
        PVPValue.text += " (" + StatesCurrent.PVP_ACCUMULATE_WIN_COUNT + LanguageData.ENDCONTENTS_TEXT[LanguageData.ENDCONTENTS_TEXT_INDEX_WIN] + " / " + StatesCurrent.PVP_ACCUMULATE_LOSE_COUNT + LanguageData.ENDCONTENTS_TEXT[LanguageData.ENDCONTENTS_TEXT_INDEX_LOSE] + ")";

        if (StatesCurrent.ROUND_TOP_RANK == 0)
        {
            RoundValue.text = LanguageData.ENDCONTENTS_TEXT[LanguageData.ENDCONTENTS_TEXT_INDEX_RANK] + " -";
        }
        else
        {
            RoundValue.text = LanguageData.ENDCONTENTS_TEXT[LanguageData.ENDCONTENTS_TEXT_INDEX_RANK] + " " + StatesCurrent.ROUND_TOP_RANK;
        }
        RoundValue.text += " (" + StatesCurrent.ROUND_ACCUMULATE_WIN_COUNT + LanguageData.ENDCONTENTS_TEXT[LanguageData.ENDCONTENTS_TEXT_INDEX_WIN] + " / " + StatesCurrent.ROUND_ACCUMULATE_LOSE_COUNT + LanguageData.ENDCONTENTS_TEXT[LanguageData.ENDCONTENTS_TEXT_INDEX_LOSE] + ")";

        // Shows the larger of the best and current stage-climb records; when they are equal the
        // current value is shown, which is the same number.
        if (StatesCurrent.BEST_TOP_STAGE_CLIMBING > StatesCurrent.TOP_STAGE_CLIMBING)
        {
            StageValue.text = LanguageData.NORMALGAME_TEXT[86] + " " + StatesCurrent.BEST_TOP_STAGE_CLIMBING;
        }
        else
        {
            StageValue.text = LanguageData.NORMALGAME_TEXT[86] + " " + StatesCurrent.TOP_STAGE_CLIMBING;
        }

        // Same larger-of-two rule for the cursed kill count, with the count placed before the
        // label here.
        if (StatesCurrent.BEST_TOP_CURSED_KILL_COUNT > StatesCurrent.TOP_CURSED_KILL_COUNT)
        {
            CursedValue.text = StatesCurrent.BEST_TOP_CURSED_KILL_COUNT + " " + LanguageData.ENDCONTENTS_TEXT[LanguageData.ENDCONTENTS_TEXT_INDEX_ALL_DESTORY];
        }
        else
        {
            CursedValue.text = StatesCurrent.TOP_CURSED_KILL_COUNT + " " + LanguageData.ENDCONTENTS_TEXT[LanguageData.ENDCONTENTS_TEXT_INDEX_ALL_DESTORY];
        }
    }

    public void InsertMonsterInLeader()
    {
        Singleton<Manager_Popup>.Instance.PopupOpen(Manager_Popup.ePopup.EquipThisMonsterList);
    }

    public void LinkRebirth()
    {
        Singleton<Manager_Popup>.Instance.PopupClose(this.gameObject);

        // The sub tab is switched only if the main menu accepted the rebirth button. The Prestige
        // tab is set after the end of the current frame.
        if (Manager_Menu.Instance.MainMenu_Buttom_Click_COPY((int)Manager_Menu.MainMenu.Rebirth))
        {
            StartCoroutine(CoWaitForFrame((done) => {
                Manager_Menu.Instance.MiddleBottom_Town.GetComponent<Town_GameObject>().SetSubTapUI((int)Town_GameObject.eTapKind.Prestige);
            }));
        }
    }

    public void ChangeNick()
    {
        // A nickname equal to "unknown" opens the create popup with SetGotoContent(false); any
        // other name opens the change popup.
        if ("unknown".Equals(StatesCurrent.GetNickName()))
        {
            Singleton<Manager_Popup>.Instance.PopCreateNick.GetComponent<PopupChangeNick>().SetGotoContent(false);
            Singleton<Manager_Popup>.Instance.PopupOpen(Singleton<Manager_Popup>.Instance.PopCreateNick);
        }
        else
        {
            Singleton<Manager_Popup>.Instance.PopupOpen(Singleton<Manager_Popup>.Instance.PopChangeNick);
        }
    }

    System.Collections.IEnumerator CoWaitForFrame(System.Action<bool> done)
    {   // @ Wait One Frame
        // Waits until the end of the current frame, then calls done with true; the caller ignores
        // the flag.
        yield return new WaitForEndOfFrame();
        done(true);
    }

}
