/*
 * Fills one honor row in the UI. Init stores the server index, finds the first list entry with
 * that index, and shows its league number and two winner nicknames.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HonorList : MonoBehaviour
{
    // 서버 인덱스
    private int ServerIndex;

    // UI
    // 리그 회차
    public Text LeagueNum;
    // 승자1 닉네임
    public Text NickNameWinner1;
    // 승자2 닉네임
    public Text NickNameWinner2;

    // 초기화
    public void Init(int serverIndex, List<HonorBase> currentList)
    {
        // 서버 인덱스 저장
        ServerIndex = serverIndex;

        // honorList 목록 반복문
        for (int i = 0; i < currentList.Count; i++)
        {
            // Only the first matching entry is shown. When none matches, the three texts keep
            // whatever they showed before.
            if (currentList[i].GetServerIndex() == ServerIndex)
            {
                LeagueNum.text = currentList[i].GetLeagueNum().ToString();
                NickNameWinner1.text = currentList[i].GetNickNameWinner1().ToString();
                NickNameWinner2.text = currentList[i].GetNickNameWinner2().ToString();
                break;
            }
        }
    }

}
