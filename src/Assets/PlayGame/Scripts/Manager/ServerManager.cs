/*
 * Each coroutine here makes one server call. It builds a UTF-8 WWWForm that starts with the
 * player's game code, session key, debug flag and server index, appends any call-specific fields,
 * and posts it to HOME_URL plus an endpoint constant. It then suspends until the response arrives.
 * On a transport error it logs the message. Otherwise it passes the body to
 * CheckServerSessionAndChecking and invokes the caller's callback only when that check returns
 * false. The methods share no fields of their own, so they can run in any order, but each reads
 * the current StatesCurrent values only when it is first resumed.
 */
using System.Collections;
using UnityEngine;

public partial class ServerManager : Singleton<ServerManager>
{

    /// <summary>
    /// Fetches the PvP battle record list and hands the raw response body, unparsed, to done. Being
    /// an iterator, nothing in the body runs, and no request is sent, until the coroutine is
    /// started and first advanced.
    /// </summary>
    IEnumerator Co_API_GET_LIST_PVP_BATTLE_RECORD(System.Action<string> done)
    {
        // Adding fields makes WWW issue a POST instead of a GET. Fields are appended in call
        // order, with each value encoded as UTF-8 so non-ASCII text survives the form encoding.
        var form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        // The server index is sent as its decimal string form, for example 2 becomes "2", because
        // form fields only carry text.
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);
        // The URL is plain string concatenation, so HOME_URL must supply any trailing separator
        // the endpoint constant does not begin with. Constructing the WWW object starts the
        // request immediately.
        var www = new WWW(HOME_URL + API_GET_LIST_PVP_BATTLE_RECORD, form);
        yield return www;
        // A null error means the transport succeeded. The body may still be a server-side failure
        // code, which is left to the check below and to the caller.
        if (www.error == null)
        {
            // The callback runs only when the check returns false. When it returns true, the
            // coroutine ends without calling done, so a caller waiting on done never proceeds.
            if (CheckServerSessionAndChecking(www.text, string.Empty) == false)
            {
                done(www.text);
            }
        }
        else
        {
            // On a network or HTTP error only a log line is written and done is never invoked, so
            // any loading state the caller set up stays as it was.
            Debug.Log("error : " + www.error);
        }
    }

    /// <summary>
    /// Fetches the PvP honor list using only the common fields and forwards the raw body to done.
    /// </summary>
    IEnumerator Co_API_GET_LIST_PVP_HONOR(System.Action<string> done)
    {
        var form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);
        var www = new WWW(HOME_URL + API_GET_LIST_PVP_HONOR, form);
        yield return www;
        if (www.error == null)
        {
            if (CheckServerSessionAndChecking(www.text, string.Empty) == false)
            {
                done(www.text);
            }
        }
        else
        {
            Debug.Log("error : " + www.error);
        }
    }

    /// <summary>
    /// Posts a PvP ticket count supplied by the caller as a ready-made string. The value is sent
    /// unchanged, so any formatting or range limit is the caller's job.
    /// </summary>
    IEnumerator Co_API_PVP_TICKET_FILL(string save_pvp_ticket_count, System.Action<string> done)
    {
        var form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);
        // The parameter is added after the common fields under the same name as the parameter.
        form.AddField("save_pvp_ticket_count", save_pvp_ticket_count, System.Text.Encoding.UTF8);
        var www = new WWW(HOME_URL + API_PVP_TICKET_FILL, form);
        yield return www;
        if (www.error == null)
        {
            if (CheckServerSessionAndChecking(www.text, string.Empty) == false)
            {
                done(www.text);
            }
        }
        else
        {
            Debug.Log("error : " + www.error);
        }
    }

    /// <summary>
    /// Requests round battle list data. It sends the attack average, an update value and a flag for
    /// whether a previous member exists, all as caller-formatted strings.
    /// </summary>
    IEnumerator Co_API_LOAD_ROUND_LIST_DATA(string attack_average, string update_save_value, string pvp_member_prev_exist, System.Action<string> done)
    {
        var form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);
        form.AddField("attack_average", attack_average, System.Text.Encoding.UTF8);
        form.AddField("update_save_value", update_save_value, System.Text.Encoding.UTF8);
        form.AddField("pvp_member_prev_exist", pvp_member_prev_exist, System.Text.Encoding.UTF8);
        // This call is sent to the API_ROUND_BATTLE_LIST endpoint, whose name differs from the
        // method's name.
        var www = new WWW(HOME_URL + API_ROUND_BATTLE_LIST, form);
        yield return www;
        if (www.error == null)
        {
            if (CheckServerSessionAndChecking(www.text, string.Empty) == false)
            {
                done(www.text);
            }
        }
        else
        {
            Debug.Log("error : " + www.error);
        }
    }

    /// <summary>
    /// Requests head-to-head info against the opponent named by m_player_gamecode, along with gem,
    /// ticket and dummy/previous-member values. It is the only method here that passes part of the
    /// body to the session check instead of an empty string.
    /// </summary>
    IEnumerator Co_API_ROUND_BATTLE_LIST_VS_INFO(string m_player_gamecode, string dummy_ok, string save_gem_value, string save_ticket_count, string pvp_member_prev_exist_value, System.Action<string> done)
    {
        var form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);
        form.AddField("m_player_gamecode", m_player_gamecode, System.Text.Encoding.UTF8);
        form.AddField("dummy_ok", dummy_ok, System.Text.Encoding.UTF8);
        form.AddField("save_gem_value", save_gem_value, System.Text.Encoding.UTF8);
        form.AddField("save_ticket_count", save_ticket_count, System.Text.Encoding.UTF8);
        form.AddField("pvp_member_prev_exist_value", pvp_member_prev_exist_value, System.Text.Encoding.UTF8);

        var www = new WWW(HOME_URL + API_ROUND_BATTLE_LIST_VS_INFO, form);
        yield return www;
        if (www.error == null)
        {
            // The body is split on '/' only to pick out a segment for the check. done still
            // receives the whole unsplit text.
            string[] strs = www.text.Split('/');
            // The sixth segment exists only when there are at least six segments. For example,
            // "a/b/c/d/e/f" splits into six parts with strs[5] = "f", while "a/b/c" gives three
            // parts and takes the else branch.
            if (strs.Length > 5)
            {
                // With six or more segments, strs[5] is passed as the check's second argument; any
                // segments beyond it are ignored here.
                if (CheckServerSessionAndChecking(www.text, strs[5]) == false)
                {
                    done(www.text);
                }
            }
            else
            {
                // With five or fewer segments, including a body with no '/' at all, the check gets
                // string.Empty, the same as every other call in this class.
                if (CheckServerSessionAndChecking(www.text, string.Empty) == false)
                {
                    done(www.text);
                }
            }
        }
        else
        {
            Debug.Log("error : " + www.error);
        }
    }

    /// <summary>
    /// Reports a finished round battle: the opponent, the winner, gold, gem, soul and iron values,
    /// a slot, and two excluded players with their ranks. The server's raw reply goes to done.
    /// </summary>
    IEnumerator Co_API_ROUND_BATTLE_RESULT(string m_player_gamecode, string winner, string save_gold_value, string save_gem_value, string save_soul_value, string save_iron_value, string slot_number, string except_player_gamecode1, string except_player_gamecode2, string except_rank_1, string except_rank_2, System.Action<string> done)
    {
        var form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);
        form.AddField("m_player_gamecode", m_player_gamecode, System.Text.Encoding.UTF8);
        form.AddField("winner", winner, System.Text.Encoding.UTF8);
        // The slot_number parameter is posted under the field name "slot_index". The server sees
        // only that field name.
        form.AddField("slot_index", slot_number, System.Text.Encoding.UTF8);
        form.AddField("save_gold_value", save_gold_value, System.Text.Encoding.UTF8);
        form.AddField("save_gem_value", save_gem_value, System.Text.Encoding.UTF8);
        form.AddField("save_soul_value", save_soul_value, System.Text.Encoding.UTF8);
        form.AddField("save_iron_value", save_iron_value, System.Text.Encoding.UTF8);
        form.AddField("except_player_gamecode1", except_player_gamecode1, System.Text.Encoding.UTF8);
        form.AddField("except_player_gamecode2", except_player_gamecode2, System.Text.Encoding.UTF8);
        form.AddField("except_rank_1", except_rank_1, System.Text.Encoding.UTF8);
        form.AddField("except_rank_2", except_rank_2, System.Text.Encoding.UTF8);
        var www = new WWW(HOME_URL + API_ROUND_BATTLE_RESULT, form);
        yield return www;
        if (www.error == null)
        {
            if (CheckServerSessionAndChecking(www.text, string.Empty) == false)
            {
                done(www.text);
            }
        }
        else
        {
            Debug.Log("error : " + www.error);
        }
    }

    /// <summary>
    /// Saves the round party setup and reports through done whether the server accepted it, instead
    /// of passing the body on.
    /// </summary>
    IEnumerator Co_API_ROUND_PARTY_SET(string attack_average, string d_league_set_position_list, bool isReady, System.Action<bool> done)
    {
        var form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);
        form.AddField("attack_average", attack_average, System.Text.Encoding.UTF8);
        form.AddField("d_league_set_position_list", d_league_set_position_list, System.Text.Encoding.UTF8);
        // The bool is mapped to the single-letter strings "Y" or "N", because form fields carry
        // text only.
        if (isReady == true)
        {
            form.AddField("d_league_set_is_ready", "Y", System.Text.Encoding.UTF8);
        }
        else
        {
            form.AddField("d_league_set_is_ready", "N", System.Text.Encoding.UTF8);
        }
        var www = new WWW(HOME_URL + API_ROUND_PARTY_SET, form);
        yield return www;
        if (www.error == null)
        {
            if (CheckServerSessionAndChecking(www.text, string.Empty) == false)
            {
                // Equals is an exact ordinal comparison. A body of "100" yields true, while "100 "
                // or "100\n" yields false, as does any other code.
                done(www.text.Equals("100"));
            }
        }
        else
        {
            Debug.Log("error : " + www.error);
        }
    }

    /// <summary>
    /// Posts a round ticket count given as a string and forwards the raw response body to done.
    /// </summary>
    IEnumerator Co_API_ROUND_TICKET_FILL(string save_round_ticket_count, System.Action<string> done)
    {
        var form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);
        form.AddField("save_pvp_ticket_count", save_round_ticket_count, System.Text.Encoding.UTF8);
        var www = new WWW(HOME_URL + API_ROUND_TICKET_FILL, form);
        yield return www;
        if (www.error == null)
        {
            if (CheckServerSessionAndChecking(www.text, string.Empty) == false)
            {
                done(www.text);
            }
        }
        else
        {
            Debug.Log("error : " + www.error);
        }
    }

    /// <summary>
    /// Enters a round for the current player and reports success as a bool. Unlike the other
    /// methods, it also calls done on transport errors.
    /// </summary>
    IEnumerator Co_API_ROUND_ENTER(System.Action<bool> done)
    {
        var form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);
        // Country and nickname are added on top of the common fields, both read from StatesCurrent
        // at the moment the coroutine runs.
        form.AddField("country", StatesCurrent.COUNTRY, System.Text.Encoding.UTF8);
        form.AddField("nick_name", StatesCurrent.GetNickName(), System.Text.Encoding.UTF8);
        var www = new WWW(HOME_URL + API_ROUND_ENTER, form);
        yield return www;
        if (www.error == null)
        {
            if (CheckServerSessionAndChecking(www.text, string.Empty) == false)
            {
                // True only for a body exactly equal to "100". If the session check returns true,
                // done is not called at all, so the caller sees neither true nor false.
                done(www.text.Equals("100"));
            }
        }
        else
        {
            Debug.Log("error : " + www.error);
            // On a transport error the callback receives false after the log line, so the caller's
            // continuation still runs and can treat it as a failed entry.
            done(false);
        }
    }

    /// <summary>
    /// Fetches round rankings for a tab and an inner type, both passed straight through as strings,
    /// and returns the raw body.
    /// </summary>
    IEnumerator Co_API_GET_LIST_ROUND_RANKING_FOR_TYPE(string tab_type, string inner_type, System.Action<string> done)
    {
        var form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);
        form.AddField("tab_type", tab_type, System.Text.Encoding.UTF8);
        form.AddField("inner_type", inner_type, System.Text.Encoding.UTF8);
        var www = new WWW(HOME_URL + API_GET_LIST_ROUND_RANKING_FOR_TYPE, form);
        yield return www;
        if (www.error == null)
        {
            if (CheckServerSessionAndChecking(www.text, string.Empty) == false)
            {
                done(www.text);
            }
        }
        else
        {
            Debug.Log("error : " + www.error);
        }
    }

    /// <summary>
    /// Fetches the round battle record list with only the common fields and returns the raw body.
    /// </summary>
    IEnumerator Co_API_GET_LIST_ROUND_BATTLE_RECORD(System.Action<string> done)
    {
        var form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);
        var www = new WWW(HOME_URL + API_GET_LIST_ROUND_BATTLE_RECORD, form);
        yield return www;
        if (www.error == null)
        {
            if (CheckServerSessionAndChecking(www.text, string.Empty) == false)
            {
                done(www.text);
            }
        }
        else
        {
            Debug.Log("error : " + www.error);
        }
    }

    /// <summary>
    /// Fetches the round honor list with only the common fields and returns the raw body.
    /// </summary>
    IEnumerator Co_API_GET_LIST_ROUND_HONOR(System.Action<string> done)
    {
        var form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);
        var www = new WWW(HOME_URL + API_GET_LIST_ROUND_HONOR, form);
        yield return www;
        if (www.error == null)
        {
            if (CheckServerSessionAndChecking(www.text, string.Empty) == false)
            {
                done(www.text);
            }
        }
        else
        {
            Debug.Log("error : " + www.error);
        }
    }

    /// <summary>
    /// Enters the cursed mine, sending gem and ticket values in the caller's string format. The raw
    /// response goes to done for the caller to interpret.
    /// </summary>
    IEnumerator Co_API_CURSED_MINE_ENTER(string save_gem_value, string save_ticket_count, System.Action<string> done)
    {
        var form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);
        form.AddField("save_gem_value", save_gem_value, System.Text.Encoding.UTF8);
        form.AddField("save_ticket_count", save_ticket_count, System.Text.Encoding.UTF8);
        var www = new WWW(HOME_URL + API_CURSED_MINE_ENTER, form);
        yield return www;
        if (www.error == null)
        {
            if (CheckServerSessionAndChecking(www.text, string.Empty) == false)
            {
                done(www.text);
            }
        }
        else
        {
            Debug.Log("error : " + www.error);
        }
    }

    /// <summary>
    /// Logs the day's kill counts along with the player's nickname and a league count taken from
    /// EndContent.
    /// </summary>
    IEnumerator Co_API_DAY_KILL_LOG(string current_kill, string max_kill, System.Action<string> done)
    {
        var form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);
        form.AddField("nick_name", StatesCurrent.GetNickName(), System.Text.Encoding.UTF8);
        // LEAGUE_COUNT_CURSED is converted with ToString when the coroutine runs, so the value
        // sent is whatever it holds at that moment, not when the coroutine was created.
        form.AddField("league_count", EndContent.LEAGUE_COUNT_CURSED.ToString(), System.Text.Encoding.UTF8);
        form.AddField("current_kill", current_kill, System.Text.Encoding.UTF8);
        form.AddField("max_kill", max_kill, System.Text.Encoding.UTF8);
        var www = new WWW(HOME_URL + API_DAY_KILL_LOG, form);
        yield return www;
        if (www.error == null)
        {
            if (CheckServerSessionAndChecking(www.text, string.Empty) == false)
            {
                done(www.text);
            }
        }
        else
        {
            Debug.Log("error : " + www.error);
        }
    }

    /// <summary>
    /// Fetches a cursed-mine battle record list from the API_MAX_KILL_RECORD_INDIVISUAL_5 endpoint
    /// and returns the raw body.
    /// </summary>
    IEnumerator Co_API_GET_LIST_CURSED_BATTLE_RECORD_5(System.Action<string> done)
    {
        var form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);
        var www = new WWW(HOME_URL + API_MAX_KILL_RECORD_INDIVISUAL_5, form);
        yield return www;
        if (www.error == null)
        {
            if (CheckServerSessionAndChecking(www.text, string.Empty) == false)
            {
                done(www.text);
            }
        }
        else
        {
            Debug.Log("error : " + www.error);
        }
    }

    /// <summary>
    /// Same as the previous method but aimed at the API_MAX_KILL_RECORD_INDIVISUAL_50 endpoint. The
    /// two differ only in the URL.
    /// </summary>
    IEnumerator Co_API_GET_LIST_CURSED_BATTLE_RECORD_50(System.Action<string> done)
    {
        var form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);
        var www = new WWW(HOME_URL + API_MAX_KILL_RECORD_INDIVISUAL_50, form);
        yield return www;
        if (www.error == null)
        {
            if (CheckServerSessionAndChecking(www.text, string.Empty) == false)
            {
                done(www.text);
            }
        }
        else
        {
            Debug.Log("error : " + www.error);
        }
    }

    /// <summary>
    /// Fetches the cursed ranking from the API_MAX_KILL_CURRENT_RANKING endpoint with only the
    /// common fields.
    /// </summary>
    IEnumerator Co_API_GET_LIST_CURSED_RANKING(System.Action<string> done)
    {
        var form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);
        var www = new WWW(HOME_URL + API_MAX_KILL_CURRENT_RANKING, form);
        yield return www;
        if (www.error == null)
        {
            if (CheckServerSessionAndChecking(www.text, string.Empty) == false)
            {
                done(www.text);
            }
        }
        else
        {
            Debug.Log("error : " + www.error);
        }
    }

    /// <summary>
    /// Fetches the cursed honor list from the API_MAX_KILL_HALL_OF_FAME endpoint and forwards the
    /// raw body.
    /// </summary>
    IEnumerator Co_API_GET_LIST_CURSED_HONOR(System.Action<string> done)
    {
        var form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);
        var www = new WWW(HOME_URL + API_MAX_KILL_HALL_OF_FAME, form);
        yield return www;
        if (www.error == null)
        {
            if (CheckServerSessionAndChecking(www.text, string.Empty) == false)
            {
                done(www.text);
            }
        }
        else
        {
            Debug.Log("error : " + www.error);
        }
    }

    /// <summary>
    /// Posts a max-kill ticket count as a string and returns the raw reply.
    /// </summary>
    IEnumerator Co_API_CURSED_TICKET_FILL(string max_kill_ticket_count, System.Action<string> done)
    {
        var form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);
        form.AddField("max_kill_ticket_count", max_kill_ticket_count, System.Text.Encoding.UTF8);
        // The request is sent to the API_CURSED_MINE_TICKET_FILL_MAX3 endpoint. Any cap on the
        // count is applied by the server, not checked here.
        var www = new WWW(HOME_URL + API_CURSED_MINE_TICKET_FILL_MAX3, form);
        yield return www;
        if (www.error == null)
        {
            if (CheckServerSessionAndChecking(www.text, string.Empty) == false)
            {
                done(www.text);
            }
        }
        else
        {
            Debug.Log("error : " + www.error);
        }
    }

    /// <summary>
    /// Notifies the server of a stage entry with only the common fields and passes its raw reply to
    /// done.
    /// </summary>
    IEnumerator Co_API_STAGE_ENTER(System.Action<string> done)
    {
        var form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);
        var www = new WWW(HOME_URL + API_STAGE_ENTER, form);
        yield return www;
        if (www.error == null)
        {
            if (CheckServerSessionAndChecking(www.text, string.Empty) == false)
            {
                done(www.text);
            }
        }
        else
        {
            Debug.Log("error : " + www.error);
        }
    }

    /// <summary>
    /// Asks the server for its time. The body is returned unparsed, so any format conversion
    /// happens in the caller.
    /// </summary>
    IEnumerator Co_API_SERVER_TIME_RETURN(System.Action<string> done)
    {
        var form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);
        var www = new WWW(HOME_URL + API_SERVER_TIME_RETURN, form);
        yield return www;
        if (www.error == null)
        {
            if (CheckServerSessionAndChecking(www.text, string.Empty) == false)
            {
                done(www.text);
            }
        }
        else
        {
            Debug.Log("error : " + www.error);
        }
    }

    /// <summary>
    /// Fetches a stage record list from the API_MAX_STAGE_RECORD_INDIVISUAL_5 endpoint and returns
    /// the raw body.
    /// </summary>
    IEnumerator Co_API_GET_LIST_STAGE_BATTLE_RECORD_5(System.Action<string> done)
    {
        var form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);
        var www = new WWW(HOME_URL + API_MAX_STAGE_RECORD_INDIVISUAL_5, form);
        yield return www;
        if (www.error == null)
        {
            if (CheckServerSessionAndChecking(www.text, string.Empty) == false)
            {
                done(www.text);
            }
        }
        else
        {
            Debug.Log("error : " + www.error);
        }
    }

    /// <summary>
    /// Same request as the previous method against the API_MAX_STAGE_RECORD_INDIVISUAL_50 endpoint.
    /// Only the URL differs.
    /// </summary>
    IEnumerator Co_API_GET_LIST_STAGE_BATTLE_RECORD_50(System.Action<string> done)
    {
        var form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);
        var www = new WWW(HOME_URL + API_MAX_STAGE_RECORD_INDIVISUAL_50, form);
        yield return www;
        if (www.error == null)
        {
            if (CheckServerSessionAndChecking(www.text, string.Empty) == false)
            {
                done(www.text);
            }
        }
        else
        {
            Debug.Log("error : " + www.error);
        }
    }

    /// <summary>
    /// Fetches the stage ranking from the API_MAX_STAGE_CURRENT_RANKING endpoint using only the
    /// common fields.
    /// </summary>
    IEnumerator Co_API_GET_LIST_STAGE_RANKING(System.Action<string> done)
    {
        var form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);
        var www = new WWW(HOME_URL + API_MAX_STAGE_CURRENT_RANKING, form);
        yield return www;
        if (www.error == null)
        {
            if (CheckServerSessionAndChecking(www.text, string.Empty) == false)
            {
                done(www.text);
            }
        }
        else
        {
            Debug.Log("error : " + www.error);
        }
    }

    /// <summary>
    /// Fetches the stage honor list from the API_MAX_STAGE_HALL_OF_FAME endpoint and forwards the
    /// raw body.
    /// </summary>
    IEnumerator Co_API_GET_LIST_STAGE_HONOR(System.Action<string> done)
    {
        var form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);
        var www = new WWW(HOME_URL + API_MAX_STAGE_HALL_OF_FAME, form);
        yield return www;
        if (www.error == null)
        {
            if (CheckServerSessionAndChecking(www.text, string.Empty) == false)
            {
                done(www.text);
            }
        }
        else
        {
            // As in most methods here, a failed request ends the coroutine after logging and never
            // calls done.
            Debug.Log("error : " + www.error);
        }
    }

}
