/*
 * Drives the cursed mine content panel. It loads recent battle records, shows power, rank, kill
 * count, league count and ticket counts, and starts a run by spending a ticket or rubies. Both
 * server calls go through coroutines that switch on Manager_Menu's loading overlay, poll every
 * frame until the ServerManager callback fires, then hide the overlay and pass on the result.
 * Local ticket and ruby values change only after an OK result. RETURN_VALUE_GO_TO_CALULATE hands
 * off to contentsObj.NoticeCalculate, and any other result shows the timeout error popup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Content_CuresedMine_GameObject : MonoBehaviour
{
    public Text Rank;
    public Text BattleScore;
    public Text BattleCarrier;
    public Text LeagueCount;
    public Text TryCount;
    public Text TryCountTime;
    public Text LeagueWeekRemainTime;
    
    /// <summary>
    /// Each row is initialised with its own array index into
    /// StatesCurrent.BATTLE_RECORD_CURSE_LIST.
    /// </summary>
    public RecentRecordList[] RecordList;

    public Contents_GameObject contentsObj;

    // 유저 리스트 채우기
    public void LoadUserList()
    {
        // 최근 기록을 DB에 요청후 Update
        StartCoroutine(CoLoadRecentRecord((isdone) =>
        {
            // If the load fails, neither the records nor the user info are refreshed, so the panel
            // keeps its old text.
            if (isdone)
            {
                UI_UpdateRecentRecord();
                UI_UpdateUserInfo();
            }
        }));
    }

    // 유령도시 시작
    public void CuresedMineStart()
    {
        // With no ticket left this only opens a popup. The ruby start is the separate public entry
        // CuresedStartByRuby and is not reached from here.
        if(EndContent.CURSED_TICKET > EndContent.CONSUMPTION_COUNT_ZERO)
        {
            CuresedStartByTicket();
        }
        else
        {
            Singleton<Manager_Popup>.Instance.PopupOpen(Manager_Popup.POPUP_INDEX_NO_PVP_COUNT2);
        }
    }

    // 유저 정보 갱신
    public void UI_UpdateUserInfo()
    {
        // 전투력
        BattleScore.text = LanguageData.ENDCONTENTS_TEXT[LanguageData.ENDCONTENTS_TEXT_INDEX_BATTLE_POWER] + " : " + StatesCurrent.BATTLE_POWER.ToString();

        // 유령도시 도전권 갯수
        UI_UpdateTicketCount();

        // 랭킹
        Rank.text = LanguageData.ENDCONTENTS_TEXT[LanguageData.ENDCONTENTS_TEXT_INDEX_RANK] + " : " + StatesCurrent.CURSED_RANK.ToString();

        // 승리 횟수
        BattleCarrier.text = LanguageData.ENDCONTENTS_TEXT[LanguageData.ENDCONTENTS_TEXT_INDEX_ALL_DESTORY] + " : " + StatesCurrent.TOP_CURSED_KILL_COUNT;

        // 리그 참여 회수
        LeagueCount.text = LanguageData.ENDCONTENTS_TEXT[LanguageData.ENDCONTENTS_TEXT_INDEX_MY_ENTER_LEAGUE] + " " + EndContent.LEAGUE_COUNT_CURSED;

        // 티켓 자동 충전 시간
        UI_UpdateTicketCoolTIme();
    }

    // 기록 갱신
    public void UI_UpdateRecentRecord()
    {
        for (int a = 0; a < RecordList.Length; a++)
        {
            RecordList[a].Init(a, StatesCurrent.BATTLE_RECORD_CURSE_LIST);
        }
    }

    // 루비로 시작
    public void CuresedStartByRuby()
    {
        StatesCurrent.SetTutorialEnable(true);

        // 루비 체크
        ulong tempGemCount = StatesResources.RUBY;
        // This is the ruby balance expected after paying the cost, sent to the server as a string
        // with "-1" in the ticket slot. The local deduction through SpentRuby happens only once
        // the server answers OK.
        int tempGemValue = (int)tempGemCount;
        tempGemValue -= EndContent.CONTENT_INFO[Define.CONTENTS_CURSED].GetRuby();

        StartCoroutine(CoCuresedStart("-1", tempGemValue.ToString(), (isdone) =>
        {
            // 연결 성공
            if (isdone == Define.RETURN_VALUE_OK)
            {
                // 서버로부터 승인 받았으면, 보석 차감
                StatesResources.SpentRuby((ulong)EndContent.CONTENT_INFO[Define.CONTENTS_CURSED].GetRuby());

                Singleton<Manager_StagePlay>.Instance.CursedMineStart();
            }
            else if (isdone == Define.RETURN_VALUE_GO_TO_CALULATE)
            {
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
    void CuresedStartByTicket()
    {
        StatesCurrent.SetTutorialEnable(true);
        // The decremented copy is sent as the ticket count after entry. EndContent.CURSED_TICKET
        // is assigned only on OK, so a failed call leaves the local ticket count untouched.
        int tempSaveTicket = EndContent.CURSED_TICKET;
        tempSaveTicket--;

        StartCoroutine(CoCuresedStart(tempSaveTicket.ToString(), "-1", (isdone) =>
        {
            // 연결 성공
            if (isdone == Define.RETURN_VALUE_OK)
            {
                EndContent.CURSED_TICKET = tempSaveTicket;
                // When the count falls from the max to max − 1, the refill timer restarts at 3600.
                // UI_UpdateTicketCoolTIme shows that as "(60 : 00)".
                if (EndContent.CURSED_TICKET == EndContent.CURSED_TICKET_MAX - 1)
                {
                    EndContent.FILL_CURSED_TICKET_REMAIN_TIME = 3600;
                }
                Singleton<Manager_StagePlay>.Instance.CursedMineStart();
                UI_UpdateTicketCount();
            }
            else if (isdone == Define.RETURN_VALUE_GO_TO_CALULATE)
            {
                contentsObj.NoticeCalculate();
            }
            else
            {
                // 에러 팝업
                Singleton<ServerManager>.Instance.ShowErrorPopup(Define.RETURN_ERROR_ETC_TIMEOUT);
            }
        }));
    }
    IEnumerator CoLoadRecentRecord(System.Action<bool> OnComplete)
    {
        Manager_Menu.Instance.Loading.SetActive(true);
        bool loadingAPI = true;
        bool retValue = false;

        Singleton<ServerManager>.Instance.Start_Co_API_GET_LIST_CURSED_BATTLE_RECORD_5((isDone) =>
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

    IEnumerator CoCuresedStart(string save_ticket, string save_ruby, System.Action<int> OnComplete)
    {
        Manager_Menu.Instance.Loading.SetActive(true);
        bool loadingAPI = true;
        int retValue = 2;

        // ServerManager takes the ruby argument first and the ticket second, the reverse of this
        // coroutine's parameter order.
        Singleton<ServerManager>.Instance.Start_Co_API_CURSED_MINE_ENTER(save_ruby, save_ticket, (isDone) =>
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

    public void UI_UpdateTicketCount()
    {
        TryCount.text = EndContent.CURSED_TICKET.ToString() + " / " + EndContent.CURSED_TICKET_MAX;
    }
    public void UI_UpdateTicketCoolTIme()
    {
        // Splits the seconds into minutes and seconds, each padded to two digits. For example, 754
        // is shown as "(12 : 34)".
        TryCountTime.text = "(" + (EndContent.FILL_CURSED_TICKET_REMAIN_TIME / 60).ToString("D2") + " : " + (EndContent.FILL_CURSED_TICKET_REMAIN_TIME % 60).ToString("D2") + ")";
    }
    public void UI_UpdateLeagueWeekCoolTIme()
    {
        // For example, 200000 gives 2 days (172800). The remaining 27200 gives 7 hours (25200),
        // and the remaining 2000 gives 33 minutes, shown as "02D 07H 33M". Leftover seconds are
        // dropped.
        int tempDay = EndContent.LEAGUE_WEEK_CURSED_REMAIN_TIME / 86400;
        int tempHour = (EndContent.LEAGUE_WEEK_CURSED_REMAIN_TIME - (tempDay * 60 * 60 * 24)) / 3600;
        int tempMin = (EndContent.LEAGUE_WEEK_CURSED_REMAIN_TIME - (tempDay * 60 * 60 * 24) - (tempHour * 3600)) / 60;
        LeagueWeekRemainTime.text = tempDay.ToString("D2") + "D " + tempHour.ToString("D2") + "H " + tempMin.ToString("D2") + "M";
    }
}
