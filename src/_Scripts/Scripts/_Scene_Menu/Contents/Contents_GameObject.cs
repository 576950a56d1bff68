/*
 * Controls the end-content menu and its sub tabs: 0 main, 1 KindPVP, 2 Stage, 3 CursedMine, 4
 * Round and 5 Dante. SetSubTapUI hides every panel and tab button, shows the chosen pair, starts
 * that panel's load, then runs the countdown and state updates. CURRENT_SUB_TAP is set only there
 * and gates most other public methods, so timers, ticket counts and reloads reach only the panel
 * on screen. The main tab's labels are written directly here. Sub panels call back into
 * NoticeCalculate, and the Round, KindPVP, CursedMine and Dante wrappers pass calls through to
 * them.
 */
using GPresto.Protector.Variables;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Contents_GameObject : MonoBehaviour
{
    public GameObject TapMainButton;

    public GameObject TapKindPVPButton;

    public GameObject TapCursedMineButton;

    public GameObject TapStageButton;

    public GameObject TapRoundButton;

    public GameObject TapDanteButton;

    public GameObject TapMain;

    public GameObject TapKindPVP;

    public GameObject TapCursedMine;

    public GameObject TapStage;

    public GameObject TapRound;

    public GameObject TapDante;

    //----------  오른쪽 상단 버튼!

    public EnterButton BtContentRankPvp;

    public EnterButton BtContentDante;

    public EnterButton BtContentCurse;

    public EnterButton BtContentStage;

    public EnterButton BtContentRound;

    //------------------------Sub Content-------------------

    public Content_KindPVP_GameObject KindPVP;

    public Content_CuresedMine_GameObject CursedMine;

    public Content_Stage_GameObject Stage;

    public Content_Round_GameObject Round;

    public Content_Dante_GameObject Dante;

    public Text StageLeagueState;

    public Text StageButtonState;

    //------------------  LeagueTime

    public Text PvpLeagueDayRemainTime;

    public Text PvpLeagueWeekRemainTime;

    public Text CursedLeagueWeekRemainTime;

    public Text StageLeagueWeekRemainTime;

    public Text RoundLeagueDayRemainTime;

    public Text RoundLeagueWeekRemainTime;

    public GameObject CursedExp;

    public GameObject StageExp;

    /// <summary>
    /// Index of the open sub tab; it is 0 until SetSubTapUI runs and uses the numbering of that
    /// method's switch.
    /// </summary>
    private int CURRENT_SUB_TAP;

    /// <summary>
    /// The entry buttons and weekly labels start visible, and both Exp objects start hidden.
    /// </summary>
    private void Start()
    {
        BtContentDante.SetActive(isActive: true);
        BtContentRound.SetActive(isActive: true);
        BtContentCurse.SetActive(isActive: true);
        BtContentStage.SetActive(isActive: true);

        CursedExp.SetActive(false);
        StageExp.SetActive(false);

        CursedLeagueWeekRemainTime.gameObject.SetActive(true);
        StageLeagueState.gameObject.SetActive(true);
        StageLeagueWeekRemainTime.gameObject.SetActive(true);
    }

    /// <summary>
    /// The (bool) test is Unity's check for a missing or destroyed object, so references already
    /// gone during teardown are skipped rather than touched.
    /// </summary>
    private void OnDisable()
    {
        if ((bool)TapMainButton)
        {
            TapMainButton.SetActive(value: false);
        }
        if ((bool)TapKindPVPButton)
        {
            TapKindPVPButton.SetActive(value: false);
        }
        if ((bool)TapCursedMineButton)
        {
            TapCursedMineButton.SetActive(value: false);
        }
        if ((bool)TapStageButton)
        {
            TapStageButton.SetActive(value: false);
        }
        if ((bool)TapRoundButton)
        {
            TapRoundButton.SetActive(value: false);
        }
        
        if ((bool)TapDanteButton)
        {
            TapDanteButton.SetActive(value: false);
        }
    }

    /// <summary>
    /// Battle power is recomputed first. Then every tab button and panel is hidden, so afterwards
    /// at most one panel and one button show.
    /// </summary>
    public void SetSubTapUI(int subTap = 0)
    {
        UpdateBattlePower();
        CURRENT_SUB_TAP = subTap;
        TapMainButton.SetActive(value: false);
        TapKindPVPButton.SetActive(value: false);
        TapCursedMineButton.SetActive(value: false);
        TapStageButton.SetActive(value: false);
        TapRoundButton.SetActive(value: false);
        TapDanteButton.SetActive(value: false);
        TapMain.SetActive(value: false);
        TapKindPVP.SetActive(value: false);
        TapCursedMine.SetActive(value: false);
        TapStage.SetActive(value: false);
        TapRound.SetActive(value: false);
        TapDante.SetActive(value: false);
        // The Exp text stays off except on the main tab.
        Manager_Menu.Instance.SetTextExp(false);
        // Tab 5 shows Dante without loading anything. An unlisted value shows the main panel
        // without its button, and because CURRENT_SUB_TAP keeps that value, the main-tab timers
        // below write nothing.
        switch (CURRENT_SUB_TAP)
        {
            case 0:
                TapMain.SetActive(value: true);
                TapMainButton.SetActive(value: true);
                Manager_Menu.Instance.SetTextExp(true);
                break;
            case 1:
                TapKindPVP.SetActive(value: true);
                TapKindPVPButton.SetActive(value: true);
                KindPVP.LoadUserList();
                break;
            case 3:
                TapCursedMine.SetActive(value: true);
                TapCursedMineButton.SetActive(value: true);
                CursedMine.LoadUserList();
                break;
            case 2:
                TapStage.SetActive(value: true);
                TapStageButton.SetActive(value: true);
                Stage.LoadUserList();
                break;
            case 4:
                TapRound.SetActive(value: true);
                TapRoundButton.SetActive(value: true);
                Round.LoadUserList();
                break;
            case 5:
                TapDante.SetActive(value: true);
                TapDanteButton.SetActive(value: true);
                break;
            default:
                TapMain.SetActive(value: true);
                break;
        }
        // These run after the switch, so they read the new CURRENT_SUB_TAP and touch only the
        // opened tab's labels.
        UI_UpdateLeagueDayCoolTIme();
        UI_UpdateLeagueWeekPvpCoolTime();
        UI_UpdateLeagueWeekCursedCoolTime();
        UI_UpdateLeagueWeekStageCoolTime();
        UI_UpdatePvpRefreshTime();
        UI_UpdateStageState();
    }

    /// <summary>
    /// Sums GetEndBattleScoreByCalculate over MONSTER_LIST as a ulong, converts the sum with
    /// Formula.GetShowAttackPower and stores it in BATTLE_POWER; an empty list passes 0.
    /// </summary>
    private void UpdateBattlePower()
    {
        ulong battleScore = 0uL;
        for (int i = 0; i < StatesCurrent.MONSTER_LIST.Count; i++)
        {
            battleScore += StatesCurrent.MONSTER_LIST[i].GetEndBattleScoreByCalculate();
        }
        StatesCurrent.BATTLE_POWER = (GPInt)Formula.GetShowAttackPower(battleScore);
    }

    public int GetSubTabIndex()
    {
        return CURRENT_SUB_TAP;
    }

    /// <summary>
    /// Refreshes the KindPVP, CursedMine, Stage and Round panels whichever tab is open; Dante is
    /// not included.
    /// </summary>
    public void UI_UpdatePVP()
    {
        KindPVP.UI_UpdateUserInfo();
        KindPVP.UI_UpdateUserList();
        CursedMine.UI_UpdateUserInfo();
        CursedMine.UI_UpdateRecentRecord();
        Stage.UI_UpdateUserInfo();
        Stage.UI_UpdateRecentRecord();
        Round.UI_UpdateUserInfo();
        Round.UI_UpdateUserList();

        UI_UpdateStageState();
    }

    /// <summary>
    /// Called by sub panels on result code 3: it returns to the main tab through SetSubTapUI's
    /// default of 0, then opens popup 204.
    /// </summary>
    public void NoticeCalculate()
    {
        SetSubTapUI();
        Singleton<Manager_Popup>.Instance.PopupOpen(204);
    }

    public void PVP_BattleStartByRuby()
    {
        KindPVP.PVP_BattleStartByRuby();
    }

    public void PVP_RefreshUserList(bool needRuby)
    {
        KindPVP.RefreshUserList(needRuby);
    }

    /// <summary>
    /// Only while tab 1 is open: it re-shows that panel and button, then reloads the list.
    /// </summary>
    public void PVP_UpdateUserList()
    {
        if (CURRENT_SUB_TAP == 1)
        {
            TapKindPVP.SetActive(value: true);
            TapKindPVPButton.SetActive(value: true);
            KindPVP.LoadUserList();
        }
    }

    //---------1:1 타입

    public void Round_UpdateUserInfo()
    {
        Round.UI_UpdateUserInfo();
    }

    /// <summary>
    /// Forwards with no index; Round uses the opponent that its PVP_BattleStart stored.
    /// </summary>
    public void Round_BattleStartByRuby()
    {
        Round.PVP_BattleStartByRuby();
    }

    public void Round_RefreshUserList()
    {
        Round.RefreshUserList();
    }

    /// <summary>
    /// Same rule as the KindPVP version, using tab 4.
    /// </summary>
    public void Round_UpdateUserList()
    {
        if (CURRENT_SUB_TAP == 4)
        {
            TapRound.SetActive(value: true);
            TapRoundButton.SetActive(value: true);
            Round.LoadUserList();
        }
    }

    //------------Dante

    public void Dante_UpdateUI()
    {

        // Only re-shows the Dante panel and button; unlike the other tabs, nothing is loaded.
        if (CURRENT_SUB_TAP == 5)
        {
            TapDante.SetActive(value: true);
            TapDanteButton.SetActive(value: true);
        }
    }

    public void Dante_UpdateUserInfo()
    {
        Dante.UI_UpdateUserInfo();
    }

    public void Dante_BattleStartByRuby()
    {
        Dante.BattleStartByRuby();
    }

    /// <summary>
    /// This method and the wrappers down to UI_UpdateDanteTicketCoolTIme forward only while their
    /// tab is open: 1 for KindPVP, 4 for Round and 5 for Dante.
    /// </summary>
    public void UI_UpdatePvpRefreshTime()
    {
        if (CURRENT_SUB_TAP == 1)
        {
            KindPVP.UI_UpdatePvpRefreshTime();
        }
    }

    public void UI_UpdatePvpTicketCount()
    {
        if (CURRENT_SUB_TAP == 1)
        {
            KindPVP.UI_UpdatePvpTicketCount();
        }
    }

    public void UI_UpdatePvpTicketCoolTIme()
    {
        if (CURRENT_SUB_TAP == 1)
        {
            KindPVP.UI_UpdatePvpTicketCoolTIme();
        }
    }

    public void UI_UpdateRoundRefreshTime()
    {
        if (CURRENT_SUB_TAP == 4)
        {
            Round.UI_UpdatePvpRefreshTime();
        }
    }

    public void UI_UpdateRoundTicketCount()
    {
        if (CURRENT_SUB_TAP == 4)
        {
            Round.UI_UpdatePvpTicketCount();
        }
    }

    public void UI_UpdateRoundTicketCoolTIme()
    {
        if (CURRENT_SUB_TAP == 4)
        {
            Round.UI_UpdatePvpTicketCoolTIme();
        }
    }

    public void UI_UpdateDanteTicketCount()
    {
        if (CURRENT_SUB_TAP == 5)
        {
            Dante.UI_UpdateTicketCount();
        }
    }

    public void UI_UpdateDanteTicketCoolTIme()
    {
        if (CURRENT_SUB_TAP == 5)
        {
            Dante.UI_UpdateTicketCoolTIme();
        }
    }

    //---------1:100 타입

    public void Cursed_UpdateUserList()
    {
        // The Cursed wrappers follow the same tab rule with tab 3, and the Stage ones with tab 2.
        if (CURRENT_SUB_TAP == 3)
        {
            TapCursedMine.SetActive(value: true);
            TapCursedMineButton.SetActive(value: true);
            CursedMine.LoadUserList();
        }
    }

    public void Cursed_BattleStartByRuby()
    {
        CursedMine.CuresedStartByRuby();
    }

    /// <summary>
    /// Opens the stage tab directly while IS_PROCESS_STAGE is set; otherwise it asks the server for
    /// its time and reacts to the returned code.
    /// </summary>
    public void StageButtonClick()
    {
        if (EndContent.IS_PROCESS_STAGE)
        {
            SetSubTapUI(2);
        }
        else
        {
            StartCoroutine(CoCheckEnterTime(delegate (int onComplete)
            {
                // Code 1 opens popup 120, 2 shows the generic server error and 4 opens popup 121;
                // any other code does nothing.
                switch (onComplete)
                {
                    case 1:
                        Singleton<Manager_Popup>.Instance.PopupOpen(120);
                        break;
                    case 2:
                        Singleton<ServerManager>.Instance.ShowErrorPopup(ServerManager.eErroType.FAIL_SERVER_ETC);
                        break;
                    case 4:
                        Singleton<Manager_Popup>.Instance.PopupOpen(121);
                        break;
                }
            }));
        }
    }

    public void UI_UpdateMaxStage()
    {
        if (CURRENT_SUB_TAP == 2)
        {
            Stage.UI_UpdateMaxStage();
        }
    }

    public void UI_UpdateCursedTicketCount()
    {
        if (CURRENT_SUB_TAP == 3)
        {
            CursedMine.UI_UpdateTicketCount();
        }
    }

    public void UI_UpdateCursedTicketCoolTIme()
    {
        if (CURRENT_SUB_TAP == 3)
        {
            CursedMine.UI_UpdateTicketCoolTIme();
        }
    }

    /// <summary>
    /// On the main tab, the PVP and Round day labels both show LEAGUE_DAY_REMAIN_TIME; for example,
    /// 3725 seconds give "01H 02M 05S" after the ENDCONTENTS_TEXT[0] prefix. Tabs 1 and 4 delegate
    /// to their panels.
    /// </summary>
    public void UI_UpdateLeagueDayCoolTIme()
    {
        if (CURRENT_SUB_TAP == 0)
        {
            PvpLeagueDayRemainTime.text = LanguageData.ENDCONTENTS_TEXT[0] + " : " + (EndContent.LEAGUE_DAY_REMAIN_TIME / 3600).ToString("D2") + "H " + (EndContent.LEAGUE_DAY_REMAIN_TIME % 3600 / 60).ToString("D2") + "M " + (EndContent.LEAGUE_DAY_REMAIN_TIME % 3600 % 60).ToString("D2") + "S";
            RoundLeagueDayRemainTime.text = LanguageData.ENDCONTENTS_TEXT[0] + " : " + (EndContent.LEAGUE_DAY_REMAIN_TIME / 3600).ToString("D2") + "H " + (EndContent.LEAGUE_DAY_REMAIN_TIME % 3600 / 60).ToString("D2") + "M " + (EndContent.LEAGUE_DAY_REMAIN_TIME % 3600 % 60).ToString("D2") + "S";
        }
        else if (CURRENT_SUB_TAP == 1)
        {
            KindPVP.UI_UpdateLeagueDayCoolTIme();
        }
        else if (CURRENT_SUB_TAP == 4)
        {
            Round.UI_UpdateLeagueDayCoolTIme();
        }
    }

    /// <summary>
    /// On the main tab this writes all four weekly labels: PVP and Round from the PVP time, plus
    /// the Cursed and Stage labels, which the two methods below also write on their own.
    /// </summary>
    public void UI_UpdateLeagueWeekPvpCoolTime()
    {
        if (CURRENT_SUB_TAP == 0)
        {
            // Whole days come first, then the remainder is split into hours, minutes and seconds;
            // for example, 90061 gives "01D 01H 01M 01S".
            int days = EndContent.LEAGUE_WEEK_PVP_REMAIN_TIME / 86400;
            int hours = (EndContent.LEAGUE_WEEK_PVP_REMAIN_TIME - days * 60 * 60 * 24) / 3600;
            int minutes = (EndContent.LEAGUE_WEEK_PVP_REMAIN_TIME - days * 60 * 60 * 24 - hours * 3600) / 60;
            int seconds = EndContent.LEAGUE_WEEK_PVP_REMAIN_TIME % 60;

            PvpLeagueWeekRemainTime.text = LanguageData.ENDCONTENTS_TEXT[1] + " : " + days.ToString("D2") + "D " + hours.ToString("D2") + "H " + minutes.ToString("D2") + "M " + seconds.ToString("D2") + "S";
            RoundLeagueWeekRemainTime.text = LanguageData.ENDCONTENTS_TEXT[1] + " : " + days.ToString("D2") + "D " + hours.ToString("D2") + "H " + minutes.ToString("D2") + "M " + seconds.ToString("D2") + "S";

            days = EndContent.LEAGUE_WEEK_CURSED_REMAIN_TIME / 86400;
            hours = (EndContent.LEAGUE_WEEK_CURSED_REMAIN_TIME - days * 60 * 60 * 24) / 3600;
            minutes = (EndContent.LEAGUE_WEEK_CURSED_REMAIN_TIME - days * 60 * 60 * 24 - hours * 3600) / 60;
            seconds = EndContent.LEAGUE_WEEK_CURSED_REMAIN_TIME % 60;

            CursedLeagueWeekRemainTime.text = LanguageData.ENDCONTENTS_TEXT[1] + " : " + days.ToString("D2") + "D " + hours.ToString("D2") + "H " + minutes.ToString("D2") + "M " + seconds.ToString("D2") + "S";

            days = EndContent.LEAGUE_WEEK_STAGE_REMAIN_TIME / 86400;
            hours = (EndContent.LEAGUE_WEEK_STAGE_REMAIN_TIME - days * 60 * 60 * 24) / 3600;
            minutes = (EndContent.LEAGUE_WEEK_STAGE_REMAIN_TIME - days * 60 * 60 * 24 - hours * 3600) / 60;
            seconds = EndContent.LEAGUE_WEEK_STAGE_REMAIN_TIME % 60;

            StageLeagueWeekRemainTime.text = LanguageData.ENDCONTENTS_TEXT[1] + " : " + days.ToString("D2") + "D " + hours.ToString("D2") + "H " + minutes.ToString("D2") + "M " + seconds.ToString("D2") + "S";
        }
        // Other tabs delegate to their own panel; tab 5 has no weekly label here.
        if (CURRENT_SUB_TAP == 1)
        {
            KindPVP.UI_UpdateLeagueWeekCoolTIme();
        }
        else if (CURRENT_SUB_TAP == 3)
        {
            CursedMine.UI_UpdateLeagueWeekCoolTIme();
        }
        else if (CURRENT_SUB_TAP == 2)
        {
            Stage.UI_UpdateLeagueWeekCoolTIme();
        }
        else if (CURRENT_SUB_TAP == 4)
        {
            Round.UI_UpdateLeagueWeekCoolTIme();
        }
    }

    /// <summary>
    /// Writes only the Cursed weekly label, on the main tab only, using the same split.
    /// </summary>
    public void UI_UpdateLeagueWeekCursedCoolTime()
    {
        if (CURRENT_SUB_TAP == 0)
        {
            int days = EndContent.LEAGUE_WEEK_CURSED_REMAIN_TIME / 86400;
            int hours = (EndContent.LEAGUE_WEEK_CURSED_REMAIN_TIME - days * 60 * 60 * 24) / 3600;
            int minutes = (EndContent.LEAGUE_WEEK_CURSED_REMAIN_TIME - days * 60 * 60 * 24 - hours * 3600) / 60;
            int seconds = EndContent.LEAGUE_WEEK_CURSED_REMAIN_TIME % 60;

            CursedLeagueWeekRemainTime.text = LanguageData.ENDCONTENTS_TEXT[1] + " : " + days.ToString("D2") + "D " + hours.ToString("D2") + "H " + minutes.ToString("D2") + "M " + seconds.ToString("D2") + "S";
        }
    }

    /// <summary>
    /// Writes only the Stage weekly label, on the main tab only, using the same split.
    /// </summary>
    public void UI_UpdateLeagueWeekStageCoolTime()
    {
        if (CURRENT_SUB_TAP == 0)
        {
            int days = EndContent.LEAGUE_WEEK_STAGE_REMAIN_TIME / 86400;
            int hours = (EndContent.LEAGUE_WEEK_STAGE_REMAIN_TIME - days * 60 * 60 * 24) / 3600;
            int minutes = (EndContent.LEAGUE_WEEK_STAGE_REMAIN_TIME - days * 60 * 60 * 24 - hours * 3600) / 60;
            int seconds = EndContent.LEAGUE_WEEK_STAGE_REMAIN_TIME % 60;

            StageLeagueWeekRemainTime.text = LanguageData.ENDCONTENTS_TEXT[1] + " : " + days.ToString("D2") + "D " + hours.ToString("D2") + "H " + minutes.ToString("D2") + "M " + seconds.ToString("D2") + "S";
        }
    }

    /// <summary>
    /// Main tab only: a running stage league shows texts 100 and 103 with a green state label, and
    /// otherwise texts 99 and 98 in yellow.
    /// </summary>
    public void UI_UpdateStageState()
    {
        if (CURRENT_SUB_TAP == 0)
        {
            if (EndContent.IS_PROCESS_STAGE)
            {
                StageLeagueState.text = LanguageData.ENDCONTENTS_TEXT[100];
                StageLeagueState.color = Color.green;
                StageButtonState.text = LanguageData.ENDCONTENTS_TEXT[103];
            }
            else
            {
                StageLeagueState.text = LanguageData.ENDCONTENTS_TEXT[99];
                StageLeagueState.color = Color.yellow;
                StageButtonState.text = LanguageData.ENDCONTENTS_TEXT[98];
            }
        }
    }

    /// <summary>
    /// Shows the Loading overlay and polls once per frame until the server-time callback sets the
    /// flag; the code received is passed on, and 1 is only the starting value.
    /// </summary>
    private IEnumerator CoCheckEnterTime(Action<int> OnComplete)
    {
        Manager_Menu.Instance.Loading.SetActive(value: true);
        bool loadingAPI = true;
        int retValue = 1;
        Singleton<ServerManager>.Instance.Start_Co_API_SERVER_TIME_RETURN(delegate (int ret)
        {
            retValue = ret;
            loadingAPI = false;
        });
        while (loadingAPI)
        {
            yield return null;
        }
        Manager_Menu.Instance.Loading.SetActive(value: false);
        OnComplete(retValue);
    }

    /// <summary>
    /// Before storing the result, the callback always calls SendMassageStage and adds 1 to
    /// achievement 46, whatever code comes back.
    /// </summary>
    private IEnumerator CoStageEnter(Action<int> OnComplete)
    {
        Manager_Menu.Instance.Loading.SetActive(value: true);
        bool loadingAPI = true;
        int retValue = 1;
        Singleton<ServerManager>.Instance.Start_Co_API_STAGE_ENTER(delegate (int ret)
        {
            Manager_Menu.Instance.SendMassageStage();
            Achievments.IncreaseAchieveNormal(46, 1);
            retValue = ret;
            loadingAPI = false;
        });
        while (loadingAPI)
        {
            yield return null;
        }
        Manager_Menu.Instance.Loading.SetActive(value: false);
        OnComplete(retValue);
    }
}
