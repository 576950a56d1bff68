using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BattleDetailList : MonoBehaviour
{
    public Text UserNickName;
    public Text UserBattlePoint;
    public Text UserRank;
    public Image UserCountry;

    public void UI_UpdateInit(int index, List<BattleUser> userList)
    {
        UserNickName.text = userList[index].GetNickName();
        UserBattlePoint.text = LanguageData.ENDCONTENTS_TEXT[LanguageData.ENDCONTENTS_TEXT_INDEX_BATTLE_POWER] + " : " + userList[index].BATTLE_POWER.ToString();
        UserRank.text = LanguageData.ENDCONTENTS_TEXT[LanguageData.ENDCONTENTS_TEXT_INDEX_RANK] + " : " + userList[index].GetRankingNum().ToString();

        if (userList[index].COUNTRY == -1)
            UserCountry.sprite = SpriteManager.Instance.CountryFlag[0];
        else
            UserCountry.sprite = SpriteManager.Instance.CountryFlag[userList[index].COUNTRY];
    }
}
