/*
 * Wraps the game's HTTP endpoints as Unity coroutines on the ServerManager singleton. Each
 * coroutine posts a WWWForm to HOME_URL plus an endpoint constant and hands the reply back through
 * a callback. Every coroutine here sends the same four identity fields from StatesCurrent before
 * its own string values. A transport error is only logged; otherwise the reply goes to
 * CheckServerSessionAndChecking first, and the callback runs only when that returns false. Most
 * public Start_ methods check network reachability before starting a coroutine, then split its
 * '/'- or '|'-separated reply into StatesCurrent, StatesBuff, EndContent and DataManager.
 */
using GPresto.Util;
using System;
using System.Collections;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

//20200331 -> ServerManager로 변경.
public partial class ServerManager : Singleton<ServerManager>
{
    //용의눈 - 장착확인 / 장착 및 해제 / 철 소모
    IEnumerator Co_API_ANCIENT_RUINS_WORK(string del_relic_slot_number, string del_relic_slot_vs_id, string update_relic_slot_number, string update_relic_id, string save_iron_value, Action<bool> ret)
    {
        // The first four fields, identical in every coroutine in this class, come from
        // StatesCurrent: game code, session key, debug flag and the server index as text.
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, Encoding.UTF8);
        // GetServerIndex() is converted with ToString(), so an index of 2 is sent as "2".
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), Encoding.UTF8);
        //업데이트 할 데이터.
        form.AddField("del_relic_slot_number", del_relic_slot_number, Encoding.UTF8);
        // The slot to clear and the slot to fill travel in the same request; whatever strings the
        // caller passes, empty ones included, are sent unchanged.
        form.AddField("del_relic_slot_vs_id", del_relic_slot_vs_id, Encoding.UTF8);
        form.AddField("update_relic_slot_number", update_relic_slot_number, Encoding.UTF8);
        form.AddField("update_relic_id", update_relic_id, Encoding.UTF8);
        form.AddField("save_iron_value", save_iron_value, Encoding.UTF8);

        // Attaching a form makes this a POST; the URL is HOME_URL joined directly to the endpoint
        // constant, with no separator added here.
        WWW www = new WWW(HOME_URL + API_ANCIENT_RUINS_WORK, form);
        // Yielding the WWW object suspends the coroutine until the download finishes, so
        // everything below runs on a later frame.
        yield return www;

        // A null error only means the transport succeeded; a server-side refusal still arrives
        // here as ordinary reply text.
        if (www.error == null)
        {
            // When CheckServerSessionAndChecking returns true the callback is skipped entirely, so
            // callers cannot count on ret always running.
            if (!CheckServerSessionAndChecking(www.text))
            {
                // Only the exact text "100" counts as success; "100 " or "100/1" would give false.
                ret.Invoke(www.text.Equals("100"));

            }

        }
        else
        {
            // On a transport error only a log line is written and ret is never invoked, so a
            // caller waiting on it gets no answer.
            Debug.Log("error : " + www.error);

        }
    }



    //신곡 도전 처리
    //사전 작업. - 메달, 사용한 1회입장권 처리
    IEnumerator Co_API_DANTE_ENTER(string save_gem_value, string dante_ticket_count, string dante_current_stair, string attack_average, Action<string> done)
    {
        // Same identity fields as above, then the gem balance, ticket count, current stair and
        // attack average, all as strings.
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), Encoding.UTF8);
        form.AddField("save_gem_value", save_gem_value, Encoding.UTF8);
        form.AddField("dante_ticket_count", dante_ticket_count, Encoding.UTF8);
        form.AddField("dante_current_stair", dante_current_stair, Encoding.UTF8);
        form.AddField("attack_average", attack_average, Encoding.UTF8);

        WWW www = new WWW(HOME_URL + API_DANTE_ENTER, form);
        yield return www;

        if (www.error == null)
        {
            if (!CheckServerSessionAndChecking(www.text))
            {
                // Unlike the relic call, done receives the raw reply text, leaving parsing and any
                // "100" check to the caller.
                done(www.text);

            }

        }
        else
        {
            Debug.Log("error : " + www.error);

        }
    }

    /// <summary>
    /// Sends the run result together with the gold, gem, soul and iron balances and the dice ticket
    /// count in one request; done gets the raw reply.
    /// </summary>
    IEnumerator CO_API_DANTE_TRY_RESULT(string dante_try_result, string dante_current_stair, string save_gold_value, string save_gem_value, 
        string save_soul_value, string save_iron_value, string dice_ticket_count, Action<string> done)
    {
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), Encoding.UTF8);
        // Of the coroutines here, only this one adds the nickname, read from
        // StatesCurrent.GetNickName() when the form is built.
        form.AddField("nick_name", StatesCurrent.GetNickName(), Encoding.UTF8);
        form.AddField("dante_try_result", dante_try_result, Encoding.UTF8);
        form.AddField("dante_current_stair", dante_current_stair, Encoding.UTF8);
        form.AddField("save_gold_value", save_gold_value, Encoding.UTF8);
        form.AddField("save_gem_value", save_gem_value, Encoding.UTF8);
        form.AddField("save_soul_value", save_soul_value, Encoding.UTF8);
        form.AddField("save_iron_value", save_iron_value, Encoding.UTF8);
        form.AddField("dice_ticket_count", dice_ticket_count, Encoding.UTF8);


        WWW www = new WWW(HOME_URL + API_DANTE_TRY_RESULT, form);
        yield return www;

        if (www.error == null)
        {
            if (!CheckServerSessionAndChecking(www.text))
            {
                done(www.text);

            }

        }
        else
        {
            Debug.Log("error : " + www.error);

        }
    }


    //멸망의 계시록 - 최근 도전기록 50개
    IEnumerator Co_API_GET_LIST_DANTE_BATTLE_RECORD_50(Action<string> done)
    {
        // No fields beyond the identity header are sent; done receives the unparsed list text.
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), Encoding.UTF8);


        WWW www = new WWW(HOME_URL + API_DANTE_BATTLE_LOG_LIST, form);
        yield return www;

        if (www.error == null)
        {
            if (!CheckServerSessionAndChecking(www.text))
            {
                done(www.text);

            }

        }
        else
        {
            Debug.Log("error : " + www.error);

        }
    }


    //멸망의 계시록 - 랭킹 리스트
    IEnumerator Co_API_GET_LIST_DANTE_RANKING(Action<string> done)
    {
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), Encoding.UTF8);


        // Sends only the identity header to API_DANTE_RANKING_FOR_TYPE; no type field is included.
        WWW www = new WWW(HOME_URL + API_DANTE_RANKING_FOR_TYPE, form);
        yield return www;

        if (www.error == null)
        {
            if (!CheckServerSessionAndChecking(www.text))
            {
                done(www.text);

            }

        }
        else
        {
            Debug.Log("error : " + www.error);

        }
    }


    //수호대 티켓회복 5회단위로
    IEnumerator Co_API_DANTE_TICKET_FILL(string save_dante_ticket_count, Action<string> done)
    {
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), Encoding.UTF8);
        // The count is sent exactly as passed in; this method does no arithmetic on it.
        form.AddField("save_dante_ticket_count", save_dante_ticket_count, Encoding.UTF8);

        WWW www = new WWW(HOME_URL + API_DANTE_TRY_TICKET_FILL_MAX5, form);
        yield return www;

        if (www.error == null)
        {
            if (!CheckServerSessionAndChecking(www.text))
            {
                // Raw reply text goes to done, same pattern as the other list-style calls.
                done(www.text);

            }

        }
        else
        {
            Debug.Log("error : " + www.error);

        }
    }




    /// <summary>
    /// Sends one mailbox message: reward fields are copied from the ServerMessage, and done
    /// receives true only for the reply "100".
    /// </summary>
    IEnumerator Co_API_MSG_SEND(string type_index, ServerMessage reward_content, string coupon_number, Action<bool> done)
    {
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), Encoding.UTF8);
        form.AddField("type_index", type_index, Encoding.UTF8);
        // reward_content's fields are added as-is, so reward_content must be non-null when this
        // runs.
        form.AddField("reward_gold", reward_content.reward_gold, Encoding.UTF8);
        form.AddField("reward_ruby", reward_content.reward_ruby, Encoding.UTF8);
        form.AddField("reward_soul", reward_content.reward_soul, Encoding.UTF8);
        form.AddField("reward_ironbar", reward_content.reward_ironbar, Encoding.UTF8);

        // Relics and monsters each go as four fields: count, id, tier and slot.
        form.AddField("reward_relics_count", reward_content.reward_relics_count, Encoding.UTF8);
        form.AddField("reward_relics_id", reward_content.reward_relics_id, Encoding.UTF8);
        form.AddField("reward_relics_tier", reward_content.reward_relics_tier, Encoding.UTF8);
        form.AddField("reward_relics_slot", reward_content.reward_relics_slot, Encoding.UTF8);

        form.AddField("reward_monster_count", reward_content.reward_monster_count, Encoding.UTF8);
        form.AddField("reward_monster_id", reward_content.reward_monster_id, Encoding.UTF8);
        form.AddField("reward_monster_tier", reward_content.reward_monster_tier, Encoding.UTF8);
        form.AddField("reward_monster_slot", reward_content.reward_monster_slot, Encoding.UTF8);

        //TERM_RUBY_PATCH : 20201211 일일미션 루비->철 보상관련 필드 추가
		//일일미션 - 요구되는 컬럼형태로 아래와 같이 처리하시면 되시네
        //reward_content.reward_count : EventMission.RB_EVENT_MISSION_TODAY_CLEAR_COUNT 루비/철 일일미션(보상 수령시 증가되는 컬럼)
        //reward_content.reward_count_prev : EventMission.RB_EVENT_MISSION_TODAY_CLEAR_COUNT_PREV 루비/철 일일미션(보상 수령시 카운트시마다 이전상태의 카운트를 전달/ 보상 수령시 증가되는 컬럼이 아님)
        //Mailbox.MAILBOX_REWARD_SUB_DAILY_EXPIRED : Mailbox.set_server_mailbox_relic_monster_item() 에서 처리하는 부분임(일일미션 보상 받을때 바로 오는 재화는 여기로 처리됩니다)
        /*
        (24버전 신규 일일미션)
        우편함 수령시 일일 초기화 되어야할 부분.
        수령 횟수 관련 -> term_ruby_iron_1000_count = 0.
        완료 여부 -> term_ruby_iron_1000_finish = 'N'
		*/
        form.AddField("term_ruby_iron_1000_count", reward_content.reward_count, Encoding.UTF8);
        // The previous count is sent beside the current one, so both values reach the server in
        // the same request.
        form.AddField("term_ruby_iron_1000_count_prev", reward_content.reward_count_prev, Encoding.UTF8);
        // The finish flag comes from the static Mailbox.MAILBOX_REWARD_SUB_DAILY_EXPIRED rather
        // than from reward_content: true sends "Y", false sends "N".
        if (Mailbox.MAILBOX_REWARD_SUB_DAILY_EXPIRED)
        {
            form.AddField("term_ruby_iron_1000_finish", "Y", Encoding.UTF8);
        }
        else
        {
            form.AddField("term_ruby_iron_1000_finish", "N", Encoding.UTF8);
        }
        /* TERM_RUBY_PATCH : 20201211 끝 */

        form.AddField("coupon_number", coupon_number, Encoding.UTF8);

        // These five fields are sent with their own field names as values.
        form.AddField("expire_time", "expire_time", Encoding.UTF8);
        form.AddField("title", "title", Encoding.UTF8);
        form.AddField("reward_info", "reward_info", Encoding.UTF8);
        form.AddField("topic", "topic", Encoding.UTF8);
        form.AddField("contents", "contents", Encoding.UTF8);

        WWW www = new WWW(HOME_URL + API_MSG_SEND, form);
        yield return www;

        if (www.error == null)
        {
            if (!CheckServerSessionAndChecking(www.text))
            {
                // Same success rule as the relic call: true only when the reply is exactly "100".
                done(www.text.Equals("100"));

            }

        }
        else
        {
            Debug.Log("error : " + www.error);

        }
    }


    /// <summary>
    /// Fetches the mailbox contents; ret gets the raw reply text.
    /// </summary>
    IEnumerator Co_API_MSG_GET(Action<string> ret)
    {
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), Encoding.UTF8);

        WWW www = new WWW(HOME_URL + API_MSG_GET, form);
        yield return www;

        

        if (www.error == null)
        {
            if (!CheckServerSessionAndChecking(www.text))
            {
                ret(www.text);

            }

        }
        else
        {
            Debug.Log("error : " + www.error);

        }
    }


    /// <summary>
    /// Claims mailbox entry idx and saves the granted gem, iron and soul balances plus any monster
    /// and relic placement in one request.
    /// </summary>
    IEnumerator Co_API_MSG_RECIVE(string idx, string gem, string iron, string soul, string monster_id, string monsters_grade, string monsters_slot_number,
        string relics_id, string relics_slot_number, string get_case,
        Action<bool> ret)
    {
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), Encoding.UTF8);
        form.AddField("idx", idx, Encoding.UTF8);

        // Gold is always sent as the literal "-1" here, whatever the entry held.
        form.AddField("save_gold_value", "-1", Encoding.UTF8);
        form.AddField("save_gem_value", gem, Encoding.UTF8);
        form.AddField("save_soul_value", soul, Encoding.UTF8);
        form.AddField("save_iron_value", iron, Encoding.UTF8);

        // slot_plus_monster and slot_plus_relics are both always sent as empty strings.
        form.AddField("slot_plus_monster", "", Encoding.UTF8);
        form.AddField("set_monster_id", monster_id, Encoding.UTF8);
        form.AddField("set_grade", monsters_grade, Encoding.UTF8);
        form.AddField("set_slot_number", monsters_slot_number, Encoding.UTF8);

        form.AddField("slot_plus_relics", "", Encoding.UTF8);
        form.AddField("set_relic_id", relics_id, Encoding.UTF8);
        form.AddField("set_slot_number_relic", relics_slot_number, Encoding.UTF8);

        // get_case is passed through unchanged.
        form.AddField("get_case", get_case, Encoding.UTF8);

        WWW www = new WWW(HOME_URL + API_MSG_RECIVE, form);
        yield return www;

        if (www.error == null)
        {
            if (!CheckServerSessionAndChecking(www.text))
            {
                // True only for the exact reply "100".
                ret(www.text.Equals("100"));

            }

        }
        else
        {
            Debug.Log("error : " + www.error);

        }
    }




    /// <summary>
    /// Deletes every mailbox entry for the player; ret gets true only when the reply is exactly
    /// "100".
    /// </summary>
    IEnumerator Co_API_MSG_DELETE_ALL(Action<bool> ret)
    {
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), Encoding.UTF8);

        WWW www = new WWW(HOME_URL + API_MSG_DELETE_ALL, form);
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
    /// Deletes the single entry idx, with the same "100" rule as the bulk delete.
    /// </summary>
    IEnumerator Co_API_MSG_DELETE_INDIVISUAL(string idx, Action<bool> ret)
    {
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), Encoding.UTF8);
        form.AddField("idx", idx, Encoding.UTF8);

        WWW www = new WWW(HOME_URL + API_MSG_DELETE_INDIVISUAL, form);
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
    /// Submits a coupon code; onComplete receives the raw reply, leaving the reply codes to the
    /// caller.
    /// </summary>
    IEnumerator Co_API_COUPON_PROCESS(string coupon_number, Action<string> onComplete)
    {
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), Encoding.UTF8);
        form.AddField("coupon_number", coupon_number, Encoding.UTF8);

        WWW www = new WWW(HOME_URL + API_COUPON_PROCESS, form);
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
            Debug.Log("error : " + www.error);

        }
    }


    //약탈 전리품 관련
    IEnumerator Co_API_BOOTY_COUNT_UPDATE(string booty_count, string booty_type)
    {
        // There is no callback, so the caller learns nothing of the outcome.
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), Encoding.UTF8);
        form.AddField("booty_count", booty_count, Encoding.UTF8);
        form.AddField("booty_type", booty_type, Encoding.UTF8);

        WWW www = new WWW(HOME_URL + API_BOOTY_COUNT, form);
        yield return www;

        if (www.error == null)
        {
            // The return value is ignored; the reply is passed only to
            // CheckServerSessionAndChecking.
            CheckServerSessionAndChecking(www.text);
        }
        else
        {
            Debug.Log("error : " + www.error);

        }
    }


    /// <summary>
    /// Sends the booty count and the gold, gem and iron balances to save, then reports true only
    /// for "100".
    /// </summary>
    IEnumerator Co_API_BOOTY_REWARD(string booty_count, string save_gold_value, string save_gem_value, string save_iron_value, Action<bool> ret)
    {
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), Encoding.UTF8);
        form.AddField("booty_count", booty_count, Encoding.UTF8);
        form.AddField("save_gold_value", save_gold_value, Encoding.UTF8);
        form.AddField("save_gem_value", save_gem_value, Encoding.UTF8);
        form.AddField("save_iron_value", save_iron_value, Encoding.UTF8);

        WWW www = new WWW(HOME_URL + API_BOOTY_REWARD, form);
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


    //push 관련
    IEnumerator Co_API_SET_PUSH_KEY()
    {
        // Registers StatesCurrent.PUSH_KEY; like the booty count update it has no callback and
        // ignores the check's result.
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), Encoding.UTF8);
        form.AddField("push_key", StatesCurrent.PUSH_KEY, Encoding.UTF8);

        WWW www = new WWW(HOME_URL + API_SET_PUSH_KEY, form);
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
    /// Loads server-side timing state into static fields and reports success through done.
    /// </summary>
    public void Start_Co_API_REQUEST_SERVER_TIME(Action<bool> done)
    {
        // The offline check runs before any coroutine starts; on this path popup 3100 is shown and
        // done is never called.
        if(Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }
        
        StartCoroutine(Co_API_REQUEST_SERVER_TIME(onComplete =>
        {
            // The reply is '/'-separated: for "100/A/3/B/C/D/E" result[0] is "100", result[2] is
            // "3", and so on.
            string[] result = onComplete.Split('/');
            // Split always returns at least one element, so this test holds for any string; the
            // "100" check below decides the outcome.
            if (result.Length > 0)
            {
                if (result[0].Equals("100"))
                {
                    // TryParse writes straight into the static buff start times; on an unparsable
                    // string the field becomes DateTime.MinValue instead of keeping its old value.
                    DateTime.TryParse(result[4], out StatesBuff.SPEED_START_TIME);
                    DateTime.TryParse(result[5], out StatesBuff.STATS_START_TIME);
                    // Fields 7 and 8 are optional, and a shorter reply leaves WARP_START_TIME and
                    // SOUL_START_TIME untouched; indices 1 through 6 are read without a length
                    // check, so a "100" reply needs at least seven fields.
                    if (result.Length > 7)
                    {
                        DateTime.TryParse(result[7], out StatesBuff.WARP_START_TIME);
                    }

                    if (result.Length > 8)
                    {
                        DateTime.TryParse(result[8], out StatesBuff.SOUL_START_TIME);
                    }

                    // result[1] is handed to DataManager as unparsed text.
                    Singleton<DataManager>.Instance.LoadServerStartTime(result[1]);

                    int new_mail_check = 0;
                    // A non-numeric count parses to 0.
                    int.TryParse(result[2], out new_mail_check);

                    // Only a positive count sets the mail icon; "3" sets it true, while "0" leaves
                    // NEW_ICON_MAIL as it was, so this line never clears it.
                    if(new_mail_check > 0)
                    {
                        StatesCurrent.NEW_ICON_MAIL = true;                        
                    }

                    // Unlike the other times, this uses DateTime.Parse, which throws
                    // FormatException on an unparsable string.
                    StatesCurrent.SERVER_END_TIME = DateTime.Parse(result[3]);

                    // Field 6 is itself '|'-separated; parts 0, 2, 3, 4, 7 and 8 are read, so it
                    // needs at least nine parts.
                    string[] league_info = result[6].Split('|');

                    int.TryParse(league_info[0], out EndContent.LEAGUE_COUNT_STAGE);
                    // Parts 2 and 3 go to SetStageClimbing as strings.
                    StatesCurrent.SetStageClimbing(league_info[2], league_info[3]);

                    int.TryParse(league_info[4], out EndContent.LEAGUE_COUNT_CURSED);

                    //전일 저주 타임어택 신호
                    ulong cursed_kill_count = 0;
                    // Parsed as ulong; unparsable text leaves 0.
                    ulong.TryParse(league_info[7], out cursed_kill_count);
                    StatesCurrent.TOP_CURSED_KILL_COUNT = cursed_kill_count;

                    int.TryParse(league_info[8], out EndContent.CURSED_TICKET);

                    // done(true) comes only after every field above has been stored.
                    done(true);
                }
                else
                {
                    // Any first field other than "100" gives false and leaves all the state above
                    // unchanged.
                    done(false);
                }
            }
            else
            {
                done(false);
            }
        }));
    }

    /// <summary>
    /// Starts the end-time update with no reachability check and no callback.
    /// </summary>
    public void Start_Co_API_UPDATE_END_SERVER_TIME()
    {
        StartCoroutine(Co_API_UPDATE_END_SERVER_TIME());
    }

    /// <summary>
    /// Checks whether the player already has an account: done gets 1 for "100", 10000 for "10000",
    /// 2 for any other reply, and -1 when the coroutine reports false.
    /// </summary>
    public void Start_Co_API_EXIST_USER(Action<int> done)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }
        
        StartCoroutine(Co_API_EXIST_USER(onComplete =>
        {
            if (onComplete)
            {
                // The coroutine passes only a bool; the reply text is read from
                // StatesCurrent.SERVER_RESULT.
                string[] splitResult = StatesCurrent.SERVER_RESULT.Split('/');

                if (splitResult.Length > 0)
                {
                    if (splitResult[0].Equals("100"))
                    {
                        string value = string.Empty;
                        // Rebuilds everything after the first '/': "100/a/b/c" gives "a/b/c", and
                        // "100" alone gives an empty string.
                        for (int i = 1; i < splitResult.Length; i++)
                        {
                            if(i == splitResult.Length - 1)
                            {
                                value += splitResult[i];
                            }
                            else
                            {
                                value += splitResult[i] + '/';
                            }
                            
                        }
                        
                        // MemberLogin runs before done(1), so login data is already loaded when
                        // the caller continues.
                        Singleton<DataManager>.Instance.MemberLogin(value);

                        //old user
                        done(1);
                    }
                    else if (splitResult[0].Equals("10000"))
                    {
                        //wait tester 100명 초과.
                        done(10000);
                    }
                    else
                    {
                        done(2);
                    }
                }
                else
                {
                    done(2);
                }
            }
            else
            {
                done(-1);
            }
            
           
        }));
    }

    /// <summary>
    /// After the offline check, the reply string is passed to ret unchanged.
    /// </summary>
    public void Start_Co_API_SERVER_CHECK(Action<string> ret)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }
        
        StartCoroutine(Co_API_SERVER_CHECK(onComplete =>
        {

            ret(onComplete);
        }));
    }

    /// <summary>
    /// Same thin pass-through as the server check: ret gets the raw version reply.
    /// </summary>
    public void Start_Co_API_GAME_VERSION(Action<string> ret)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }
        
        StartCoroutine(Co_API_GAME_VERSION(onComplete =>
        {

            ret(onComplete);
        }));
    }



    /// <summary>
    /// Creates a new account. The two monster indices are picked before the request, so the same
    /// values are both sent and later passed to MemberCreate.
    /// </summary>
    public void Start_Co_API_MEMBER_CREATE(Action<bool> done)
    {

        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }

        //몬스터 2개 미리 결정.
        int mons_1 = Monster.GetRandomIndexDicHero(1);
        int mons_2 = Monster.GetRandomIndexDicHero(2);

        // The monster pair is sent as "mons_1-mons_2", so 4 and 9 become "4-9"; the other two
        // arguments are fixed strings.
        StartCoroutine(Co_API_MEMBER_CREATE("0-1", mons_1 + "-" + mons_2, "1-1", onCompl =>
        {

            if (onCompl)
            {
                // This reply is '|'-separated, unlike the '/' used by the login reply.
                string[] splitResult = StatesCurrent.SERVER_RESULT.Split('|');

                if (splitResult[0].Equals("100"))
                {
                    string data = string.Empty;
                    // Rejoins everything after the first '|': "100|x|y" gives "x|y".
                    for (int i = 1; i < splitResult.Length; i++)
                    {
                        if (i == splitResult.Length - 1)
                        {
                            data += splitResult[i];
                        }
                        else
                        {
                            data += splitResult[i] + '|';
                        }
                    }

                    // MemberCreate receives the rejoined data together with the same two monster
                    // indices that were sent.
                    Singleton<DataManager>.Instance.MemberCreate(data, mons_1, mons_2);

                    done(true);
                }
                else
                {
                    done(false);
                }

            }
            else
            {
                done(false);
            }

        }));


    }


    public void Start_Co_API_LOGIN_TYPE_CHANGE(Action<bool> ret)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }
        
        StartCoroutine(Co_API_LOGIN_TYPE_CHANGE(onComplete =>
        {
            // Split always yields at least one element, so ret is always called once a reply
            // reaches this lambda.
            string[] splitResult = onComplete.Split('/');

            if (splitResult.Length > 0)
            {

                if (splitResult[0].Equals("100"))
                {

                    ret(true);
                }
                else
                {
                    // Any first field other than "100" shows an error popup before ret(false).
                    ShowErrorPopup(eErroType.FAIL_SERVER_ETC);
                    ret(false);
                }
            }
        }));
    }

    /// <summary>
    /// The slot number is sent with no callback, so the outcome is not reported back.
    /// </summary>
    public void Start_Co_API_MEMBER_REPRESENTATIVE_MONSTER_CHANGE(string slot_number)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }
        
        StartCoroutine(Co_API_MEMBER_REPRESENTATIVE_MONSTER_CHANGE(slot_number));
    }



    public void Start_Co_API_STAGE_CHANGE_INFO()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }
        
        // Offline check, then the request is started with nothing returned to the caller.
        StartCoroutine(Co_API_STAGE_CHANGE_INFO());
    }

    public void Start_Co_API_ATTACK_AVERAGE(string attack_average)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }
        
        // The attack average is sent as passed, with no callback.
        StartCoroutine(Co_API_ATTACK_AVERAGE(attack_average));
    }

    public void Start_Co_API_ATTACK_AVERAGE_ROUND(string attack_average)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }
        
        // Same as the plain attack average update, but posted through the round coroutine.
        StartCoroutine(Co_API_ATTACK_AVERAGE_ROUND(attack_average));
    }

    /// <summary>
    /// Maps the reply to a bool: "100" gives true, while "200" and "2000" give false.
    /// </summary>
    public void Start_Co_API_NICK_DUPLICATE_CHECK(string nick_name, Action<bool> done)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }
        
        StartCoroutine(Co_API_NICK_DUPLICATE_CHECK(nick_name, onComplete =>
        {
            if (onComplete.Equals("100"))
            {
                done(true);
            }
            else if (onComplete.Equals("200"))
            {
                done(false);
            }
            else if (onComplete.Equals("2000"))
            {
                done(false);
            }
        }));
    }

    public void Start_Co_API_MEMBER_NICKNAME_CHANGE(string nick_name, string updated_save_value, Action<bool> done)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }
        
        // done just forwards the coroutine's bool.
        StartCoroutine(Co_API_MEMBER_NICKNAME_CHANGE(nick_name, updated_save_value, complete =>
        {
            done(complete);
        }));
    }

    public void Start_Co_API_TUTORIAL_STEP_INFO_PROCESS(string tutorial_step_string)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }
        
        // The debug save runs right after StartCoroutine, without waiting for the server reply.
        StartCoroutine(Co_API_TUTORIAL_STEP_INFO_PROCESS(tutorial_step_string));
        Singleton<DummyServerDataForDebug>.Instance.SaveTutorialState();
    }

    public void Start_Co_API_SETTING_SERVER_CHANGE(string server_name)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }
        // Sends the chosen server name with no callback.
        StartCoroutine(Co_API_SETTING_SERVER_CHANGE(server_name));
    }

    public void Start_Co_API_MONSTER_REINFORCE(string slot_number, string reinforce_level_points, string updated_save_value)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
            return;
        }

        // Slot, level points and save value are sent as given, with no callback.
        StartCoroutine(Co_API_MONSTER_REINFORCE(slot_number, reinforce_level_points, updated_save_value));
    }


    
}
