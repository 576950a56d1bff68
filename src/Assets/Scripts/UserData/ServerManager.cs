/*
 * Sends player actions on monsters, mines and relics to the game server as form POSTs and passes
 * each reply to the rest of ServerManager. Each coroutine builds a WWWForm that starts with the
 * same four fields read from StatesCurrent (game code, session key, debug check value, server
 * index). It then appends its own fields, posts to HOME_URL joined with an endpoint constant, and
 * suspends until the reply arrives. A reply without a transport error is always passed to
 * CheckServerSessionAndChecking. Some coroutines also report through a callback, which runs only
 * when that check returns false, and four also copy the reply into StatesCurrent.SERVER_RESULT.
 * Transport errors are only logged, except in the two refresh coroutines.
 */
using System.Collections;
using UnityEngine;

public partial class ServerManager : Singleton<ServerManager>
{
    /// <summary>
    /// Nothing in the body runs when this method is called. A caller must drive the returned
    /// iterator, for example with StartCoroutine. StatesCurrent values are read when the iterator
    /// first advances, so a session key changed between the call and the start is the one that gets
    /// sent.
    /// </summary>
    IEnumerator Co_API_SETTING_SERVER_CHANGE(string server_name)
    {
        WWWForm form = new WWWForm();
        // Every field is added with UTF-8 encoding. The four shared fields always come first, in
        // the same order, in every coroutine of this class.
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        // server_type is GetServerIndex() turned into text at send time. Changing the selected
        // server locally before the coroutine starts changes what is sent here.
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);
        form.AddField("server_name", server_name, System.Text.Encoding.UTF8);

        // A WWW built with a form issues a POST. The URL is HOME_URL followed directly by the
        // endpoint constant with no separator added, so the two constants must join into a valid
        // address on their own.
        WWW www = new WWW(HOME_URL + API_SETTING_SERVER_CHANGE, form);
        yield return www;

        // A null error is the only success test. The reply body is handed on without any check for
        // being empty.
        if (www.error == null)
        {
            // The bool result is discarded here, so nothing in this coroutine reacts to the reply
            // beyond what CheckServerSessionAndChecking does itself.
            CheckServerSessionAndChecking(www.text);
        }
        else
        {
            // Failures are only logged. Nothing is retried and no callback exists, so the caller
            // gets no signal that the request did not reach the server.
            Debug.Log("error : " + www.error);
        }
    }

    /// <summary>
    /// Every argument is already a string, so callers format their numbers themselves and the
    /// values go out unchanged. The method has no callback and ignores the result of the session
    /// check.
    /// </summary>
    IEnumerator Co_API_MONSTER_REINFORCE(string slot_number, string reinforce_level_points, string updated_save_value)
    {
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);
        form.AddField("slot_number", slot_number, System.Text.Encoding.UTF8);
        form.AddField("reinforce_level_points", reinforce_level_points, System.Text.Encoding.UTF8);
        // updated_save_value is sent exactly as given. The same field name appears in 16 of the 24
        // coroutines in this class.
        form.AddField("updated_save_value", updated_save_value, System.Text.Encoding.UTF8);

        WWW www = new WWW(HOME_URL + API_MONSTER_REINFORCE, form);
        yield return www;

        if (www.error == null)
        {
            // As in the other coroutines without a callback, the reply affects nothing here beyond
            // the session check's own work.
            CheckServerSessionAndChecking(www.text);
        }
        else
        {
            Debug.Log("error : " + www.error);
        }
    }

    /// <summary>
    /// Same shape as the reinforce request, differing only in the endpoint and in soul_level_points
    /// taking the place of reinforce_level_points. Field names must match what the server reads,
    /// since nothing here validates them.
    /// </summary>
    IEnumerator Co_API_MONSTER_SOUL_UPGRADE(string slot_number, string soul_level_points, string updated_save_value)
    {
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);
        form.AddField("slot_number", slot_number, System.Text.Encoding.UTF8);
        form.AddField("soul_level_points", soul_level_points, System.Text.Encoding.UTF8);
        form.AddField("updated_save_value", updated_save_value, System.Text.Encoding.UTF8);

        WWW www = new WWW(HOME_URL + API_MONSTER_SOUL_UPGRADE, form);
        yield return www;

        if (www.error == null)
        {
            // The reply is checked for the session and then dropped.
            CheckServerSessionAndChecking(www.text);
        }
        else
        {
            Debug.Log("error : " + www.error);
        }
    }

    /// <summary>
    /// Identical flow to the soul upgrade, with gold_level_points as the only differing field and
    /// its own endpoint constant.
    /// </summary>
    IEnumerator Co_API_MONSTER_GOLD_UPGRADE(string slot_number, string gold_level_points, string updated_save_value)
    {
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);
        form.AddField("slot_number", slot_number, System.Text.Encoding.UTF8);
        form.AddField("gold_level_points", gold_level_points, System.Text.Encoding.UTF8);
        form.AddField("updated_save_value", updated_save_value, System.Text.Encoding.UTF8);

        WWW www = new WWW(HOME_URL + API_MONSTER_GOLD_UPGRADE, form);
        yield return www;

        if (www.error == null)
        {
            // Result of the session check is ignored here too.
            CheckServerSessionAndChecking(www.text);
        }
        else
        {
            Debug.Log("error : " + www.error);
        }
    }

    /// <summary>
    /// This variant sends no slot_number. A single up_point value covers the whole request, and it
    /// is added after updated_save_value.
    /// </summary>
    IEnumerator Co_API_MONSTER_SOUL_UPGRADE_MULTI(string up_point, string updated_save_value)
    {
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);
        form.AddField("updated_save_value", updated_save_value, System.Text.Encoding.UTF8);
        form.AddField("up_point", up_point, System.Text.Encoding.UTF8);

        WWW www = new WWW(HOME_URL + API_MONSTER_SOUL_UPGRADE_MULTI, form);
        yield return www;

        if (www.error == null)
        {
            // The reply is only passed to the session check.
            CheckServerSessionAndChecking(www.text);
        }
        else
        {
            Debug.Log("error : " + www.error);
        }
    }

    /// <summary>
    /// Gold counterpart of the multi soul request, with the same two fields in the same order and
    /// only the endpoint changed.
    /// </summary>
    IEnumerator Co_API_MONSTER_GOLD_UPGRADE_MULTI(string up_point, string updated_save_value)
    {
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);
        form.AddField("updated_save_value", updated_save_value, System.Text.Encoding.UTF8);
        form.AddField("up_point", up_point, System.Text.Encoding.UTF8);

        WWW www = new WWW(HOME_URL + API_MONSTER_GOLD_UPGRADE_MULTI, form);
        yield return www;

        if (www.error == null)
        {
            // No callback, so callers learn nothing from the reply.
            CheckServerSessionAndChecking(www.text);
        }
        else
        {
            Debug.Log("error : " + www.error);
        }
    }

    /// <summary>
    /// slot_number and w_slot_number are both passed through untouched. Which value goes in which
    /// field is entirely up to the caller.
    /// </summary>
    IEnumerator Co_API_MONSTER_SLOT_PLUS(string slot_number, string w_slot_number, string updated_save_value)
    {
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);
        form.AddField("slot_number", slot_number, System.Text.Encoding.UTF8);
        form.AddField("w_slot_number", w_slot_number, System.Text.Encoding.UTF8);
        form.AddField("updated_save_value", updated_save_value, System.Text.Encoding.UTF8);

        WWW www = new WWW(HOME_URL + API_MONSTER_SLOT_PLUS, form);
        yield return www;

        if (www.error == null)
        {
            // The reply is only checked for the session here.
            CheckServerSessionAndChecking(www.text);
        }
        else
        {
            Debug.Log("error : " + www.error);
        }
    }

    /// <summary>
    /// Largest form in this class, with five call-specific fields. can_buy_mon_list is the same
    /// field the two refresh coroutines post, and here it also travels as a single string.
    /// </summary>
    IEnumerator Co_API_MONSTER_BUY(string slot_number, string monster_id, string reinforce_level_points, string updated_save_value, string can_buy_mon_list)
    {
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);
        form.AddField("slot_number", slot_number, System.Text.Encoding.UTF8);
        form.AddField("monster_id", monster_id, System.Text.Encoding.UTF8);
        form.AddField("reinforce_level_points", reinforce_level_points, System.Text.Encoding.UTF8);
        form.AddField("updated_save_value", updated_save_value, System.Text.Encoding.UTF8);
        form.AddField("can_buy_mon_list", can_buy_mon_list, System.Text.Encoding.UTF8);

        WWW www = new WWW(HOME_URL + API_MONSTER_BUY, form);
        yield return www;

        if (www.error == null)
        {
            // A purchase reply is not reported back to the caller, so the caller cannot see from
            // this coroutine whether the buy succeeded.
            CheckServerSessionAndChecking(www.text);
        }
        else
        {
            Debug.Log("error : " + www.error);
        }
    }

    /// <summary>
    /// Reports through ret, which receives true only when the whole reply equals the text "100".
    /// For example, "100" gives true, while "100\n" or "101" give false, because Equals compares
    /// the full string exactly.
    /// </summary>
    IEnumerator Co_API_MONSTER_SELL(string slot_number, string updated_save_value, string save_increase_soul_value, System.Action<bool> ret)
    {
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);
        form.AddField("slot_number", slot_number, System.Text.Encoding.UTF8);
        form.AddField("updated_save_value", updated_save_value, System.Text.Encoding.UTF8);
        form.AddField("save_increase_soul_value", save_increase_soul_value, System.Text.Encoding.UTF8);

        WWW www = new WWW(HOME_URL + API_MONSTER_SELL, form);
        yield return www;

        if (www.error == null)
        {
            // ret is called only when CheckServerSessionAndChecking returns false. When the check
            // returns true the callback is skipped entirely, so callers must not assume ret always
            // fires.
            if(!CheckServerSessionAndChecking(www.text))
                ret(www.text.Equals("100"));
        }
        else
        {
            // On a transport error ret is not invoked either, and this log line is the only trace.
            Debug.Log("error : " + www.error);
        }
    }

    /// <summary>
    /// Uses the same bool convention as the sell request: true only for an exact "100" reply.
    /// Unlike the sell request, it also records the raw reply in SERVER_RESULT.
    /// </summary>
    IEnumerator Co_API_MONSTER_SLOT_EQUIPMENT_SETTING(string slot_number, string equipment_slot, string equipment_id, System.Action<bool> ret)
    {
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);
        form.AddField("slot_number", slot_number, System.Text.Encoding.UTF8);
        form.AddField("equipment_slot", equipment_slot, System.Text.Encoding.UTF8);
        form.AddField("equipment_id", equipment_id, System.Text.Encoding.UTF8);

        WWW www = new WWW(HOME_URL + API_MONSTER_SLOT_EQUIPMENT_SETTING, form);
        yield return www;

        if (www.error == null)
        {
            // SERVER_RESULT is written before the check, so it holds the raw reply even when the
            // check returns true and ret never runs.
            StatesCurrent.SERVER_RESULT = www.text;
            if (!CheckServerSessionAndChecking(www.text))
                ret(www.text.Equals("100"));
        }
        else
        {
            // SERVER_RESULT is left unchanged on a transport error, so it still holds the reply of
            // an earlier request.
            Debug.Log("error : " + www.error);
        }
    }

    /// <summary>
    /// Mirrors the equip request without equipment_id. Unlike the equip request it does not write
    /// SERVER_RESULT, so code that reads SERVER_RESULT after this call sees whatever an earlier
    /// request left there.
    /// </summary>
    IEnumerator Co_API_MONSTER_SLOT_EQUIPMENT_SETTING_OFF(string slot_number, string equipment_slot,  System.Action<bool> ret)
    {
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);
        form.AddField("slot_number", slot_number, System.Text.Encoding.UTF8);
        form.AddField("equipment_slot", equipment_slot, System.Text.Encoding.UTF8);

        WWW www = new WWW(HOME_URL + API_MONSTER_SLOT_EQUIPMENT_SETTING_OFF, form);
        yield return www;

        if (www.error == null)
        {
            // ret is called only when the session check returns false, and then gets true only for
            // an exact "100".
            if (!CheckServerSessionAndChecking(www.text))
                ret(www.text.Equals("100"));
        }
        else
        {
            // The callback is not called on failure.
            Debug.Log("error : " + www.error);
        }
    }

    /// <summary>
    /// Unlike the bool-style callbacks, onComplete receives the raw reply text on success and is
    /// skipped when the session check returns true. This coroutine and its ruby variant are the
    /// only ones here that still call their callback after a transport error.
    /// </summary>
    IEnumerator Co_API_MONSTER_REFRESH(string can_buy_mon_list, System.Action<string> onComplete)
    {
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);
        form.AddField("can_buy_mon_list", can_buy_mon_list, System.Text.Encoding.UTF8);

        WWW www = new WWW(HOME_URL + API_MONSTER_REFRESH, form);
        yield return www;

        if (www.error == null)
        {
            // The reply is stored before the session check, so SERVER_RESULT is updated even when
            // onComplete is skipped.
            StatesCurrent.SERVER_RESULT = www.text;
            if (!CheckServerSessionAndChecking(www.text))
                onComplete(www.text);
        }
        else
        {
            // onComplete runs before SERVER_RESULT is set to "1000". Code inside the callback that
            // reads SERVER_RESULT therefore still sees the value left by the previous request.
            onComplete("1000");
            StatesCurrent.SERVER_RESULT = "1000";
            Debug.Log("error : " + www.error);
        }
    }

    /// <summary>
    /// Same flow as Co_API_MONSTER_REFRESH with updated_save_value added before can_buy_mon_list.
    /// Success and failure handling are identical, including the "1000" value passed on a transport
    /// error.
    /// </summary>
    IEnumerator Co_API_MONSTER_REFRESH_BY_RUBY(string updated_save_value, string can_buy_mon_list, System.Action<string> onComplete)
    {
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);
        form.AddField("updated_save_value", updated_save_value, System.Text.Encoding.UTF8);
        form.AddField("can_buy_mon_list", can_buy_mon_list, System.Text.Encoding.UTF8);

        WWW www = new WWW(HOME_URL + API_MONSTER_REFRESH_BY_RUBY, form);
        yield return www;

        if (www.error == null)
        {
            // Written before the check, matching the plain refresh.
            StatesCurrent.SERVER_RESULT = www.text;
            if (!CheckServerSessionAndChecking(www.text))
                onComplete(www.text);
        }
        else
        {
            // As in the plain refresh, the callback sees the old SERVER_RESULT, because the
            // assignment follows it.
            onComplete("1000");
            StatesCurrent.SERVER_RESULT = "1000";
            Debug.Log("error : " + www.error);
        }
    }

    /// <summary>
    /// Posts f_slot_number and t_slot_number. It reports through onComplete as a bool that is true
    /// only for the exact reply "100".
    /// </summary>
    IEnumerator Co_API_MONSTER_MOVE(string f_slot_number, string t_slot_number, System.Action<bool> onComplete)
    {
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);
        form.AddField("f_slot_number", f_slot_number, System.Text.Encoding.UTF8);
        form.AddField("t_slot_number", t_slot_number, System.Text.Encoding.UTF8);

        WWW www = new WWW(HOME_URL + API_MONSTER_MOVE, form);
        yield return www;

        if (www.error == null)
        {
            // SERVER_RESULT takes the raw reply first, so callers can inspect the exact text when
            // onComplete reports false.
            StatesCurrent.SERVER_RESULT = www.text;
            if (!CheckServerSessionAndChecking(www.text))
                onComplete(www.text.Equals("100"));
        }
        else
        {
            // A transport error leaves onComplete uncalled and SERVER_RESULT unchanged.
            Debug.Log("error : " + www.error);
        }
    }

    /// <summary>
    /// Same two call-specific fields as the relic slot request, sent to a different endpoint.
    /// </summary>
    IEnumerator Co_API_MINE_SLOT_PLUS(string slot_number, string updated_save_value)
    {
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);
        form.AddField("slot_number", slot_number, System.Text.Encoding.UTF8);
        form.AddField("updated_save_value", updated_save_value, System.Text.Encoding.UTF8);

        WWW www = new WWW(HOME_URL + API_MINE_SLOT_PLUS, form);
        yield return www;

        if (www.error == null)
        {
            // The reply is only checked for the session.
            CheckServerSessionAndChecking(www.text);
        }
        else
        {
            Debug.Log("error : " + www.error);
        }
    }

    /// <summary>
    /// Same fields as the monster soul upgrade. Only the endpoint constant separates the two, so
    /// passing the wrong constant would send the request to the other endpoint with no visible
    /// error.
    /// </summary>
    IEnumerator Co_API_MINE_SOUL_UPGRADE(string slot_number, string soul_level_points, string updated_save_value)
    {
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);
        form.AddField("slot_number", slot_number, System.Text.Encoding.UTF8);
        form.AddField("soul_level_points", soul_level_points, System.Text.Encoding.UTF8);
        form.AddField("updated_save_value", updated_save_value, System.Text.Encoding.UTF8);

        WWW www = new WWW(HOME_URL + API_MINE_SOUL_UPGRADE, form);
        yield return www;

        if (www.error == null)
        {
            // No callback, so the result of the session check is dropped.
            CheckServerSessionAndChecking(www.text);
        }
        else
        {
            Debug.Log("error : " + www.error);
        }
    }

    /// <summary>
    /// Gold counterpart of the soul request above, with the same three fields in the same order.
    /// </summary>
    IEnumerator Co_API_MINE_GOLD_UPGRADE(string slot_number, string gold_level_points, string updated_save_value)
    {
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);
        form.AddField("slot_number", slot_number, System.Text.Encoding.UTF8);
        form.AddField("gold_level_points", gold_level_points, System.Text.Encoding.UTF8);
        form.AddField("updated_save_value", updated_save_value, System.Text.Encoding.UTF8);

        WWW www = new WWW(HOME_URL + API_MINE_GOLD_UPGRADE, form);
        yield return www;

        if (www.error == null)
        {
            // The reply is only checked for the session here too.
            CheckServerSessionAndChecking(www.text);
        }
        else
        {
            Debug.Log("error : " + www.error);
        }
    }

    /// <summary>
    /// Same form as the monster multi soul request. Only the endpoint constant differs.
    /// </summary>
    IEnumerator Co_API_MINE_SOUL_UPGRADE_MULTI(string up_point, string updated_save_value)
    {
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);
        form.AddField("updated_save_value", updated_save_value, System.Text.Encoding.UTF8);
        form.AddField("up_point", up_point, System.Text.Encoding.UTF8);

        WWW www = new WWW(HOME_URL + API_MINE_SOUL_UPGRADE_MULTI, form);
        yield return www;

        if (www.error == null)
        {
            // The reply is not surfaced to the caller.
            CheckServerSessionAndChecking(www.text);
        }
        else
        {
            Debug.Log("error : " + www.error);
        }
    }

    /// <summary>
    /// Same form as the monster multi gold request, sent to its own endpoint.
    /// </summary>
    IEnumerator Co_API_MINE_GOLD_UPGRADE_MULTI(string up_point, string updated_save_value)
    {
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);
        form.AddField("updated_save_value", updated_save_value, System.Text.Encoding.UTF8);
        form.AddField("up_point", up_point, System.Text.Encoding.UTF8);

        WWW www = new WWW(HOME_URL + API_MINE_GOLD_UPGRADE_MULTI, form);
        yield return www;

        if (www.error == null)
        {
            // Only the session check sees the reply.
            CheckServerSessionAndChecking(www.text);
        }
        else
        {
            Debug.Log("error : " + www.error);
        }
    }

    /// <summary>
    /// Sends three slot fields and no updated_save_value. All three pass through as the caller
    /// built them.
    /// </summary>
    IEnumerator Co_API_MINE_SLOT_MON_SETTING(string slot_number, string monster_slot, string monster_slot_number)
    {
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);
        form.AddField("slot_number", slot_number, System.Text.Encoding.UTF8);
        form.AddField("monster_slot", monster_slot, System.Text.Encoding.UTF8);
        form.AddField("monster_slot_number", monster_slot_number, System.Text.Encoding.UTF8);

        WWW www = new WWW(HOME_URL + API_MINE_SLOT_MON_SETTING, form);
        yield return www;

        if (www.error == null)
        {
            // Nothing reports success back to the caller.
            CheckServerSessionAndChecking(www.text);
        }
        else
        {
            Debug.Log("error : " + www.error);
        }
    }

    /// <summary>
    /// Sends exactly the same three fields as the setting request. Only the endpoint constant tells
    /// the two requests apart, so it alone decides which operation the server performs.
    /// </summary>
    IEnumerator Co_API_MINE_SLOT_MON_SETTING_OFF(string slot_number, string monster_slot, string monster_slot_number)
    {
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);
        form.AddField("slot_number", slot_number, System.Text.Encoding.UTF8);
        form.AddField("monster_slot", monster_slot, System.Text.Encoding.UTF8);
        form.AddField("monster_slot_number", monster_slot_number, System.Text.Encoding.UTF8);

        WWW www = new WWW(HOME_URL + API_MINE_SLOT_MON_SETTING_OFF, form);
        yield return www;

        if (www.error == null)
        {
            // The reply is only checked for the session.
            CheckServerSessionAndChecking(www.text);
        }
        else
        {
            Debug.Log("error : " + www.error);
        }
    }

    /// <summary>
    /// Each argument is one string sent as a single field value. The code does no splitting or
    /// joining, so how several slots are packed into each string is left entirely to the caller.
    /// </summary>
    IEnumerator Co_API_MINE_SLOT_MON_SETTING_MULTI(string slot_number_multi, string monster_slot_multi, string monster_slot_number_multi)
    {
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);
        form.AddField("slot_number_multi", slot_number_multi, System.Text.Encoding.UTF8);
        form.AddField("monster_slot_multi", monster_slot_multi, System.Text.Encoding.UTF8);
        form.AddField("monster_slot_number_multi", monster_slot_number_multi, System.Text.Encoding.UTF8);

        WWW www = new WWW(HOME_URL + API_MINE_SLOT_MON_SETTING_MULTI, form);
        yield return www;

        if (www.error == null)
        {
            // Only the session check sees the reply.
            CheckServerSessionAndChecking(www.text);
        }
        else
        {
            Debug.Log("error : " + www.error);
        }
    }

    /// <summary>
    /// Same fields as the mine slot request, sent to the relic endpoint.
    /// </summary>
    IEnumerator Co_API_RELICS_SLOT_PLUS(string slot_number, string updated_save_value)
    {
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);
        form.AddField("slot_number", slot_number, System.Text.Encoding.UTF8);
        form.AddField("updated_save_value", updated_save_value, System.Text.Encoding.UTF8);

        WWW www = new WWW(HOME_URL + API_RELICS_SLOT_PLUS, form);
        yield return www;

        if (www.error == null)
        {
            // The reply is not reported back.
            CheckServerSessionAndChecking(www.text);
        }
        else
        {
            Debug.Log("error : " + www.error);
        }
    }

    /// <summary>
    /// field_name is sent as a plain form value next to relic_id. can_buy_relic_list goes out as
    /// one string, like can_buy_mon_list in the monster purchase.
    /// </summary>
    IEnumerator Co_API_RELICS_BUY(string slot_number, string relic_id, string field_name, string updated_save_value, string can_buy_relic_list)
    {
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, System.Text.Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, System.Text.Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, System.Text.Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), System.Text.Encoding.UTF8);
        form.AddField("slot_number", slot_number, System.Text.Encoding.UTF8);
        form.AddField("relic_id", relic_id, System.Text.Encoding.UTF8);
        form.AddField("field_name", field_name, System.Text.Encoding.UTF8);
        form.AddField("updated_save_value", updated_save_value, System.Text.Encoding.UTF8);
        form.AddField("can_buy_relic_list", can_buy_relic_list, System.Text.Encoding.UTF8);

        WWW www = new WWW(HOME_URL + API_RELICS_BUY, form);
        yield return www;

        if (www.error == null)
        {
            // The reply is only passed to the session check, so the caller gets no result from the
            // purchase.
            CheckServerSessionAndChecking(www.text);
        }
        else
        {
            Debug.Log("error : " + www.error);
        }
    }
}
