/*
 * Shows ranking lists for the end-content modes, with tabs to change mode and a toggle between the
 * top list and the player's own list. Enabling reads the sub tab from Manager_Menu, uncovers that
 * tab and runs CoGetRankList, which sets the title and asks the server for that mode's rankings.
 * UI_UpdateRankList then picks the top or my list from StatesCurrent by IsTopState, rebuilds or
 * reuses the rows, and scrolls either to the top or to a stored per-mode position. Tab changes
 * fetch again, while the top/my toggles redraw from lists already held.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PopupRanking : MonoBehaviour {

    public Text DataTitleText;

    public GameObject Content;
    public GameObject PrefRank;

    /// <summary>
    /// Tab buttons and TabCover match by position; tab value n uses TabCover[n-1].
    /// </summary>
    public Button[] Tab;
    public GameObject[] TabCover;

    public ScrollRect SvRank;
    public GameObject BtToggleMy;
    public GameObject BtToggleTop;

    /// <summary>
    /// Row objects under Content; each entry is set to null after it is destroyed.
    /// </summary>
    private GameObject[] RankList;

    /// <summary>
    /// Reference to one of the StatesCurrent ranking lists, chosen by SetCurrentRankList.
    /// </summary>
    private List<RankBase> CurrentRankList;

    /// <summary>
    /// Current mode as a sub tab value, compared against ENDCONTENTS_STATE values and used minus
    /// one as the TabCover index.
    /// </summary>
    private int TAB_TYPE;
    /// <summary>
    /// Not reset in OnEnable, so the top/my choice carries over when the popup is reopened or the
    /// tab changes.
    /// </summary>
    private bool IsTopState = true;

    private void Start()
    {
        // Start runs once, after the first OnEnable, and only makes sure every tab button is
        // enabled.
        for (int i = 0; i < Tab.Length; i++)
        {
            Tab[i].enabled = true;
        }
    }

    void OnEnable() {

        TAB_TYPE = Manager_Menu.Instance.GetContentSubTabIndex();

        // The bound is Tab.Length but the loop indexes TabCover, so TabCover must be at least as
        // long as Tab.
        for(int i = 0; i < Tab.Length; i++)
        {
            TabCover[i].SetActive(true);
        }

        // Sub tab 0 is treated as 1, so the first tab is highlighted and fetched.
        if (TAB_TYPE == 0) TAB_TYPE = 1;
        // Only the active tab loses its cover; an out-of-range value leaves all tabs covered.
        if (TAB_TYPE > 0 && TAB_TYPE - 1 < TabCover.Length)
        {
            TabCover[(int)TAB_TYPE - 1].SetActive(false);
        }

        GetRankList(
            (complete) =>
            {
                if (complete)
                {
                    UI_UpdateRankList();
                }
                else
                {
                    Singleton<ServerManager>.Instance.ShowErrorPopup(ServerManager.eErroType.FAIL_SERVER_ETC);
                }
            }
        );
    }

    void GetRankList(Action<bool> OnComplete)
    {
        StartCoroutine(CoGetRankList(
            (complete) =>
            {
                OnComplete(complete);
            }
        ));
    }

    #region UI LIST
    void UI_InitRankList()
    {
        if (RankList != null)
        {
            // The same row count keeps the existing rows, which are only rebound below, so Content
            // size and row positions stay unchanged.
            if (CurrentRankList.Count == RankList.Length) return;

            for (int i = 0; i < RankList.Length; i++)
            {
                if (RankList[i] != null)
                {
                    Destroy(RankList[i]);
                    RankList[i] = null;
                }
            }
        }

        float y = 0;
        float x = 0;
        x = Content.GetComponent<RectTransform>().rect.width / 2;
        int iCnt = CurrentRankList.Count;
        RankList = new GameObject[iCnt];

        // Content height is row height times count plus 50, e.g. 50 rows of height 90 give 4550.
        Content.GetComponent<RectTransform>().sizeDelta = new Vector2(Content.GetComponent<RectTransform>().sizeDelta.x, PrefRank.GetComponent<RectTransform>().sizeDelta.y * iCnt + 50);

        y = 0;
        // Rows stack downward from local y 0, each offset by the heights of all earlier rows, at
        // half of Content's width.
        for (int i = 0; i < iCnt; i++)
        {
            RankList[i] = Instantiate(PrefRank, new Vector3(0, 0, 0), Quaternion.identity, Content.transform);
            RankList[i].transform.localPosition = new Vector3(x, -y, 0);
            y += RankList[i].GetComponent<RectTransform>().sizeDelta.y;
        }
    }

    void UI_UpdateRankList()
    {
        // The list has to be chosen before UI_InitRankList, which sizes RankList from
        // CurrentRankList.Count.
        SetCurrentRankList();
        UI_InitRankList();
        for (int i = 0; i < RankList.Length; i++)
        {
            // The third argument is true only for tab values 2, 3 and 5; the row also receives the
            // tab value itself.
            RankList[i].GetComponent<RankList>().Init(CurrentRankList[i].GetServerIndex(), CurrentRankList, (TAB_TYPE == 3 || TAB_TYPE == 2 || TAB_TYPE == 5), TAB_TYPE);
        }

        // A normalized position of 1 is the top of the ScrollRect; my-list mode restores a
        // per-mode value kept in StatesCurrent.
        if(IsTopState)
        {
            SvRank.verticalNormalizedPosition = 1f;
        }
        else
        {
            switch(TAB_TYPE)
            {
                case (int)ENDCONTENTS_STATE.ENDCONTENTS_PVP_TAB:
                    {
                        SvRank.verticalNormalizedPosition = StatesCurrent.RANK_PVP_MY_POS;
                        break;
                    }
                case (int)ENDCONTENTS_STATE.ENDCONTENTS_CURSE_TAB:
                    {
                        SvRank.verticalNormalizedPosition = StatesCurrent.RANK_CURSED_MY_POS;
                        break;
                    }
                case (int)ENDCONTENTS_STATE.ENDCONTENTS_STAGE_TAB:
                    {
                        SvRank.verticalNormalizedPosition = StatesCurrent.RANK_STAGE_MY_POS;
                        break;
                    }
                case (int)ENDCONTENTS_STATE.ENDCONTENTS_ROUND_TAB:
                    {
                        SvRank.verticalNormalizedPosition = StatesCurrent.RANK_ROUND_MY_POS;
                        break;
                    }
                case (int)ENDCONTENTS_STATE.ENDCONTENTS_DANTE_TAB:
                    {
                        SvRank.verticalNormalizedPosition = StatesCurrent.RANK_DANTE_MY_POS;
                        break;
                    }
                default:
                    {
                        SvRank.verticalNormalizedPosition = 1f;
                        break;
                    }
            }
        }
    }
    
    public void TabType(int index)
    {
        // Clicking the active tab does nothing, so no fetch is repeated.
        if (TAB_TYPE == index) return;

        // Uncovers the new tab, then covers the old one, each with the same n-1 mapping and range
        // check.
        if (index > 0 && index - 1 < TabCover.Length)
        {
            TabCover[(int)index - 1].SetActive(false);
        }

        if (TAB_TYPE > 0 && TAB_TYPE - 1 < TabCover.Length)
        {
            TabCover[(int)TAB_TYPE - 1].SetActive(true);
        }

        // TAB_TYPE must change before GetRankList, because CoGetRankList and SetCurrentRankList
        // both read it.
        TAB_TYPE = index;
        GetRankList(
           (complete) =>
           {
               if (complete)
               {
                   UI_UpdateRankList();
               }
               else
               {
                   Singleton<ServerManager>.Instance.ShowErrorPopup(ServerManager.eErroType.FAIL_SERVER_ETC);
               }
           }
        );
    }

    /// <summary>
    /// Both toggles only switch IsTopState and redraw from lists already loaded; neither contacts
    /// the server.
    /// </summary>
    public void ToggleMyRankList()
    {
        IsTopState = false;
        UI_UpdateRankList();
    }
    public void ToggleTopRankList()
    {
        IsTopState = true;
        UI_UpdateRankList();
    }

    void SetCurrentRankList()
    {
        // Each branch shows the button for the other view and hides its own, so exactly one toggle
        // is visible.
        if (IsTopState)
        {
            switch (TAB_TYPE)
            {
                case (int)ENDCONTENTS_STATE.ENDCONTENTS_PVP_TAB:
                    {
                        CurrentRankList = StatesCurrent.RANK_LIST_PVP_TOP;
                        break;
                    }
                case (int)ENDCONTENTS_STATE.ENDCONTENTS_CURSE_TAB:
                    {
                        CurrentRankList = StatesCurrent.RANK_LIST_CURSE_TOP;
                        break;
                    }
                case (int)ENDCONTENTS_STATE.ENDCONTENTS_STAGE_TAB:
                    {
                        CurrentRankList = StatesCurrent.RANK_LIST_STAGE_TOP;
                        break;
                    }
                case (int)ENDCONTENTS_STATE.ENDCONTENTS_ROUND_TAB:
                    {
                        CurrentRankList = StatesCurrent.RANK_LIST_ROUND_TOP;
                        break;
                    }
                case (int)ENDCONTENTS_STATE.ENDCONTENTS_DANTE_TAB:
                    {
                        CurrentRankList = StatesCurrent.RANK_LIST_DANTE_TOP;
                        break;
                    }
                // An unknown tab value falls back to the PvP list in both views.
                default:
                    {
                        CurrentRankList = StatesCurrent.RANK_LIST_PVP_TOP;
                        break;
                    }
            }

            BtToggleTop.SetActive(false);
            BtToggleMy.SetActive(true);
        }
        else
        {
            switch (TAB_TYPE)
            {
                case (int)ENDCONTENTS_STATE.ENDCONTENTS_PVP_TAB:
                    {
                        CurrentRankList = StatesCurrent.RANK_LIST_PVP_MY;
                        break;
                    }
                case (int)ENDCONTENTS_STATE.ENDCONTENTS_CURSE_TAB:
                    {
                        CurrentRankList = StatesCurrent.RANK_LIST_CURSE_MY;
                        break;
                    }
                case (int)ENDCONTENTS_STATE.ENDCONTENTS_STAGE_TAB:
                    {
                        CurrentRankList = StatesCurrent.RANK_LIST_STAGE_MY;
                        break;
                    }
                case (int)ENDCONTENTS_STATE.ENDCONTENTS_ROUND_TAB:
                    {
                        CurrentRankList = StatesCurrent.RANK_LIST_ROUND_MY;
                        break;
                    }
                case (int)ENDCONTENTS_STATE.ENDCONTENTS_DANTE_TAB:
                    {
                        CurrentRankList = StatesCurrent.RANK_LIST_DANTE_MY;
                        break;
                    }
                default:
                    {
                        CurrentRankList = StatesCurrent.RANK_LIST_PVP_MY;
                        break;
                    }
            }

            BtToggleTop.SetActive(true);
            BtToggleMy.SetActive(false);
        }
    }

    #endregion

    IEnumerator CoGetRankList(Action<bool> OnComplete) {
        Manager_Menu.Instance.Loading.SetActive(true);
        bool loadingAPI = true;
        bool retValue = false;

        // The callbacks here only record success and clear the flag; SetCurrentRankList reads the
        // lists from StatesCurrent afterwards. PvP and round use the typed call with a mode name
        // and All, and unknown tabs fall back to PvP.
        switch (TAB_TYPE) {
            case (int)ENDCONTENTS_STATE.ENDCONTENTS_PVP_TAB: {
                DataTitleText.text = LanguageData.ENDCONTENTS_TEXT[(int)ENDCONTENTS_TEXT.ENDCONTENTS_RANK_TITLE];
                Singleton<ServerManager>.Instance.Start_Co_API_GET_LIST_RANKING_FOR_TYPE("PVP", "All", (ret) => {
                    retValue = ret;
                    loadingAPI = false;
                });
                break;
            }
                
            case (int)ENDCONTENTS_STATE.ENDCONTENTS_CURSE_TAB: {
                DataTitleText.text = LanguageData.ENDCONTENTS_TEXT[(int)ENDCONTENTS_TEXT.ENDCONTENTS_CURSE_TITLE];
                Singleton<ServerManager>.Instance.Start_Co_API_GET_LIST_CURSED_RANKING((ret) =>
                {
                    retValue = ret;
                    loadingAPI = false;
                });
                break;
            }

            case (int)ENDCONTENTS_STATE.ENDCONTENTS_STAGE_TAB: {
                DataTitleText.text = LanguageData.ENDCONTENTS_TEXT[(int)ENDCONTENTS_TEXT.ENDCONTENTS_STAGE_TITLE];
                Singleton<ServerManager>.Instance.Start_Co_API_GET_LIST_STAGE_RANKING((ret) =>
                {
                    retValue = ret;
                    loadingAPI = false;
                });
                break;
            }

            case (int)ENDCONTENTS_STATE.ENDCONTENTS_ROUND_TAB: {
                DataTitleText.text = LanguageData.ENDCONTENTS_TEXT[(int)ENDCONTENTS_TEXT.ENDCONTENTS_RANK_TITLE];
                Singleton<ServerManager>.Instance.Start_Co_API_GET_LIST_ROUND_RANKING_FOR_TYPE("D_League", "All", (ret) => {
                    retValue = ret;
                    loadingAPI = false;
                });
                break;
            }

            case (int)ENDCONTENTS_STATE.ENDCONTENTS_DANTE_TAB: {
                DataTitleText.text = LanguageData.ENDCONTENTS_TEXT[(int)ENDCONTENTS_TEXT.ENDCONTENTS_DANTE_RANKING_TITLE];
                Singleton<ServerManager>.Instance.Start_Co_API_GET_LIST_DANTE_RANKING((ret) =>
                {
                    retValue = ret;
                    loadingAPI = false;
                });
                break;
            }
                
            default: {
                DataTitleText.text = LanguageData.ENDCONTENTS_TEXT[(int)ENDCONTENTS_TEXT.ENDCONTENTS_RANK_TITLE];
                Singleton<ServerManager>.Instance.Start_Co_API_GET_LIST_RANKING_FOR_TYPE("PVP", "All", (ret) => {
                    retValue = ret;
                    loadingAPI = false;
                });
                break;
            }
        }

        // Polls once per frame; the overlay stays on until the chosen callback runs.
        while (loadingAPI) {
            yield return null;
        }

        Manager_Menu.Instance.Loading.SetActive(false);
        OnComplete(retValue);
    }

}
