/*
 * Drives the Dante trial panel. It lists stages from the current stage onward, shows power, rank
 * and tickets, and enters a stage by spending a ticket or rubies. OnEnable scrolls to the top and
 * rebuilds the list and info each time the panel is shown. BattleStart stores the chosen stage in
 * EndContent.CURRENT_DANTE_STAGE_INDEX, and the enter request and DanteStart both read it from
 * there. The server call uses the same loading-overlay polling coroutine as the other content
 * panels, and local tickets or rubies change only on an OK result.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Content_Dante_GameObject : MonoBehaviour
{
    public Text Rank;
    public Text BattleScore;
    public Text TryCount;
    public Text TryCountTime;
    public ScrollRect ScrollList;


    public Contents_GameObject contentsObj;

    /// <summary>
    /// Slot a shows stage CURRENT_DANTE_STAGE_INDEX + a, and only slot 0 gets true as the last
    /// InitState argument.
    /// </summary>
    public DanteList[] danteList;

    void OnEnable()
    {
        ScrollList.verticalNormalizedPosition = 1;
        LoadDanteList();
        UI_UpdateUserInfo();
    }

    public void LoadDanteList()
    {
        for(int a = 0; a< danteList.Length; a++)
        {
            // Slots past the end of DANTE_INFO are hidden. For example, with the current stage at
            // 8, 10 stages and 4 slots, stages 8 and 9 are shown and slots 2 and 3 are hidden.
            if(EndContent.CURRENT_DANTE_STAGE_INDEX + a < EndContent.DANTE_INFO.Count)
            {
                danteList[a].InitState(this, EndContent.CURRENT_DANTE_STAGE_INDEX + a, (a == 0));
                danteList[a].gameObject.SetActive(true);
            }
            else
            {
                danteList[a].gameObject.SetActive(false);
            }
            
        }
    }

    //상대 클릭
    public void BattleStart(int stage)
    {
        // The stage is stored before the ticket check, so if the no-ticket popup opens, a later
        // BattleStartByRuby still enters this stage.
        EndContent.CURRENT_DANTE_STAGE_INDEX = stage;
        if (EndContent.DANTE_TICKET > EndContent.CONSUMPTION_COUNT_ZERO)
        {
            BattleStartByTicket();
        }
        else
        {
            Singleton<Manager_Popup>.Instance.PopupOpen(Manager_Popup.POPUP_INDEX_NO_PVP_COUNT5);
        }
    }

    // 유저 정보 갱신
    public void UI_UpdateUserInfo()
    {
        // 전투력
        BattleScore.text = LanguageData.ENDCONTENTS_TEXT[LanguageData.ENDCONTENTS_TEXT_INDEX_BATTLE_POWER] + " : " + StatesCurrent.BATTLE_POWER.ToString();

        // 단테의 시련 도전권 갯수
        UI_UpdateTicketCount();

        // A rank of 0 or below is shown as "-" instead of a number.
        if (StatesCurrent.DANTE_RANK > 0)
        {
            Rank.text = LanguageData.ENDCONTENTS_TEXT[LanguageData.ENDCONTENTS_TEXT_INDEX_RANK] + " : " + StatesCurrent.DANTE_RANK.ToString();
        }
        else
        {
            Rank.text = LanguageData.ENDCONTENTS_TEXT[LanguageData.ENDCONTENTS_TEXT_INDEX_RANK] + " : " + "-";
        }

        // 티켓 자동 충전 시간
        UI_UpdateTicketCoolTIme();
    }

    // 루비로 시작
    public void BattleStartByRuby()
    {
        StatesCurrent.SetTutorialEnable(true);

        // 루비 체크
        ulong tempGemCount = StatesResources.RUBY;
        int tempGemValue = (int)tempGemCount;
        // The ruby cost comes from CONTENT_INFO[2], the same entry that the PVP ruby start uses.
        tempGemValue -= EndContent.CONTENT_INFO[2].GetRuby();

        // 루비 보내기
        StartCoroutine(CoDanteEnter(tempGemValue.ToString(), "-1", (isdone) =>
        {
            // 연결 성공
            if (isdone == Define.RETURN_VALUE_OK)
            {
                // 서버로부터 승인 받았으면, 보석 차감
                StatesResources.SpentRuby((ulong)EndContent.CONTENT_INFO[2].GetRuby());

                Singleton<Manager_StagePlay>.Instance.DanteStart(EndContent.CURRENT_DANTE_STAGE_INDEX);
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
    void BattleStartByTicket()
    {
        StatesCurrent.SetTutorialEnable(true);
        // The decremented copy is sent to the server. SetDanteTicket stores it only on OK, so a
        // failed entry keeps the local ticket count.
        int tempSaveTicket = EndContent.DANTE_TICKET;
        tempSaveTicket--;

        StartCoroutine(CoDanteEnter("-1", tempSaveTicket.ToString(), (isdone) =>
        {
            // 연결 성공
            if (isdone == Define.RETURN_VALUE_OK)
            {
                EndContent.SetDanteTicket(tempSaveTicket);
                // Dropping from a full stock to max − 1 restarts the refill timer at 3600, which
                // UI_UpdateTicketCoolTIme shows as "(60 : 00)".
                if (EndContent.DANTE_TICKET == EndContent.DANTE_TICKET_MAX - 1)
                {
                    EndContent.FILL_DANTE_TICKET_REMAIN_TIME = 3600;
                }
                Singleton<Manager_StagePlay>.Instance.DanteStart(EndContent.CURRENT_DANTE_STAGE_INDEX);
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


    IEnumerator CoDanteEnter(string save_gem_value, string save_ticket_count, System.Action<int> OnComplete)
    {
        Manager_Menu.Instance.Loading.SetActive(true);
        bool loadingAPI = true;
        int retValue = 2;
        // Besides the resource values, the request carries the stored stage index and the current
        // battle power as strings.
        Singleton<ServerManager>.Instance.Start_Co_API_DANTE_ENTER(save_gem_value, save_ticket_count, EndContent.CURRENT_DANTE_STAGE_INDEX.ToString(), StatesCurrent.BATTLE_POWER.ToString(), (isDone) =>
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

    public void UI_UpdateRefreshTime()
    {
    }

    public void UI_UpdateTicketCount()
    {
        TryCount.text = EndContent.DANTE_TICKET.ToString() + " / " + EndContent.DANTE_TICKET_MAX;
    }

    public void UI_UpdateTicketCoolTIme()
    {
        // Shows minutes and seconds, each padded to two digits. For example, 3599 gives "(59 :
        // 59)".
        TryCountTime.text = "(" + (EndContent.FILL_DANTE_TICKET_REMAIN_TIME / 60).ToString("D2") + " : " + (EndContent.FILL_DANTE_TICKET_REMAIN_TIME % 60).ToString("D2") + ")";
    }
}
