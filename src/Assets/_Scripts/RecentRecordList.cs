/*
 * Shows the record for one server index: the league and data texts of the first matching entry, or
 * empty texts when no entry matches.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RecentRecordList : MonoBehaviour
{
    // 서버 인덱스
    private int ServerIndex;

    // UI
    // 이벤트 종류
    public Text League;
    // 결과
    public Text Content;

    // 초기화
    public void Init(int serverIndex, List<BattleRecordBase> recordList)
    {
        // 서버 인덱스 저장
        ServerIndex = serverIndex;

        // When no entry matches, both texts are set to empty, so a row that is reused does not
        // keep the previous record's text.
        bool IsExists = false;

        // recordList 목록 반복문
        for (int i = 0; i < recordList.Count; i++)
        {
            if (recordList[i].GetServerIndex() == ServerIndex)
            {
                League.text = recordList[i].GetLeague();
                Content.text = recordList[i].GetLeagueData();
                IsExists = true;
                break;
            }
        }

        if(IsExists == false)
        {
            League.text = "";
            Content.text = "";
        }
    }

}
