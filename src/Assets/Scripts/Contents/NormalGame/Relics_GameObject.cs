/*
 * Drives the relic panel: a main tab and a buy tab with a refresh countdown and up to three relic
 * offers held in StatesCurrent.SUMMON_RELIC_LIST. UI_SetSubTap chooses which tab and tab button
 * are visible. UpdateBuyRelicsList refills the offers and UI_UpdateBuyRelicsList shows them in the
 * rows. The two string builders encode three relic entries as colon-separated values, with -2
 * marking an empty slot.
 */
using UnityEngine;
using UnityEngine.UI;

public class Relics_GameObject : MonoBehaviour
{
    public Text relicsTime;

    //Tap(반드시 추가해야할 것)
    public GameObject TapMainButton;
    public GameObject TapBuyButton;

    public GameObject TapMain;
    public GameObject TapBuy;

    /// <summary>
    /// Rows for the buy tab. There must be at least as many as there are offers in
    /// SUMMON_RELIC_LIST.
    /// </summary>
    public GameObject[] ListDetailForBuy;

    private int CURRENT_SUB_TAP = 0;

    void Start()
    {
        UI_SetSubTap(0);
    }

    void OnDisable()
    {
        if (TapMainButton)
        {
            TapMainButton.SetActive(false);
        }
        if (TapBuyButton)
        {
            TapBuyButton.SetActive(false);
        }
    }

    #region UI_Updates

    public void UI_SetSubTap(int subTap = 0)
    {
        // Hides every tab and tab button first. Tab 1 shows the buy tab and hides the quick
        // button, and any other value shows the main tab.
        CURRENT_SUB_TAP = subTap;
        TapMainButton.SetActive(false);
        TapBuyButton.SetActive(false);

        TapMain.SetActive(false);
        TapBuy.SetActive(false);

        switch (CURRENT_SUB_TAP)
        {
            case 0:
                TapMain.SetActive(true);
                TapMainButton.SetActive(true);
                Manager_Menu.Instance.ActiveQuickButton(true);
                break;
            case 1:
                TapBuy.SetActive(true);
                TapBuyButton.SetActive(true);
                Manager_Menu.Instance.ActiveQuickButton(false);
                UI_UpdateRelicsTime();
                break;
            default:
                TapMain.SetActive(true);
                TapMainButton.SetActive(true);
                Manager_Menu.Instance.ActiveQuickButton(true);
                break;
        }
    }

    

    public void UI_UpdateRelicsTime()
    {
        // The countdown is only written while the buy tab is open. Seconds are shown as mm:ss,
        // e.g. 90 becomes 01:30.
        if (CURRENT_SUB_TAP == 1)
        {
            relicsTime.text = (StatesCurrent.RELIC_REFRESH_TIME / 60).ToString("D2") + ":" +
                              (StatesCurrent.RELIC_REFRESH_TIME % 60).ToString("D2");
        }
    }

    public void UI_UpdateBuyRelicsList()
    {
        for (int i = 0; i < ListDetailForBuy.Length; i++)
        {
            ListDetailForBuy[i].SetActive(false);
        }

        for (int i = 0; i < StatesCurrent.SUMMON_RELIC_LIST.Count; i++)
        {
            ListDetailForBuy[i].SetActive(true);
            ListDetailForBuy[i].GetComponent<RelicList>().UpdateForBuy(i);
            ListDetailForBuy[i].GetComponent<RelicList>().UI_UpdateForBuy();
        }
    }

    public void UpdateBuyRelicsList()
    {
        StatesCurrent.SUMMON_RELIC_LIST.Clear();
        // Only the first offer depends on tutorial progress. Before step 28 of an unfinished
        // tutorial it is a random tier-4 relic, otherwise a normal summon draw. The other two
        // offers are always normal draws.
        if (StatesCurrent.IsTutorialAllComplete())
        {
            StatesCurrent.SUMMON_RELIC_LIST.Add(Relic.DIC_RELIC[Relic.GetSummonIndex()]);
        }
        else
        {
            if (StatesCurrent.GetTutorialStep() < 28)
            {
                StatesCurrent.SUMMON_RELIC_LIST.Add(Relic.DIC_RELIC[Relic.GetRandomIndexByTier(4)]);
            }
            else
            {
                StatesCurrent.SUMMON_RELIC_LIST.Add(Relic.DIC_RELIC[Relic.GetSummonIndex()]);
            }
        }
        
        StatesCurrent.SUMMON_RELIC_LIST.Add(Relic.DIC_RELIC[Relic.GetSummonIndex()]);
        StatesCurrent.SUMMON_RELIC_LIST.Add(Relic.DIC_RELIC[Relic.GetSummonIndex()]);
    }

    /// <summary>
    /// Three fresh summon indexes joined by colons, e.g. "7:9:4". The list itself is left
    /// unchanged.
    /// </summary>
    public string GetBuyRefreshList()
    {
        string data = string.Empty;

        for (int i = 0; i < 3; i++)
        {
            if (i == 2)
            {
                data += Relic.GetSummonIndex();
            }
            else
            {
                data += Relic.GetSummonIndex() + ":";
            }
        }

        return data;
    }

    public string GetBuyListForBuy(int buyIndex = -1)
    {
        string data = string.Empty;
        // Slots map to list positions in order, and -2 marks an empty slot. Example: offers with
        // SEQ 7, 9 and 4 and buyIndex 1 give "7:-2:4".
        int[] ids = {-2, -2, -2};
        for (int i = 0; i < StatesCurrent.SUMMON_RELIC_LIST.Count; i++)
        {
            ids[i] = i;
        }

        if (buyIndex > -1)
        {
            ids[buyIndex] = -2;
        }

        for (int i = 0; i < ids.Length; i++)
        {
            if (ids[i] == -2)
            {
                if (i == 2)
                {
                    data += "-2";
                }
                else
                {
                    data += "-2" + ":";
                }
            }
            else
            {
                if (i == 2)
                {
                    data += StatesCurrent.SUMMON_RELIC_LIST[ids[i]].SEQ;
                }
                else
                {
                    data += StatesCurrent.SUMMON_RELIC_LIST[ids[i]].SEQ + ":";
                }
            }
        }

        return data;
    }

    public void SetBuyList(string data)
    {
        Singleton<DataManager>.Instance.LoadRelicBuy(data);
    }

    #endregion
}
