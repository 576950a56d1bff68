using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BattleRecordSimpleList : MonoBehaviour {

    public Text League;       // 리그 회차 / 단테 층
    public Text LeagueData;   // 기록 (처치 수, 스테이지)
    public Text Result;       // 단테 승패

    public void Init(int serverIndex, List<BattleRecordBase> list) {
        BattleRecordBase record = list.Find((BattleRecordBase r) => r.GetServerIndex() == serverIndex);
        if (record == null) {
            gameObject.SetActive(false);
            return;
        }

        League.text = record.GetLeague();
        LeagueData.text = record.GetLeagueData();

        bool isDante = (list == StatesCurrent.BATTLE_RECORD_DANTE_LIST);
        LeagueData.gameObject.SetActive(!isDante);
        Result.gameObject.SetActive(isDante);
        Result.text = record.GetIsWinner() ? LanguageData.ENDCONTENTS_TEXT[LanguageData.ENDCONTENTS_TEXT_INDEX_WIN] : LanguageData.ENDCONTENTS_TEXT[LanguageData.ENDCONTENTS_TEXT_INDEX_LOSE];
    }
}
