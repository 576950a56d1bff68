/*
 * Runs the one-on-one round tab. It fetches an opponent list from the server, lays it out in fixed
 * rows, starts a battle paid with a ticket or with rubies, and formats countdowns. Each server
 * call is a coroutine that shows the Loading overlay, polls once per frame for the ServerManager
 * callback and passes the int result code on. Code 1 triggers refreshes or the battle start, and
 * code 3 hands control to Contents_GameObject.NoticeCalculate. The opponent index, tickets, list
 * state and timers live in static EndContent and StatesCurrent fields shared with the rest of the
 * menu.
 */
using GPresto.Protector.Variables;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Content_Round_GameObject : MonoBehaviour
{
    public Text Rank;

    public Text BattleScore;

    public Text BattleCarrier;

    public Text LeagueCount;

    public Text TryCount;

    public Text TryCountTime;

    public Text LeagueDayRemainTime;

    public Text LeagueWeekRemainTime;

    //----------  오른쪽 보상!

    public PvpTitle pvpTitle;

    public BattleDetailList[] battleList;

    //----------  오른쪽 보상!

    public Contents_GameObject contentsObj;

    /// <summary>
    /// Sends PVP_LIST_GET_STATE as the request's state: the value "Init" goes out unchanged, and
    /// any other value is first forced to "RefreshOff".
    /// </summary>
    public void LoadUserList()
    {
        if (EndContent.PVP_LIST_GET_STATE != "Init")
        {
            EndContent.PVP_LIST_GET_STATE = "RefreshOff";
        }

        StartCoroutine(CoLoadPvpList("-1", EndContent.PVP_LIST_GET_STATE, delegate (int isdone)
        {
            if (isdone == 1)
            {
                UI_UpdateUserList();
                UI_UpdateUserInfo();
                // This is set only after a result of 1, so a failed first load keeps "Init" for
                // the next attempt.
                EndContent.PVP_LIST_GET_STATE = "RefreshOff";
            }
            else if (isdone == 3)
            {
                contentsObj.NoticeCalculate();
            }
        }));
    }

    /// <summary>
    /// Makes the same request as LoadUserList, but always sends "RefreshOn" and leaves
    /// PVP_LIST_GET_STATE untouched.
    /// </summary>
    public void RefreshUserList()
    {
        string value = "-1";
        StartCoroutine(CoLoadPvpList(value, "RefreshOn", delegate (int isdone)
        {
            if (isdone == 1)
            {
                UI_UpdateUserList();
                UI_UpdateUserInfo();
            }
            else if (isdone == 3)
            {
                contentsObj.NoticeCalculate();
            }
        }));
    }

    /// <summary>
    /// index is the chosen opponent row; the round line-up is checked first, then the tickets.
    /// </summary>
    public void PVP_BattleStart(int index)
    {
        bool isReady = true;
        // Every ROUND_LIST entry needs a ServerIndex other than -1; a single -1 stops the start
        // and opens popup 123 instead.
        for (int i = 0; i < StatesCurrent.ROUND_LIST.Length; i++)
        {
            if (StatesCurrent.ROUND_LIST[i].ServerIndex == -1)
            {
                isReady = false;
                break;
            }
        }
        if (isReady)
        {
            // This is stored before the ticket check, and PVP_BattleStartByRuby takes no index of
            // its own, so the ruby path fights the opponent chosen here.
            EndContent.CURRENT_ROUND_USER_INDEX = index;
            if (EndContent.ROUND_TICKET > 0)
            {
                PVP_BattleStartByTicket();
            }
            else
            {
                Singleton<Manager_Popup>.Instance.PopupOpen(24);
            }
        }
        else
        {
            Singleton<Manager_Popup>.Instance.PopupOpen(123);
        }
    }

    public void UI_UpdateUserInfo()
    {
        int leaderMonsterIndex = StatesCurrent.GetMonsterListIndex(StatesCurrent.GetLeaderMonsterIndex());
        // BATTLE_POWER_ROUND is recomputed before it is shown and sent to the server below.
        StatesCurrent.UpdateRoundBattlePoint();
        BattleScore.text = LanguageData.ENDCONTENTS_TEXT[LanguageData.ENDCONTENTS_TEXT_INDEX_BATTLE_POWER] + " : " + StatesCurrent.BATTLE_POWER_ROUND.ToString();
        UI_UpdatePvpTicketCount();
        Singleton<ServerManager>.Instance.Start_Co_API_ATTACK_AVERAGE_ROUND(StatesCurrent.BATTLE_POWER_ROUND.ToString());
        Rank.text = LanguageData.ENDCONTENTS_TEXT[LanguageData.ENDCONTENTS_TEXT_INDEX_RANK] + " : " + StatesCurrent.ROUND_RANK.ToString();
        BattleCarrier.text = LanguageData.ENDCONTENTS_TEXT[LanguageData.ENDCONTENTS_TEXT_INDEX_WIN_RATE] + " : " + StatesCurrent.ROUND_WIN_COUNT.ToString() + LanguageData.ENDCONTENTS_TEXT[LanguageData.ENDCONTENTS_TEXT_INDEX_WIN] + " / " + StatesCurrent.ROUND_LOSE_COUNT.ToString() + LanguageData.ENDCONTENTS_TEXT[LanguageData.ENDCONTENTS_TEXT_INDEX_LOSE];
        LeagueCount.text = LanguageData.ENDCONTENTS_TEXT[1] + " " + EndContent.LEAGUE_COUNT_ROUND.ToString();
        UI_UpdatePvpTicketCoolTIme();
    }

    /// <summary>
    /// Hides every row, then shows one row for each ROUND_USER_LIST entry, stacked downward.
    /// Entries past battleList.Length get no row, and battleList needs at least one row because its
    /// first row sets the spacing.
    /// </summary>
    public void UI_UpdateUserList()
    {
        for (int i = 0; i < battleList.Length; i++)
        {
            battleList[i].gameObject.SetActive(false);
        }
        float posY = 10f;
        // The step is one row height plus 10; with a height of 100 the rows sit at y = -10, -120
        // and -230.
        float offset = battleList[0].GetComponent<RectTransform>().sizeDelta.y + 10f;

        for (int i = 0; i < EndContent.ROUND_USER_LIST.Count; i++)
        {
            if (battleList.Length > i)
            {
                battleList[i].gameObject.SetActive(true);
                battleList[i].UI_UpdateInit(i, EndContent.ROUND_USER_LIST);
                battleList[i].transform.localPosition = new Vector3(battleList[i].transform.localPosition.x, -posY, 0f);
                posY += offset;
            }
            else
            {
                break;
            }
        }
    }

    /// <summary>
    /// Pays with rubies for the opponent already stored in CURRENT_ROUND_USER_INDEX by
    /// PVP_BattleStart.
    /// </summary>
    public void PVP_BattleStartByRuby()
    {
        StatesCurrent.SetTutorialEnable(true);
        ulong ruby = StatesResources.RUBY;
        // The server receives the balance expected after paying CONTENT_INFO[2].GetRuby(); for
        // example, 500 rubies and a cost of 30 send "470".
        int rubyLeft = (int)ruby;
        rubyLeft -= EndContent.CONTENT_INFO[2].GetRuby();
        StartCoroutine(CoLoadPvpDetail(EndContent.CURRENT_ROUND_USER_INDEX, rubyLeft.ToString(), "-1", delegate (int isdone)
        {
            if (isdone == 1)
            {
                // Rubies leave the local balance only after the server answers 1.
                StatesResources.SpentRuby((ulong)EndContent.CONTENT_INFO[2].GetRuby());
                pvpTitle.UI_Update(EndContent.CURRENT_ROUND_USER_INDEX, 5);
                Singleton<Manager_StagePlay>.Instance.RoundStart(EndContent.CURRENT_ROUND_USER_INDEX);
            }
            else if (isdone == 3)
            {
                contentsObj.NoticeCalculate();
            }
            else
            {
                Singleton<ServerManager>.Instance.ShowErrorPopup(ServerManager.eErroType.FAIL_SERVER_ETC);
            }
        }));
    }

    /// <summary>
    /// Mirrors the ruby path, but sends the ticket count after spending one, and "-1" for rubies.
    /// </summary>
    private void PVP_BattleStartByTicket()
    {
        StatesCurrent.SetTutorialEnable(true);
        int tempSaveTicket = EndContent.ROUND_TICKET;
        tempSaveTicket--;
        StartCoroutine(CoLoadPvpDetail(EndContent.CURRENT_ROUND_USER_INDEX, "-1", tempSaveTicket.ToString(), delegate (int isdone)
        {
            if (isdone == 1)
            {
                // The local count changes only when the server answers 1.
                EndContent.SetRoundTicket(tempSaveTicket);
                // Reaching ROUND_TICKET_MAX - 1 means the battle was entered with a full count, so
                // the refill countdown restarts at 3600 seconds, shown as "(60 : 00)".
                if (EndContent.ROUND_TICKET == EndContent.ROUND_TICKET_MAX - 1)
                {
                    EndContent.FILL_ROUND_TICKET_REMAIN_TIME = 3600;
                }
                pvpTitle.UI_Update(EndContent.CURRENT_ROUND_USER_INDEX, 5);
                Singleton<Manager_StagePlay>.Instance.RoundStart(EndContent.CURRENT_ROUND_USER_INDEX);
            }
            else if (isdone == 3)
            {
                contentsObj.NoticeCalculate();
            }
            else
            {
                Singleton<ServerManager>.Instance.ShowErrorPopup(ServerManager.eErroType.FAIL_SERVER_ETC);
            }
        }));
    }

    private IEnumerator CoLoadPvpList(string update_save_value, string pvp_member_prev_exist, Action<int> OnComplete)
    {
        Manager_Menu.Instance.Loading.SetActive(value: true);
        bool loadingAPI = true;
        int retValue = 2;
        Singleton<ServerManager>.Instance.Start_Co_API_LOAD_ROUND_LIST_DATA(StatesCurrent.BATTLE_POWER_ROUND.ToString(), update_save_value, pvp_member_prev_exist, delegate (int isDone)
        {
            loadingAPI = false;
            retValue = isDone;
        });
        // Yields once per frame until the callback clears the flag; the overlay stays up the whole
        // time.
        while (loadingAPI)
        {
            yield return null;
        }
        Manager_Menu.Instance.Loading.SetActive(value: false);
        OnComplete(retValue);
    }

    /// <summary>
    /// Tells the server whether the chosen entry IS_DUMMY, along with the saved ruby and ticket
    /// values.
    /// </summary>
    private IEnumerator CoLoadPvpDetail(int index, string save_ruby, string save_ticket, Action<int> OnComplete)
    {
        Manager_Menu.Instance.Loading.SetActive(value: true);
        bool loadingAPI = true;
        int retValue = 2;
        string isDummy = "N";
        // This is set before prevValue is built, so the chosen slot is always sent as "Y".
        EndContent.PVP_MEMBER_PREV_EXIST_STATE[index] = true;
        if (EndContent.ROUND_USER_LIST[index].IS_DUMMY)
        {
            isDummy = "Y";
        }
        string prevValue = string.Empty;
        // Joins the first three flags with colons; for example, true, false, true gives "Y:N:Y".
        // The flag array needs at least three entries, and index must fall inside both it and
        // ROUND_USER_LIST.
        for (int i = 0; i < 3; i++)
        {
            if (EndContent.PVP_MEMBER_PREV_EXIST_STATE[i])
            {
                prevValue += "Y";
            }
            else
            {
                prevValue += "N";
            }
            if (i != 2)
            {
                prevValue += ":";
            }
        }
        Singleton<ServerManager>.Instance.Start_Co_API_LOAD_ROUND_DETAIL_DATA(index, EndContent.ROUND_USER_LIST[index].PLAYER_GAMECODE, isDummy, save_ruby, save_ticket, prevValue, delegate (int isDone)
        {
            loadingAPI = false;
            retValue = isDone;
        });
        while (loadingAPI)
        {
            yield return null;
        }
        Manager_Menu.Instance.Loading.SetActive(value: false);
        OnComplete(retValue);
    }

    public void UI_UpdatePvpRefreshTime()
    {
    }

    public void UI_UpdatePvpTicketCount()
    {
        TryCount.text = EndContent.ROUND_TICKET.ToString() + " / " + EndContent.ROUND_TICKET_MAX;
    }

    /// <summary>
    /// The seconds are shown as minutes : seconds, each padded to two digits, so 125 gives "(02 :
    /// 05)"; minutes are not folded into hours.
    /// </summary>
    public void UI_UpdatePvpTicketCoolTIme()
    {
        TryCountTime.text = "(" + (EndContent.FILL_ROUND_TICKET_REMAIN_TIME / 60).ToString("D2") + " : " + (EndContent.FILL_ROUND_TICKET_REMAIN_TIME % 60).ToString("D2") + ")";
    }

    /// <summary>
    /// Splits the seconds into hours, minutes and seconds; for example, 3725 gives "01H 02M05S".
    /// </summary>
    public void UI_UpdateLeagueDayCoolTIme()
    {
        LeagueDayRemainTime.text = (EndContent.LEAGUE_DAY_REMAIN_TIME / 3600).ToString("D2") + "H " + (EndContent.LEAGUE_DAY_REMAIN_TIME % 3600 / 60).ToString("D2") + "M" + (EndContent.LEAGUE_DAY_REMAIN_TIME % 3600 % 60).ToString("D2") + "S";
    }

    /// <summary>
    /// Takes whole days first, then splits the rest into hours and minutes, and shows only those
    /// three; for example, 90061 gives "01D 01H 01M".
    /// </summary>
    public void UI_UpdateLeagueWeekCoolTIme()
    {
        int days = EndContent.LEAGUE_WEEK_PVP_REMAIN_TIME / 86400;
        int hours = (EndContent.LEAGUE_WEEK_PVP_REMAIN_TIME - days * 60 * 60 * 24) / 3600;
        int minutes = (EndContent.LEAGUE_WEEK_PVP_REMAIN_TIME - days * 60 * 60 * 24 - hours * 3600) / 60;
        int seconds = EndContent.LEAGUE_WEEK_PVP_REMAIN_TIME % 60;
        LeagueWeekRemainTime.text = days.ToString("D2") + "D " + hours.ToString("D2") + "H " + minutes.ToString("D2") + "M";
    }
}
