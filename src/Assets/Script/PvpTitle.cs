/*
 * Fills a battle screen header with the nickname, battle power and country flag of the player and
 * of one opponent. UI_Update reads the player's values from StatesCurrent. It takes the opponent
 * from one of two shared EndContent lists, chosen by battle type, so enemyIndex must be a valid
 * index into the list that type selects.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class PvpTitle : MonoBehaviour
{
    public Text UserNickName = null;
    public Text UserBattlePoint = null;
    public Image UserCountry = null;

    public Text EnemyNickName = null;
    public Text EnemyBattlePoint = null;
    public Image EnemyCountry = null;


    // ################################################################################################
    /// <summary>
    /// UI UPDATE
    /// </summary>
    public void UI_Update(int enemyIndex, int type)
    {
        //  ### 유저 정보 갱신.
        UserNickName.text = StatesCurrent.GetNickName();

        // A country index of -1 falls back to the first flag sprite; any other value is used
        // directly as an index into CountryFlag.
        if (StatesCurrent.COUNTRY_INDEX == -1)
            UserCountry.sprite = SpriteManager.Instance.CountryFlag[0];
        else
            UserCountry.sprite = SpriteManager.Instance.CountryFlag[StatesCurrent.COUNTRY_INDEX];

        //  ### 배틀 타입에 따라 데이터를 불러옴.
        List<BattleUser> userList;
        // Type 5 uses the round list and the round battle power; type 2 and every other type use
        // the PVP list and the normal battle power.
        switch (type)
        {
            case 2:
                userList = EndContent.PVP_USER_LIST;
                UserBattlePoint.text = LanguageData.ENDCONTENTS_TEXT[LanguageData.ENDCONTENTS_TEXT_INDEX_BATTLE_POWER] + " : " + StatesCurrent.BATTLE_POWER.ToString();
                break;
            case 5:
                userList = EndContent.ROUND_USER_LIST;
                UserBattlePoint.text = LanguageData.ENDCONTENTS_TEXT[LanguageData.ENDCONTENTS_TEXT_INDEX_BATTLE_POWER] + " : " + StatesCurrent.BATTLE_POWER_ROUND.ToString();
                break;
            default:
                userList = EndContent.PVP_USER_LIST;
                UserBattlePoint.text = LanguageData.ENDCONTENTS_TEXT[LanguageData.ENDCONTENTS_TEXT_INDEX_BATTLE_POWER] + " : " + StatesCurrent.BATTLE_POWER.ToString();
                break;
        }
        EnemyNickName.text = userList[enemyIndex].GetNickName();
        EnemyBattlePoint.text = LanguageData.ENDCONTENTS_TEXT[LanguageData.ENDCONTENTS_TEXT_INDEX_BATTLE_POWER] + " : " + userList[enemyIndex].BATTLE_POWER.ToString();

        // The opponent's flag uses the same -1 fallback as the player's flag.
        if (userList[enemyIndex].COUNTRY == -1)
            EnemyCountry.sprite = SpriteManager.Instance.CountryFlag[0];
        else
            EnemyCountry.sprite = SpriteManager.Instance.CountryFlag[userList[enemyIndex].COUNTRY];
    }
}
