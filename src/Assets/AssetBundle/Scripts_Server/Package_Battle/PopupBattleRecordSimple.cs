/*
 * Shows a scrollable list of battle records fetched from the server for the end-content sub tab
 * that Manager_Menu reports as active. Enabling the popup starts CoGetRecordList, which shows the
 * loading overlay, picks the server call by sub tab index, waits for its callback and then reports
 * success or failure. On success UI_UpdateRecordList builds or reuses one row per record and gives
 * each row its record's server index plus the whole list; on failure a generic server error popup
 * is shown. Rows are placed at computed local positions under Content.
 */
using GPresto.Protector.Variables;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// naive: position of recordList is decided by coded way; If Popup changes, it wont work
public class PopupBattleRecordSimple : MonoBehaviour {

    public Text DataTitleText;
    public Text DataTitleSubText;

    public GameObject Content;
    public GameObject PrefRecord;

    /// <summary>
    /// Row objects under Content, one per record; null until the first list is built.
    /// </summary>
    private GameObject[] RecordList = null;
    /// <summary>
    /// Holds a reference to one of the StatesCurrent record lists, assigned inside the server
    /// callback, so it stays null until a fetch completes.
    /// </summary>
    private List<BattleRecordBase> CURRENT_BATTLE_RECORD_LIST = null;

    /// <summary>
    /// Runs every time the popup is shown, so each opening starts a fresh server fetch.
    /// </summary>
    void OnEnable() {
        GetRecordList(
            (complete) => {
                if (complete) {
                    UI_UpdateRecordList();
                } else {
                    Singleton<ServerManager>.Instance.ShowErrorPopup(ServerManager.eErroType.FAIL_SERVER_ETC);
                }
            }
        );
    }

    void GetRecordList(Action<bool> OnComplete) {
        StartCoroutine(CoGetRecordList(
            (complete) => {
                OnComplete(complete);
            }
        ));
    }

    #region UI LIST
    void UI_InitRecordList() {
        if (RecordList != null) {
            // When the record count is unchanged the existing rows are kept and only rebound by
            // UI_UpdateRecordList, so rows are not recreated on every refresh.
            if (CURRENT_BATTLE_RECORD_LIST.Count == RecordList.Length) return;

            for (int i = 0; i < RecordList.Length; i++) {
                if (RecordList[i] != null) {
                    Destroy(RecordList[i]);
                }
            }
        }

        float y = 0;
        float x = 0;
        // Each row's local x is half of Content's width.
        x = Content.GetComponent<RectTransform>().rect.width / 2;
        int iCnt = CURRENT_BATTLE_RECORD_LIST.Count;
        RecordList = new GameObject[iCnt];

        // Content height is prefab row height times record count plus 50, e.g. 8 rows of height
        // 100 give 850, so the scroll area reaches the last row.
        Content.GetComponent<RectTransform>().sizeDelta = new Vector2(Content.GetComponent<RectTransform>().sizeDelta.x, PrefRecord.GetComponent<RectTransform>().sizeDelta.y * iCnt + 50);

        y = 0;
        // Rows stack downward: row i sits at local y equal to minus the summed heights of earlier
        // rows, e.g. 0, -100, -200 for rows 100 high.
        for (int i = 0; i < iCnt; i++) {
            RecordList[i] = Instantiate(PrefRecord, new Vector3(0, 0, 0), Quaternion.identity, Content.transform);
            RecordList[i].transform.localPosition = new Vector3(x, -y, 0);
            y += RecordList[i].GetComponent<RectTransform>().sizeDelta.y;
        }
    }

    void UI_UpdateRecordList() {
        UI_InitRecordList();
        for (int i = 0; i < RecordList.Length; i++) {
            // UI_InitRecordList leaves RecordList.Length equal to the record count, so index i is
            // valid in both arrays.
            RecordList[i].GetComponent<BattleRecordSimpleList>().Init(CURRENT_BATTLE_RECORD_LIST[i].GetServerIndex(), CURRENT_BATTLE_RECORD_LIST);
        }
    }
    #endregion

    IEnumerator CoGetRecordList(Action<bool> OnComplete) {
        Manager_Menu.Instance.Loading.SetActive(true);
        bool loadingAPI = true;
        bool retValue = false;

        // Sub tab 1 and any unlisted value fetch PvP records without touching the titles; 2, 3 and
        // 5 set both title texts before fetching their own lists.
        switch (Manager_Menu.Instance.GetContentSubTabIndex()) {
            case 1: {
                Singleton<ServerManager>.Instance.Start_Co_API_GET_LIST_PVP_BATTLE_RECORD((ret) => {
                    CURRENT_BATTLE_RECORD_LIST = StatesCurrent.BATTLE_RECORD_PVP_LIST;
                    retValue = ret;
                    loadingAPI = false;
                });
                break;
            }
            case 3: {
                DataTitleText.text = LanguageData.ENDCONTENTS_TEXT[(int)ENDCONTENTS_TEXT.ENDCONTENTS_TITLE];
                DataTitleSubText.text = LanguageData.ENDCONTENTS_TEXT[LanguageData.ENDCONTENTS_TEXT_INDEX_ALL_DESTORY];
                Singleton<ServerManager>.Instance.Start_Co_API_GET_LIST_CURSED_BATTLE_RECORD_50((ret) => {
                    CURRENT_BATTLE_RECORD_LIST = StatesCurrent.BATTLE_RECORD_CURSE_LIST;
                    retValue = ret;
                    loadingAPI = false;
                });
                break;
            }
            case 2: {
                DataTitleText.text = LanguageData.ENDCONTENTS_TEXT[(int)ENDCONTENTS_TEXT.ENDCONTENTS_TITLE];
                DataTitleSubText.text = LanguageData.ENDCONTENTS_TEXT[6];
                Singleton<ServerManager>.Instance.Start_Co_API_GET_LIST_STAGE_BATTLE_RECORD_50((ret) => {
                    CURRENT_BATTLE_RECORD_LIST = StatesCurrent.BATTLE_RECORD_STAGE_LIST;
                    retValue = ret;
                    loadingAPI = false;
                });
                break;
            }
            case 5: {
                DataTitleText.text = LanguageData.ENDCONTENTS_TEXT[(int)ENDCONTENTS_TEXT.ENDCONTENTS_DANTE_TITLE];
                DataTitleSubText.text = LanguageData.ENDCONTENTS_TEXT[(int)ENDCONTENTS_TEXT.ENDCONTENTS_DANTE_SUM_LOG];

                Singleton<ServerManager>.Instance.Start_Co_API_GET_LIST_DANTE_BATTLE_RECORD_50((ret) => {
                    CURRENT_BATTLE_RECORD_LIST = StatesCurrent.BATTLE_RECORD_DANTE_LIST;
                    retValue = ret;
                    loadingAPI = false;
                });
                break;
            }
            default: {
                Singleton<ServerManager>.Instance.Start_Co_API_GET_LIST_PVP_BATTLE_RECORD((ret) => {
                    CURRENT_BATTLE_RECORD_LIST = StatesCurrent.BATTLE_RECORD_PVP_LIST;
                    retValue = ret;
                    loadingAPI = false;
                });
                break;
            }
        }

        // Polls once per frame; the loop ends only when a server callback clears the flag.
        while (loadingAPI) {
            yield return null;
        }

        Manager_Menu.Instance.Loading.SetActive(false);
        // The overlay is hidden before the caller chooses between drawing rows and showing the
        // error popup.
        OnComplete(retValue);
    }

}
