/*
 * Drives the PVP panel. It fetches the opponent list, stacks the opponent rows vertically, shows
 * power, rank, win/loss and tickets, and starts a battle by spending a ticket or rubies. List
 * requests carry a state string: "Init" passes through, anything else becomes "RefreshOff", and
 * RefreshUserList sends "RefreshOn" with an optional ruby balance.
 * EndContent.PVP_MEMBER_PREV_EXIST_STATE marks which of three opponents were already challenged.
 * Entering a battle sets a flag, a refresh clears all three, and the detail request sends them as
 * a "Y:N:N" style string. A GO_TO_CALULATE result also requests the daily PVP rank reward message
 * before calling NoticeCalculate.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Content_KindPVP_GameObject : MonoBehaviour
{
    // 현재 선택된 상대
    /// 도전권 표시
    public Text Rank;
    public Text BattleScore;
    public Text BattleCarrier;
    public Text LeagueCount;
    public Text TryCount;
    public Text TryCountTime;
    public Text RefreshTime;
    public Text LeagueDayRemainTime;
    public Text LeagueWeekRemainTime;
        
    // 타이틀
    public PvpTitle pvpTitle;
    
    // 리스트 
    public BattleDetailList[] battleList;

    public Contents_GameObject contentsObj;

    // 유저 리스트 채우기
    public void LoadUserList()
    {
        // 리스트 가져오기 (갱신 상태 아님)
        if(EndContent.PVP_LIST_GET_STATE != "Init")
        {
            EndContent.PVP_LIST_GET_STATE = "RefreshOff";
        }
        StartCoroutine(CoLoadPvpList("-1", EndContent.PVP_LIST_GET_STATE, (isdone) =>
        {
            if (isdone == Define.RETURN_VALUE_OK)
            {
                UI_UpdateUserList();
                UI_UpdateUserInfo();
                EndContent.PVP_LIST_GET_STATE = "RefreshOff";
            }
            else if(isdone == Define.RETURN_VALUE_GO_TO_CALULATE)
            {
                Singleton<ServerManager>.Instance.Start_Co_API_DAILY_PVP_RANK_REWARD_MSG();
                contentsObj.NoticeCalculate();
            }
        }));
    }

    // 리스트 새로고침. 맞는 유저가 없거나 / 버튼 눌러서
    public void RefreshUserList(bool needRuby)
    {
        // "-1" means no ruby is spent. Otherwise the string is the balance after subtracting the
        // CONTENT_INFO[1] cost, and SpentRuby deducts the cost locally only after the server
        // answers OK.
        string tempBalanceValue = "-1";
        if (needRuby)
        {
            tempBalanceValue = ((ulong)StatesResources.RUBY - (ulong)EndContent.CONTENT_INFO[1].GetRuby()).ToString();
        }

        StartCoroutine(CoLoadPvpList(tempBalanceValue, "RefreshOn", (isdone) =>
        {
            if (isdone == Define.RETURN_VALUE_OK)
            {
                // The new list holds fresh opponents, so the first three challenged flags are
                // reset before the rows are redrawn.
                for(int a = 0; a < 3; a++)
                {
                    EndContent.PVP_MEMBER_PREV_EXIST_STATE[a] = false;
                }
                UI_UpdateUserList();
                UI_UpdateUserInfo();

                if (needRuby)
                {
                    StatesResources.SpentRuby((ulong)EndContent.CONTENT_INFO[1].GetRuby());
                }
            }
            else if (isdone == Define.RETURN_VALUE_GO_TO_CALULATE)
            {
                Singleton<ServerManager>.Instance.Start_Co_API_DAILY_PVP_RANK_REWARD_MSG();
                contentsObj.NoticeCalculate();
            }
        }));
    }

    //상대 클릭
    public void PVP_BattleStart(int index)
    {
        // The opponent index is stored before the ticket check. CoLoadPvpDetail and PVPStart both
        // read it from EndContent, including a later PVP_BattleStartByRuby after the no-ticket
        // popup.
        EndContent.CURRENT_PVP_USER_INDEX = index;

        if (EndContent.PVP_TICKET > EndContent.CONSUMPTION_COUNT_ZERO)
        {
            PVP_BattleStartByTicket();
        }
        else
        {
            Singleton<Manager_Popup>.Instance.PopupOpen(Manager_Popup.POPUP_INDEX_NO_PVP_COUNT);
        }
    }

    // 유저 정보 갱신
    public void UI_UpdateUserInfo()
    {
        // 전투력
        BattleScore.text = LanguageData.ENDCONTENTS_TEXT[LanguageData.ENDCONTENTS_TEXT_INDEX_BATTLE_POWER] + " : " + StatesCurrent.BATTLE_POWER.ToString();

        // 피브첼 도전권 갯수
        UI_UpdatePvpTicketCount();

        // Starts the attack-average request with the current battle power and does not wait for
        // its result.
        Singleton<ServerManager>.Instance.Start_Co_API_ATTACK_AVERAGE(StatesCurrent.BATTLE_POWER.ToString());

        // 랭킹
        Rank.text = LanguageData.ENDCONTENTS_TEXT[LanguageData.ENDCONTENTS_TEXT_INDEX_RANK] + " : " + StatesCurrent.PVP_RANK.ToString();

        // 승패
        BattleCarrier.text = LanguageData.ENDCONTENTS_TEXT[LanguageData.ENDCONTENTS_TEXT_INDEX_WIN_RATE] + " : " + StatesCurrent.PVP_WIN_COUNT.ToString() + LanguageData.ENDCONTENTS_TEXT[LanguageData.ENDCONTENTS_TEXT_INDEX_WIN] + " / " + StatesCurrent.PVP_LOSE_COUNT.ToString() + LanguageData.ENDCONTENTS_TEXT[LanguageData.ENDCONTENTS_TEXT_INDEX_LOSE];

        // 리그 참여 회수
        LeagueCount.text = LanguageData.ENDCONTENTS_TEXT[LanguageData.ENDCONTENTS_TEXT_INDEX_MY_ENTER_LEAGUE] + " " + EndContent.LEAGUE_COUNT_PVP;

        // 티켓 자동 충전 시간
        UI_UpdatePvpTicketCoolTIme();
    }

    // 유저 목록 갱신
    public void UI_UpdateUserList()
    {
        // 비활성화
        for (int a = 0; a < battleList.Length; a++)
        {
            battleList[a].gameObject.SetActive(false);
        }

        // 좌표 계산
        float tempListPosValue = 10;
        // Rows are spaced by their own height plus 10, starting 10 below the top. For example, a
        // height of 120 places rows at y = -10, -140 and -270.
        float tempListHeight = battleList[0].GetComponent<RectTransform>().sizeDelta.y + 10;

        // 정보 갱신
        for (int a = 0; a < EndContent.PVP_USER_LIST.Count; a++)
        {
            // Users beyond the number of rows are not shown. All rows were deactivated first, so
            // leftover rows stay hidden.
            if (battleList.Length > a)
            {
                battleList[a].gameObject.SetActive(true);
                battleList[a].UI_UpdateInit(a, EndContent.PVP_USER_LIST);
                battleList[a].transform.localPosition = new Vector3(battleList[a].transform.localPosition.x, -tempListPosValue, 0);
                tempListPosValue += tempListHeight;
            }
            else
            {
                break;
            }
        }
    }

    // 루비로 시작
    public void PVP_BattleStartByRuby()
    {
        StatesCurrent.SetTutorialEnable(true);

        // 루비 체크
        ulong tempGemCount = StatesResources.RUBY;
        int tempGemValue = (int)tempGemCount;
        // The balance sent is the ruby count after subtracting CONTENT_INFO[2]. The deduction and
        // the title update to 2 happen only on OK.
        tempGemValue -= EndContent.CONTENT_INFO[2].GetRuby();

        // 루비 보내기
        StartCoroutine(CoLoadPvpDetail(EndContent.CURRENT_PVP_USER_INDEX, tempGemValue.ToString(), "-1", (isdone) =>
        {
            // 연결 성공
            if (isdone == Define.RETURN_VALUE_OK)
            {
                // 서버로부터 승인 받았으면, 보석 차감
                StatesResources.SpentRuby((ulong)EndContent.CONTENT_INFO[2].GetRuby());

                // 타이틀 갱신
                pvpTitle.UI_Update(EndContent.CURRENT_PVP_USER_INDEX, 2);

                Singleton<Manager_StagePlay>.Instance.PVPStart(EndContent.CURRENT_PVP_USER_INDEX);
            }
            else if (isdone == Define.RETURN_VALUE_GO_TO_CALULATE)
            {
                Singleton<ServerManager>.Instance.Start_Co_API_DAILY_PVP_RANK_REWARD_MSG();
                contentsObj.NoticeCalculate();
            }
            else
            {
                // 에러 팝업
                Singleton<ServerManager>.Instance.ShowErrorPopup(Define.RETURN_ERROR_ETC_TIMEOUT);
            }
        }));
    }

    // 티켓으로 시작
    void PVP_BattleStartByTicket()
    {
        StatesCurrent.SetTutorialEnable(true);
        int tempSaveTicket = EndContent.PVP_TICKET;
        tempSaveTicket--;

        // Here the ruby argument is "-1" and the decremented ticket count goes in the ticket slot.
        // SetPvpTicket stores the count locally only on OK.
        StartCoroutine(CoLoadPvpDetail(EndContent.CURRENT_PVP_USER_INDEX, "-1", tempSaveTicket.ToString(), (isdone) =>
        {
            // 연결 성공
            if (isdone == Define.RETURN_VALUE_OK)
            {
                EndContent.SetPvpTicket(tempSaveTicket);
                // A drop from a full stock to max − 1 restarts the refill timer at 3600, shown as
                // "(60 : 00)".
                if (EndContent.PVP_TICKET == EndContent.PVP_TICKET_MAX - 1)
                {
                    EndContent.FILL_PVP_TICKET_REMAIN_TIME = 3600;
                }
                // 타이틀 갱신
                pvpTitle.UI_Update(EndContent.CURRENT_PVP_USER_INDEX, 2);

                Singleton<Manager_StagePlay>.Instance.PVPStart(EndContent.CURRENT_PVP_USER_INDEX);
            }
            else if (isdone == Define.RETURN_VALUE_GO_TO_CALULATE)
            {
                Singleton<ServerManager>.Instance.Start_Co_API_DAILY_PVP_RANK_REWARD_MSG();
                contentsObj.NoticeCalculate();
            }
            else
            {
                // 에러 팝업
                Singleton<ServerManager>.Instance.ShowErrorPopup(Define.RETURN_ERROR_ETC_TIMEOUT);
            }
        }));
    }

    IEnumerator CoLoadPvpList(string update_save_value, string pvp_member_prev_exist, System.Action<int> OnComplete)
    {
        Manager_Menu.Instance.Loading.SetActive(true);
        bool loadingAPI = true;
        int retValue = 2;
        Singleton<ServerManager>.Instance.Start_Co_API_LOAD_PVP_LIST_DATA(StatesCurrent.BATTLE_POWER.ToString(), update_save_value, pvp_member_prev_exist, (isDone) =>
        {
            loadingAPI = false;
            retValue = isDone;
        });

        while (loadingAPI)
        {
            yield return null;
        }

        Manager_Menu.Instance.Loading.SetActive(false);
        OnComplete(retValue);
    }

    IEnumerator CoLoadPvpDetail(int index, string save_ruby, string save_ticket, System.Action<int> OnComplete)
    {
        Manager_Menu.Instance.Loading.SetActive(true);
        bool loadingAPI = true;
        int retValue = 2;
        string isDummy = "N";
        // 이전 유저 표기
        EndContent.PVP_MEMBER_PREV_EXIST_STATE[index] = true;

        if (EndContent.PVP_USER_LIST[index].IS_DUMMY)
        {
            isDummy = "Y";
        }
        // Joins the three flags with colons. For example, if only opponent 0 has been challenged,
        // the string is "Y:N:N".
        string prevValue = string.Empty;
        for(int a = 0; a < 3; a++)
        {
            if(EndContent.PVP_MEMBER_PREV_EXIST_STATE[a])
            {
                prevValue += "Y";
            }
            else
            {
                prevValue += "N";
            }
            if(a != 2)
            {
                prevValue += ":";
            }
        }
        // Sends the opponent's game code, the dummy flag as "Y" or "N", both resource values and
        // the challenged-flag string.
        Singleton<ServerManager>.Instance.Start_Co_API_LOAD_PVP_DETAIL_DATA(index, EndContent.PVP_USER_LIST[index].PLAYER_GAMECODE, isDummy, save_ruby, save_ticket, prevValue, (isDone) =>
        {
            loadingAPI = false;
            retValue = isDone;
        });

        while (loadingAPI)
        {
            yield return null;
        }

        Manager_Menu.Instance.Loading.SetActive(false);
        OnComplete(retValue);
    }

    public void UI_UpdatePvpRefreshTime()
    {
    }

    public void UI_UpdatePvpTicketCount()
    {
        TryCount.text = EndContent.PVP_TICKET.ToString() + " / " + EndContent.PVP_TICKET_MAX;
    }

    public void UI_UpdatePvpTicketCoolTIme()
    {
        TryCountTime.text = "(" + (EndContent.FILL_PVP_TICKET_REMAIN_TIME / 60).ToString("D2") + " : " + (EndContent.FILL_PVP_TICKET_REMAIN_TIME % 60).ToString("D2") + ")";
    }

    public void UI_UpdateLeagueDayCoolTIme()
    {
        // Hours, minutes and seconds, each padded to two digits. For example, 3725 gives "01H
        // 02M05S", with no space before the seconds.
        LeagueDayRemainTime.text = (EndContent.LEAGUE_DAY_REMAIN_TIME / 3600).ToString("D2") + "H " + ((EndContent.LEAGUE_DAY_REMAIN_TIME % 3600) / 60).ToString("D2") + "M" + ((EndContent.LEAGUE_DAY_REMAIN_TIME % 3600) % 60).ToString("D2") + "S";
    }

    public void UI_UpdateLeagueWeekCoolTIme()
    {
        // For example, 200000 seconds gives 2 days, then 7 hours from the remaining 27200, then 33
        // minutes from the remaining 2000, shown as "02D 07H 33M". Leftover seconds are dropped.
        int tempDay = EndContent.LEAGUE_WEEK_PVP_REMAIN_TIME/ 86400;
        int tempHour = (EndContent.LEAGUE_WEEK_PVP_REMAIN_TIME - (tempDay * 60 * 60 * 24)) / 3600;
        int tempMin = (EndContent.LEAGUE_WEEK_PVP_REMAIN_TIME - (tempDay * 60 * 60 * 24) - (tempHour * 3600)) / 60;
        LeagueWeekRemainTime.text = tempDay.ToString("D2") + "D " + tempHour.ToString("D2") + "H " + tempMin.ToString("D2")  + "M";
    }

}
