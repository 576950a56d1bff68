/*
 * Public entry points of the server partial class. Each turns a game action (monster, mine, relic,
 * training, secret dungeon, smithy, book, shop and account requests) into a server call by
 * starting the matching coroutine on this singleton. Every method except the daily PVP rank reward
 * one first checks Application.internetReachability. When no network is reachable, it shows error
 * popup 3100 and returns without starting the coroutine, so any callback passed in is never
 * invoked. A few methods reshape arguments before the call: single-slot settings turn a zero-based
 * index into a one-based field name, refresh requests parse a pipe-separated reply, and the book
 * methods build a dash-joined string.
 */
using System;
using UnityEngine;

public partial class ServerManager : Singleton<ServerManager>
{
    // # MONSTER #
    public void Start_Co_API_MONSTER_SOUL_UPGRADE(string slot_number, string soul_level_points, string updated_save_value)
    {
        // Reachability only says whether any network path exists, not whether the server answers,
        // so server-side failures are not caught by this guard.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }

        // The three strings are forwarded unchanged and in the same order. No callback is taken,
        // so this method gives the caller no completion signal.
        StartCoroutine(Co_API_MONSTER_SOUL_UPGRADE(slot_number, soul_level_points, updated_save_value));
    }

    public void Start_Co_API_MONSTER_GOLD_UPGRADE(string slot_number, string gold_level_points, string updated_save_value)
    {
        // Same guard and shape as the soul upgrade, with gold level points in place of soul level
        // points.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }

        // Every argument is a string, so the compiler cannot catch two arguments swapped in this
        // call; the order must match the coroutine's parameter list.
        StartCoroutine(Co_API_MONSTER_GOLD_UPGRADE(slot_number, gold_level_points, updated_save_value));
    }

    public void Start_Co_API_MONSTER_SOUL_UPGRADE_MULTI(string up_point, string updated_save_value)
    {
        // The multi variant takes a single up_point and no slot number, so this wrapper picks no
        // particular slot.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }

        StartCoroutine(Co_API_MONSTER_SOUL_UPGRADE_MULTI(up_point, updated_save_value));
    }

    public void Start_Co_API_MONSTER_GOLD_UPGRADE_MULTI(string up_point, string updated_save_value)
    {
        // Gold counterpart of the multi soul upgrade, forwarding up_point and the save value
        // unchanged.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }
        
        StartCoroutine(Co_API_MONSTER_GOLD_UPGRADE_MULTI(up_point, updated_save_value));
    }

    // #### slot_plus ####
    public void Start_Co_API_MONSTER_SLOT_PLUS(string slot_number, string w_slot_number, string updated_save_value)
    {
        // Slot expansion request; both slot_number and w_slot_number are sent, with no check here
        // on how they relate.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }

        // No callback is taken, so callers get no result from this wrapper.
        StartCoroutine(Co_API_MONSTER_SLOT_PLUS(slot_number, w_slot_number, updated_save_value));
    }

    // #### 구매 ####
    public void Start_Co_API_MONSTER_BUY(string slot_number, string monster_id, string reinforce_level_points, string updated_save_value, string can_buy_mon_list)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            // Returning here means no purchase request is started, so nothing has been sent to the
            // server for this buy.
            ShowErrorPopup(3100);
            return;
        }

        // Five strings go through in order. The current can_buy_mon_list is sent together with the
        // purchase.
        StartCoroutine(Co_API_MONSTER_BUY(slot_number, monster_id, reinforce_level_points, updated_save_value, can_buy_mon_list));
    }

    // #### 판매 ####
    public void Start_Co_API_MONSTER_SELL(string slot_number, string updated_save_value, string save_increase_soul_value, Action<bool> done)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            // When offline, done is never called, so a caller waiting on it to unlock the UI stays
            // waiting.
            ShowErrorPopup(3100);
            return;
        }

        // The lambda passes the coroutine's bool to done unchanged; done runs only if the
        // coroutine invokes its callback.
        StartCoroutine(Co_API_MONSTER_SELL(slot_number, updated_save_value, save_increase_soul_value, (bool ret) =>
        {
            done(ret);
        }));
    }

    public void Start_Co_API_MONSTER_SLOT_EQUIPMENT_SETTING(string slot_number, string equipment_slot, string equipment_id, Action<bool> done)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            // The guard runs before the index conversion below, so a malformed equipment_slot
            // throws only when a network is reachable.
            ShowErrorPopup(3100);
            return;
        }

        // Convert.ToInt32 returns 0 for null, throws FormatException for non-numeric text and
        // OverflowException for values outside the int range.
        int num = Convert.ToInt32(equipment_slot);
        num++;
        // The zero-based index becomes a one-based field name: "0" gives "equipment_1", "2" gives
        // "equipment_3".
        equipment_slot = "equipment_" + num;

        // The composed field name replaces the original index before it is forwarded, and ret goes
        // to done unchanged.
        StartCoroutine(Co_API_MONSTER_SLOT_EQUIPMENT_SETTING(slot_number, equipment_slot, equipment_id, (bool ret) =>
        {
            done(ret);
        }));
    }

    public void Start_Co_API_MONSTER_SLOT_EQUIPMENT_SETTING_OFF(string slot_number, string equipment_slot, Action<bool> done)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }

        // Uses the same zero-to-one-based mapping as the equipping method, so setting and removing
        // name the same field for the same index.
        int num = Convert.ToInt32(equipment_slot);
        num++;
        equipment_slot = "equipment_" + num;

        // Unlike the equipping call, no equipment id is sent; the slot and the composed field name
        // are all the request carries.
        StartCoroutine(Co_API_MONSTER_SLOT_EQUIPMENT_SETTING_OFF(slot_number, equipment_slot, (bool ret) =>
        {
            done(ret);
        }));
    }

    public void Start_Co_API_MONSTER_REFRESH(string can_buy_mon_list, Action<bool> isDone)
    {
        // When offline, isDone is never invoked, neither with true nor with false.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }

        // The coroutine hands back the raw reply string, which this lambda interprets instead of
        // passing it on.
        StartCoroutine(Co_API_MONSTER_REFRESH(can_buy_mon_list, (onComplete) =>
        {
            // Split always returns at least one element; a reply with no '|' yields a single token
            // holding the whole reply.
            string[] token = onComplete.Split('|');

            // ### Error Check ###
            if (token.Length > 0)
            {
                // ## 성공 ##
                if (token[0].Equals("100"))
                {
                    // The second field is loaded only when the first field is exactly "100". For
                    // example, "100|abc" passes "abc" with false to LoadTimeMonsterRefresh. A
                    // success reply must therefore carry a field after the '|'.
                    Singleton<DataManager>.Instance.LoadTimeMonsterRefresh(token[1], false);

                    // isDone(true) runs only after the refresh data has been loaded, so the caller
                    // can read the new state inside the callback.
                    isDone(true);
                }
                // ## 실패 ##
                else
                {
                    // Any other first field, such as "200|x", raises FAIL_SERVER_ETC before
                    // reporting false, so the popup is already showing when the caller's callback
                    // runs.
                    ShowErrorPopup(eErroType.FAIL_SERVER_ETC);

                    isDone(false);
                }
            }
            else
            {
                // Same popup and false result as a non-success code.
                ShowErrorPopup(eErroType.FAIL_SERVER_ETC);

                isDone(false);
            }
        }));
    }

    public void Start_Co_API_MONSTER_REFRESH_BY_RUBY(string updated_save_value, string can_buy_mon_list, Action<bool> isDone)
    {
        // Same guard as the free refresh. When offline, no ruby-paid request is started.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }

        // Ruby-paid refresh: updated_save_value is sent first, and the reply is parsed exactly as
        // in the free monster refresh.
        StartCoroutine(Co_API_MONSTER_REFRESH_BY_RUBY(updated_save_value, can_buy_mon_list, (onComplete) =>
        {
            string[] token = onComplete.Split('|');

            // ### Error Check ###
            if (token.Length > 0)
            {
                // ## 성공 ##
                if (token[0].Equals("100"))
                {
                    // On a "100" reply the second field goes to the same LoadTimeMonsterRefresh
                    // call with false, as in the free refresh.
                    Singleton<DataManager>.Instance.LoadTimeMonsterRefresh(token[1], false);

                    isDone(true);
                }
                // ## 실패 ##
                else
                {
                    // Non-success replies report false after the popup is shown, the same as in
                    // the free refresh.
                    ShowErrorPopup(eErroType.FAIL_SERVER_ETC);

                    isDone(false);
                }
            }
            else
            {
                ShowErrorPopup(eErroType.FAIL_SERVER_ETC);

                isDone(false);
            }
        }));
    }

    /// <summary>
    /// Moves a monster from f_slot_number to t_slot_number. Both are forwarded as given, with no
    /// check here that they differ.
    /// </summary>
    public void Start_Co_API_MONSTER_MOVE(string f_slot_number, string t_slot_number, Action<bool> done)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }

        // The bool from the coroutine goes to done unchanged.
        StartCoroutine(Co_API_MONSTER_MOVE(f_slot_number, t_slot_number, (bool ret) =>
        {
            done(ret);
        }));
    }

    // # MINE #
    // #### slot_plus ####
    public void Start_Co_API_MINE_SLOT_PLUS(string slot_number, string updated_save_value)
    {
        // Mine slot expansion; unlike the monster version there is no second slot number.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }

        // No callback is taken, so callers get no completion signal from here.
        StartCoroutine(Co_API_MINE_SLOT_PLUS(slot_number, updated_save_value));
    }

    /// <summary>
    /// Mine counterpart of the monster soul upgrade, with the same three-string shape.
    /// </summary>
    public void Start_Co_API_MINE_SOUL_UPGRADE(string slot_number, string soul_level_points, string updated_save_value)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }

        StartCoroutine(Co_API_MINE_SOUL_UPGRADE(slot_number, soul_level_points, updated_save_value));
    }

    public void Start_Co_API_MINE_GOLD_UPGRADE(string slot_number, string gold_level_points, string updated_save_value)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }

        // The arguments are forwarded unchanged in the same order as the monster gold upgrade.
        StartCoroutine(Co_API_MINE_GOLD_UPGRADE(slot_number, gold_level_points, updated_save_value));
    }

    /// <summary>
    /// Mine multi soul upgrade: a single up_point and no slot number, as in the monster multi
    /// variant.
    /// </summary>
    public void Start_Co_API_MINE_SOUL_UPGRADE_MULTI(string up_point, string updated_save_value)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }

        StartCoroutine(Co_API_MINE_SOUL_UPGRADE_MULTI(up_point, updated_save_value));
    }

    public void Start_Co_API_MINE_GOLD_UPGRADE_MULTI(string up_point, string updated_save_value)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }

        // No callback is taken here either.
        StartCoroutine(Co_API_MINE_GOLD_UPGRADE_MULTI(up_point, updated_save_value));
    }

    /// <summary>
    /// Assigns a monster to a position inside a mine slot; monster_slot arrives as a zero-based
    /// index.
    /// </summary>
    public void Start_Co_API_MINE_SLOT_MON_SETTING(string slot_number, string monster_slot, string monster_slot_number)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }

        // Same Convert.ToInt32 behaviour as the equipment methods: null becomes 0, and non-numeric
        // text throws.
        int num = Convert.ToInt32(monster_slot);
        num++;
        // For example, monster_slot "1" becomes "inner_index_2_mon_id".
        monster_slot = "inner_index_" + num + "_mon_id";

        StartCoroutine(Co_API_MINE_SLOT_MON_SETTING(slot_number, monster_slot, monster_slot_number));
    }

    public void Start_Co_API_MINE_SLOT_MON_SETTING_OFF(string slot_number, string monster_slot, string monster_slot_number)
    {
        // When offline, no removal request is started and nothing signals the caller.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }

        int num = Convert.ToInt32(monster_slot);
        num++;
        // Uses the same mapping as the setting call, so a set and a later removal with the same
        // index name the same field.
        monster_slot = "inner_index_" + num + "_mon_id";

        StartCoroutine(Co_API_MINE_SLOT_MON_SETTING_OFF(slot_number, monster_slot, monster_slot_number));
    }

    /// <summary>
    /// The multi variant forwards its three strings without the index-to-field conversion done by
    /// the single-slot methods.
    /// </summary>
    public void Start_Co_API_MINE_SLOT_MON_SETTING_MULTI(string slot_number_multi, string monster_slot_multi, string monster_slot_number_multi)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }

        // Whatever format the multi strings use is passed straight to the coroutine.
        StartCoroutine(Co_API_MINE_SLOT_MON_SETTING_MULTI(slot_number_multi, monster_slot_multi, monster_slot_number_multi));
    }

    // # RELICS #
    // #### slot_plus ####
    public void Start_Co_API_RELICS_SLOT_PLUS(string slot_number, string updated_save_value)
    {
        // Relic slot expansion with the same two-string shape as the mine version.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }

        StartCoroutine(Co_API_RELICS_SLOT_PLUS(slot_number, updated_save_value));
    }

    // #### 구매 ####
    public void Start_Co_API_RELICS_BUY(string slot_number, string relic_id, string field_name, string updated_save_value, string can_buy_relic_list)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }

        // field_name is forwarded as given; this wrapper builds no field name, unlike the slot
        // setting methods.
        StartCoroutine(Co_API_RELICS_BUY(slot_number, relic_id, field_name, updated_save_value, can_buy_relic_list));
    }

    // #### 판매 ####

    public void Start_Co_API_RELICS_SELL(string slot_number, string updated_save_value)
    {
        // Unlike the monster sell, relic selling takes no callback, so callers get no result from
        // here.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }

        StartCoroutine(Co_API_RELICS_SELL(slot_number, updated_save_value));
    }

    // #### 새로고침 ####
    public void Start_Co_API_RELICS_REFRESH(string can_buy_relic_list, Action<bool> isDone)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }

        // Relic refresh uses the same reply parsing as the monster refresh.
        StartCoroutine(Co_API_RELICS_REFRESH(can_buy_relic_list, (onComplete) =>
        {
            string[] token = onComplete.Split('|');

            // ### Error Check ###
            if (token.Length > 0)
            {
                // ## 성공 ##
                if (token[0].Equals("100"))
                {
                    // On a "100" reply the second field is loaded through LoadTimeRelicRefresh
                    // with false; a success reply must again carry a field after the '|'.
                    Singleton<DataManager>.Instance.LoadTimeRelicRefresh(token[1], false);

                    isDone(true);
                }
                // ## 실패 ##
                else
                {
                    // Failure path identical to the monster refresh: popup first, then
                    // isDone(false).
                    ShowErrorPopup(eErroType.FAIL_SERVER_ETC);

                    isDone(false);
                }
            }
            else
            {
                ShowErrorPopup(eErroType.FAIL_SERVER_ETC);

                isDone(false);
            }
        }));
    }

    public void Start_Co_API_RELICS_REFRESH_BY_RUBY(string updated_save_value, string can_buy_relic_list, Action<bool> isDone)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }

        // Ruby-paid relic refresh, with updated_save_value sent ahead of the list.
        StartCoroutine(Co_API_RELICS_REFRESH_BY_RUBY(updated_save_value, can_buy_relic_list, (onComplete) =>
        {
            string[] token = onComplete.Split('|');

            // ### Error Check ###
            if (token.Length > 0)
            {
                // ## 성공 ##
                if (token[0].Equals("100"))
                {
                    // The second field is loaded only after a "100" code, as in the free relic
                    // refresh.
                    Singleton<DataManager>.Instance.LoadTimeRelicRefresh(token[1], false);

                    isDone(true);
                }
                // ## 실패 ##
                else
                {
                    ShowErrorPopup(eErroType.FAIL_SERVER_ETC);

                    isDone(false);
                }
            }
            else
            {
                ShowErrorPopup(eErroType.FAIL_SERVER_ETC);

                isDone(false);
            }
        }));
    }

    // # ETC #
    public void Start_Co_API_ITEM_GET_CASE_PROCESS(string get_case, string monster_slot_number, string monster_id, string reinforce_level_points, string relic_slot_number, string relic_id, string save_gold_value, string save_gem_value, string save_soul_value, string save_iron_value, string daily, string achievement, string dungeon_slot_number, string dice_ticket_count, string dice_position, Action<bool> OnComplete)
    {
        // When offline, OnComplete is never invoked.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }

        // Fifteen strings are forwarded in order. Because they share one type, a swapped pair
        // compiles silently, so the order has to match the coroutine exactly. The lambda passes
        // the result straight to OnComplete.
        StartCoroutine(Co_API_ITEM_GET_CASE_PROCESS(get_case, monster_slot_number, monster_id, reinforce_level_points, relic_slot_number, relic_id, save_gold_value, save_gem_value, save_soul_value, save_iron_value, daily, achievement, dungeon_slot_number, dice_ticket_count, dice_position, (complete) =>
        {
            OnComplete(complete);
        }));
    }

    // Item
    public void Start_Co_API_ITEM_USE_CASE_PROCESS(string use_case, string use_case_step2, string use_gold_log, string use_gem_log, string use_soul_log, string use_iron_log, string reward_gold, string reward_gem, string reward_soul, string reward_iron, string reward_dice_ticket, string buff_kind, string buff_kind_count, string current_stage, Action<string> onComplete)
    {
        // The offline guard runs before any of the fourteen use-case strings are looked at.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }

        // The callback here carries a string, not a bool, and it is passed to onComplete
        // unchanged.
        StartCoroutine(Co_API_ITEM_USE_CASE_PROCESS(use_case, use_case_step2, use_gold_log, use_gem_log, use_soul_log, use_iron_log, reward_gold, reward_gem, reward_soul, reward_iron, reward_dice_ticket, buff_kind, buff_kind_count, current_stage, (isDone) =>
        {
            onComplete(isDone);
        }));
    }

    // MAGIC_OPEN
    public void Start_Co_API_MAGIC_LIST_VS_SKILL_OPEN(string cool_skill_index, string magic_dev_index, string updated_save_value, Action<bool> done)
    {
        // Opens a skill for cool_skill_index with magic_dev_index, forwarding the save value
        // unchanged.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }

        // ret is forwarded unchanged to done.
        StartCoroutine(Co_API_MAGIC_LIST_VS_SKILL_OPEN(cool_skill_index, magic_dev_index, updated_save_value, (bool ret) =>
        {
            done(ret);
        }));
    }

    // MAGIC_LEVEL_UP
    public void Start_Co_API_MAGIC_LIST_VS_SKILL_UPGRADE(string cool_skill_index, string magic_dev_index, string magic_level_up_points, string updated_save_value, Action<bool> done)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }

        // Same shape as the open call, with magic_level_up_points added before the save value.
        StartCoroutine(Co_API_MAGIC_LIST_VS_SKILL_UPGRADE(cool_skill_index, magic_dev_index, magic_level_up_points, updated_save_value, (bool ret) =>
        {
            done(ret);
        }));
    }

    // DEVIL_ALTAR
    public void Start_Co_API_DEVIL_ALTAR_WORK(string monster_slot_number, string monster_slot_vs_id, string monster_slot_vs_soul_lv, string monster_slot_vs_grade, string save_soul_value, string save_demon_point, string save_undead_point, string save_ghost_point, string save_beast_point, Action<bool> OnComplete)
    {
        // When offline, OnComplete is never invoked.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }

        // Nine strings are forwarded in order, including four point values and the soul value, and
        // the result goes to OnComplete unchanged.
        StartCoroutine(Co_API_DEVIL_ALTAR_WORK(monster_slot_number, monster_slot_vs_id, monster_slot_vs_soul_lv, monster_slot_vs_grade, save_soul_value, save_demon_point, save_undead_point, save_ghost_point, save_beast_point, (isDone) =>
        {
            OnComplete(isDone);
        }));
    }

    // # TRAINING #
    // #### slot_plus ####
    public void Start_Co_API_TRAINING_SLOT_PLUS(string slot_number, string updated_save_value)
    {
        // Training slot expansion with the two-string shape used by the other slot expansions.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }

        StartCoroutine(Co_API_TRAINING_SLOT_PLUS(slot_number, updated_save_value));
    }

    public void Start_Co_API_TRAINING_SLOT_VS_MONSTER_SETTING(string slot_number, string monster_slot_number, string use_monster_slot_number, string use_iron_log, string get_soul_log, string save_iron_value, string save_soul_value, Action<string> OnComplete)
    {
        // When offline, OnComplete is never invoked.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }

        // The result comes back as a string and is forwarded unchanged.
        StartCoroutine(Co_API_TRAINING_SLOT_VS_MONSTER_SETTING(slot_number, monster_slot_number, use_monster_slot_number, use_iron_log, get_soul_log, save_iron_value, save_soul_value, (complete) =>
        {
            OnComplete(complete);
        }));
    }

    // #### 취소 ####
    public void Start_Co_API_TRAINING_SLOT_VS_MONSTER_SETTING_OFF(string slot_number)
    {
        // Cancels a training slot's monster setting; only slot_number is sent.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }
        // No callback is taken, so the caller is not told when the cancel finishes.
        StartCoroutine(Co_API_TRAINING_SLOT_VS_MONSTER_SETTING_OFF(slot_number));
    }

    // #### 트레이닝 시작 ==> 정신력 ####
    public void Start_Co_API_TRAINING_SLOT_VS_TRAINING_START(string slot_number)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }

        // Starts training for one slot; nothing is returned to the caller.
        StartCoroutine(Co_API_TRAINING_SLOT_VS_TRAINING_START(slot_number));
    }

    // #### 트레이닝 종료(OK) ####
    public void Start_Co_API_TRAINING_SLOT_VS_TRAINING_GET_REWARD(string slot_number, string updated_save_value, string reinforce_level_points, string monster_slot_number, Action<bool> OnComplete)
    {
        // When offline, OnComplete is never invoked.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }

        // Reward collection for one slot. The result bool goes to OnComplete unchanged.
        StartCoroutine(Co_API_TRAINING_SLOT_VS_TRAINING_GET_REWARD(slot_number, updated_save_value, reinforce_level_points, monster_slot_number, (isDone) =>
        {
            OnComplete(isDone);
        }));
    }

    // #### 전체 트레이닝 시작 ====> 정신력 ####
    public void Start_Co_API_TRAINING_SLOT_ALL_START()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }

        // Starts every training slot at once; no arguments and no callback.
        StartCoroutine(Co_API_TRAINING_SLOT_ALL_START());
    }

    // #### 전체 트레이닝 종료(OK) ####
    public void Start_Co_API_TRAINING_SLOT_ALL_COMMIT(string updated_save_value)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }

        // Commits all training slots with one save value and gives no result to the caller.
        StartCoroutine(Co_API_TRAINING_SLOT_ALL_COMMIT(updated_save_value));
    }

    public void Start_Co_API_TRAINING_SLOT_UNIT_COMMIT(string slot_number, string updated_save_value)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }

        // Single-slot counterpart of the commit-all call.
        StartCoroutine(Co_API_TRAINING_SLOT_UNIT_COMMIT(slot_number, updated_save_value));
    }

    // # SECRET_DUNGEON #
    // #### slot_plus ####
    public void Start_Co_API_SECRET_DUNGEON_SLOT_PLUS(string slot_number, string updated_save_value)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }

        // Secret dungeon slot expansion; no callback is taken.
        StartCoroutine(Co_API_SECRET_DUNGEON_SLOT_PLUS(slot_number, updated_save_value));
    }

    public void Start_Co_API_SECRET_DUNGEON_SLOT_VS_MONSTER_SETTING(string slot_number, string inner_index_mon_id, string monster_slot_number)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }

        // The index conversion follows the same Convert.ToInt32 rules as the mine slot methods.
        int num = Convert.ToInt32(inner_index_mon_id);
        num++;
        // For example, "0" becomes "inner_index_1_mon_id".
        inner_index_mon_id = "inner_index_" + num + "_mon_id";

        StartCoroutine(Co_API_SECRET_DUNGEON_SLOT_VS_MONSTER_SETTING(slot_number, inner_index_mon_id, monster_slot_number));
    }

    // #### 취소 ####
    public void Start_Co_API_SECRET_DUNGEON_SLOT_VS_MONSTER_SETTING_OFF(string slot_number, string inner_index_mon_id, string monster_slot_number)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }

        int num = Convert.ToInt32(inner_index_mon_id);
        num++;
        // Uses the same mapping as the setting call, so setting and cancelling with one index
        // target one field.
        inner_index_mon_id = "inner_index_" + num + "_mon_id";

        StartCoroutine(Co_API_SECRET_DUNGEON_SLOT_VS_MONSTER_SETTING_OFF(slot_number, inner_index_mon_id, monster_slot_number));
    }

    public void Start_Co_API_SECRET_DUNGEON_SLOT_VS_MONSTER_SETTING_MULTI(string slot_number_multi, string inner_index_mon_id_multi, string monster_slot_number_multi)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }

        // As with the mine multi call, no conversion is done here and the strings go through as
        // given.
        StartCoroutine(Co_API_SECRET_DUNGEON_SLOT_VS_MONSTER_SETTING_MULTI(slot_number_multi, inner_index_mon_id_multi, monster_slot_number_multi));
    }

    public void Start_Co_API_SECRET_DUNGEON_SLOT_VS_SECRET_DUNGEON_START(string slot_number, Action<string> isDone)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }

        // The start result is a string, and it is forwarded unchanged to isDone.
        StartCoroutine(Co_API_SECRET_DUNGEON_SLOT_VS_SECRET_DUNGEON_START(slot_number, (onComplete) =>
        {
            isDone(onComplete);
        }));
    }

    public void Start_Co_API_SECRET_DUNGEON_SLOT_VS_SECRET_DUNGEON_END_OK(string slot_number, string updated_save_value)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }

        // Ends one dungeon slot with a save value; no result goes back to the caller.
        StartCoroutine(Co_API_SECRET_DUNGEON_SLOT_VS_SECRET_DUNGEON_END_OK(slot_number, updated_save_value));
    }

    public void Start_Co_API_SECRET_DUNGEON_SLOT_ALL_START()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }

        // Starts all secret dungeon slots; no arguments and no callback.
        StartCoroutine(Co_API_SECRET_DUNGEON_SLOT_ALL_START());
    }

    public void Start_Co_API_SECRET_DUNGEON_SLOT_ALL_COMMIT(string updated_save_value)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }

        // Commits all slots with a single save value.
        StartCoroutine(Co_API_SECRET_DUNGEON_SLOT_ALL_COMMIT(updated_save_value));
    }

    public void Start_Co_API_SECRET_DUNGEON_SLOT_UNIT_COMMIT(string slot_number, string updated_save_value)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }

        // Commits one slot; same shape as the training unit commit.
        StartCoroutine(Co_API_SECRET_DUNGEON_SLOT_UNIT_COMMIT(slot_number, updated_save_value));
    }

    // # SMITHY #
    // 장비제작
    public void Start_Co_API_SMITHY_EQUIPMENT_MAKE(string equipment_id, string updated_save_value, string make_equipments_list, Action<bool> done)
    {
        // When offline, done is never called.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }

        // The crafted equipment id, save value and make list are forwarded in order, and ret goes
        // to done.
        StartCoroutine(Co_API_SMITHY_EQUIPMENT_MAKE(equipment_id, updated_save_value, make_equipments_list, (bool ret) =>
        {
            done(ret);
        }));
    }

    public void Start_Co_API_SMITHY_EQUIPMENT_SELL(string updated_save_value, string sell_equipments_list, Action<bool> done)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }

        // Selling sends only the save value and the sell list; no slot is named.
        StartCoroutine(Co_API_SMITHY_EQUIPMENT_SELL(updated_save_value, sell_equipments_list, (bool ret) =>
        {
            done(ret);
        }));
    }

    public void Start_Co_API_SMITHY_EQUIPMENT_REINFORCE(string slot_number, string reinforcement_count, string upgrade_type, string upgrade_value, string updated_save_value, string used_equipments_list, string scucess_info, Action<bool> done)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }

        // Seven strings, including scucess_info, are forwarded in order, and ret goes to done
        // unchanged.
        StartCoroutine(Co_API_SMITHY_EQUIPMENT_REINFORCE(slot_number, reinforcement_count, upgrade_type, upgrade_value, updated_save_value, used_equipments_list, scucess_info, (bool ret) =>
        {
            done(ret);
        }));
    }

    // # BOOK #
    public void Start_Co_API_MONSTER_BOOK()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }

        // Builds one dash-separated entry per hero index from 0 to DIC_HERO_MAX minus one.
        string save_value = string.Empty;

        for (int i = 0; i < Monster.DIC_HERO_MAX; i++)
        {
            // A collected hero contributes its GRADE_FOR_BOOK and an uncollected one contributes
            // "0". For example, grades 2 and 5 collected at indexes 0 and 2 give "2-0-5-".
            if (Monster.DIC_HERO[i].COLLECT_FOR_BOOK)
            {
                save_value += Monster.DIC_HERO[i].GRADE_FOR_BOOK + "-";
            }
            else
            {
                save_value += "0" + "-";
            }
        }

        // Drops the trailing dash, turning "2-0-5-" into "2-0-5". The loop must add at least one
        // entry, since Remove on an empty string throws.
        save_value = save_value.Remove(save_value.Length - 1);

        StartCoroutine(Co_API_MONSTER_BOOK(save_value));
    }

    public void Start_Co_API_RELIC_BOOK()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }

        string save_value = string.Empty;

        // Indexes DIC_RELIC from 0 up to Count minus one, so an entry must exist at each of those
        // indexes.
        for (int i = 0; i < Relic.DIC_RELIC.Count; i++)
        {
            // Relics contribute only "1" or "0", not a grade; for example, collected, not
            // collected, collected gives "1-0-1-".
            if (Relic.DIC_RELIC[i].COLLECT_FOR_BOOK)
            {
                save_value += "1" + "-";
            }
            else
            {
                save_value += "0" + "-";
            }
        }

        // Trims the final dash, as in the monster book, with the same need for at least one entry.
        save_value = save_value.Remove(save_value.Length - 1);

        StartCoroutine(Co_API_RELIC_BOOK(save_value));
    }

    // # SHOP #
    public void Start_Co_API_SHOP_BUY_REQUEST(string itemType, string itemIndex, Action<string> done)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }

        // The buy request reports back a string, which is passed to done unchanged.
        StartCoroutine(Co_API_SHOP_BUY_REQUEST(itemType, itemIndex, (complete) =>
        {
            done(complete);
        }));
    }

    public void Start_Co_API_SHOP_PERIOD_BUY(string item_type, string item_id, string payment_info, string buy_code, string use_gem_log, string use_iron_log, string reward_gem, string reward_iron, string use_case, string buff_kind, string buff_kind_count, Action<string> done)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }

        // Eleven strings are forwarded in order, and the string result goes to done.
        StartCoroutine(Co_API_SHOP_PERIOD_BUY(item_type, item_id, payment_info, buy_code, use_gem_log, use_iron_log, reward_gem, reward_iron, use_case, buff_kind, buff_kind_count, (complete) =>
        {
            done(complete);
        }));
    }

    public void Start_Co_API_SHOP_PACKAGE_BUY(string item_type, string item_id, string payment_info, string buy_code, string iron, string gem, string slot_plus_monster, string w_slot_plus_monster, string slot_plus_relics, string monsters_id, string monsters_grade, string monsters_slot_number, string relics_id, string relics_slot_number, Action<bool> done)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }

        // Fourteen strings are forwarded; the package call, unlike the other shop calls above it,
        // reports a bool.
        StartCoroutine(Co_API_SHOP_PACKAGE_BUY(item_type, item_id, payment_info, buy_code, iron, gem, slot_plus_monster, w_slot_plus_monster, slot_plus_relics, monsters_id, monsters_grade, monsters_slot_number, relics_id, relics_slot_number, (complete) =>
        {
            done(complete);
        }));
    }

    // #### RUBY ####
    public void Start_Co_API_SHOP_RUBY_BUY(string item_type, string item_id, string payment_info, string buy_code, string gem, string dice_ticket_count, string isAds, Action<bool> done)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }

        // Ruby purchase: isAds is sent as a string, and the bool result goes to done unchanged.
        StartCoroutine(Co_API_SHOP_RUBY_BUY(item_type, item_id, payment_info, buy_code, gem, dice_ticket_count, isAds, (complete) =>
        {
            done(complete);
        }));
    }

    public void Start_Co_API_PUSH_OK(string push_ok)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }

        // Sends push_ok as given; no callback is taken.
        StartCoroutine(Co_API_PUSH_OK(push_ok));
    }

    public void Start_Co_API_TERM_OK()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }

        // No arguments and no callback; the caller gets no result.
        StartCoroutine(Co_API_TERM_OK());
    }

    public void Start_Co_API_COUNTRY_CODE()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }

        // Same shape as the terms call: no arguments and no result.
        StartCoroutine(Co_API_COUNTRY_CODE());
    }

    public void Start_Co_API_DAILY_PVP_RANK_REWARD_MSG()
    {
        // This is the only method here without the reachability check, so the coroutine starts
        // even with no network.
        StartCoroutine(Co_API_DAILY_PVP_RANK_REWARD_MSG());
    }
}
