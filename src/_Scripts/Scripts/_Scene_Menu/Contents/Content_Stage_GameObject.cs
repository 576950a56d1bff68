/*
 * Shows the stage-climbing tab. Once the server returns the latest stage battle records, it fills
 * the record rows, then sets labels for rank, top stage and league count from static StatesCurrent
 * and EndContent fields, and formats the weekly countdown.
 */
using GPresto.Protector.Variables;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Content_Stage_GameObject : MonoBehaviour
{
    public Text Rank;

    public Text MaxStage;

    public Text LeagueCount;

    public Text LeagueWeekRemainTime;
    //----------  오른쪽 보상!

    public RecentRecordList[] RecordList;

    //----------  오른쪽 보상!

    public Contents_GameObject contentsObj;

    /// <summary>
    /// The labels refresh only when the record request reports true; on false the tab keeps its old
    /// text.
    /// </summary>
    public void LoadUserList()
    {
        StartCoroutine(CoLoadRecentRecord(delegate (bool isdone)
        {
            if (isdone)
            {
                UI_UpdateRecentRecord();
                UI_UpdateUserInfo();
            }
        }));
    }

    public void UI_UpdateUserInfo()
    {
        UI_UpdateMaxStage();
        Rank.text = LanguageData.ENDCONTENTS_TEXT[LanguageData.ENDCONTENTS_TEXT_INDEX_RANK] + " : " + StatesCurrent.STAGE_CLIMBING_RANK.ToString();
        LeagueCount.text = LanguageData.ENDCONTENTS_TEXT[1] + " " + EndContent.LEAGUE_COUNT_STAGE.ToString();
    }

    public void UI_UpdateMaxStage()
    {
        MaxStage.text = LanguageData.ENDCONTENTS_TEXT[102] + " : " + StatesCurrent.TOP_STAGE_CLIMBING.ToString();
    }

    public void UI_UpdateRecentRecord()
    {
        // Each row gets its index and the whole BATTLE_RECORD_STAGE_LIST, and reads its own entry
        // from it.
        for (int i = 0; i < RecordList.Length; i++)
        {
            RecordList[i].Init(i, StatesCurrent.BATTLE_RECORD_STAGE_LIST);
        }
    }
    /// <summary>
    /// Shows the Loading overlay and polls once per frame until the server callback clears the
    /// flag, then passes its bool on.
    /// </summary>
    private IEnumerator CoLoadRecentRecord(Action<bool> OnComplete)
    {
        Manager_Menu.Instance.Loading.SetActive(value: true);
        bool loadingAPI = true;
        bool retValue = false;
        Singleton<ServerManager>.Instance.Start_Co_API_GET_LIST_STAGE_BATTLE_RECORD_5(delegate (bool isDone)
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

    /// <summary>
    /// Uses the same split as the round tab: 90061 seconds give "01D 01H 01M", and seconds are not
    /// shown.
    /// </summary>
    public void UI_UpdateLeagueWeekCoolTIme()
    {
        int days = EndContent.LEAGUE_WEEK_STAGE_REMAIN_TIME / 86400;
        int hours = (EndContent.LEAGUE_WEEK_STAGE_REMAIN_TIME - days * 60 * 60 * 24) / 3600;
        int minutes = (EndContent.LEAGUE_WEEK_STAGE_REMAIN_TIME - days * 60 * 60 * 24 - hours * 3600) / 60;
        int seconds = EndContent.LEAGUE_WEEK_STAGE_REMAIN_TIME % 60;
        LeagueWeekRemainTime.text = days.ToString("D2") + "D " + hours.ToString("D2") + "H " + minutes.ToString("D2") + "M";
    }
}
