/*
 * Drives the mine upgrade panel: it shows the average cooldown and the gold earned per minute, and
 * buys one, ten or a hundred levels for every mine at once with gold. Prices are cached on Mine,
 * and LevelUpByGold checks the price, raises every mine in two passes, charges the gold,
 * recomputes the cache, reports to ServerManager and refreshes the buttons. The component
 * registers in iGoldUpdateList, so every gold change re-evaluates which buttons are enabled. Quick
 * successful purchases count up on a timer that each purchase restarts. Past four taps an extra
 * button pops open, and it pops closed when the timer runs out.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using static StatesResources;

public class Mine_GameObject : MonoBehaviour, IGoldUpdate
{
    /// <summary>
    /// Makes the first UI_UpdateGoldButton call recompute the cached prices once; later calls only
    /// read them.
    /// </summary>
    private bool IS_FIRST = true;

    public GameObject TapMain;
    public GameObject TapMainButton;


    //Main Window
    public Text averageCooltime;
    public Text earnedGold;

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
    /// The extra button opens when the count passes this, e.g. on the fifth purchase in a row where
    /// each comes within HIDE_LV_UP of the previous one (5 &gt; 4).
    /// </summary>
    private const int MAX_TOUCH_COUNT_FOR_EXTEND = 4;
    private int TOUCH_COUNT_FOR_GOLD_EXTEND = 0;
    private bool IS_TOUCHING_GOLD = false;

    private int CURRENT_SUB_TAP = 0;

    void Start()
    {
        iGoldUpdateList.Add(this);
        // The first button refresh, which also fills the price cache through IS_FIRST, runs 0.1 s
        // of scaled time after Start. If the panel is disabled before then, the CancelInvoke in
        // ResetExtend drops it.
        Invoke("UI_UpdateGoldButton", 0.1f);
    }

    void OnDestroy()
    {
        iGoldUpdateList.Remove(this);
    }

    void OnEnable()
    {
        TapMain.SetActive(true);
        TapMainButton.SetActive(true);
    }

    void OnDisable()
    {
        // Stops the pop animations and the pending close timer and zeroes the tap count, so the
        // panel comes back with the extra button hidden.
        ResetExtend();
        if (TapMainButton)
        {
            TapMainButton.SetActive(false);
        }
    }

    public void UI_UpdateAverageStat()
    {
        Mine.UpdateAverageStat();
        // Seconds are shown as minutes:seconds with two digits each, e.g. 125 becomes 02:05.
        averageCooltime.text = LanguageData.NORMALGAME_TEXT[300] + " : " +
                               (Mine.AVERAGE_COOL_TIME / 60).ToString("D2") + ":" +
                               (Mine.AVERAGE_COOL_TIME % 60).ToString("D2");
        earnedGold.text = LanguageData.NORMALGAME_TEXT[301] + " : " +
                          CommonUtil.GetDigitToAlphabetic(Mine.GOLD_EARNING_PER_MINUTE, false);
    }

    public void LevelUpByGold(int lv)
    {
        // An unaffordable step only refreshes the price cache and the buttons. Equal gold passes,
        // which matches the > test that enables the buttons. Any lv other than 1, 10 or 100
        // returns with no effect.
        switch (lv)
        {
            case 1:
                if (GOLD < Mine.GetAllMineLvUpGold_1())
                {
                    Mine.UpdateAllMineLvUpGold();
                    UI_UpdateGoldButton();
                    return;
                }

                break;
            case 10:
                if (GOLD < Mine.GetAllMineLvUpGold_10())
                {
                    Mine.UpdateAllMineLvUpGold();
                    UI_UpdateGoldButton();
                    return;
                }

                break;
            case 100:
                if (GOLD < Mine.GetAllMineLvUpGold_100())
                {
                    Mine.UpdateAllMineLvUpGold();
                    UI_UpdateGoldButton();
                    return;
                }
                break;
            default: return;
        }

        SoundManager.Instance.FxButtonUpgrade();

        // StartCoroutine cannot run on an inactive object, so a hidden panel resets the counter
        // and buys nothing, though the sound above has already played.
        if (!gameObject.activeInHierarchy)
        {
            ResetExtend();
            return;
        }

        // Every mine is raised in the first pass and applied in the second, so no mine applies its
        // change before all have levelled.
        for (int i = 0; i < StatesCurrent.MINE_LIST.Count; i++)
        {
            StatesCurrent.MINE_LIST[i].GoldLevelUpNoUpdate(lv);
        }

        for (int i = 0; i < StatesCurrent.MINE_LIST.Count; i++)
        {
            StatesCurrent.MINE_LIST[i].GoldLevelUpApply(lv);
        }
        UI_UpdateAverageStat();

        switch (lv)
        {
            // The cached price is read before UpdateAllMineLvUpGold recomputes it below, so the
            // charge equals the price checked above.
            case 1: SpentGold(Mine.GetAllMineLvUpGold_1());
                break;
            case 10: SpentGold(Mine.GetAllMineLvUpGold_10());
                break;
            case 100: SpentGold(Mine.GetAllMineLvUpGold_100());
                break;
            default: return;
        }
        Mine.UpdateAllMineLvUpGold();

        // Sends the step size and the gold that remains after spending.
        Singleton<ServerManager>.Instance.Start_Co_API_MINE_GOLD_UPGRADE_MULTI(lv.ToString(), GOLD.ToString());
        UI_UpdateGoldButton();

        IS_TOUCHING_GOLD = true;
        TOUCH_COUNT_FOR_GOLD_EXTEND++;

        // Restarting the timer keeps the tap window open while purchases keep coming. Multiplying
        // by timeScale makes the scaled-time Invoke wait HIDE_LV_UP real seconds.
        CancelInvoke("UnableTouchGoldExtend");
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
    /// Fires once no purchase has come for HIDE_LV_UP. It zeroes the count and runs the close
    /// animation, which also runs when the button never opened and then leaves it inactive.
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
        if (ExtendGoldButton)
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
            Mine.UpdateAllMineLvUpGold();
            IS_FIRST = false;
        }
        
        GoldLvUpText_1.text = CommonUtil.GetDigitToAlphabetic(Mine.GetAllMineLvUpGold_1(), false);
        GoldLvUpText_10.text = CommonUtil.GetDigitToAlphabetic(Mine.GetAllMineLvUpGold_10(), false);
        GoldLvUpText_100.text = CommonUtil.GetDigitToAlphabetic(Mine.GetAllMineLvUpGold_100(), false);

        // A button is disabled when its price exceeds GOLD or its price is flagged as overflowing.
        // Sprite indexes 0, 1 and 2 hold the art for steps 1, 10 and 100.
        if (Mine.GetAllMineLvUpGold_1() > GOLD ||
            Mine.IsOverflowAllMineLvUpGold_1())
        {
            GoldLvUpImage_1.sprite = SpriteManager.Instance.GoldLvUpBtBgInactiveMini[0];
            GoldLvUpButton_1.enabled = false;
        }
        else
        {
            GoldLvUpImage_1.sprite = SpriteManager.Instance.GoldLvUpBtBgActiveMini[0];
            GoldLvUpButton_1.enabled = true;
        }

        if (Mine.GetAllMineLvUpGold_10() > GOLD ||
            Mine.IsOverflowAllMineLvUpGold_10())
        {
            GoldLvUpImage_10.sprite = SpriteManager.Instance.GoldLvUpBtBgInactiveMini[1];
            GoldLvUpButton_10.enabled = false;
        }
        else
        {
            GoldLvUpImage_10.sprite = SpriteManager.Instance.GoldLvUpBtBgActiveMini[1];
            GoldLvUpButton_10.enabled = true;
        }

        if (Mine.GetAllMineLvUpGold_100() > GOLD ||
            Mine.IsOverflowAllMineLvUpGold_100())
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
    /// Called through iGoldUpdateList whenever gold changes, so affordability stays current.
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
    /// Grows the target from zero until its x scale passes 1.1, then shrinks it back to 1, snapping
    /// exact values at each turn. Dividing deltaTime by timeScale ties the speed to real time.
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
    /// Swells the target to 1.1, then shrinks it until its x scale drops below zero, hides it and
    /// restores scale 1.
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
