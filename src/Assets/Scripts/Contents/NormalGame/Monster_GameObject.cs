/*
 * Drives the monster panel, which has two sub tabs: a main tab that buys one, ten or a hundred
 * levels for every monster with gold, and a buy tab that lists summonable monsters with a refresh
 * countdown. UI_SetSubTap chooses which tab and tab button are visible and which refresh runs. The
 * summon helpers fill StatesCurrent.SUMMON_MONSTER_LIST with three offers or encode the offers as
 * colon-separated strings of index and tier pairs, and SetSummonsList hands such a string to
 * DataManager. Gold purchases follow the check, level, charge, recompute and report order, then
 * refresh the menu. Quick repeated purchases pop open an extra button.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using static StatesResources;

public class Monster_GameObject : MonoBehaviour, IGoldUpdate
{
    /// <summary>
    /// Makes the first UI_UpdateGoldButton call recompute the cached monster prices; later calls
    /// only read them.
    /// </summary>
    private bool IS_FIRST = true;

    //버튼들
    public Text summonsTime;

    //Tap(반드시 추가해야할 것)
    public GameObject TapMainButton;
    public GameObject TapBuyButton;

    public GameObject TapMain;
    public GameObject TapBuy;

    /// <summary>
    /// Row objects for the buy tab. There must be at least as many rows as entries in
    /// SUMMON_MONSTER_LIST.
    /// </summary>
    public GameObject[] ListDetailForBuy;

    //Buys
    public Text GoldLvUpText_1;
    public Text GoldLvUpText_10;
    public Text GoldLvUpText_100;

    public Button GoldLvUpButton_1;
    public Button GoldLvUpButton_10;
    public Button GoldLvUpButton_100;

    public Image GoldLvUpImage_1;
    public Image GoldLvUpImage_10;
    public Image GoldLvUpImage_100;


    public GameObject ExtendGoldButton;

    /// <summary>
    /// More successful purchases than this, each within HIDE_LV_UP of the previous one, open
    /// ExtendGoldButton.
    /// </summary>
    private const int MAX_TOUCH_COUNT_FOR_EXTEND = 4;
    private int TOUCH_COUNT_FOR_GOLD_EXTEND = 0;
    private bool IS_TOUCHING_GOLD = false;

    private int CURRENT_SUB_TAP = 0;

    void Start()
    {
        iGoldUpdateList.Add(this);
        // Opening on tab 0 already refreshes the buttons, and that refresh fills the price cache.
        // The delayed call below refreshes them again 0.1 s later.
        UI_SetSubTap(0);
        Invoke("UI_UpdateGoldButton", 0.1f);
    }

    void OnDestroy()
    {
        iGoldUpdateList.Remove(this);
    }

    void OnDisable()
    {
        // Stops any pop animation and the pending timers, zeroes the tap count and hides both tab
        // buttons.
        ResetExtend();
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
        // Everything is hidden first, so exactly one tab and its button stay visible afterwards.
        // Tab 1 is the buy tab, which hides the menu's quick button. Any value other than 1 shows
        // the main tab.
        CURRENT_SUB_TAP = subTap;
        TapMainButton.SetActive(false);
        TapBuyButton.SetActive(false);

        TapMain.SetActive(false);
        TapBuy.SetActive(false);

        switch (CURRENT_SUB_TAP)
        {
            case 0: //몬스터 탭
                UI_UpdateGoldButton();

                TapMain.SetActive(true);
                TapMainButton.SetActive(true);
                Manager_Menu.Instance.ActiveQuickButton(true);
                break;
            case 1:
                TapBuy.SetActive(true);
                TapBuyButton.SetActive(true);
                Manager_Menu.Instance.ActiveQuickButton(false);
                UI_UpdateSummonsTime();
                break;
            default:
                TapMain.SetActive(true);
                TapMainButton.SetActive(true);
                Manager_Menu.Instance.ActiveQuickButton(true);
                break;
        }
    }

    public void UI_UpdateSummonsList()
    {
        // Hides every row, then shows and fills one row per offer, in list order.
        for (int i = 0; i < ListDetailForBuy.Length; i++)
        {
            ListDetailForBuy[i].SetActive(false);
        }

        for (int i = 0; i < StatesCurrent.SUMMON_MONSTER_LIST.Count; i++)
        {
            ListDetailForBuy[i].SetActive(true);
            ListDetailForBuy[i].GetComponent<MonsterListForBuy>().UpdateForBuy(i);
            ListDetailForBuy[i].GetComponent<MonsterListForBuy>().UI_UpdateForBuy();
        }
    }

    public void UI_UpdateSummonsTime()
    {
        // The countdown text is only written while the buy tab is open, so calls made on the main
        // tab do nothing.
        if (CURRENT_SUB_TAP == 1)
        {
            // Seconds are shown as mm:ss, e.g. 75 becomes 01:15.
            summonsTime.text = (StatesCurrent.MONSTER_REFRESH_TIME / 60).ToString("D2") + ":" +
                               (StatesCurrent.MONSTER_REFRESH_TIME % 60).ToString("D2");
        }
    }

    public void UpdateSummonsList()
    {
        // Replaces the offers with three new ones. Each offer draws its own index and tier, and
        // passes 0, 1 or 2 as the first CreateToSummon argument.
        StatesCurrent.SUMMON_MONSTER_LIST.Clear();
        StatesCurrent.SUMMON_MONSTER_LIST.Add(Monster.DIC_HERO[Monster.GetSummonIndex()].CreateToSummon(0,
            Monster.GetSummonTier(), 0));
        StatesCurrent.SUMMON_MONSTER_LIST.Add(Monster.DIC_HERO[Monster.GetSummonIndex()].CreateToSummon(1,
            Monster.GetSummonTier(), 0));
        StatesCurrent.SUMMON_MONSTER_LIST.Add(Monster.DIC_HERO[Monster.GetSummonIndex()].CreateToSummon(2,
            Monster.GetSummonTier(), 0));
    }

    /// <summary>
    /// Builds three index:tier pairs from fresh draws, joined by colons with no trailing colon,
    /// e.g. "5:2:11:1:3:2". It does not change the current list.
    /// </summary>
    public string GetSummonsRefreshList()
    {
        string data = string.Empty;

        for (int i = 0; i < 3; i++)
        {
            if (i == 2)
            {
                data += Monster.GetSummonIndex() + ":" + Monster.GetSummonTier();
            }
            else
            {
                data += Monster.GetSummonIndex() + ":" + Monster.GetSummonTier() + ":";
            }
        }

        return data;
    }

    public string GetSummonsListForBuy(int buyIndex = -1)
    {
        string data = string.Empty;
        // ids maps each slot to that offer's position in the list, and -2 marks an empty slot.
        // GetMonsterListIndex must return 0, 1 or 2.
        int[] ids = {-2, -2, -2};
        for (int i = 0; i < StatesCurrent.SUMMON_MONSTER_LIST.Count; i++)
        {
            ids[StatesCurrent.SUMMON_MONSTER_LIST[i].GetMonsterListIndex()] = i;
        }

        // The bought slot is written as empty. Example: offers at slots 0 and 2 and buyIndex 0
        // give ids {-2, -2, 1}, so the result is "-2:0:-2:0:" followed by the dictionary index and
        // grade of list entry 1.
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
                    data += "-2:" + 0;
                }
                else
                {
                    data += "-2:" + 0 + ":";
                }
            }
            else
            {
                if (i == 2)
                {
                    data += StatesCurrent.SUMMON_MONSTER_LIST[ids[i]].GetMonsterDicIndex() + ":" +
                            StatesCurrent.SUMMON_MONSTER_LIST[ids[i]].GetMonsterGrade();
                }
                else
                {
                    data += StatesCurrent.SUMMON_MONSTER_LIST[ids[i]].GetMonsterDicIndex() + ":" +
                            StatesCurrent.SUMMON_MONSTER_LIST[ids[i]].GetMonsterGrade() + ":";
                }
            }
        }

        return data;
    }

    public void SetSummonsList(string data)
    {
        Singleton<DataManager>.Instance.LoadMonsterSummon(data);
    }

    #endregion

    /// <summary>
    /// Unaffordable steps and unknown lv values buy nothing. An unaffordable step refreshes the
    /// price cache and the buttons. GOLD equal to the price counts as enough.
    /// </summary>
    public void LevelUpByGold(int lv)
    {
        switch (lv)
        {
            case 1:
                if (GOLD < Monster.GetAllMonsterLvUpGold_1())
                {
                    Monster.UpdateAllMonsterLvUpGold();
                    UI_UpdateGoldButton();
                    return;
                }

                break;
            case 10:
                if (GOLD < Monster.GetAllMonsterLvUpGold_10())
                {
                    Monster.UpdateAllMonsterLvUpGold();
                    UI_UpdateGoldButton();
                    return;
                }

                break;
            case 100:
                if (GOLD < Monster.GetAllMonsterLvUpGold_100())
                {
                    Monster.UpdateAllMonsterLvUpGold();
                    UI_UpdateGoldButton();
                    return;
                }
                break;
            default: return;
        }

        SoundManager.Instance.FxButtonUpgrade();

        // Coroutines cannot start on an inactive object, so a hidden panel resets the tap state
        // and skips the purchase.
        if (!gameObject.activeInHierarchy)
        {
            ResetExtend();
            return;
        }

        // All monsters level in the first pass before any applies the change in the second.
        for (int i = 0; i < StatesCurrent.MONSTER_LIST.Count; i++)
        {
            StatesCurrent.MONSTER_LIST[i].GoldLevelUpNoUpdate(lv);
        }

        for (int i = 0; i < StatesCurrent.MONSTER_LIST.Count; i++)
        {
            StatesCurrent.MONSTER_LIST[i].GoldLevelUpApply(lv);
        }


        // The price is read while the cache still holds the checked value, because
        // UpdateAllMonsterLvUpGold recomputes it only afterwards.
        switch (lv)
        {
            case 1:
                SpentGold(Monster.GetAllMonsterLvUpGold_1());
                break;
            case 10:
                SpentGold(Monster.GetAllMonsterLvUpGold_10());
                break;
            case 100:
                SpentGold(Monster.GetAllMonsterLvUpGold_100());
                break;
            default: return;
        }
        Monster.UpdateAllMonsterLvUpGold();

        // Reports the step and the remaining gold, then lets the menu refresh its monster display.
        Singleton<ServerManager>.Instance.Start_Co_API_MONSTER_GOLD_UPGRADE_MULTI(lv.ToString(), GOLD.ToString());
        Manager_Menu.Instance.RefreshOptiMonster();
        UI_UpdateGoldButton();

        IS_TOUCHING_GOLD = true;
        TOUCH_COUNT_FOR_GOLD_EXTEND++;

        CancelInvoke("UnableTouchGoldExtend");
        // Each purchase restarts the close timer. The delay is scaled by timeScale, so the wait
        // lasts HIDE_LV_UP real seconds.
        Invoke("UnableTouchGoldExtend", StatesSpeed.HIDE_LV_UP * Time.timeScale);

        if (TOUCH_COUNT_FOR_GOLD_EXTEND > MAX_TOUCH_COUNT_FOR_EXTEND && !ExtendGoldButton.activeInHierarchy)
        {
            StartCoroutine(CoOpenExtend(ExtendGoldButton.transform, (onComplete) =>
            {
                if (!onComplete)
                {
                    ExtendGoldButton.SetActive(false);
                }
            }));
        }
    }

    /// <summary>
    /// Fires once purchases stop for HIDE_LV_UP. It zeroes the count and animates the extra button
    /// closed, ending with it inactive.
    /// </summary>
    private void UnableTouchGoldExtend()
    {
        if (!gameObject.activeInHierarchy)
        {
            ResetExtend();
            return;
        }

        TOUCH_COUNT_FOR_GOLD_EXTEND = 0;
        IS_TOUCHING_GOLD = false;
        StartCoroutine(CoCloseExtend(ExtendGoldButton.transform, (onComplete) =>
        {
            if (!onComplete)
            {
                ExtendGoldButton.SetActive(false);
            }
        }));
    }

    private void ResetExtend()
    {
        StopAllCoroutines();
        CancelInvoke();
        if (ExtendGoldButton != null)
        {
            ExtendGoldButton.SetActive(false);
        }
        TOUCH_COUNT_FOR_GOLD_EXTEND = 0;
        IS_TOUCHING_GOLD = false;
    }

    public void UI_UpdateGoldButton()
    {
        //처음 한 번만 계산 함. 세이브에서 가지고 있는 골드 업그레이드 비용을 사용
        if (IS_FIRST)
        {
            Monster.UpdateAllMonsterLvUpGold();
            IS_FIRST = false;
        }
        GoldLvUpText_1.text = CommonUtil.GetDigitToAlphabetic(Monster.GetAllMonsterLvUpGold_1(),false);
        GoldLvUpText_10.text = CommonUtil.GetDigitToAlphabetic(Monster.GetAllMonsterLvUpGold_10(), false);
        GoldLvUpText_100.text = CommonUtil.GetDigitToAlphabetic(Monster.GetAllMonsterLvUpGold_100(), false);

        // Disabled when the price exceeds GOLD or the price is flagged as overflowing. Index 0, 1
        // or 2 picks the sprite for step 1, 10 or 100.
        if (Monster.GetAllMonsterLvUpGold_1() > GOLD ||
            Monster.IsOverflowAllMonsterLvUpGold_1())
        {
            GoldLvUpImage_1.sprite = SpriteManager.Instance.GoldLvUpBtBgInactiveMini[0];
            GoldLvUpButton_1.enabled = false;
        }
        else
        {
            GoldLvUpImage_1.sprite = SpriteManager.Instance.GoldLvUpBtBgActiveMini[0];
            GoldLvUpButton_1.enabled = true;
        }

        if (Monster.GetAllMonsterLvUpGold_10() > GOLD ||
            Monster.IsOverflowAllMonsterLvUpGold_10())
        {
            GoldLvUpImage_10.sprite = SpriteManager.Instance.GoldLvUpBtBgInactiveMini[1];
            GoldLvUpButton_10.enabled = false;
        }
        else
        {
            GoldLvUpImage_10.sprite = SpriteManager.Instance.GoldLvUpBtBgActiveMini[1];
            GoldLvUpButton_10.enabled = true;
        }
        
        if (Monster.GetAllMonsterLvUpGold_100() > GOLD ||
            Monster.IsOverflowAllMonsterLvUpGold_100())
        {
            GoldLvUpImage_100.sprite = SpriteManager.Instance.GoldLvUpBtBgInactiveMini[2];
            GoldLvUpButton_100.enabled = false;
        }
        else
        {
            GoldLvUpImage_100.sprite = SpriteManager.Instance.GoldLvUpBtBgActiveMini[2];
            GoldLvUpButton_100.enabled = true;
        }
    }

    #region Interface Functions

    /// <summary>
    /// Called through iGoldUpdateList whenever gold changes, which keeps the buttons' enabled state
    /// current.
    /// </summary>
    void IGoldUpdate.UpdateGoldResources()
    {
        UI_UpdateGoldButton();
    }

    void IGoldUpdate.IncomeGoldResources()
    {
    }

    #endregion

    #region Extend Graphics

    /// <summary>
    /// Scales from zero past 1.1, then settles back to 1. Using deltaTime / timeScale keeps the
    /// animation at real-time speed.
    /// </summary>
    private IEnumerator CoOpenExtend(Transform target, Action<bool> onComplete)
    {
        target.localScale = new Vector3(0f, 0f, 1f);
        target.gameObject.SetActive(true);

        while (true)
        {
            if (target.localScale.x < 1.1f)
            {
                target.localScale += StatesSpeed.POPUP_OPEN * (Time.deltaTime / Time.timeScale);
            }
            else
            {
                break;
            }

            yield return null;
        }

        target.localScale = new Vector3(1.1f, 1.1f, 1f);

        while (true)
        {
            if (target.localScale.x > 1)
            {
                target.localScale -= StatesSpeed.POPUP_OPEN * (Time.deltaTime / Time.timeScale);
            }
            else
            {
                break;
            }

            yield return null;
        }

        target.localScale = new Vector3(1f, 1f, 1f);
        onComplete(true);
    }

    /// <summary>
    /// Swells to 1.1, then shrinks until the x scale goes below zero, deactivates the target and
    /// resets its scale to 1.
    /// </summary>
    private IEnumerator CoCloseExtend(Transform target, Action<bool> onComplete)
    {
        while (true)
        {
            if (target.localScale.x < 1.1f)
            {
                target.localScale += StatesSpeed.POPUP_CLOSE * (Time.deltaTime / Time.timeScale);
            }
            else
            {
                break;
            }

            yield return null;
        }

        target.localScale = new Vector3(1.1f, 1.1f, 1f);

        while (true)
        {
            if (target.localScale.x >= 0f)
            {
                target.localScale -= StatesSpeed.POPUP_CLOSE * (Time.deltaTime / Time.timeScale);
            }
            else
            {
                break;
            }

            yield return null;
        }

        target.gameObject.SetActive(false);
        target.localScale = new Vector3(1f, 1f, 1f);
        onComplete(true);
    }

    #endregion
}
