/*
 * Sends player actions and data syncs to the game server as form-encoded POST requests, with one
 * coroutine per endpoint that ends once the response arrives. Every coroutine builds a WWWForm
 * from the same four identity fields read from StatesCurrent, adds its own arguments, posts the
 * form to HOME_URL joined with an endpoint constant, and yields until the WWW completes. A
 * response without a transport error goes to CheckServerSessionAndChecking. When that call returns
 * false and the coroutine has a callback, the callback receives either the raw body or a bool that
 * is true only for the body "100". Transport errors are only logged, except in
 * Co_API_SHOP_ADS_RUBY, which also reports "1000" through its callback and
 * StatesCurrent.SERVER_RESULT.
 */
using UnityEngine;
using System.Collections;
using System.Text;

public partial class ServerManager : Singleton<ServerManager>
{
	/// <summary>
	/// Posts a slot number and a save string, and passes the response only to the session check.
	/// There is no callback, so callers get nothing back and cannot learn whether the post
	/// succeeded.
	/// </summary>
	IEnumerator Co_API_SECRET_DUNGEON_SLOT_VS_SECRET_DUNGEON_END_OK(string slot_number, string updated_save_value)
	{
		WWWForm form = new WWWForm ();
		form.AddField ("player_gamecode", StatesCurrent.PLAYER_GAMECODE, Encoding.UTF8);
		form.AddField ("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, Encoding.UTF8);
		form.AddField ("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, Encoding.UTF8);
		// The server index is an integer sent as text through ToString, so index 2 goes out as
		// "2".
		form.AddField ("server_type", StatesCurrent.GetServerIndex().ToString (), Encoding.UTF8);
		form.AddField ("slot_number", slot_number, Encoding.UTF8);
		form.AddField ("updated_save_value", updated_save_value, Encoding.UTF8);

		// Giving WWW a form makes it send a POST with these fields rather than a GET. The full
		// address is HOME_URL with the endpoint constant appended.
		WWW www = new WWW (HOME_URL + API_SECRET_DUNGEON_SLOT_VS_SECRET_DUNGEON_END_OK, form);
		yield return www;
		// A null error only means the transport succeeded. Whatever the body says is left to
		// CheckServerSessionAndChecking.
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
	/// Sends only the four identity fields, so the server has nothing but the session to work from.
	/// </summary>
	IEnumerator Co_API_SECRET_DUNGEON_SLOT_ALL_START()
	{
		WWWForm form = new WWWForm ();
		form.AddField ("player_gamecode", StatesCurrent.PLAYER_GAMECODE, Encoding.UTF8);
		form.AddField ("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, Encoding.UTF8);
		form.AddField ("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, Encoding.UTF8);
		form.AddField ("server_type", StatesCurrent.GetServerIndex().ToString (), Encoding.UTF8);

		WWW www = new WWW (HOME_URL + API_SECRET_DUNGEON_SLOT_ALL_START, form);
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
	/// Has the same shape as the per-slot commit but without slot_number. One save string covers
	/// the whole request.
	/// </summary>
	IEnumerator Co_API_SECRET_DUNGEON_SLOT_ALL_COMMIT(string updated_save_value)
	{
		WWWForm form = new WWWForm ();
		form.AddField ("player_gamecode", StatesCurrent.PLAYER_GAMECODE, Encoding.UTF8);
		form.AddField ("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, Encoding.UTF8);
		form.AddField ("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, Encoding.UTF8);
		form.AddField ("server_type", StatesCurrent.GetServerIndex().ToString (), Encoding.UTF8);
		form.AddField ("updated_save_value", updated_save_value, Encoding.UTF8);

		WWW www = new WWW (HOME_URL + API_SECRET_DUNGEON_SLOT_ALL_COMMIT, form);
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
	/// Both slot_number and updated_save_value are posted exactly as given, so the caller must
	/// format them before calling.
	/// </summary>
	IEnumerator Co_API_SECRET_DUNGEON_SLOT_UNIT_COMMIT(string slot_number, string updated_save_value)
	{
		WWWForm form = new WWWForm ();
		form.AddField ("player_gamecode", StatesCurrent.PLAYER_GAMECODE, Encoding.UTF8);
		form.AddField ("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, Encoding.UTF8);
		form.AddField ("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, Encoding.UTF8);
		form.AddField ("server_type", StatesCurrent.GetServerIndex().ToString (), Encoding.UTF8);
		form.AddField ("slot_number", slot_number, Encoding.UTF8);
		form.AddField ("updated_save_value", updated_save_value, Encoding.UTF8);

		WWW www = new WWW (HOME_URL + API_SECRET_DUNGEON_SLOT_UNIT_COMMIT, form);
		yield return www;
		if (www.error == null)
		{
			CheckServerSessionAndChecking(www.text);
		} 
		else 
		{
			// ERROR
			Debug.Log("error : " + www.error);
		}
	}

	/// <summary>
	/// ret receives true only when the body is exactly "100". A body of "100" followed by a
	/// newline, or any other text, gives false. ret is not invoked when the session check returns
	/// true or the transport fails, so for a given call it may never run.
	/// </summary>
	IEnumerator  Co_API_SMITHY_EQUIPMENT_MAKE(string equipment_id, string updated_save_value, string make_equipments_list, System.Action<bool> ret)
	{
		WWWForm form = new WWWForm ();
		form.AddField ("player_gamecode", StatesCurrent.PLAYER_GAMECODE, Encoding.UTF8);
		form.AddField ("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, Encoding.UTF8);
		form.AddField ("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, Encoding.UTF8);
		form.AddField ("server_type", StatesCurrent.GetServerIndex().ToString (), Encoding.UTF8);
		form.AddField ("equipment_id", equipment_id, Encoding.UTF8);
		form.AddField ("updated_save_value", updated_save_value, Encoding.UTF8);
		form.AddField ("make_equipments_list", make_equipments_list, Encoding.UTF8);

		WWW www = new WWW (HOME_URL + API_SMITHY_EQUIPMENT_MAKE, form);
		yield return www;
		if (www.error == null)
		{
			// The session check runs first. Only when it returns false is the body compared
			// against "100".
			if (!CheckServerSessionAndChecking(www.text))
			{
				// String.Equals is an ordinal, case-sensitive comparison, so only the exact three
				// characters match.
				ret (www.text.Equals("100"));
			}
		} 
		else 
		{
			// ERROR
			Debug.Log("error : " + www.error);
		}
	}

	/// <summary>
	/// Mirrors the make request without equipment_id. sell_equipments_list is a string the caller
	/// builds, and it is posted unchanged.
	/// </summary>
	IEnumerator Co_API_SMITHY_EQUIPMENT_SELL(string updated_save_value, string sell_equipments_list, System.Action<bool> ret)
	{
		WWWForm form = new WWWForm ();
		form.AddField ("player_gamecode", StatesCurrent.PLAYER_GAMECODE, Encoding.UTF8);
		form.AddField ("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, Encoding.UTF8);
		form.AddField ("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, Encoding.UTF8);
		form.AddField ("server_type", StatesCurrent.GetServerIndex().ToString (), Encoding.UTF8);
		form.AddField ("updated_save_value", updated_save_value, Encoding.UTF8);
		form.AddField ("sell_equipments_list", sell_equipments_list, Encoding.UTF8);

		WWW www = new WWW (HOME_URL + API_SMITHY_EQUIPMENT_SELL, form);
		yield return www;
		if (www.error == null)
		{
			if (!CheckServerSessionAndChecking (www.text)) {
				ret (www.text.Equals ("100"));
			}
		} 
		else 
		{
			// ERROR
			Debug.Log("error : " + www.error);
		}
	}

	/// <summary>
	/// All seven payload values are strings, counts included, so the caller converts them before
	/// calling. The form key is spelled scucess_info, the same as the parameter, and renaming it
	/// changes the key the server receives.
	/// </summary>
	IEnumerator Co_API_SMITHY_EQUIPMENT_REINFORCE(string slot_number, string reinforcement_count, string upgrade_type, string upgrade_value, string updated_save_value, string used_equipments_list, string scucess_info, System.Action<bool> ret)
	{
		WWWForm form = new WWWForm ();
		form.AddField ("player_gamecode", StatesCurrent.PLAYER_GAMECODE, Encoding.UTF8);
		form.AddField ("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, Encoding.UTF8);
		form.AddField ("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, Encoding.UTF8);
		form.AddField ("server_type", StatesCurrent.GetServerIndex().ToString (), Encoding.UTF8);
		form.AddField ("slot_number", slot_number, Encoding.UTF8);
		form.AddField ("reinforcement_count", reinforcement_count, Encoding.UTF8);
		form.AddField ("upgrade_type", upgrade_type, Encoding.UTF8);
		form.AddField ("upgrade_value", upgrade_value, Encoding.UTF8);
		form.AddField ("updated_save_value", updated_save_value, Encoding.UTF8);
		form.AddField ("used_equipments_list", used_equipments_list, Encoding.UTF8);
		form.AddField ("scucess_info", scucess_info, Encoding.UTF8);

		WWW www = new WWW (HOME_URL + API_SMITHY_EQUIPMENT_REINFORCE, form);
		yield return www;
		if (www.error == null)
		{
			if (!CheckServerSessionAndChecking (www.text)) {
				ret (www.text.Equals ("100"));
			}
		} 
		else 
		{
			// ERROR
			Debug.Log("error : " + www.error);
		}
	}

	/// <summary>
	/// Posts the whole book string in a single field. The response only goes through the session
	/// check.
	/// </summary>
	IEnumerator Co_API_MONSTER_BOOK(string monster_book)
	{
		WWWForm form = new WWWForm ();
		form.AddField ("player_gamecode", StatesCurrent.PLAYER_GAMECODE, Encoding.UTF8);
		form.AddField ("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, Encoding.UTF8);
		form.AddField ("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, Encoding.UTF8);
		form.AddField ("server_type", StatesCurrent.GetServerIndex().ToString (), Encoding.UTF8);
		form.AddField ("monster_book", monster_book, Encoding.UTF8);

		WWW www = new WWW (HOME_URL + API_MONSTER_BOOK, form);
		yield return www;
		if (www.error == null)
		{
			CheckServerSessionAndChecking(www.text);
		}
		else
		{
			// ERROR
			Debug.Log("error : " + www.error);
		}
	}

	/// <summary>
	/// Works the same way as the monster book request, with the relic book string in its own field.
	/// </summary>
	IEnumerator Co_API_RELIC_BOOK(string relic_book)
	{
		WWWForm form = new WWWForm ();
		form.AddField ("player_gamecode", StatesCurrent.PLAYER_GAMECODE, Encoding.UTF8);
		form.AddField ("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, Encoding.UTF8);
		form.AddField ("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, Encoding.UTF8);
		form.AddField ("server_type", StatesCurrent.GetServerIndex().ToString (), Encoding.UTF8);
		form.AddField ("relic_book", relic_book, Encoding.UTF8);

		WWW www = new WWW (HOME_URL + API_RELIC_BOOK, form);
		yield return www;
		if (www.error == null)
		{
			CheckServerSessionAndChecking(www.text);
		}
		else
		{
			// ERROR
			Debug.Log("error : " + www.error);
		}
	}


	/// <summary>
	/// onComplete receives the raw response body rather than a bool, so the caller decides how to
	/// read it.
	/// </summary>
	IEnumerator Co_API_SHOP_BUY_REQUEST(string item_type, string item_id, System.Action<string> onComplete)
	{
		WWWForm form = new WWWForm ();
		form.AddField ("player_gamecode", StatesCurrent.PLAYER_GAMECODE, Encoding.UTF8);
		form.AddField ("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, Encoding.UTF8);
		form.AddField ("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, Encoding.UTF8);
		form.AddField ("server_type", StatesCurrent.GetServerIndex().ToString (), Encoding.UTF8);
		form.AddField ("item_type", item_type, Encoding.UTF8);
		form.AddField ("item_id", item_id, Encoding.UTF8);

		WWW www = new WWW (HOME_URL + API_SHOP_BUY_REQUEST, form);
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
			// ERROR
			Debug.Log("error : " + www.error);
		}
	}

	/// <summary>
	/// Sends eleven payload strings. reward_gem and reward_iron go out under the keys
	/// save_gem_value and save_iron_value, so the parameter names and the form keys differ.
	/// onComplete gets the raw body.
	/// </summary>
	IEnumerator Co_API_SHOP_PERIOD_BUY(string item_type, string item_id, 
		string payment_info, string buy_code, 
		string use_gem_log, string use_iron_log,
		string reward_gem, string reward_iron, string use_case,
		string buff_kind, string buff_kind_count, System.Action<string> onComplete)
	{
		WWWForm form = new WWWForm ();
		// An empty buy_code is replaced with the literal text "NULL" so the field is never posted
		// empty. A null buy_code throws NullReferenceException at the Length read, before any
		// request is built or sent.
		if (buy_code.Length < 1)
			buy_code = "NULL";
		
		form.AddField ("player_gamecode", StatesCurrent.PLAYER_GAMECODE, Encoding.UTF8);
		form.AddField ("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, Encoding.UTF8);
		form.AddField ("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, Encoding.UTF8);
		form.AddField ("server_type", StatesCurrent.GetServerIndex().ToString (), Encoding.UTF8);
		form.AddField ("item_type", item_type, Encoding.UTF8);
		form.AddField ("item_id", item_id, Encoding.UTF8);
		form.AddField ("payment_info", payment_info, Encoding.UTF8);
		form.AddField ("buy_code", buy_code, Encoding.UTF8);
		form.AddField ("use_gem_log", use_gem_log, Encoding.UTF8);
		form.AddField ("use_iron_log", use_iron_log, Encoding.UTF8);
		// The form key names, not the parameter names, are what the server sees. Keep these two
		// mappings if the parameters are renamed.
		form.AddField ("save_gem_value", reward_gem, Encoding.UTF8);
		form.AddField ("save_iron_value", reward_iron, Encoding.UTF8);
		form.AddField ("use_case", use_case, Encoding.UTF8);
		form.AddField ("buff_kind", buff_kind, Encoding.UTF8);
		form.AddField ("buff_kind_count", buff_kind_count, Encoding.UTF8);

		WWW www = new WWW (HOME_URL + API_SHOP_PERIOD_BUY, form);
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
			// ERROR
			Debug.Log("error : " + www.error);
		}
	}

	/// <summary>
	/// Several parameters are renamed on the wire: monsters_id becomes set_monster_id,
	/// monsters_grade becomes set_grade, monsters_slot_number becomes set_slot_number, relics_id
	/// becomes set_relic_id and relics_slot_number becomes set_slot_number_relic. onComplete gets a
	/// bool that is true only for the body "100".
	/// </summary>
	IEnumerator Co_API_SHOP_PACKAGE_BUY(string item_type, string item_id,
		string payment_info, string buy_code,
		string iron, string gem, 
		string slot_plus_monster, string w_slot_plus_monster, 
		string slot_plus_relics,
		string monsters_id, string monsters_grade, string monsters_slot_number, 
		string relics_id, string relics_slot_number, 
		System.Action<bool> onComplete)
	{
		WWWForm form = new WWWForm ();
		// Applies the same empty-to-"NULL" substitution as the other shop purchases. A null
		// buy_code again throws here.
		if (buy_code.Length < 1)
			buy_code = "NULL";
		
		form.AddField ("player_gamecode", StatesCurrent.PLAYER_GAMECODE, Encoding.UTF8);
		form.AddField ("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, Encoding.UTF8);
		form.AddField ("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, Encoding.UTF8);
		form.AddField ("server_type", StatesCurrent.GetServerIndex().ToString (), Encoding.UTF8);
		form.AddField ("item_type", item_type, Encoding.UTF8);
		form.AddField ("item_id", item_id, Encoding.UTF8);
		form.AddField ("payment_info", payment_info, Encoding.UTF8);
		form.AddField ("buy_code", buy_code, Encoding.UTF8);
		form.AddField ("iron", iron, Encoding.UTF8);
		form.AddField ("gem", gem, Encoding.UTF8);
		form.AddField ("slot_plus_monster", slot_plus_monster, Encoding.UTF8);
		form.AddField ("w_slot_plus_monster", w_slot_plus_monster, Encoding.UTF8);
		// The monster id, grade and slot strings are posted side by side, so the caller must build
		// them in matching form.
		form.AddField ("set_monster_id", monsters_id, Encoding.UTF8);
		form.AddField ("set_grade", monsters_grade, Encoding.UTF8);
		form.AddField ("set_slot_number", monsters_slot_number, Encoding.UTF8);
		form.AddField ("slot_plus_relics", slot_plus_relics, Encoding.UTF8);
		form.AddField ("set_relic_id", relics_id, Encoding.UTF8);
		form.AddField ("set_slot_number_relic", relics_slot_number, Encoding.UTF8);

		WWW www = new WWW (HOME_URL + API_SHOP_PACKAGE_BUY, form);
		yield return www;
		if (www.error == null)
		{
			if (!CheckServerSessionAndChecking(www.text))
			{
				onComplete(www.text.Equals("100"));
			}
		}
		else
		{
			// ERROR
			Debug.Log("error : " + www.error);
		}
	}

	/// <summary>
	/// isAds is posted under the key ads_ok. The buy_code rule and the "100" comparison follow the
	/// other purchase coroutines.
	/// </summary>
	IEnumerator Co_API_SHOP_RUBY_BUY(string item_type, string item_id, string payment_info, string buy_code, string gem, string dice_ticket_count, string isAds, System.Action<bool> onComplete)
	{
		WWWForm form = new WWWForm ();
		// An empty buy_code becomes "NULL", and a null one throws before the form is filled.
		if (buy_code.Length < 1)
			buy_code = "NULL";
		
		form.AddField ("player_gamecode", StatesCurrent.PLAYER_GAMECODE, Encoding.UTF8);
		form.AddField ("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, Encoding.UTF8);
		form.AddField ("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, Encoding.UTF8);
		form.AddField ("server_type", StatesCurrent.GetServerIndex().ToString (), Encoding.UTF8);
		form.AddField ("item_type", item_type, Encoding.UTF8);
		form.AddField ("item_id", item_id, Encoding.UTF8);
		form.AddField ("payment_info", payment_info, Encoding.UTF8);
		form.AddField ("buy_code", buy_code, Encoding.UTF8);
		form.AddField ("gem", gem, Encoding.UTF8);
		form.AddField ("dice_ticket_count", dice_ticket_count, Encoding.UTF8);
		form.AddField ("ads_ok", isAds, Encoding.UTF8);

		WWW www = new WWW (HOME_URL + API_SHOP_RUBY_BUY, form);
		yield return www;
		if (www.error == null)
		{
			if (!CheckServerSessionAndChecking(www.text))
			{
				onComplete(www.text.Equals("100"));
			}
		}
		else
		{
			// ERROR
			Debug.Log("error : " + www.error);
		}
	}

	/// <summary>
	/// This is the only coroutine here that writes StatesCurrent.SERVER_RESULT and that calls its
	/// callback on transport failure. Code that reads SERVER_RESULT instead of the callback sees
	/// the result of this request only after it completes.
	/// </summary>
	IEnumerator Co_API_SHOP_ADS_RUBY(string updated_save_value, System.Action<string> onComplete)
	{
		WWWForm form = new WWWForm ();
		form.AddField ("player_gamecode", StatesCurrent.PLAYER_GAMECODE, Encoding.UTF8);
		form.AddField ("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, Encoding.UTF8);
		form.AddField ("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, Encoding.UTF8);
		form.AddField ("server_type", StatesCurrent.GetServerIndex().ToString (), Encoding.UTF8);
		form.AddField ("updated_save_value", updated_save_value, Encoding.UTF8);

		WWW www = new WWW (HOME_URL + API_MONSTER_REFRESH_BY_RUBY, form);
		yield return www;
		if (www.error == null)
		{
			// SERVER_RESULT is stored before the session check, so it holds the body even when the
			// check returns true and onComplete is skipped.
			StatesCurrent.SERVER_RESULT = www.text;
			if (!CheckServerSessionAndChecking(www.text))
			{
				onComplete(www.text);
			}
		}
		else
		{
			// On failure onComplete runs before SERVER_RESULT is set to "1000". A callback that
			// reads SERVER_RESULT therefore sees the previous value, not "1000", and swapping
			// these two lines would change that.
			onComplete("1000");
			StatesCurrent.SERVER_RESULT = "1000";

			// ERROR
			Debug.Log("error : " + www.error);
		}
	}

	/// <summary>
	/// Posts push_ok exactly as given. The reply only goes through the session check.
	/// </summary>
	IEnumerator Co_API_PUSH_OK(string push_ok)
	{
		WWWForm form = new WWWForm ();
		form.AddField ("player_gamecode", StatesCurrent.PLAYER_GAMECODE, Encoding.UTF8);
		form.AddField ("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, Encoding.UTF8);
		form.AddField ("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, Encoding.UTF8);
		form.AddField ("server_type", StatesCurrent.GetServerIndex().ToString (), Encoding.UTF8);
		form.AddField ("push_ok", push_ok, Encoding.UTF8);

		WWW www = new WWW (HOME_URL + API_PUSH_OK, form);
		yield return www;
		if (www.error == null)
		{
			CheckServerSessionAndChecking(www.text);
		} 
		else 
		{
			// ERROR
			Debug.Log("error : " + www.error);
		}
	}

	/// <summary>
	/// Sends only the identity fields, and the reply only goes through the session check.
	/// </summary>
	IEnumerator Co_API_TERM_OK()
	{
		WWWForm form = new WWWForm ();
		form.AddField ("player_gamecode", StatesCurrent.PLAYER_GAMECODE, Encoding.UTF8);
		form.AddField ("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, Encoding.UTF8);
		form.AddField ("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, Encoding.UTF8);
		form.AddField ("server_type", StatesCurrent.GetServerIndex().ToString (), Encoding.UTF8);

		WWW www = new WWW (HOME_URL + API_TERM_OK, form);
		yield return www;
		if (www.error == null)
		{
			CheckServerSessionAndChecking(www.text);
		} 
		else 
		{
			// ERROR
			Debug.Log("error : " + www.error);
		}
	}


	/// <summary>
	/// Sends only the identity fields. Any body goes to the session check and is not returned to a
	/// caller.
	/// </summary>
	IEnumerator Co_API_COUNTRY_CODE()
	{
		WWWForm form = new WWWForm ();
		form.AddField ("player_gamecode", StatesCurrent.PLAYER_GAMECODE, Encoding.UTF8);
		form.AddField ("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, Encoding.UTF8);
		form.AddField ("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, Encoding.UTF8);
		form.AddField ("server_type", StatesCurrent.GetServerIndex().ToString (), Encoding.UTF8);

		WWW www = new WWW (HOME_URL + API_COUNTRY_CODE, form);
		yield return www;
		if (www.error == null)
		{
			CheckServerSessionAndChecking(www.text);
		}
		else
		{
			// ERROR
			Debug.Log("error : " + www.error);
		}
	}

	/// <summary>
	/// Sends only the identity fields, and no callback receives the reply.
	/// </summary>
	IEnumerator Co_API_DAILY_PVP_RANK_REWARD_MSG()
	{
		WWWForm form = new WWWForm ();
		form.AddField ("player_gamecode", StatesCurrent.PLAYER_GAMECODE, Encoding.UTF8);
		form.AddField ("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, Encoding.UTF8);
		form.AddField ("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, Encoding.UTF8);
		form.AddField ("server_type", StatesCurrent.GetServerIndex().ToString (), Encoding.UTF8);

		WWW www = new WWW (HOME_URL + API_DAILY_PVP_RANK_REWARD_MSG, form);
		yield return www;
		if (www.error == null)
		{
			CheckServerSessionAndChecking(www.text);
		}
		else
		{
			// ERROR
			Debug.Log("error : " + www.error);
		}
	}

	/// <summary>
	/// The form key here is update_save_value, spelled to match the parameter. It is not the
	/// updated_save_value key used by the other coroutines, so reusing one of them for this request
	/// would change the key. done gets the raw body.
	/// </summary>
	IEnumerator  Co_API_LOAD_PVP_LIST_DATA(string attack_average, string update_save_value, string pvp_member_prev_exist, System.Action<string> done)
	{
		WWWForm form = new WWWForm ();
		form.AddField ("player_gamecode", StatesCurrent.PLAYER_GAMECODE, Encoding.UTF8);
		form.AddField ("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, Encoding.UTF8);
		form.AddField ("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, Encoding.UTF8);
		form.AddField ("server_type", StatesCurrent.GetServerIndex().ToString (), Encoding.UTF8);
		form.AddField ("attack_average", attack_average, Encoding.UTF8);
		form.AddField ("update_save_value", update_save_value, Encoding.UTF8);
		form.AddField ("pvp_member_prev_exist", pvp_member_prev_exist, Encoding.UTF8);

		WWW www = new WWW (HOME_URL + API_DEVILDOM_BATTLE_LIST, form);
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
			// ERROR
			Debug.Log("error : " + www.error);
		}
	}

	/// <summary>
	/// This is the only coroutine here that chooses between two session-check calls, depending on
	/// how many '/'-separated segments the body has. done gets the raw body in both branches.
	/// </summary>
	IEnumerator Co_API_DEVILDOM_BATTLE_LIST_VS_INFO(string m_player_gamecode, string dummy_ok, string save_gem_value, string save_ticket_count, string pvp_member_prev_exist_value, System.Action<string> done)
	{
		WWWForm form = new WWWForm ();
		form.AddField ("player_gamecode", StatesCurrent.PLAYER_GAMECODE, Encoding.UTF8);
		form.AddField ("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, Encoding.UTF8);
		form.AddField ("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, Encoding.UTF8);
		form.AddField ("server_type", StatesCurrent.GetServerIndex().ToString (), Encoding.UTF8);
		form.AddField ("m_player_gamecode", m_player_gamecode, Encoding.UTF8);
		form.AddField ("dummy_ok", dummy_ok, Encoding.UTF8);
		form.AddField ("save_gem_value", save_gem_value, Encoding.UTF8);
		form.AddField ("save_ticket_count", save_ticket_count, Encoding.UTF8);
		form.AddField ("pvp_member_prev_exist_value", pvp_member_prev_exist_value, Encoding.UTF8);

		WWW www = new WWW (HOME_URL + API_DEVILDOM_BATTLE_LIST_VS_INFO, form);
		yield return www;
		if (www.error == null)
		{
			// Split on '/' keeps empty segments, so "a//b" yields three parts. An empty body
			// yields one empty segment.
			string[] getMessageAndInfo = www.text.Split (new char[] { '/' });
			// Length above 5 means at least six segments. For example, "a/b/c/d/e/f" yields six
			// parts and passes "f" as the extra argument. Five or fewer parts take the else
			// branch.
			if (getMessageAndInfo.Length > 5)
			{
				// The sixth segment, index 5, goes to the session check along with the full body,
				// while done still receives the unsplit text.
				if (!CheckServerSessionAndChecking(www.text, getMessageAndInfo[5] ))
				{
					done(www.text);
				}
			}
			else
			{
				// Short or empty bodies go through the single-argument check, so indexing past the
				// end never happens.
				if (!CheckServerSessionAndChecking(www.text))
				{
					done(www.text);
				}
			}
		}
		else
		{
			// ERROR
			Debug.Log("error : " + www.error);
		}
	}

	/// <summary>
	/// Posts the battle outcome and the resource totals to save, along with two excluded game codes
	/// and their ranks. done gets the raw body.
	/// </summary>
	IEnumerator Co_API_DEVILDOM_BATTLE_RESULT(string m_player_gamecode, string winner
		, string save_gold_value, string save_gem_value
		, string save_soul_value, string save_iron_value, string slot_number
		, string except_player_gamecode1, string except_player_gamecode2
		, string except_rank_1, string except_rank_2, System.Action<string> done)
	{
		WWWForm form = new WWWForm ();
		form.AddField ("player_gamecode", StatesCurrent.PLAYER_GAMECODE, Encoding.UTF8);
		form.AddField ("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, Encoding.UTF8);
		form.AddField ("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, Encoding.UTF8);
		form.AddField ("server_type", StatesCurrent.GetServerIndex().ToString (), Encoding.UTF8);
		form.AddField ("m_player_gamecode", m_player_gamecode, Encoding.UTF8);
		form.AddField ("winner", winner, Encoding.UTF8);
		// slot_number is posted under the key slot_index, unlike the slot_number key the dungeon
		// and smithy requests use.
		form.AddField ("slot_index", slot_number, Encoding.UTF8);
		form.AddField ("save_gold_value", save_gold_value, Encoding.UTF8);
		form.AddField ("save_gem_value", save_gem_value, Encoding.UTF8);
		form.AddField ("save_soul_value", save_soul_value, Encoding.UTF8);
		form.AddField ("save_iron_value", save_iron_value, Encoding.UTF8);
		// Both exclusion pairs are always posted, so the caller must pass a string for each, even
		// when only one pair applies.
		form.AddField ("except_player_gamecode1", except_player_gamecode1, Encoding.UTF8);
		form.AddField ("except_player_gamecode2", except_player_gamecode2, Encoding.UTF8);
		form.AddField ("except_rank_1", except_rank_1, Encoding.UTF8);
		form.AddField ("except_rank_2", except_rank_2, Encoding.UTF8);

		WWW www = new WWW (HOME_URL + API_DEVILDOM_BATTLE_RESULT, form);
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
			// ERROR
			Debug.Log("error : " + www.error);
		}
	}

	/// <summary>
	/// tab_type and inner_type are posted unchanged. done receives the raw body only when the
	/// session check returns false, and nothing happens beyond a log line when the transport fails.
	/// </summary>
	IEnumerator  Co_API_GET_LIST_RANKING_FOR_TYPE(string tab_type, string inner_type, System.Action<string> done)
	{
		WWWForm form = new WWWForm ();
		form.AddField ("player_gamecode", StatesCurrent.PLAYER_GAMECODE, Encoding.UTF8);
		form.AddField ("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, Encoding.UTF8);
		form.AddField ("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, Encoding.UTF8);
		form.AddField ("server_type", StatesCurrent.GetServerIndex().ToString (), Encoding.UTF8);
		form.AddField ("tab_type", tab_type, Encoding.UTF8);
		form.AddField ("inner_type", inner_type, Encoding.UTF8);

		WWW www = new WWW (HOME_URL + API_GET_LIST_RANKING_FOR_TYPE, form);
		yield return www;
		if (www.error == null)
		{
			// As elsewhere, the session check decides whether done runs at all. A true result
			// stops the body from reaching the caller.
			if (!CheckServerSessionAndChecking(www.text))
			{
				done(www.text);
			}
		}
		else
		{
			// ERROR
			Debug.Log("error : " + www.error);
		}
	}
}
