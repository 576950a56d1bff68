/*
 * Drives a quick-action popup over four main-menu tabs and runs bulk actions on shared game state
 * for the current tab. ClickQuickMenu picks the panel for StatesMain.MAIN_TAP_INDEX and starts an
 * open or close scale animation coroutine, keeping the handle in CoPopup so that a new click stops
 * the running one first. ClickQuickItem carries out the chosen action on the StatesCurrent lists
 * and StatesResources balances, reports it to the server singleton, refreshes Manager_Menu, and
 * then calls ClickQuickMenu to toggle the popup again. EnableQuickMenu is the flag both paths
 * read: true means the popup is closed and the next click opens it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Linq;
using UnityEngine.Serialization;
using UnityEngine.SocialPlatforms.Impl;

public class QuickMenu : MonoBehaviour
{
    /// <summary>
    /// Upper bound on frames for each animation phase. Each pass yields one frame, so a phase that
    /// never reaches its target scale still ends after 100 frames, and the scale is then snapped to
    /// that phase's final value.
    /// </summary>
    private const int EXCEPTION_MAX_COUNT = 100;
    /// <summary>
    /// Per-frame step for the fast part of both animations. It changes x as well as y, but the
    /// loops test only y, so x and y can differ until the next snap sets them equal.
    /// </summary>
    Vector3 OFFSET = new Vector3(0.2f, 0.2f, 0.0f);    
    /// <summary>
    /// Fine per-frame step that changes only y. It is used to approach and leave the 1.05
    /// overshoot, so the panel ends with a small bounce instead of a jump.
    /// </summary>
    Vector3 OFFSET_MIN = new Vector3(0.0f, 0.05f, 0.0f);
    /// <summary>
    /// Overshoot scale. An opening panel passes through it before settling at 1; a closing panel
    /// swells to it before shrinking away.
    /// </summary>
    private const float MAX_SIZE = 1.05f;
    private bool ProcessCoroutine;
    /// <summary>
    /// True while the popup is closed, so the next ClickQuickMenu opens it; IsActiveQuickMenu
    /// reports the inverse. ClickQuickMenu flips the flag as soon as an animation starts, not when
    /// the animation finishes.
    /// </summary>
    private bool EnableQuickMenu;

    /// <summary>
    /// Its enabled flag is turned off for the length of each animation, so the button does not take
    /// clicks. It is turned back on when an animation completes or when InactiveQuickMenu runs.
    /// </summary>
    public Button QuickButton;
    /// <summary>
    /// Shows the plus sprite while the popup is closed and the cancel sprite while it is open; both
    /// sprites come from SpriteManager.
    /// </summary>
    public Image QuickButtonImage;

    /// <summary>
    /// Backdrop behind the opened panel. It is activated at the start of an open and hidden only
    /// after a close finishes or on a hard reset.
    /// </summary>
    public GameObject PopBase;
    /// <summary>
    /// One panel per main tab, chosen by StatesMain.MAIN_TAP_INDEX 0 to 3 in the order monster,
    /// mine, relics, dungeon.
    /// </summary>
    public GameObject QuickMonster;
    public GameObject QuickMine;
    public GameObject QuickRelics;
    public GameObject QuickDungeon;

    /// <summary>
    /// Handle of the running open or close animation, or null. The completion callbacks clear it,
    /// so a non-null value means an animation was started and has not reported completion.
    /// </summary>
    Coroutine CoPopup;

    /// <summary>
    /// Starting state: popup closed and no animation running.
    /// </summary>
    void Start()
    {
        ProcessCoroutine = false;

        this.EnableQuickMenu = true;

        CoPopup = null;
    }

    /// <summary>
    /// Pops a panel in over several frames. It shows the backdrop, starts the panel at half size,
    /// grows it past full size to MAX_SIZE, shrinks it back to 1 and then reports completion. Trace
    /// for y: 0.5, 0.7, 0.9; then, because a further 0.2 step would pass 1.05, 0.95, 1.0, 1.05;
    /// then back to 1.0. x moves only with the 0.2 steps (0.5, 0.7, 0.9) and jumps to 1.05 at the
    /// snap.
    /// </summary>
    IEnumerator CoOpenPopup(Transform target, Action<bool> onComplete)
    {
        PopBase.SetActive(true);
        // Turned back on at the end of an animation or by InactiveQuickMenu.
        QuickButton.enabled = false;

        // Frame counter for the current phase. It is reset before the next phase so that each
        // phase gets its own cap.
        int countForException = 0;

        // The scale is set before the object is shown, so the first visible frame is already at
        // half size. z stays 1 throughout.
        target.localScale = new Vector3(0.5f, 0.5f, 1f);
        target.gameObject.SetActive(true);

        while (EXCEPTION_MAX_COUNT > countForException)
        {            
            if (target.localScale.y < MAX_SIZE)
            {
                // Switches to the fine step once a full step would reach the overshoot, so y
                // approaches 1.05 in 0.05 increments instead of jumping to 1.1.
                if (MAX_SIZE <= target.localScale.y + OFFSET.y)
                {
                    target.localScale += OFFSET_MIN;
                }
                else
                {
                    target.localScale += OFFSET;
                }
            }
            else
            {
                break;
            }
            countForException++;
            yield return null;
        }

        // The snap removes float drift left by repeated additions. It also raises x, which
        // OFFSET_MIN never changes, to match y.
        target.localScale = new Vector3(MAX_SIZE, MAX_SIZE, 1f);
        countForException = 0;

        // Settle phase: y drops by 0.05 per frame while it is above 1. The snap after the loop
        // corrects any float error that leaves it just under 1.
        while (EXCEPTION_MAX_COUNT > countForException)
        {
            if (target.localScale.y > 1f)
            {                
                target.localScale -= OFFSET_MIN;
            }
            else
            {
                break;
            }
            countForException++;
            yield return null;
        }

        target.localScale = new Vector3(1f, 1f, 1f);
        countForException = 0;

        // The button is turned back on and the callback fired only after the final scale is set.
        // The callbacks in ClickQuickMenu use the true passed here to clear CoPopup.
        QuickButton.enabled = true;
        onComplete?.Invoke(true);
    }

    /// <summary>
    /// Closes a panel with a brief swell. y grows in 0.05 steps to MAX_SIZE and snaps; then x and y
    /// shrink by 0.2 per frame until y falls below 0.2. After that the panel is hidden and its
    /// scale reset to 1 for the next open. From a settled 1.0 the trace is about 1.05, then 0.85,
    /// 0.65, 0.45, 0.25, 0.05, so the shrink takes five frames. The coroutine does not activate the
    /// target, so the effect is only seen on a panel that is already visible.
    /// </summary>
    IEnumerator CoClosePopup(Transform target, Action<bool> onComplete)
    {
        QuickButton.enabled = false;

        int countForException = 0;

        while (EXCEPTION_MAX_COUNT > countForException)
        {
            if (target.localScale.y < MAX_SIZE)
            {
                // From a settled 1.0 this reaches MAX_SIZE after about one step. From a smaller
                // scale left by an interrupted open, it takes one frame per 0.05.
                target.localScale += OFFSET_MIN;
            }
            else
            {
                break;
            }
            countForException++;
            yield return null;
        }

        // The snap also sets x, which the fine growth step left unchanged, equal to y.
        target.localScale = new Vector3(MAX_SIZE, MAX_SIZE, 1f);
        countForException = 0;

        while (EXCEPTION_MAX_COUNT > countForException)
        {
            // The threshold of 0.2 equals one OFFSET step, so a step is taken only when it leaves
            // y at zero or above; the scale cannot turn negative.
            if (target.localScale.y >= 0.2f)
            {                
                target.localScale -= OFFSET;
            }
            else
            {
                break;
            }
            countForException++;

            yield return null;
        }
        // The panel is hidden before its scale is restored to 1, and the backdrop is removed only
        // after the panel.
        target.gameObject.SetActive(false);
        target.localScale = new Vector3(1f, 1f, 1f);
        QuickButton.enabled = true;
        PopBase.SetActive(false);

        // Fires only if the coroutine runs to the end; a stopped coroutine never reaches this
        // line.
        onComplete?.Invoke(true);
    }

    /// <summary>
    /// Resets to the closed state without animation. It stops any running animation, hides all four
    /// panels and the backdrop, restores every panel's scale to 1, re-enables the button and shows
    /// the plus sprite. Unlike ClickQuickMenu it ignores MAIN_TAP_INDEX, so it also clears a panel
    /// opened under a tab that is no longer current.
    /// </summary>
    public void InactiveQuickMenu()
    {
        if(CoPopup != null)
            StopCoroutine(CoPopup);

        // Cleared even when no coroutine was running, so CoPopup never points at a stopped
        // animation.
        CoPopup = null;

        this.EnableQuickMenu = true;

        QuickMonster.SetActive(false);
        QuickMonster.transform.localScale = new Vector3(1f, 1f, 1f);
        QuickMine.SetActive(false);
        QuickMine.transform.localScale = new Vector3(1f, 1f, 1f);
        QuickRelics.SetActive(false);
        QuickRelics.transform.localScale = new Vector3(1f, 1f, 1f);
        QuickDungeon.SetActive(false);
        QuickDungeon.transform.localScale = new Vector3(1f, 1f, 1f);

        QuickButton.enabled = true;
        QuickButtonImage.sprite = SpriteManager.Instance.ButtonQuickMenuPlus;

        PopBase.SetActive(false);
    }

    /// <summary>
    /// True while a panel is open or opening: EnableQuickMenu is false from the moment an open
    /// starts until a close starts.
    /// </summary>
    public bool IsActiveQuickMenu()
    {
        return !this.EnableQuickMenu;
    }

    /// <summary>
    /// Toggles the current tab's panel. It stops any running animation, starts an open if the popup
    /// is closed or a close if it is open, and flips EnableQuickMenu at once. A click during an
    /// animation therefore reverses it. A new open always restarts from half size; a new close
    /// starts from wherever the interrupted open left the scale.
    /// </summary>
    public void ClickQuickMenu()
    {
        if (CoPopup != null)
            StopCoroutine(CoPopup);

        CoPopup = null;

        // Tab index 0 to 3 selects the monster, mine, relics or dungeon panel. Any other value
        // starts nothing and leaves EnableQuickMenu unchanged, but the sprite below is still set
        // from the flag.
        switch (StatesMain.MAIN_TAP_INDEX)
        {
            case 0:
                if (EnableQuickMenu == true)
                {
                    // Both coroutines pass true when they finish, and the callback then clears
                    // CoPopup. A stopped coroutine never calls back; its handle is overwritten by
                    // the next StartCoroutine.
                    CoPopup = StartCoroutine(CoOpenPopup(QuickMonster.transform, (onComplete) =>
                        {
                            if (onComplete == true)
                                CoPopup = null;
                        }));
                }
                else
                {
                    CoPopup = StartCoroutine(CoClosePopup(QuickMonster.transform, (onComplete) =>
                        {
                            if (onComplete == true)
                                CoPopup = null;
                        }));
                }
                // Flipped when the animation starts, so the flag already names the state the
                // animation is heading toward.
                EnableQuickMenu = !EnableQuickMenu;
                break;
            case 1:
                if (EnableQuickMenu == true)
                {
                    CoPopup =  StartCoroutine(CoOpenPopup(QuickMine.transform, (onComplete) =>
                        {
                            if (onComplete == true)
                                CoPopup = null;
                        }));
                }
                else
                {
                    CoPopup = StartCoroutine(CoClosePopup(QuickMine.transform, (onComplete) =>
                    {
                        if (onComplete == true)
                            CoPopup = null;
                    }));
                }
                EnableQuickMenu = !EnableQuickMenu;
                break;
            case 2:
                if (EnableQuickMenu == true)
                {
                    CoPopup = StartCoroutine(CoOpenPopup(QuickRelics.transform, (onComplete) =>
                    {
                        if (onComplete == true)
                            CoPopup = null;
                    }));
                }
                else
                {
                    CoPopup = StartCoroutine(CoClosePopup(QuickRelics.transform, (onComplete) =>
                    {
                        if (onComplete == true)
                            CoPopup = null;
                    }));
                }
                EnableQuickMenu = !EnableQuickMenu;
                break;
            case 3:
                if (EnableQuickMenu == true)
                {
                    CoPopup = StartCoroutine(CoOpenPopup(QuickDungeon.transform, (onComplete) =>
                    {
                        if (onComplete == true)
                            CoPopup = null;
                    }));
                }
                else
                {
                    CoPopup = StartCoroutine(CoClosePopup(QuickDungeon.transform, (onComplete) =>
                    {
                        if (onComplete == true)
                            CoPopup = null;
                    }));
                }
                EnableQuickMenu = !EnableQuickMenu;
                break;
            default:
                break;
        }
        // The sprite follows the flag: plus while closed, cancel while open.
        if (EnableQuickMenu == true)
        {
            QuickButtonImage.sprite = SpriteManager.Instance.ButtonQuickMenuPlus;
        }
        else
        {
            QuickButtonImage.sprite = SpriteManager.Instance.ButtonQuickMenuCancel;
        }
    }

    /// <summary>
    /// Runs quick action number index for the current tab, then calls ClickQuickMenu to toggle the
    /// popup. What index means depends on StatesMain.MAIN_TAP_INDEX. On every tab, 0 and 1 scroll
    /// that tab's list to the bottom or the top. Higher values level up, sort, assign monsters, or
    /// start and finish dungeon adventures, as traced below. A tab or index value with no case does
    /// nothing except the final toggle.
    /// </summary>
    public void ClickQuickItem(int index)
    {
        // Scratch values shared by the bulk level-up cases. spent is the cost of the round being
        // priced, allneedSoul and allneedGold the total already committed, diff the current step
        // size, and inc the levels added to each entry so far.
        ulong spent = 0;
        ulong allneedSoul = 0;
        ulong oneSpent;
        bool calc = true;
        ulong diff = 0;
        int inc = 0;
        ulong allneedGold;
        int goldLv;
        int soulLv;
        // Used only by the relic attribute sort, which records each relic's sort key and original
        // position here.
        List<ListOrder> relicOrders = new List<ListOrder>();

        switch (StatesMain.MAIN_TAP_INDEX)
        {
            case 0:
                switch (index)
                {                    
                    case 0:
                        // The list component is looked up on every click; ScrollToBottom and
                        // ScrollToTop act on the monster list view only.
                        Manager_Menu.Instance.MiddleBottom_Monster_List.GetComponent<BaseMonsterList.MonsterListSRIA>().ScrollToBottom();
                        break;
                    case 1:
                        Manager_Menu.Instance.MiddleBottom_Monster_List.GetComponent<BaseMonsterList.MonsterListSRIA>().ScrollToTop();
                        break;
                    case 2: //soul'All Level Up
                        oneSpent = 0;
                        inc = 0;
                        allneedSoul = 0;
                        // Per-monster cost of the round being priced. It is filled while the round
                        // is priced and passed to SoulLevelUpNoUpdate only when the whole round
                        // fits.
                        ulong[] neededindiSoul = new ulong[StatesCurrent.MONSTER_LIST.Count];
                        for(int i = 0; i < StatesCurrent.MONSTER_LIST.Count;i++)
                        {
                            neededindiSoul[i] = 0;
                        }

                        // Greedy search for the largest level gain that every monster can share.
                        // Step sizes 1000, 100, 10 and 1 are tried in turn. For each, rounds that
                        // raise every monster by the step keep being added while all monsters stay
                        // below level 100000 and the committed total plus the round's cost stays
                        // within StatesResources.SOUL. Example: if one +1000 round costs too much
                        // but three +100 rounds, four +10 rounds and two +1 rounds fit, inc ends
                        // at 342.
                        for (int i = 0; i < 4; i++)
                        {
                            if (i == 0)
                            {
                                diff = 1000;
                            }
                            else if (i == 1)
                            {
                                diff = 100;
                            }
                            else if (i == 2)
                            {
                                diff = 10;
                            }
                            else if (i == 3)
                            {
                                diff = 1;
                            }

                            calc = true;
                            // A round is all or nothing. If any monster would reach the level cap
                            // or the cost would pass the balance, calc turns false, the partial
                            // spent is dropped, and the for loop moves on to the next smaller
                            // step.
                            while (calc)
                            {
                                spent = 0;
                                for (int k = 0; k < StatesCurrent.MONSTER_LIST.Count; k++)
                                {
                                    // The level is read again every round, so each round is priced
                                    // from whatever CURRENT_SOUL_LV holds after the previous
                                    // round's SoulLevelUpNoUpdate.
                                    soulLv = (int)StatesCurrent.MONSTER_LIST[k].CURRENT_SOUL_LV;
                                    // Cap check: a step that would bring any single monster to
                                    // 100000 or more ends this step size for the whole list. Every
                                    // monster therefore receives the same inc.
                                    if ((ulong)soulLv + diff >= 100000)
                                    {
                                        calc = false;
                                        break;
                                    }
                                    // Cost of raising this monster from its current soul level to
                                    // that level plus diff.
                                    oneSpent = Formula.GetNeedSoulForGoalLv((ulong)soulLv, (ulong)soulLv + diff);
                                    spent += oneSpent;
                                    neededindiSoul[k] = oneSpent;

                                    // Compares the committed total plus this round's running cost
                                    // against the balance, so the check can fail partway through
                                    // the list.
                                    if (allneedSoul + spent > (ulong)StatesResources.SOUL)
                                    {
                                        calc = false;
                                        break;
                                    }
                                }
                                // Commits the round: its cost and step are added to the totals,
                                // and each monster advances through the NoUpdate call.
                                // SoulLevelUpApply is then called once per monster below with the
                                // full inc.
                                if (calc == true)
                                {
                                    allneedSoul = allneedSoul + spent;
                                    inc += (int)diff;

                                    for (int k = 0; k < StatesCurrent.MONSTER_LIST.Count; k++)
                                    {
                                        StatesCurrent.MONSTER_LIST[k].SoulLevelUpNoUpdate((int)diff, neededindiSoul[k]);
                                    }
                                }
                            }
                        }

                        // Nothing is charged or sent unless at least one round fit. Otherwise the
                        // whole cost is charged once, the monster data is saved, and the server
                        // receives the total gain and the new soul balance as strings.
                        if (inc > 0)
                        {
                            SoundManager.Instance.FxButtonUpgrade();
                            for (int k = 0; k < StatesCurrent.MONSTER_LIST.Count; k++)
                            {
                                StatesCurrent.MONSTER_LIST[k].SoulLevelUpApply(inc);
                            }
                            StatesResources.SpentSoul(allneedSoul);
                            Singleton<DummyServerDataForDebug>.Instance.SaveUpdateMonster();
                            // SOUL is read after SpentSoul, so the balance reported is the value
                            // after spending.
                            Singleton<ServerManager>.Instance.Start_Co_API_MONSTER_SOUL_UPGRADE_MULTI(inc.ToString(), StatesResources.SOUL.ToString());
                            Manager_Menu.Instance.RefreshOptiMonster();
                        }
                        break;
                    case 3: //Gold'All Level Up
                        oneSpent = 0;
                        inc = 0;
                        allneedGold = 0;
                        // Same greedy step search as the soul case, priced with
                        // Formula.GetNeedGoldForGoalLv against StatesResources.GOLD and capped
                        // below level 100000. GoldLevelUpNoUpdate takes no per-monster cost, so
                        // none is kept.
                        for (int i = 0; i < 4; i++)
                        {
                            if (i == 0)
                            {
                                diff = 1000;
                            }
                            else if (i == 1)
                            {
                                diff = 100;
                            }
                            else if (i == 2)
                            {
                                diff = 10;
                            }
                            else if (i == 3)
                            {
                                diff = 1;
                            }
                            calc = true;
                            while (calc)
                            {
                                spent = 0;
                                for (int k = 0; k < StatesCurrent.MONSTER_LIST.Count; k++)
                                {
                                    goldLv = (int)StatesCurrent.MONSTER_LIST[k].CURRENT_GOLD_LV;
                                    if ((ulong)goldLv + diff >= 100000)
                                    {
                                        calc = false;
                                        break;
                                    }
                                    oneSpent = Formula.GetNeedGoldForGoalLv((ulong)goldLv, (ulong)goldLv + diff);
                                    spent += oneSpent;

                                    if (allneedGold + spent > (ulong)StatesResources.GOLD)
                                    {
                                        calc = false;
                                        break;
                                    }
                                }
                                if (calc == true)
                                {
                                    allneedGold = allneedGold + spent;
                                    inc += (int)diff;
                                    for (int k = 0; k < StatesCurrent.MONSTER_LIST.Count; k++)
                                    {
                                        StatesCurrent.MONSTER_LIST[k].GoldLevelUpNoUpdate((int)diff);
                                    }
                                }
                            }
                        }
                        if (inc > 0)
                        {
                            SoundManager.Instance.FxButtonUpgrade();
                            for (int k = 0; k < StatesCurrent.MONSTER_LIST.Count; k++)
                            {
                                StatesCurrent.MONSTER_LIST[k].GoldLevelUpApply(inc);
                            }
                            // Gold levels are applied to every monster before
                            // UpdateAllMonsterLvUpGold runs and before the gold is charged.
                            Monster.UpdateAllMonsterLvUpGold();
                            StatesResources.SpentGold(allneedGold);
                            Singleton<DummyServerDataForDebug>.Instance.SaveUpdateMonster();
                            Singleton<ServerManager>.Instance.Start_Co_API_MONSTER_GOLD_UPGRADE_MULTI(inc.ToString(), StatesResources.GOLD.ToString());
                            Manager_Menu.Instance.RefreshOptiMonster();
                        }
                        break;
                    case 4: //Monster Sort by Class
                        SoundManager.Instance.FxSlotChange();
                                                
                        // Cases 4 to 8 order monsters by class. Each class gets a base sorting
                        // value of 9000, 8000, 7000, 6000 or 5000, and any other class gets 0.
                        // SortMonsterList adds a battle-score rank and sorts by the sum, highest
                        // first. Here the class order is WARRIOR, ARCHER, MAGICION, ASSASSIN, AID.
                        for (int i = 0; i < StatesCurrent.MONSTER_LIST.Count; i++)
                        {
                            switch(StatesCurrent.MONSTER_LIST[i].GetClassType())
                            {
                                case (int)GameDefine.MONSTER_CLASS_TYPE.WARRIOR:
                                    StatesCurrent.MONSTER_LIST[i].SetSortingValue(9000);
                                    break;
                                case (int)GameDefine.MONSTER_CLASS_TYPE.ARCHER:
                                    StatesCurrent.MONSTER_LIST[i].SetSortingValue(8000);
                                    break;
                                case (int)GameDefine.MONSTER_CLASS_TYPE.MAGICION:
                                    StatesCurrent.MONSTER_LIST[i].SetSortingValue(7000);
                                    break;
                                case (int)GameDefine.MONSTER_CLASS_TYPE.ASSASSIN:
                                    StatesCurrent.MONSTER_LIST[i].SetSortingValue(6000);
                                    break;
                                case (int)GameDefine.MONSTER_CLASS_TYPE.AID:
                                    StatesCurrent.MONSTER_LIST[i].SetSortingValue(5000);
                                    break;
                                default:
                                    StatesCurrent.MONSTER_LIST[i].SetSortingValue(0);
                                    break;
                            }
                        }
                        
                        SortMonsterList();
                              
                        Manager_Menu.Instance.RefreshOptiMonster();
                        // The new order is only saved locally after the refresh; the class sorts
                        // make no server call.
                        Singleton<LocalManager>.Instance.SaveMonsterOrder();
                        break;
                    case 5:
                        SoundManager.Instance.FxSlotChange();
                        
                        // Class order MAGICION, ARCHER, WARRIOR, ASSASSIN, AID. Base values and
                        // the rank tie-break work as in case 4.
                        for (int i = 0; i < StatesCurrent.MONSTER_LIST.Count; i++)
                        {
                            switch(StatesCurrent.MONSTER_LIST[i].GetClassType())
                            {
                                case (int)GameDefine.MONSTER_CLASS_TYPE.WARRIOR:
                                    StatesCurrent.MONSTER_LIST[i].SetSortingValue(7000);
                                    break;
                                case (int)GameDefine.MONSTER_CLASS_TYPE.ARCHER:
                                    StatesCurrent.MONSTER_LIST[i].SetSortingValue(8000);
                                    break;
                                case (int)GameDefine.MONSTER_CLASS_TYPE.MAGICION:
                                    StatesCurrent.MONSTER_LIST[i].SetSortingValue(9000);
                                    break;
                                case (int)GameDefine.MONSTER_CLASS_TYPE.ASSASSIN:
                                    StatesCurrent.MONSTER_LIST[i].SetSortingValue(6000);
                                    break;
                                case (int)GameDefine.MONSTER_CLASS_TYPE.AID:
                                    StatesCurrent.MONSTER_LIST[i].SetSortingValue(5000);
                                    break;
                                default:
                                    StatesCurrent.MONSTER_LIST[i].SetSortingValue(0);
                                    break;
                            }
                        }
                        
                        SortMonsterList();
                        
                        Manager_Menu.Instance.RefreshOptiMonster();
                        Singleton<LocalManager>.Instance.SaveMonsterOrder();
                        break;
                    case 6:
                        SoundManager.Instance.FxSlotChange();
                        
                        // Class order ARCHER, MAGICION, WARRIOR, ASSASSIN, AID.
                        for (int i = 0; i < StatesCurrent.MONSTER_LIST.Count; i++)
                        {
                            switch(StatesCurrent.MONSTER_LIST[i].GetClassType())
                            {
                                case (int)GameDefine.MONSTER_CLASS_TYPE.WARRIOR:
                                    StatesCurrent.MONSTER_LIST[i].SetSortingValue(7000);
                                    break;
                                case (int)GameDefine.MONSTER_CLASS_TYPE.ARCHER:
                                    StatesCurrent.MONSTER_LIST[i].SetSortingValue(9000);
                                    break;
                                case (int)GameDefine.MONSTER_CLASS_TYPE.MAGICION:
                                    StatesCurrent.MONSTER_LIST[i].SetSortingValue(8000);
                                    break;
                                case (int)GameDefine.MONSTER_CLASS_TYPE.ASSASSIN:
                                    StatesCurrent.MONSTER_LIST[i].SetSortingValue(6000);
                                    break;
                                case (int)GameDefine.MONSTER_CLASS_TYPE.AID:
                                    StatesCurrent.MONSTER_LIST[i].SetSortingValue(5000);
                                    break;
                                default:
                                    StatesCurrent.MONSTER_LIST[i].SetSortingValue(0);
                                    break;
                            }
                        }
                        
                        SortMonsterList();
                        
                        Manager_Menu.Instance.RefreshOptiMonster();
                        Singleton<LocalManager>.Instance.SaveMonsterOrder();
                        break;
                    case 7:
                        SoundManager.Instance.FxSlotChange();
                        
                        // Class order ASSASSIN, AID, ARCHER, MAGICION, WARRIOR.
                        for (int i = 0; i < StatesCurrent.MONSTER_LIST.Count; i++)
                        {
                            switch(StatesCurrent.MONSTER_LIST[i].GetClassType())
                            {
                                case (int)GameDefine.MONSTER_CLASS_TYPE.WARRIOR:
                                    StatesCurrent.MONSTER_LIST[i].SetSortingValue(5000);
                                    break;
                                case (int)GameDefine.MONSTER_CLASS_TYPE.ARCHER:
                                    StatesCurrent.MONSTER_LIST[i].SetSortingValue(7000);
                                    break;
                                case (int)GameDefine.MONSTER_CLASS_TYPE.MAGICION:
                                    StatesCurrent.MONSTER_LIST[i].SetSortingValue(6000);
                                    break;
                                case (int)GameDefine.MONSTER_CLASS_TYPE.ASSASSIN:
                                    StatesCurrent.MONSTER_LIST[i].SetSortingValue(9000);
                                    break;
                                case (int)GameDefine.MONSTER_CLASS_TYPE.AID:
                                    StatesCurrent.MONSTER_LIST[i].SetSortingValue(8000);
                                    break;
                                default:
                                    StatesCurrent.MONSTER_LIST[i].SetSortingValue(0);
                                    break;
                            }
                        }
                        
                        SortMonsterList();
                        
                        Manager_Menu.Instance.RefreshOptiMonster();
                        Singleton<LocalManager>.Instance.SaveMonsterOrder();
                        break;
                    case 8:
                        SoundManager.Instance.FxSlotChange();
                        
                        // Class order AID, ASSASSIN, ARCHER, MAGICION, WARRIOR.
                        for (int i = 0; i < StatesCurrent.MONSTER_LIST.Count; i++)
                        {
                            switch(StatesCurrent.MONSTER_LIST[i].GetClassType())
                            {
                                case (int)GameDefine.MONSTER_CLASS_TYPE.WARRIOR:
                                    StatesCurrent.MONSTER_LIST[i].SetSortingValue(5000);
                                    break;
                                case (int)GameDefine.MONSTER_CLASS_TYPE.ARCHER:
                                    StatesCurrent.MONSTER_LIST[i].SetSortingValue(7000);
                                    break;
                                case (int)GameDefine.MONSTER_CLASS_TYPE.MAGICION:
                                    StatesCurrent.MONSTER_LIST[i].SetSortingValue(6000);
                                    break;
                                case (int)GameDefine.MONSTER_CLASS_TYPE.ASSASSIN:
                                    StatesCurrent.MONSTER_LIST[i].SetSortingValue(8000);
                                    break;
                                case (int)GameDefine.MONSTER_CLASS_TYPE.AID:
                                    StatesCurrent.MONSTER_LIST[i].SetSortingValue(9000);
                                    break;
                                default:
                                    StatesCurrent.MONSTER_LIST[i].SetSortingValue(0);
                                    break;
                            }
                        }
                        
                        SortMonsterList();
                        
                        Manager_Menu.Instance.RefreshOptiMonster();
                        Singleton<LocalManager>.Instance.SaveMonsterOrder();
                        break;
                    case 9:
                         SoundManager.Instance.FxSlotChange();

                        // Highest CURRENT_SOUL_LV first, with ties broken by higher battle score.
                        // List.Sort is not stable, so monsters equal on both keys may change
                        // places between sorts.
                        StatesCurrent.MONSTER_LIST.Sort((A, B) =>
                        {
                            if (A.CURRENT_SOUL_LV < B.CURRENT_SOUL_LV)
                            {
                                return 1;
                            }
                            else if (A.CURRENT_SOUL_LV > B.CURRENT_SOUL_LV)
                            {
                                return -1;
                            }
                            else
                            {
                                if (A.GetNormalBattleScoreByCalculate() < B.GetNormalBattleScoreByCalculate())
                                {
                                    return 1;
                                }
                                else if (A.GetNormalBattleScoreByCalculate() > B.GetNormalBattleScoreByCalculate())
                                {
                                    return -1;
                                }
                                else
                                {
                                    return 0;
                                }
                            }
                            
                        });
                        Manager_Menu.Instance.RefreshOptiMonster();
                        Singleton<LocalManager>.Instance.SaveMonsterOrder();
                        break;
                    case 10:
                        SoundManager.Instance.FxSlotChange();
                        // Highest GetMonsterGrade first, then higher battle score.
                        StatesCurrent.MONSTER_LIST.Sort((A, B) =>
                        {
                            if (A.GetMonsterGrade() < B.GetMonsterGrade())
                            {
                                return 1;
                            }
                            else if (A.GetMonsterGrade() > B.GetMonsterGrade())
                            {
                                return -1;
                            }
                            else
                            {
                                if (A.GetNormalBattleScoreByCalculate() < B.GetNormalBattleScoreByCalculate())
                                {
                                    return 1;
                                }
                                else if (A.GetNormalBattleScoreByCalculate() > B.GetNormalBattleScoreByCalculate())
                                {
                                    return -1;
                                }
                                else
                                {
                                    return 0;
                                }
                            }
                            
                        });
                        Manager_Menu.Instance.RefreshOptiMonster();
                        Singleton<LocalManager>.Instance.SaveMonsterOrder();
                        break;
                    case 11:
                        SoundManager.Instance.FxSlotChange();
                        // Battle score alone, highest first.
                        StatesCurrent.MONSTER_LIST.Sort((A, B) =>
                        {
                            if (A.GetNormalBattleScoreByCalculate() < B.GetNormalBattleScoreByCalculate())
                            {
                                return 1;
                            }
                            else if (A.GetNormalBattleScoreByCalculate() > B.GetNormalBattleScoreByCalculate())
                            {
                                return -1;
                            }
                            else
                            {
                                return 0;
                            }
                        });
                        Manager_Menu.Instance.RefreshOptiMonster();
                        Singleton<LocalManager>.Instance.SaveMonsterOrder();
                        break;
                    default:
                        break;
                }
                break;
            case 1:
                switch (index)
                {
                    case 0:
                        Manager_Menu.Instance.MiddleBottom_Mine_List.GetComponent<MineList.MineListSRIA>().ScrollToBottom();
                        break;
                    case 1:
                        Manager_Menu.Instance.MiddleBottom_Mine_List.GetComponent<MineList.MineListSRIA>().ScrollToTop();
                        break;
                    case 2: //Mine's soul All Level Up
                        oneSpent = 0;
                        inc = 0;
                        allneedSoul = 0;
                        // Same greedy step search as the monster soul case, over MINE_LIST with
                        // the mine formulas and a lower level cap: every mine must stay below
                        // 10000. SoulLevelUpNoUpdate receives only the step, so no per-mine cost
                        // is stored.
                        for (int i = 0; i < 4; i++)
                        {
                            if (i == 0)
                            {
                                diff = 1000;
                            }
                            else if (i == 1)
                            {
                                diff = 100;
                            }
                            else if (i == 2)
                            {
                                diff = 10;
                            }
                            else if (i == 3)
                            {
                                diff = 1;
                            }
                            calc = true;
                            while (calc)
                            {
                                spent = 0;
                                for (int k = 0; k < StatesCurrent.MINE_LIST.Count; k++)
                                {
                                    if ((ulong)StatesCurrent.MINE_LIST[k].CURRENT_SOUL_LV + diff >= 10000)
                                    {
                                        calc = false;
                                        break;
                                    }
                                    oneSpent = Formula.GetNeedSoulForMineGoalLv((ulong)StatesCurrent.MINE_LIST[k].CURRENT_SOUL_LV, (ulong)StatesCurrent.MINE_LIST[k].CURRENT_SOUL_LV + diff);
                                    spent += oneSpent;

                                    if (allneedSoul + spent > (ulong)StatesResources.SOUL)
                                    {
                                        calc = false;
                                        break;
                                    }
                                }
                                if (calc == true)
                                {
                                    allneedSoul = allneedSoul + spent;
                                    inc += (int)diff;
                                    for (int k = 0; k < StatesCurrent.MINE_LIST.Count; k++)
                                    {
                                        StatesCurrent.MINE_LIST[k].SoulLevelUpNoUpdate((int)diff);
                                    }
                                }

                            }
                        }

                        if (inc > 0)
                        {
                            SoundManager.Instance.FxButtonUpgrade();
                            for (int k = 0; k < StatesCurrent.MINE_LIST.Count; k++)
                            {
                                StatesCurrent.MINE_LIST[k].SoulLevelUpApply(inc);
                            }
                            // After the soul is charged, the mine panel's average stat is redrawn,
                            // the mine data saved, and the server told the total gain and the new
                            // balance. Then the list and the middle state are refreshed.
                            StatesResources.SpentSoul(allneedSoul);
                            Manager_Menu.Instance.MiddleBottom_Mine.GetComponent<Mine_GameObject>().UI_UpdateAverageStat();
                            Singleton<DummyServerDataForDebug>.Instance.SaveUpdateMine();
                            Singleton<ServerManager>.Instance.Start_Co_API_MINE_SOUL_UPGRADE_MULTI(inc.ToString(), StatesResources.SOUL.ToString());
                            Manager_Menu.Instance.RefreshOptiMine();
                            Manager_Menu.Instance.UpdateMiddleState();
                        }
                        break;
                    case 3:
                        oneSpent = 0;
                        inc = 0;
                        allneedGold = 0;
                        // Gold version for mines: the same search, capped below level 10000 and
                        // bounded by StatesResources.GOLD.
                        for (int i = 0; i < 4; i++)
                        {
                            if (i == 0)
                            {
                                diff = 1000;
                            }
                            else if (i == 1)
                            {
                                diff = 100;
                            }
                            else if (i == 2)
                            {
                                diff = 10;
                            }
                            else if (i == 3)
                            {
                                diff = 1;
                            }
                            calc = true;
                            while (calc)
                            {
                                spent = 0;
                                for (int k = 0; k < StatesCurrent.MINE_LIST.Count; k++)
                                {
                                    if ((ulong)StatesCurrent.MINE_LIST[k].CURRENT_GOLD_LV + diff >= 10000)
                                    {
                                        calc = false;
                                        break;
                                    }
                                    oneSpent = Formula.GetNeedGoldForMineGoalLv((ulong)StatesCurrent.MINE_LIST[k].CURRENT_GOLD_LV, (ulong)StatesCurrent.MINE_LIST[k].CURRENT_GOLD_LV + diff);
                                    spent += oneSpent;

                                    if (allneedGold + spent > (ulong)StatesResources.GOLD)
                                    {
                                        calc = false;
                                        break;
                                    }
                                }
                                if (calc == true)
                                {
                                    allneedGold = allneedGold + spent;
                                    inc += (int)diff;
                                    for (int k = 0; k < StatesCurrent.MINE_LIST.Count; k++)
                                    {
                                        StatesCurrent.MINE_LIST[k].GoldLevelUpNoUpdate((int)diff);
                                    }
                                }
                            }
                        }

                        if (inc > 0)
                        {
                            SoundManager.Instance.FxButtonUpgrade();
                            for (int k = 0; k < StatesCurrent.MINE_LIST.Count; k++)
                            {
                                StatesCurrent.MINE_LIST[k].GoldLevelUpApply(inc);
                            }
                            // Gold is charged before UpdateAllMineLvUpGold runs and before the
                            // gold button and average stat are redrawn.
                            StatesResources.SpentGold(allneedGold);
                            Mine.UpdateAllMineLvUpGold();
                            Manager_Menu.Instance.MiddleBottom_Mine.GetComponent<Mine_GameObject>().UI_UpdateGoldButton();
                            Manager_Menu.Instance.MiddleBottom_Mine.GetComponent<Mine_GameObject>().UI_UpdateAverageStat();
                            Singleton<DummyServerDataForDebug>.Instance.SaveUpdateMine();
                            Singleton<ServerManager>.Instance.Start_Co_API_MINE_GOLD_UPGRADE_MULTI(inc.ToString(), StatesResources.GOLD.ToString());
                            Manager_Menu.Instance.RefreshOptiMine();
                            Manager_Menu.Instance.UpdateMiddleState();
                        }
                        break;
                    case 4: //empty slot set mon in on shot
                        int Grade = 0;
                        int idx = -1;
                        string Minestr = string.Empty;
                        string Slotstr = string.Empty;
                        string Monstr = string.Empty;

                        // Fills every empty mine slot (MonsterIndex -1) with the highest-grade
                        // monster whose GetBelongMineIndex is -1. The strict comparison keeps the
                        // first such monster in list order on ties. A monster of grade 0 or lower
                        // is never picked, because Grade starts at 0.
                        for (int i = 0; i < StatesCurrent.MINE_LIST.Count; i++)
                        {
                            for(int j = 0; j < StatesCurrent.MINE_LIST[i].MonsterIndex.Length; j++)
                            {
                                if(StatesCurrent.MINE_LIST[i].MonsterIndex[j] == -1)
                                {
                                    Grade = 0;
                                    idx = -1;
                                    for(int k = 0; k < StatesCurrent.MONSTER_LIST.Count; k++)
                                    {
                                        if(StatesCurrent.MONSTER_LIST[k].GetBelongMineIndex() == -1 && Grade < StatesCurrent.MONSTER_LIST[k].GetMonsterGrade())
                                        {
                                            idx = StatesCurrent.MONSTER_LIST[k].GetServerIndex();
                                            Grade = StatesCurrent.MONSTER_LIST[k].GetMonsterGrade();
                                        }
                                    }
                                    // When no unassigned monster of positive grade exists, the
                                    // slot stays empty and nothing is recorded for it.
                                    if (idx != -1)
                                    {
                                        // Each assignment appends its mine index, slot index and
                                        // the monster's server index, each followed by '-'.
                                        // Example: mine 0 slot 2 with monster 57, then mine 3 slot
                                        // 0 with monster 12, gives 0-3-, 2-0- and 57-12- before
                                        // trimming.
                                        Minestr = Minestr + i + "-";
                                        Slotstr = Slotstr + j + "-";
                                        Monstr = Monstr + idx + "-";
                                        StatesCurrent.MINE_LIST[i].SetMonsterIndex(j, idx);
                                    }
                                }
                            }
                        }

                        // Runs only when at least one slot was filled. The trailing dash is cut
                        // from each string, and one request sends every assignment; position n in
                        // each of the three strings describes the same assignment.
                        if (Minestr.Length > 0)
                        {
                            Minestr = Minestr.Remove(Minestr.Length - 1);
                            Slotstr = Slotstr.Remove(Slotstr.Length - 1);
                            Monstr = Monstr.Remove(Monstr.Length - 1);

                            Singleton<ServerManager>.Instance.Start_Co_API_MINE_SLOT_MON_SETTING_MULTI(Minestr, Slotstr, Monstr);
                            Manager_Menu.Instance.RefreshOptiMine();
                            Manager_Menu.Instance.UpdateMiddleState();
                        }
                        break;
                    default:
                        break;
                }
                break;
            case 2:
                switch (index)
                {
                    case 0:
                        Manager_Menu.Instance.MiddleBottom_Relics_List.GetComponent<RelicsList.RelicsListSRIA>().ScrollToBottom();
                        break;
                    case 1:
                        Manager_Menu.Instance.MiddleBottom_Relics_List.GetComponent<RelicsList.RelicsListSRIA>().ScrollToTop();
                        break;
                    case 2: //Sort by Attribute
                        SoundManager.Instance.FxSlotChange();
                        
                        // Builds a sort key per relic, sorts the keys, then rebuilds RELIC_LIST
                        // from a copy. The keys carry each relic's original position rather than
                        // the relic itself.
                        List<RelicBase> relicsBefore = new List<RelicBase>() {  };
                        relicOrders.Clear();
                        {
                            for (int i = 0; i < StatesCurrent.RELIC_LIST.Count; i++)
                            {
                                // The first attribute in the checked order that is above zero sets
                                // order, so a relic with several positive attributes is grouped by
                                // the earliest one. A relic with none keeps order 0.
                                ListOrder relicOrder = new ListOrder();
                                relicOrder.order = 0;
                                if (StatesCurrent.RELIC_LIST[i].RELICS_ATK > 0)
                                {
                                    relicOrder.order = (int)SortOrder.RELICS_ATK;
                                }
                                else if(StatesCurrent.RELIC_LIST[i].RELICS_HP > 0)
                                {
                                    relicOrder.order = (int)SortOrder.RELICS_HP;
                                }
                                else if(StatesCurrent.RELIC_LIST[i].RELICS_MAGIC > 0)
                                {
                                    relicOrder.order = (int)SortOrder.RELICS_MAGIC;
                                }
                                else if(StatesCurrent.RELIC_LIST[i].RELICS_GOLD > 0)
                                {
                                    relicOrder.order = (int)SortOrder.RELICS_GOLD;
                                }
                                else if(StatesCurrent.RELIC_LIST[i].RELICS_SOUL > 0)
                                {
                                    relicOrder.order = (int)SortOrder.RELICS_SOUL;
                                }
                                else if(StatesCurrent.RELIC_LIST[i].RELICS_CRITICAL_RATE > 0)
                                {
                                    relicOrder.order = (int)SortOrder.RELICS_CRITICAL_RATE;
                                }
                                else if(StatesCurrent.RELIC_LIST[i].RELICS_CRITICAL_DAMAGE > 0)
                                {
                                    relicOrder.order = (int)SortOrder.RELICS_CRITICAL_DAMAGE;
                                }
                                else if(StatesCurrent.RELIC_LIST[i].RELICS_REDUCE_DAMAGE > 0)
                                {
                                    relicOrder.order = (int)SortOrder.RELICS_REDUCE_DAMAGE;
                                }
                                else if(StatesCurrent.RELIC_LIST[i].RELICS_MANACHARGE > 0)
                                {
                                    relicOrder.order = (int)SortOrder.RELICS_MANACHARGE;
                                }
                                relicOrder.grade = StatesCurrent.RELIC_LIST[i].TIER;
                                relicOrder.index = i;                                                                
                                relicOrders.Add(relicOrder);
                                
                            }
                        }
                        // Higher SortOrder value first, then higher tier. Keys equal on both may
                        // come out in either order, because List.Sort is not stable.
                        relicOrders.Sort((A, B) =>
                        {
                            if(A.order < B.order)
                            {
                                return 1;
                            }
                            else if(A.order > B.order)
                            {
                                return -1;
                            }
                            else //grade
                            {
                                if (A.grade < B.grade)
                                {
                                    return 1;
                                }
                                else if (A.grade > B.grade)
                                {
                                    return -1;
                                }
                                else
                                {
                                    return 0;
                                }
                            }
                        });
                        // The copy is needed because writing RELIC_LIST[i] in place would
                        // overwrite relics that later relicOrders[i].index entries still point to.
                        // Example: sorted indices 2, 0, 1 produce old items 2, 0, 1 in that order.
                        for (int i = 0; i < StatesCurrent.RELIC_LIST.Count; i++)
                        {
                            relicsBefore.Add(StatesCurrent.RELIC_LIST[i]);
                        }
                        for (int i = 0; i < StatesCurrent.RELIC_LIST.Count; i++)
                        {
                            StatesCurrent.RELIC_LIST[i] = relicsBefore[relicOrders[i].index];
                        }
                        // Like the tier sort, this only refreshes the list view; it neither saves
                        // nor calls the server.
                        Manager_Menu.Instance.RefreshOptiRelics();
                        break;
                    case 3: //Sort by Gred
                        SoundManager.Instance.FxSlotChange();
                        
                        // Highest TIER first, then higher GetSeq.
                        StatesCurrent.RELIC_LIST.Sort((A, B) =>
                        {
                            if (A.TIER < B.TIER)
                            {
                                return 1;
                            }
                            else if (A.TIER > B.TIER)
                            {
                                return -1;
                            }
                            else
                            {
                                if (A.GetSeq() < B.GetSeq())
                                {
                                    return 1;
                                }
                                else if (A.GetSeq() > B.GetSeq())
                                {
                                    return -1;
                                }
                                else
                                {
                                    return 0;
                                }
                            }

                        });
                        Manager_Menu.Instance.RefreshOptiRelics();
                        break;
                    default:
                        break;
                }
                break;
            case 3:                
                switch (index)
                {
                    case 0:
                        Manager_Menu.Instance.MiddleBottom_Dungeon_List.GetComponent<DungeonList.DungeonListSRIA>().ScrollToBottom();
                        break;
                    case 1:
                        Manager_Menu.Instance.MiddleBottom_Dungeon_List.GetComponent<DungeonList.DungeonListSRIA>().ScrollToTop();
                        break;
                    case 2: //dungeon's Adventure Start

                        // Collects the indices of dungeons that are Idle and have at least one of
                        // slots 0 to 2 filled, so MonsterIndex must hold at least three entries.
                        List<int> startList = new List<int>() { };
                                          
                        string tempStrStart = string.Empty;
                        for (int i = 0; i < StatesCurrent.DUNGEON_LIST.Count; i++)
                        {
                            if (StatesCurrent.DUNGEON_LIST[i].MonsterIndex[0] != -1 || StatesCurrent.DUNGEON_LIST[i].MonsterIndex[1] != -1 || StatesCurrent.DUNGEON_LIST[i].MonsterIndex[2] != -1)
                            {
                                if (StatesCurrent.DUNGEON_LIST[i].GetAdventureState() == (int)Adventure_State.Idle)
                                {
                                    startList.Add(i);
                                }
                            }
                        }
                        // Joins the collected indices with '-' and no trailing dash; dungeons 1, 4
                        // and 5 give 1-4-5. With no qualifying dungeon the string stays empty.
                        for (int i = 0; i < startList.Count; i++)
                        {
                            if (i == startList.Count - 1)
                            {
                                tempStrStart += startList[i];
                            }
                            else
                            {
                                tempStrStart += startList[i] + "-";
                            }
                        }
                        // Local state changes only in the callback, and only when the first
                        // '/'-separated field of the response is 100. The second field is parsed
                        // with DateTime.Parse as the start time for every started dungeon.
                        // startList is captured by the lambda, so it holds the indices collected
                        // at click time.
                        Singleton<ServerManager>.Instance.Start_Co_API_SECRET_DUNGEON_SLOT_VS_SECRET_DUNGEON_START(tempStrStart, (isDone) =>
                        {                            
                            string[] str = isDone.Split('/');
                            if (string.Equals(str[0], "100"))
                            {
                                for (int i = 0; i < startList.Count; i++)
                                {
                                    StatesCurrent.DUNGEON_LIST[startList[i]].AdventureStart();
                                    StatesCurrent.DUNGEON_LIST[startList[i]].START_TIME = DateTime.Parse(str[1]);
                                }
                                Manager_Menu.Instance.RefreshOptiDungeon();
                                Manager_Menu.Instance.UpdateMiddleState();
                            }
                        });
                        break;
                    case 3:
                        List<int> completeList = new List<int>();
                        float tRate = 0;
                        int tRuby = 0;
                        int tIron = 0;
                        int tDiceTicket = 0;
                        completeList.Clear();
                        // Finishes every Adventuring dungeon and rolls one reward for each filled
                        // slot among the first three. For a roll r from 0 to 100: r below
                        // AV_DICE_TICKET_RATE gives dice tickets, r below that rate plus
                        // AV_RUBY_RATE gives rubies, and any higher r gives iron bars. Example:
                        // with rates 5 and 20, r = 3 gives tickets, r = 15 rubies and r = 60 iron.
                        for (int i = 0; i < StatesCurrent.DUNGEON_LIST.Count; i++)
                        {
                            if (StatesCurrent.DUNGEON_LIST[i].GetAdventureState() == (int)Adventure_State.Adventuring)
                            {                                
                                completeList.Add(i);
                                for (int j = 0; j < 3; j++)
                                {
                                    if (StatesCurrent.DUNGEON_LIST[i].MonsterIndex[j] != -1)
                                    {
                                        tRate = UnityEngine.Random.Range(0f, 100f);
                                        // DUNGEON_ADVENTURE_INFO is indexed by the dungeon's
                                        // position in DUNGEON_LIST, so the two lists must line up.
                                        if (tRate < Dungeon.DUNGEON_ADVENTURE_INFO[i].AV_DICE_TICKET_RATE)
                                        {
                                            tDiceTicket += Dungeon.DUNGEON_ADVENTURE_INFO[i].AV_DICE_TICKET;
                                        }
                                        else if (tRate < Dungeon.DUNGEON_ADVENTURE_INFO[i].AV_RUBY_RATE + Dungeon.DUNGEON_ADVENTURE_INFO[i].AV_DICE_TICKET_RATE)
                                        {
                                            // The ruby amount varies by up to 10% either way and
                                            // is truncated. AV_RUBY 10 gives a float between 9 and
                                            // 11 that casts down to 9 or 10, and to 11 only when
                                            // the float is exactly 11.
                                            tRuby += (int)UnityEngine.Random.Range(Dungeon.DUNGEON_ADVENTURE_INFO[i].AV_RUBY * 0.9f, Dungeon.DUNGEON_ADVENTURE_INFO[i].AV_RUBY * 1.1f);
                                        }
                                        else
                                        {
                                            tIron += Dungeon.DUNGEON_ADVENTURE_INFO[i].AV_IRONBAR;
                                        }
                                    }
                                }
                            }
                        }
                        // Completion happens only when some reward was rolled. If every total is
                        // zero, no dungeon in completeList is completed.
                        if (tRuby > 0 || tIron > 0 || tDiceTicket > 0)
                        {
                            // Each reward kind has a fixed slot: 0 ruby, 1 iron, 2 dice ticket. An
                            // unused slot keeps type -1 and count 0.
                            int[] types = { -1, -1, -1 };
                            int[] counts = new int[3];
                            if (tRuby > 0)
                            {
                                types[0] = (int)GameDefine.ITEM_TYPES.ITEM_TYPE_RUBY;
                                counts[0] = tRuby;
                            }
                            if (tIron > 0)
                            {
                                types[1] = (int)GameDefine.ITEM_TYPES.ITEM_TYPE_IRON;
                                counts[1] = tIron;
                            }
                            if (tDiceTicket > 0)
                            {
                                types[2] = (int)GameDefine.ITEM_TYPES.ITEM_TYPE_DICE_TICKET;
                                counts[2] = tDiceTicket;
                            } 
                            StatesCurrent.AdventureComplete(completeList, types, counts);
                            // The reward popup is reset, then given only the nonzero totals, and
                            // only then opened.
                            Singleton<Manager_Popup>.Instance.PopDungeonReward.GetComponent<PopupDungeonReward>().SetInit();
                            if (tRuby > 0)
                            {
                                Singleton<Manager_Popup>.Instance.PopDungeonReward.GetComponent<PopupDungeonReward>().SetRubyValue(tRuby);
                            }
                            if (tIron > 0)
                            {
                                Singleton<Manager_Popup>.Instance.PopDungeonReward.GetComponent<PopupDungeonReward>().SetIronValue(tIron);
                            }
                            if (tDiceTicket > 0)
                            {
                                Singleton<Manager_Popup>.Instance.PopDungeonReward.GetComponent<PopupDungeonReward>().SetDiceTicketValue(tDiceTicket);
                            }
                            Singleton<Manager_Popup>.Instance.PopupOpen((int)POPUP_TYPE.POPUP_DUNGEON_REWARD);
                            Manager_Menu.Instance.ResetOptiDungeon();
                            Manager_Menu.Instance.UpdateMiddleState();
                        }
                        break;
                    case 4: //dungeon's monster setting
                        int GradeA = 0;
                        int idxA = -1;
                        string dungeonStrTempA = string.Empty;
                        string slotStrTempA = string.Empty;
                        string monsterStrTempA = string.Empty;
                        
                        // Same fill rule as the mine case, for dungeons in the Idle, Complete or
                        // Adventuring state and using GetBelongDungeonIndex.
                        for (int i = 0; i < StatesCurrent.DUNGEON_LIST.Count; i++)
                        {
                            if (StatesCurrent.DUNGEON_LIST[i].GetAdventureState() == (int)(Adventure_State.Idle) || StatesCurrent.DUNGEON_LIST[i].GetAdventureState() == (int)(Adventure_State.Complete) || StatesCurrent.DUNGEON_LIST[i].GetAdventureState() == (int)(Adventure_State.Adventuring))
                            {
                                for (int j = 0; j < StatesCurrent.DUNGEON_LIST[i].MonsterIndex.Length; j++)
                                {
                                    if (StatesCurrent.DUNGEON_LIST[i].MonsterIndex[j] == -1)
                                    {
                                        GradeA = 0;
                                        idxA = -1;
                                        for (int k = 0; k < StatesCurrent.MONSTER_LIST.Count; k++)
                                        {
                                            if (StatesCurrent.MONSTER_LIST[k].GetBelongDungeonIndex() == -1 && GradeA < StatesCurrent.MONSTER_LIST[k].GetMonsterGrade())
                                            {
                                                idxA = StatesCurrent.MONSTER_LIST[k].GetServerIndex();
                                                GradeA = StatesCurrent.MONSTER_LIST[k].GetMonsterGrade();
                                            }
                                        }
                                        if (idxA != -1)
                                        {
                                            dungeonStrTempA = dungeonStrTempA + i + "-";
                                            // The slot is sent as a field name with a one-based
                                            // number, so slot 0 becomes inner_index_1_mon_id.
                                            slotStrTempA = slotStrTempA + "inner_index_" + (j + 1).ToString() + "_mon_id-";
                                            monsterStrTempA = monsterStrTempA + idxA + "-";
                                            StatesCurrent.DUNGEON_LIST[i].SetMonsterIndex(j, idxA, false);                                            
                                        }
                                    }
                                }
                            }
                        }

                        // Trims the trailing dash from each string and sends one request for all
                        // assignments, as in the mine case.
                        if (dungeonStrTempA.Length > 0)
                        {
                            dungeonStrTempA = dungeonStrTempA.Remove(dungeonStrTempA.Length - 1);
                            slotStrTempA = slotStrTempA.Remove(slotStrTempA.Length - 1);
                            monsterStrTempA = monsterStrTempA.Remove(monsterStrTempA.Length - 1);

                            Singleton<ServerManager>.Instance.Start_Co_API_SECRET_DUNGEON_SLOT_VS_MONSTER_SETTING_MULTI(dungeonStrTempA, slotStrTempA, monsterStrTempA);
                            Manager_Menu.Instance.RefreshOptiDungeon();
                            Manager_Menu.Instance.UpdateMiddleState();
                        }
                        break;
                    default:
                        break;
                }
                break;
            default:
                break;
        }
        // Runs after every action, including an index with no case. If the popup is open, this
        // plays the close animation and flips the state to closed.
        ClickQuickMenu();
    }

    /// <summary>
    /// Adds each monster's battle-score rank (0 for the lowest score) to its sorting value, then
    /// sorts the list by sorting value, highest first. The class bases set before the call are 1000
    /// apart, so the rank only breaks ties within a class while the list holds at most 1000
    /// monsters. Example: scores 50, 10 and 30 at positions 0, 1 and 2 give ranks 2, 0 and 1.
    /// </summary>
    private void SortMonsterList()
    {
        int index = 0;
        // Keys are list positions, so each monster's rank can be found by its index before the
        // list is reordered.
        Dictionary<int, ulong> MonsterList = new Dictionary<int, ulong>();
        for (int i = 0; i < StatesCurrent.MONSTER_LIST.Count; i++)
        {
            MonsterList.Add(i, StatesCurrent.MONSTER_LIST[i].GetNormalBattleScoreByCalculate());
        }

        // OrderBy is stable, so monsters with equal scores are ranked by list position, lower
        // position first. The query is deferred and is enumerated again each time the loop below
        // walks it.
        IOrderedEnumerable<KeyValuePair<int, ulong>> sortedList = MonsterList.OrderBy(score => score.Value);

        for (int i = 0; i < StatesCurrent.MONSTER_LIST.Count; i++)
        {
            index = 0;
            // Linear search for position i in the sorted sequence. index counts the entries
            // passed, so it equals the rank when the match is found.
            foreach (var list in sortedList)
            {
                if (list.Key == i)
                {
                    StatesCurrent.MONSTER_LIST[i].AddSortingValue(index);
                    break;
                }
                index++;
            }
        }

        // Descending by sorting value. Ties return 0, and List.Sort may reorder them.
        StatesCurrent.MONSTER_LIST.Sort((A, B) =>
        {
            if (A.GetSortingValue() < B.GetSortingValue())
            {
                return 1;
            }
            else if (A.GetSortingValue() > B.GetSortingValue())
            {
                return -1;
            }
            return 0;
        });
    }
}
