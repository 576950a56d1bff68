/*
 * Fills one ranking row. Init finds the first entry whose server index matches and shows its rank
 * and nickname. It then uses either the single layout, with one value, or the double layout, with
 * wins, losses and a country flag. In single mode, type 5 places the win score into a localized
 * template, while other types show the number itself.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RankList : MonoBehaviour
{
    // 서버 인덱스
    private int ServerIndex;
    // UI
    // 순위
    public Text RankNum;
    // 닉네임
    public Text NickName;

    // 레이드
    // 승
    public Text LeagueW;
    // 패
    public Text LeagueL;

    // 던전
    // 던전 레벨
    public Text LeagueData;
    public Image Flag;

    // 각각
    public GameObject ValueSin;
    public GameObject ValueDou;

    /// <summary>
    /// isSingle controls the ValueSin and ValueDou objects and the flag's visibility together, so
    /// exactly one value group is active.
    /// </summary>
    public void Init(int serverIndex, List<RankBase> currentRankList, bool isSingle, int type)
    {
        // 서버 인덱스 저장
        ServerIndex = serverIndex;

        // 랭크 목록 반복문
        for (int i = 0; i < currentRankList.Count; i++)
        {
            if (currentRankList[i].GetServerIndex() == ServerIndex)
            {
                // 순위
                RankNum.text = currentRankList[i].GetRankNum().ToString();

                // 닉네임
                NickName.text = currentRankList[i].GetNickName().ToString();

                // single로 보일 것인지 설정
                ValueSin.SetActive(isSingle);
                ValueDou.SetActive(!isSingle);
                // 국기는 더블일때만 보임
                Flag.gameObject.SetActive(!isSingle);

                // single이면 던전
                if(isSingle == true)
                {
                    // For type 5, the "[dante_stage]" placeholder in text 111 is replaced with the
                    // win score. For example, a score of 42 replaces the placeholder with "42".
                    if(type == 5)
                    {
                        int Temp = currentRankList[i].GetLeagueScoreW();
                        LeagueData.text = LanguageData.ENDCONTENTS_TEXT[111].Replace("[dante_stage]", Temp.ToString());
                    }
                    else
                    {
                        // 던전 레벨
                        LeagueData.text = currentRankList[i].GetLeagueScoreW().ToString();
                    }
                }
                // 아니면 레이드
                else
                {
                    // 승
                    LeagueW.text = currentRankList[i].GetLeagueScoreW().ToString() +
                        LanguageData.ENDCONTENTS_TEXT[LanguageData.ENDCONTENTS_TEXT_INDEX_WIN];
                    // 패
                    LeagueL.text = currentRankList[i].GetLeagueScoreL().ToString() +
                        LanguageData.ENDCONTENTS_TEXT[LanguageData.ENDCONTENTS_TEXT_INDEX_LOSE];

                    // -1이면 국가 정보 없음.
                    if(currentRankList[i].GetFlag() != -1)
                    {
                        // When the flag index is -1, the sprite is not assigned, so the row keeps
                        // whatever sprite it already had.
                        Flag.sprite = SpriteManager.Instance.CountryFlag[
                        currentRankList[i].GetFlag()];   
                    }
                }
                
                // Only the first match is shown. If nothing matches, every text keeps its previous
                // value.
                break;
            }
        }
    }

}
