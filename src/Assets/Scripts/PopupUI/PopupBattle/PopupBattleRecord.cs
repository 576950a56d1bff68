/*
 * Shows the battle record list for the current PVP sub-tab each time the popup is enabled.
 * OnEnable starts a coroutine that shows the loading panel, requests the 1v1 or round records from
 * ServerManager, and waits frame by frame until the server callback points CURRENT_LIST at the
 * matching StatesCurrent list. On success the rows are rebuilt or reused, and each row is handed
 * the list and its entry's server index. On failure an error popup is shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PopupBattleRecord : MonoBehaviour
{
    public GameObject Content;
    public GameObject PrefRecord;

    private GameObject[] RecordList;
    private List<BattleRecordBase> CURRENT_LIST;

    private void OnEnable()
    {
        GetRecordList((complete) =>
        {
            if (complete)
                UI_UpdateRecordList();
            else
                Singleton<ServerManager>.Instance.ShowErrorPopup(ServerManager.eErroType.FAIL_SERVER_ETC);
        });
    }

    //현재 리스트 가져오기 
    private void GetRecordList(System.Action<bool> OnComplete)
    {
        StartCoroutine(CoGetRecordList((complete) =>
        {
            OnComplete(complete);
        }));
    }

    /// <summary>
    /// Reuses the existing rows when their count already equals CURRENT_LIST.Count; otherwise it
    /// destroys them and builds a new set. CURRENT_LIST must already have been set by
    /// CoGetRecordList.
    /// </summary>
    private void UI_InitRecordList()
    {
        if (RecordList != null)
        {
            if (CURRENT_LIST.Count == RecordList.Length)
            {
                return;
            }
            else
            {
                for (int i = 0; i < RecordList.Length; i++)
                {
                    if (RecordList[i] != null)
                        Destroy(RecordList[i]);
                }
            }
        }

        float pos_y = 0;
        float center_x = Content.GetComponent<RectTransform>().rect.width / 2;

        int listSize = CURRENT_LIST.Count;
        RecordList = new GameObject[listSize];

        // Content height is row height times count plus 50, so the scroll area fits every row; 3
        // rows 100 high give 350.
        Content.GetComponent<RectTransform>().sizeDelta = new Vector2(Content.GetComponent<RectTransform>().sizeDelta.x, PrefRecord.GetComponent<RectTransform>().sizeDelta.y * listSize + 50);
        pos_y = 0;

        for (int i = 0; i < listSize; i++)
        {
            RecordList[i] = Instantiate(PrefRecord, new Vector3(0, 0, 0), Quaternion.identity, Content.transform);
            // Rows are centred horizontally on Content and stacked downward by each row's height;
            // 100-high rows land at y 0, -100, -200.
            RecordList[i].transform.localPosition = new Vector3(center_x, -pos_y, 0);

            pos_y += RecordList[i].GetComponent<RectTransform>().sizeDelta.y;
        }
    }

    //갯수 만큼 리스트 재배치 
    // CURRENT_LIST 목록 기준으로 갱신 
    private void UI_UpdateRecordList()
    {
        UI_InitRecordList();

        for (int i = 0; i < RecordList.Length; i++)
        {
            // Every row receives the whole list plus its own entry's server index, so rows reused
            // without rebuilding still get the new data.
            RecordList[i].GetComponent<BattleRecordList>().Init(CURRENT_LIST, CURRENT_LIST[i].GetServerIndex());
        }
    }

    //카테고리 별로 서버통신 체크
    private IEnumerator CoGetRecordList(System.Action<bool> OnComplete)
    {
        Manager_Menu.Instance.Loading.SetActive(true);

        bool loadingAPI = true;
        bool retValue = false;

        //1v1, 라운드
        switch (Manager_Menu.Instance.GetContentSubTabIndex())
        {
            case (int)EPvpSubTab.PVP:
                Singleton<ServerManager>.Instance.Start_Co_API_GET_LIST_PVP_BATTLE_RECORD((ret) =>
                {
                    CURRENT_LIST = StatesCurrent.BATTLE_RECORD_PVP_LIST;
                    retValue = ret;
                    loadingAPI = false;

                });
                break;

            case (int)EPvpSubTab.ROUND:
                Singleton<ServerManager>.Instance.Start_Co_API_GET_LIST_ROUND_BATTLE_RECORD((ret) =>
                {
                    CURRENT_LIST = StatesCurrent.BATTLE_RECORD_ROUND_LIST;
                    retValue = ret;
                    loadingAPI = false;

                });
                break;

            default:
                // Any sub-tab other than PVP and ROUND falls back to the PVP records.
                Singleton<ServerManager>.Instance.Start_Co_API_GET_LIST_PVP_BATTLE_RECORD((ret) =>
                {
                    CURRENT_LIST = StatesCurrent.BATTLE_RECORD_PVP_LIST;
                    retValue = ret;
                    loadingAPI = false;
                });
                break;
        }

        // The loop ends only when the server callback clears loadingAPI, and the loading panel
        // stays visible until then.
        while (loadingAPI)
        {
            yield return null;
        }
                
        Manager_Menu.Instance.Loading.SetActive(false);

        OnComplete(retValue);

    }




}
