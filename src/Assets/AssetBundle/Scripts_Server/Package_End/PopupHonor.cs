/*
 * Shows a scrollable list of honor entries fetched from the server for the active end-content sub
 * tab. Each enable starts CoGetHonorList, which turns on the loading overlay, calls the fetch for
 * sub tab 1 (PvP), 2 (stage), 3 (cursed), 4 (round), or PvP for any other value, and waits for the
 * callback to set CURRENT_HONOR_LIST to the matching StatesCurrent list. On success
 * UI_UpdateHonorList rebuilds the rows and passes each one its entry's server index and the full
 * list; on failure a generic server error popup appears.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PopupHonor : MonoBehaviour {

    public GameObject Content;
    public GameObject PrefHonor;

    /// <summary>
    /// Row objects under Content; replaced on every successful fetch.
    /// </summary>
    private GameObject[] HonorList;
    
    /// <summary>
    /// Reference to a StatesCurrent honor list, set only inside a server callback.
    /// </summary>
    private List<HonorBase> CURRENT_HONOR_LIST;

    void OnEnable() {
        GetHonorList(
            (complete) => {
                if (complete) {
                    UI_UpdateHonorList();
                } else {
                    Singleton<ServerManager>.Instance.ShowErrorPopup(ServerManager.eErroType.FAIL_SERVER_ETC);
                }
            }
        );
    }

    void GetHonorList(Action<bool> OnComplete) {
        StartCoroutine(CoGetHonorList(
            (complete) => {
                OnComplete(complete);
            }
        ));
    }

    #region UI LIST
    void UI_InitHonorList() {
        // Every refresh destroys all previous rows, even when the count is unchanged; Unity's
        // Destroy takes effect at the end of the frame, so old and new rows coexist for that
        // frame.
        if (HonorList != null) {
            for (int i = 0; i < HonorList.Length; i++) {
                Destroy(HonorList[i]);
            }
        }

        float y = 0;
        float x = 0;
        x = Content.GetComponent<RectTransform>().rect.width / 2;
        int iCnt = CURRENT_HONOR_LIST.Count;
        HonorList = new GameObject[iCnt];

        // Content height is prefab height times entry count plus 50, e.g. 20 entries of height 80
        // give 1650.
        Content.GetComponent<RectTransform>().sizeDelta = new Vector2(Content.GetComponent<RectTransform>().sizeDelta.x, PrefHonor.GetComponent<RectTransform>().sizeDelta.y * iCnt + 50);

        y = 0;
        // Each row's local x is half of Content's width and its y steps down by the height of
        // every earlier row.
        for (int i = 0; i < iCnt; i++) {
            HonorList[i] = Instantiate(PrefHonor, new Vector3(0, 0, 0), Quaternion.identity, Content.transform);
            HonorList[i].transform.localPosition = new Vector3(x, -y, 0);
            y += HonorList[i].GetComponent<RectTransform>().sizeDelta.y;
        }
    }

    void UI_UpdateHonorList() {
        UI_InitHonorList();
        for (int i = 0; i < HonorList.Length; i++) {
            // Index i is valid in both because HonorList was just sized to
            // CURRENT_HONOR_LIST.Count.
            HonorList[i].GetComponent<HonorList>().Init(CURRENT_HONOR_LIST[i].GetServerIndex(), CURRENT_HONOR_LIST);
        }
    }
    #endregion

    IEnumerator CoGetHonorList(Action<bool> OnComplete) {
        Manager_Menu.Instance.Loading.SetActive(true);
        bool loadingAPI = true;
        bool retValue = false;

        switch (Manager_Menu.Instance.GetContentSubTabIndex()) {
            case 1: {
                Singleton<ServerManager>.Instance.Start_Co_API_GET_LIST_PVP_HONOR(
                    (ret) => {
                        CURRENT_HONOR_LIST = StatesCurrent.HONOR_PVP_LIST;
                        retValue = ret;
                        loadingAPI = false;
                    });
                break;
            }
            case 3: {
                Singleton<ServerManager>.Instance.Start_Co_API_GET_LIST_CURSED_HONOR(
                    (ret) => {
                        CURRENT_HONOR_LIST = StatesCurrent.HONOR_CURSE_LIST;
                        retValue = ret;
                        loadingAPI = false;
                    });
                break;
            }
            case 2: {
                Singleton<ServerManager>.Instance.Start_Co_API_GET_LIST_STAGE_HONOR(
                    (ret) => {
                        CURRENT_HONOR_LIST = StatesCurrent.HONOR_STAGE_LIST;
                        retValue = ret;
                        loadingAPI = false;
                    });
                break;
            }
            case 4: {
                Singleton<ServerManager>.Instance.Start_Co_API_GET_LIST_ROUND_HONOR(
                    (ret) => {
                        CURRENT_HONOR_LIST = StatesCurrent.HONOR_ROUND_LIST;
                        retValue = ret;
                        loadingAPI = false;
                    });
                break;
            }
            default: {
                Singleton<ServerManager>.Instance.Start_Co_API_GET_LIST_PVP_HONOR(
                    (ret) => {
                        CURRENT_HONOR_LIST = StatesCurrent.HONOR_PVP_LIST;
                        retValue = ret;
                        loadingAPI = false;
                    });
                break;
            }
        }

        // Waits one frame at a time until the chosen callback clears loadingAPI.
        while (loadingAPI) {
            yield return null;
        }

        Manager_Menu.Instance.Loading.SetActive(false);
        // The overlay is hidden before the caller decides between refreshing rows and showing the
        // error popup.
        OnComplete(retValue);
    }

}
