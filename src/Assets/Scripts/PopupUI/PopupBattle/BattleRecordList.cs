using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BattleRecordList : MonoBehaviour
{
    public Text Date;
    public Text NickName;
    public Text Result;
    public GameObject ObjAttack;   // 내가 공격한 기록
    public GameObject ObjDefense;  // 내가 방어한 기록

    public void Init(List<BattleRecordBase> list, int serverIndex)
    {
        BattleRecordBase record = list.Find((BattleRecordBase r) => r.GetServerIndex() == serverIndex);
        if (record == null)
        {
            gameObject.SetActive(false);
            return;
        }

        Date.text = record.GetDate();
        NickName.text = record.GetNickName();
        ObjAttack.SetActive(record.GetIsAttack());
        ObjDefense.SetActive(!record.GetIsAttack());
        Result.text = record.GetIsWinner() ? LanguageData.ENDCONTENTS_TEXT[LanguageData.ENDCONTENTS_TEXT_INDEX_WIN] : LanguageData.ENDCONTENTS_TEXT[LanguageData.ENDCONTENTS_TEXT_INDEX_LOSE];
        Result.color = record.GetIsWinner() ? Color.white : Color.gray;
    }
}
