/*
 * Posts game actions for relics, item gain and use, magic skills, the altar, training slots and
 * secret dungeon slots to the game server as Unity coroutines. Each method builds a WWWForm that
 * starts with the same four fields read from StatesCurrent (game code, session key, debug check
 * value and server index). It then appends its own string fields, posts the form to HOME_URL plus
 * an endpoint constant, and yields until the response arrives. On success every method first
 * passes the body to CheckServerSessionAndChecking, and methods with a callback call it only when
 * that check returns false. Transport errors are only logged, except in the two relic refresh
 * calls, which report "1000" and store it in StatesCurrent.SERVER_RESULT.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class ServerManager : Singleton<ServerManager>
{
    /// <summary>
    /// Posts a relic sale for slot_number along with the caller's updated save string. It takes no
    /// callback, so the response goes only through the session check and the caller never learns
    /// the outcome.
    /// </summary>
    IEnumerator Co_API_RELICS_SELL(string slot_number, string updated_save_value)
    {
        // An iterator body runs only when the coroutine first advances, so the StatesCurrent
        // values below are read at that moment, not when the IEnumerator object was created.
        WWWForm form = new WWWForm();
        // Every field is encoded as UTF-8 explicitly, so non-ASCII text in any value reaches the
        // server as the same bytes whatever the platform default encoding is.
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);

        form.AddField("slot_number", slot_number, System.Text.Encoding.UTF8);
        // The save string is sent exactly as the caller prepared it; nothing in this method checks
        // or changes it.
        form.AddField("updated_save_value", updated_save_value, System.Text.Encoding.UTF8);


        // The URL is HOME_URL joined directly to the endpoint constant, so any separator between
        // them has to come from one of those two strings.
        WWW www = new WWW(HOME_URL + API_RELICS_SELL, form);
        yield return www;

        // A null error counts as success whatever the body says. The body then goes to
        // CheckServerSessionAndChecking, and this method ignores its return value.
        if (www.error == null)
        {
            CheckServerSessionAndChecking(www.text);
        }
        else
        {
            // This log line is the only trace of a failure; the caller is not told.
            Debug.Log("error : " + www.error);
        }
    }

    /// <summary>
    /// Asks the server to refresh the buyable relics, sending can_buy_relic_list unchanged, and
    /// reports the response text through onComplete. The raw result is also left in
    /// StatesCurrent.SERVER_RESULT for code that reads shared state instead of the callback.
    /// </summary>
    IEnumerator Co_API_RELICS_REFRESH(string can_buy_relic_list, System.Action<string> onComplete)
    {
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);

        // The list is posted as one string; any formatting of several entries is done by the
        // caller.
        form.AddField("can_buy_relic_list", can_buy_relic_list, System.Text.Encoding.UTF8);

        WWW www = new WWW(HOME_URL + API_RELICS_REFRESH, form);
        yield return www;

        if (www.error == null)
        {
            // SERVER_RESULT is written before the session check, so it holds this response even
            // when the check returns true and onComplete is skipped.
            StatesCurrent.SERVER_RESULT = www.text;
            // onComplete receives the body only when CheckServerSessionAndChecking returns false;
            // when the check returns true the caller gets no call at all.
            if (!CheckServerSessionAndChecking(www.text))
            {
                onComplete(www.text);
            }
        }
        else
        {
            // On a transport error the callback gets the fixed string "1000" instead of a body, so
            // code that parses the result must handle that value. Because onComplete runs before
            // the next line assigns SERVER_RESULT, a callback that reads
            // StatesCurrent.SERVER_RESULT still sees the value left by the previous request.
            onComplete("1000");
            StatesCurrent.SERVER_RESULT = "1000";
            Debug.Log("error : " + www.error);
        }
    }

    /// <summary>
    /// Same flow as Co_API_RELICS_REFRESH, with an extra updated_save_value field carrying the
    /// caller's save string. Success and error handling match that method, including the "1000"
    /// result and the order in which SERVER_RESULT and the callback are updated.
    /// </summary>
    IEnumerator Co_API_RELICS_REFRESH_BY_RUBY(string updated_save_value, string can_buy_relic_list, System.Action<string> onComplete)
    {
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);

        form.AddField("updated_save_value", updated_save_value, System.Text.Encoding.UTF8);
        form.AddField("can_buy_relic_list", can_buy_relic_list, System.Text.Encoding.UTF8);


        WWW www = new WWW(HOME_URL + API_RELICS_REFRESH_BY_RUBY, form);
        yield return www;

        if (www.error == null)
        {
            StatesCurrent.SERVER_RESULT = www.text;
            if (!CheckServerSessionAndChecking(www.text))
            {
                onComplete(www.text);
            }
        }
        else
        {
            onComplete("1000");
            StatesCurrent.SERVER_RESULT = "1000";
            Debug.Log("error : " + www.error);
        }
    }


    /// <summary>
    /// Posts get_case together with fourteen more string fields on every call, so the caller must
    /// supply a value for each parameter even if a given case does not use it. ret then reports
    /// whether the server answered with exactly "100".
    /// </summary>
    IEnumerator Co_API_ITEM_GET_CASE_PROCESS(string get_case, string monster_slot_number, string monster_id, string reinforce_level_points, string relic_slot_number, string relic_id
                                            , string save_gold_value, string save_gem_value, string save_soul_value, string save_iron_value, string daily, string achievement
                                            , string dungeon_slot_number, string dice_ticket_count, string dice_position, System.Action<bool> ret)
    {
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);

        form.AddField("get_case", get_case, System.Text.Encoding.UTF8);
        form.AddField("monster_slot_number", monster_slot_number, System.Text.Encoding.UTF8);
        form.AddField("monster_id", monster_id, System.Text.Encoding.UTF8);
        form.AddField("reinforce_level_points", reinforce_level_points, System.Text.Encoding.UTF8);
        form.AddField("relic_slot_number", relic_slot_number, System.Text.Encoding.UTF8);
        form.AddField("relic_id", relic_id, System.Text.Encoding.UTF8);
        form.AddField("save_gold_value", save_gold_value, System.Text.Encoding.UTF8);
        form.AddField("save_gem_value", save_gem_value, System.Text.Encoding.UTF8);
        form.AddField("save_soul_value", save_soul_value, System.Text.Encoding.UTF8);
        form.AddField("save_iron_value", save_iron_value, System.Text.Encoding.UTF8);
        // The daily and achievement parameters go out under the keys quest_daily_string and
        // quest_achievement_string. Renaming the parameters leaves the wire names unchanged, but
        // editing these key strings changes what the server receives.
        form.AddField("quest_daily_string", daily, System.Text.Encoding.UTF8);
        form.AddField("quest_achievement_string", achievement, System.Text.Encoding.UTF8);
        form.AddField("dungeon_slot_number", dungeon_slot_number, System.Text.Encoding.UTF8);
        form.AddField("dice_ticket_count", dice_ticket_count, System.Text.Encoding.UTF8);
        form.AddField("dice_position", dice_position, System.Text.Encoding.UTF8);


        WWW www = new WWW(HOME_URL + API_ITEM_GET_CASE_PROCESS, form);
        yield return www;

        if (www.error == null)
        {
            if (!CheckServerSessionAndChecking(www.text))
            {
                // ret(true) only when the body is exactly "100". string.Equals is ordinal and
                // case-sensitive with no trimming, so a body of "100\n" or " 100" gives false.
                ret(www.text.Equals("100"));
            }
        }
        else
        {
            // ret is invoked only from the success branch above; on this branch only the log line
            // runs.
            Debug.Log("error : " + www.error);
        }
    }


    /// <summary>
    /// Sends the use_case pair with four use_*_log values, five reward values, two buff fields and
    /// current_stage, then passes the raw response text to onComplete after the session check.
    /// </summary>
    IEnumerator Co_API_ITEM_USE_CASE_PROCESS(string use_case, string use_case_step2, string use_gold_log, string use_gem_log, string use_soul_log, string use_iron_log,
                                             string reward_gold, string reward_gem, string reward_soul, string reward_iron, string reward_dice_ticket,
                                             string buff_kind, string buff_kind_count, string current_stage, System.Action<string> onComplete)
    {
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);

        form.AddField("use_case", use_case, System.Text.Encoding.UTF8);
        form.AddField("use_case_step2", use_case_step2, System.Text.Encoding.UTF8);

        form.AddField("use_gold_log", use_gold_log, System.Text.Encoding.UTF8);
        form.AddField("use_gem_log", use_gem_log, System.Text.Encoding.UTF8);
        form.AddField("use_soul_log", use_soul_log, System.Text.Encoding.UTF8);
        form.AddField("use_iron_log", use_iron_log, System.Text.Encoding.UTF8);

        // The reward_* parameters are posted under the save_*_value keys, the same keys
        // Co_API_ITEM_GET_CASE_PROCESS uses for gold, gem, soul and iron. The dice value here goes
        // under save_dice_ticket_count, whereas that method sends dice_ticket_count.
        form.AddField("save_gold_value", reward_gold, System.Text.Encoding.UTF8);
        form.AddField("save_gem_value", reward_gem, System.Text.Encoding.UTF8);
        form.AddField("save_soul_value", reward_soul, System.Text.Encoding.UTF8);
        form.AddField("save_iron_value", reward_iron, System.Text.Encoding.UTF8);
        form.AddField("save_dice_ticket_count", reward_dice_ticket, System.Text.Encoding.UTF8);

        form.AddField("buff_kind", buff_kind, System.Text.Encoding.UTF8);
        form.AddField("buff_kind_count", buff_kind_count, System.Text.Encoding.UTF8);
        form.AddField("current_stage", current_stage, System.Text.Encoding.UTF8);


        WWW www = new WWW(HOME_URL + API_ITEM_USE_CASE_PROCESS, form);
        yield return www;

        if (www.error == null)
        {
            if (!CheckServerSessionAndChecking(www.text))
            {
                // The body is passed on unchanged rather than reduced to a bool, so interpreting a
                // code such as "100" is left to onComplete.
                onComplete(www.text);
            }
        }
        else
        {
            // onComplete is not called on this branch.
            Debug.Log("error : " + www.error);
        }
    }


    /// <summary>
    /// Posts cool_skill_index, magic_dev_index and the updated save string. ret is true only for a
    /// body of exactly "100", by the same rule as Co_API_ITEM_GET_CASE_PROCESS.
    /// </summary>
    IEnumerator Co_API_MAGIC_LIST_VS_SKILL_OPEN(string cool_skill_index, string magic_dev_index, string updated_save_value, System.Action<bool> ret)
    {
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);

        form.AddField("cool_skill_index", cool_skill_index, System.Text.Encoding.UTF8);
        form.AddField("magic_dev_index", magic_dev_index, System.Text.Encoding.UTF8);
        form.AddField("updated_save_value", updated_save_value, System.Text.Encoding.UTF8);

        WWW www = new WWW(HOME_URL + API_MAGIC_LIST_VS_SKILL_OPEN, form);
        yield return www;

        if (www.error == null)
        {
            if (!CheckServerSessionAndChecking(www.text))
            {
                ret(www.text.Equals("100"));
            }
        }
        else
        {
            Debug.Log("error : " + www.error);
        }
    }

    /// <summary>
    /// Same as Co_API_MAGIC_LIST_VS_SKILL_OPEN plus magic_level_up_points, posted to the upgrade
    /// endpoint with identical result handling.
    /// </summary>
    IEnumerator Co_API_MAGIC_LIST_VS_SKILL_UPGRADE(string cool_skill_index, string magic_dev_index, string magic_level_up_points, string updated_save_value, System.Action<bool> ret)
    {
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);

        form.AddField("cool_skill_index", cool_skill_index, System.Text.Encoding.UTF8);
        form.AddField("magic_dev_index", magic_dev_index, System.Text.Encoding.UTF8);
        form.AddField("magic_level_up_points", magic_level_up_points, System.Text.Encoding.UTF8);
        form.AddField("updated_save_value", updated_save_value, System.Text.Encoding.UTF8);

        WWW www = new WWW(HOME_URL + API_MAGIC_LIST_VS_SKILL_UPGRADE, form);
        yield return www;

        if (www.error == null)
        {
            if (!CheckServerSessionAndChecking(www.text))
            {
                ret(www.text.Equals("100"));
            }
        }
        else
        {
            Debug.Log("error : " + www.error);
        }
    }


    /// <summary>
    /// Posts one altar operation for a monster slot: the slot's id, soul level and grade, a soul
    /// total and four separate point totals. ret reports whether the body is exactly "100".
    /// </summary>
    IEnumerator Co_API_DEVIL_ALTAR_WORK(string monster_slot_number, string monster_slot_vs_id, string monster_slot_vs_soul_lv, string monster_slot_vs_grade
                                        , string save_soul_value, string save_demon_point, string save_undead_point, string save_ghost_point, string save_beast_point, System.Action<bool> ret)
    {
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);

        form.AddField("monster_slot_number", monster_slot_number, System.Text.Encoding.UTF8);
        form.AddField("monster_slot_vs_id", monster_slot_vs_id, System.Text.Encoding.UTF8);
        // The parameter monster_slot_vs_soul_lv is sent under the shorter key
        // monster_slot_vs_soul. Keep that key when editing, since the form carries keys, not
        // parameter names.
        form.AddField("monster_slot_vs_soul", monster_slot_vs_soul_lv, System.Text.Encoding.UTF8);
        form.AddField("monster_slot_vs_grade", monster_slot_vs_grade, System.Text.Encoding.UTF8);

        form.AddField("save_soul_value", save_soul_value, System.Text.Encoding.UTF8);

        form.AddField("save_demon_point", save_demon_point, System.Text.Encoding.UTF8);
        form.AddField("save_undead_point", save_undead_point, System.Text.Encoding.UTF8);
        form.AddField("save_ghost_point", save_ghost_point, System.Text.Encoding.UTF8);
        form.AddField("save_beast_point", save_beast_point, System.Text.Encoding.UTF8);


        WWW www = new WWW(HOME_URL + API_DEVIL_ALTAR_WORK, form);
        yield return www;

        if (www.error == null)
        {
            if (!CheckServerSessionAndChecking(www.text))
            {
                ret(www.text.Equals("100"));
            }
        }
        else
        {
            Debug.Log("error : " + www.error);
        }
    }

    /// <summary>
    /// Posts a training slot addition for slot_number with the updated save string. Like
    /// Co_API_RELICS_SELL it has no callback, so the only thing done with the response is the
    /// session check.
    /// </summary>
    IEnumerator Co_API_TRAINING_SLOT_PLUS(string slot_number, string updated_save_value)
    {
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);

        form.AddField("slot_number", slot_number, System.Text.Encoding.UTF8);
        form.AddField("updated_save_value", updated_save_value, System.Text.Encoding.UTF8);


        WWW www = new WWW(HOME_URL + API_TRAINING_SLOT_PLUS, form);
        yield return www;

        if (www.error == null)
        {
            CheckServerSessionAndChecking(www.text);
        }
        else
        {
            Debug.Log("error : " + www.error);
        }
    }

    /// <summary>
    /// Posts a monster setting for a training slot. slot_number, monster_slot_number and
    /// use_monster_slot_number identify the slots, the two log values and two save values carry
    /// iron and soul data, and onComplete receives the raw body after the session check.
    /// </summary>
    IEnumerator Co_API_TRAINING_SLOT_VS_MONSTER_SETTING(string slot_number, string monster_slot_number, string use_monster_slot_number, string use_iron_log, string get_soul_log, string save_iron_value, string save_soul_value, System.Action<string> onComplete)
    {
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);

        form.AddField("slot_number", slot_number, System.Text.Encoding.UTF8);
        form.AddField("monster_slot_number", monster_slot_number, System.Text.Encoding.UTF8);
        form.AddField("use_monster_slot_number", use_monster_slot_number, System.Text.Encoding.UTF8);
        form.AddField("use_iron_log", use_iron_log, System.Text.Encoding.UTF8);
        form.AddField("get_soul_log", get_soul_log, System.Text.Encoding.UTF8);
        form.AddField("save_iron_value", save_iron_value, System.Text.Encoding.UTF8);
        form.AddField("save_soul_value", save_soul_value, System.Text.Encoding.UTF8);


        WWW www = new WWW(HOME_URL + API_TRAINING_SLOT_VS_MONSTER_SETTING, form);
        yield return www;

        if (www.error == null)
        {
            if (!CheckServerSessionAndChecking(www.text))
            {
                onComplete(www.text);
            }
        }
        else
        {
            // There is no callback on this branch, so onComplete runs at most once per request and
            // only after a successful download.
            Debug.Log("error : " + www.error);
        }
    }

    /// <summary>
    /// Sends only slot_number to the OFF endpoint; apart from the session check nothing is done
    /// with the response.
    /// </summary>
    IEnumerator Co_API_TRAINING_SLOT_VS_MONSTER_SETTING_OFF(string slot_number)
    {
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);

        form.AddField("slot_number", slot_number, System.Text.Encoding.UTF8);

        WWW www = new WWW(HOME_URL + API_TRAINING_SLOT_VS_MONSTER_SETTING_OFF, form);
        yield return www;

        if (www.error == null)
        {
            CheckServerSessionAndChecking(www.text);
        }
        else
        {
            Debug.Log("error : " + www.error);
        }
    }

    /// <summary>
    /// Sends just slot_number to the training start endpoint; the response goes only to the session
    /// check.
    /// </summary>
    IEnumerator Co_API_TRAINING_SLOT_VS_TRAINING_START(string slot_number)
    {
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);

        form.AddField("slot_number", slot_number, System.Text.Encoding.UTF8);


        WWW www = new WWW(HOME_URL + API_TRAINING_SLOT_VS_TRAINING_START, form);
        yield return www;

        if (www.error == null)
        {
            CheckServerSessionAndChecking(www.text);
        }
        else
        {
            Debug.Log("error : " + www.error);
        }
    }

    /// <summary>
    /// Posts a training reward request for slot_number with the updated save string,
    /// reinforce_level_points and monster_slot_number. ret is true only for a body of exactly
    /// "100".
    /// </summary>
    IEnumerator Co_API_TRAINING_SLOT_VS_TRAINING_GET_REWARD(string slot_number, string updated_save_value, string reinforce_level_points, string monster_slot_number, System.Action<bool> ret)
    {
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);

        form.AddField("slot_number", slot_number, System.Text.Encoding.UTF8);
        form.AddField("updated_save_value", updated_save_value, System.Text.Encoding.UTF8);

        form.AddField("reinforce_level_points", reinforce_level_points, System.Text.Encoding.UTF8);
        form.AddField("monster_slot_number", monster_slot_number, System.Text.Encoding.UTF8);


        WWW www = new WWW(HOME_URL + API_TRAINING_SLOT_VS_TRAINING_GET_REWARD, form);
        yield return www;

        if (www.error == null)
        {
            if (!CheckServerSessionAndChecking(www.text))
            {
                ret(www.text.Equals("100"));
            }
        }
        else
        {
            Debug.Log("error : " + www.error);
        }
    }

    /// <summary>
    /// Sends only the four common fields, so the request depends entirely on StatesCurrent at the
    /// time the coroutine starts; no per-slot data is posted.
    /// </summary>
    IEnumerator Co_API_TRAINING_SLOT_ALL_START()
    {
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);

        WWW www = new WWW(HOME_URL + API_TRAINING_SLOT_ALL_START, form);
        yield return www;

        if (www.error == null)
        {
            // The session check's result is discarded, so from here the caller cannot tell an
            // accepted request from a rejected one.
            CheckServerSessionAndChecking(www.text);
        }
        else
        {
            Debug.Log("error : " + www.error);
        }
    }

    /// <summary>
    /// Posts the updated save string with no slot number in one request;
    /// Co_API_TRAINING_SLOT_UNIT_COMMIT is the variant that adds slot_number.
    /// </summary>
    IEnumerator Co_API_TRAINING_SLOT_ALL_COMMIT(string updated_save_value)
    {
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);

        form.AddField("updated_save_value", updated_save_value, System.Text.Encoding.UTF8);


        WWW www = new WWW(HOME_URL + API_TRAINING_SLOT_ALL_COMMIT, form);
        yield return www;

        if (www.error == null)
        {
            CheckServerSessionAndChecking(www.text);
        }
        else
        {
            Debug.Log("error : " + www.error);
        }
    }

    /// <summary>
    /// Per-slot counterpart of Co_API_TRAINING_SLOT_ALL_COMMIT; the response goes only to the
    /// session check.
    /// </summary>
    IEnumerator Co_API_TRAINING_SLOT_UNIT_COMMIT(string slot_number, string updated_save_value)
    {
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);

        form.AddField("slot_number", slot_number, System.Text.Encoding.UTF8);
        form.AddField("updated_save_value", updated_save_value, System.Text.Encoding.UTF8);


        WWW www = new WWW(HOME_URL + API_TRAINING_SLOT_UNIT_COMMIT, form);
        yield return www;

        if (www.error == null)
        {
            CheckServerSessionAndChecking(www.text);
        }
        else
        {
            Debug.Log("error : " + www.error);
        }
    }


    /// <summary>
    /// Same request shape as Co_API_TRAINING_SLOT_PLUS (slot_number plus the updated save string)
    /// but posted to the secret dungeon slot endpoint.
    /// </summary>
    IEnumerator Co_API_SECRET_DUNGEON_SLOT_PLUS(string slot_number, string updated_save_value)
    {
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);

        form.AddField("slot_number", slot_number, System.Text.Encoding.UTF8);
        form.AddField("updated_save_value", updated_save_value, System.Text.Encoding.UTF8);


        WWW www = new WWW(HOME_URL + API_SECRET_DUNGEON_SLOT_PLUS, form);
        yield return www;

        if (www.error == null)
        {
            CheckServerSessionAndChecking(www.text);
        }
        else
        {
            Debug.Log("error : " + www.error);
        }
    }

    /// <summary>
    /// Posts one setting made up of slot_number, inner_index_mon_id and monster_slot_number; there
    /// is no callback, so the caller cannot see the result.
    /// </summary>
    IEnumerator Co_API_SECRET_DUNGEON_SLOT_VS_MONSTER_SETTING(string slot_number, string inner_index_mon_id, string monster_slot_number)
    {
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);

        form.AddField("slot_number", slot_number, System.Text.Encoding.UTF8);
        form.AddField("inner_index_mon_id", inner_index_mon_id, System.Text.Encoding.UTF8);
        form.AddField("monster_slot_number", monster_slot_number, System.Text.Encoding.UTF8);


        WWW www = new WWW(HOME_URL + API_SECRET_DUNGEON_SLOT_VS_MONSTER_SETTING, form);
        yield return www;

        if (www.error == null)
        {
            CheckServerSessionAndChecking(www.text);
        }
        else
        {
            Debug.Log("error : " + www.error);
        }
    }

    /// <summary>
    /// Sends the same three fields as Co_API_SECRET_DUNGEON_SLOT_VS_MONSTER_SETTING to the OFF
    /// endpoint, so the entry is identified here the same way it was when it was set.
    /// </summary>
    IEnumerator Co_API_SECRET_DUNGEON_SLOT_VS_MONSTER_SETTING_OFF(string slot_number, string inner_index_mon_id, string monster_slot_number)
    {
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);

        form.AddField("slot_number", slot_number, System.Text.Encoding.UTF8);
        form.AddField("inner_index_mon_id", inner_index_mon_id, System.Text.Encoding.UTF8);
        form.AddField("monster_slot_number", monster_slot_number, System.Text.Encoding.UTF8);


        WWW www = new WWW(HOME_URL + API_SECRET_DUNGEON_SLOT_VS_MONSTER_SETTING_OFF, form);
        yield return www;

        if (www.error == null)
        {
            CheckServerSessionAndChecking(www.text);
        }
        else
        {
            Debug.Log("error : " + www.error);
        }
    }

    /// <summary>
    /// Batch counterpart of the setting call. It posts slot_number_multi, inner_index_mon_id_multi
    /// and monster_slot_number_multi unchanged, so any packing of several entries into these
    /// strings happens in the caller.
    /// </summary>
    IEnumerator Co_API_SECRET_DUNGEON_SLOT_VS_MONSTER_SETTING_MULTI(string slot_number_multi, string inner_index_mon_id_multi, string monster_slot_number_multi)
    {
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);

        form.AddField("slot_number_multi", slot_number_multi, System.Text.Encoding.UTF8);
        form.AddField("inner_index_mon_id_multi", inner_index_mon_id_multi, System.Text.Encoding.UTF8);
        form.AddField("monster_slot_number_multi", monster_slot_number_multi, System.Text.Encoding.UTF8);


        WWW www = new WWW(HOME_URL + API_SECRET_DUNGEON_SLOT_VS_MONSTER_SETTING_MULTI, form);
        yield return www;

        if (www.error == null)
        {
            CheckServerSessionAndChecking(www.text);
        }
        else
        {
            Debug.Log("error : " + www.error);
        }
    }

    /// <summary>
    /// Posts slot_number to the secret dungeon start endpoint and passes the raw response to
    /// onComplete after the session check; on a transport error only a log line is written.
    /// </summary>
    IEnumerator Co_API_SECRET_DUNGEON_SLOT_VS_SECRET_DUNGEON_START(string slot_number, System.Action<string> onComplete)
    {
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);

        form.AddField("slot_number", slot_number, System.Text.Encoding.UTF8);

        WWW www = new WWW(HOME_URL + API_SECRET_DUNGEON_SLOT_VS_SECRET_DUNGEON_START, form);
        yield return www;

        if (www.error == null)
        {
            if (!CheckServerSessionAndChecking(www.text))
            {
                // onComplete is skipped whenever CheckServerSessionAndChecking returns true, so
                // the caller cannot expect it to fire for every request.
                onComplete(www.text);
            }
        }
        else
        {
            Debug.Log("error : " + www.error);
        }
    }
}
