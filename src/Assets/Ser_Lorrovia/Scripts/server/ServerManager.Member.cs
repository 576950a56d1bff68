using System;
using System.Collections;
using System.Text;
using UnityEngine;

//회원, 로그인, 서버 시간, 스테이지 정보 관련
public partial class ServerManager : Singleton<ServerManager>
{
    //가입된 유저인지 확인 - 결과는 StatesCurrent.SERVER_RESULT (100/로그인 데이터)
    IEnumerator Co_API_EXIST_USER(Action<bool> done)
    {
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), Encoding.UTF8);
        form.AddField("player_id", StatesCurrent.PLAYER_ID, Encoding.UTF8);
        form.AddField("os_kind", StatesCurrent.OS_KIND, Encoding.UTF8);
        form.AddField("login_type", StatesCurrent.LOGIN_TYPE, Encoding.UTF8);

        WWW www = new WWW(HOME_URL + API_EXIST_USER, form);
        yield return www;

        if (www.error == null)
        {
            StatesCurrent.SERVER_RESULT = www.text;
            if (!CheckServerSessionAndChecking(www.text))
            {
                done(true);
            }
        }
        else
        {
            StatesCurrent.SERVER_RESULT = "1000";
            done(false);
            Debug.Log("error : " + www.error);
        }
    }

    //신규 가입 - 시작 몬스터 2개 (슬롯, 몬스터 id, 등급), 결과는 StatesCurrent.SERVER_RESULT (100|...)
    IEnumerator Co_API_MEMBER_CREATE(string set_slot_number, string set_monster_id, string set_grade, Action<bool> done)
    {
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), Encoding.UTF8);
        form.AddField("player_id", StatesCurrent.PLAYER_ID, Encoding.UTF8);
        form.AddField("os_kind", StatesCurrent.OS_KIND, Encoding.UTF8);
        form.AddField("login_type", StatesCurrent.LOGIN_TYPE, Encoding.UTF8);
        form.AddField("country", StatesCurrent.COUNTRY, Encoding.UTF8);
        form.AddField("push_key", StatesCurrent.PUSH_KEY, Encoding.UTF8);
        form.AddField("nick_name", StatesCurrent.GetNickName(), Encoding.UTF8);
        form.AddField("set_slot_number", set_slot_number, Encoding.UTF8);
        form.AddField("set_monster_id", set_monster_id, Encoding.UTF8);
        form.AddField("set_grade", set_grade, Encoding.UTF8);

        WWW www = new WWW(HOME_URL + API_MEMBER_CREATE, form);
        yield return www;

        if (www.error == null)
        {
            StatesCurrent.SERVER_RESULT = www.text;
            if (!CheckServerSessionAndChecking(www.text))
            {
                done(true);
            }
        }
        else
        {
            StatesCurrent.SERVER_RESULT = "1000";
            done(false);
            Debug.Log("error : " + www.error);
        }
    }

    //서버 점검 확인
    IEnumerator Co_API_SERVER_CHECK(Action<string> done)
    {
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), Encoding.UTF8);

        WWW www = new WWW(HOME_URL + API_SERVER_CHECK, form);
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

    //게임 버전 확인
    IEnumerator Co_API_GAME_VERSION(Action<string> done)
    {
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), Encoding.UTF8);
        form.AddField("app_version", Application.version, Encoding.UTF8);

        WWW www = new WWW(HOME_URL + API_GAME_VERSION, form);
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

    //서버 시간, 버프 시작 시간, 리그 정보
    IEnumerator Co_API_REQUEST_SERVER_TIME(Action<string> done)
    {
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), Encoding.UTF8);

        WWW www = new WWW(HOME_URL + API_REQUEST_SERVER_TIME, form);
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

    //서버 종료 시간 갱신
    IEnumerator Co_API_UPDATE_END_SERVER_TIME()
    {
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), Encoding.UTF8);

        WWW www = new WWW(HOME_URL + API_UPDATE_END_SERVER_TIME, form);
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

    //게스트 -> 구글 로그인 전환
    IEnumerator Co_API_LOGIN_TYPE_CHANGE(Action<string> done)
    {
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), Encoding.UTF8);
        form.AddField("player_id", StatesCurrent.PLAYER_ID, Encoding.UTF8);
        form.AddField("player_id_changed", StatesCurrent.PLAYER_ID_CHANGED, Encoding.UTF8);
        form.AddField("os_kind_changed", StatesCurrent.OS_KIND_CHANGED, Encoding.UTF8);
        form.AddField("login_type", StatesCurrent.LOGIN_TYPE, Encoding.UTF8);

        WWW www = new WWW(HOME_URL + API_LOGIN_TYPE_CHANGE, form);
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

    //닉네임 변경 - updated_save_value : 남은 루비
    IEnumerator Co_API_MEMBER_NICKNAME_CHANGE(string nick_name, string updated_save_value, Action<bool> done)
    {
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), Encoding.UTF8);
        form.AddField("nick_name", nick_name, Encoding.UTF8);
        form.AddField("updated_save_value", updated_save_value, Encoding.UTF8);

        WWW www = new WWW(HOME_URL + API_MEMBER_NICKNAME_CHANGE, form);
        yield return www;

        if (www.error == null)
        {
            if (!CheckServerSessionAndChecking(www.text))
            {
                done(www.text.Equals("100"));
            }
        }
        else
        {
            Debug.Log("error : " + www.error);
        }
    }

    //닉네임 중복 확인 - 100 : 사용 가능, 200 : 중복
    IEnumerator Co_API_NICK_DUPLICATE_CHECK(string nick_name, Action<string> done)
    {
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), Encoding.UTF8);
        form.AddField("nick_name", nick_name, Encoding.UTF8);

        WWW www = new WWW(HOME_URL + API_NICK_DUPLICATE_CHECK, form);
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

    //대표 몬스터 변경
    IEnumerator Co_API_MEMBER_REPRESENTATIVE_MONSTER_CHANGE(string slot_number)
    {
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), Encoding.UTF8);
        form.AddField("slot_number", slot_number, Encoding.UTF8);

        WWW www = new WWW(HOME_URL + API_MEMBER_REPRESENTATIVE_MONSTER_CHANGE, form);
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

    //스테이지 변경 - 현재 스테이지, 최고 도달 스테이지, 재화 저장
    IEnumerator Co_API_STAGE_CHANGE_INFO()
    {
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), Encoding.UTF8);
        form.AddField("current_stage", StatesCurrent.MAIN_STAGE.ToString(), Encoding.UTF8);
        form.AddField("max_arrival_stage", StatesCurrent.GetMaxArrivalStage().ToString(), Encoding.UTF8);
        form.AddField("current_stage_climbing", StatesCurrent.CURRENT_STAGE_CLIMBING.ToString(), Encoding.UTF8);
        form.AddField("top_stage_climbing", StatesCurrent.TOP_STAGE_CLIMBING.ToString(), Encoding.UTF8);
        form.AddField("save_gold_value", StatesResources.GOLD.ToString(), Encoding.UTF8);
        form.AddField("save_soul_value", StatesResources.SOUL.ToString(), Encoding.UTF8);

        WWW www = new WWW(HOME_URL + API_STAGE_CHANGE_INFO, form);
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

    //튜토리얼 단계 저장 (일반-스페셜)
    IEnumerator Co_API_TUTORIAL_STEP_INFO_PROCESS(string tutorial_step_string)
    {
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), Encoding.UTF8);
        form.AddField("tutorial_step", tutorial_step_string, Encoding.UTF8);

        WWW www = new WWW(HOME_URL + API_TUTORIAL_STEP_INFO_PROCESS, form);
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

    //마계 전투력 저장
    IEnumerator Co_API_ATTACK_AVERAGE(string attack_average)
    {
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), Encoding.UTF8);
        form.AddField("attack_average", attack_average, Encoding.UTF8);

        WWW www = new WWW(HOME_URL + API_ATTACK_AVERAGE, form);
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

    //라운드 전투력 저장
    IEnumerator Co_API_ATTACK_AVERAGE_ROUND(string attack_average)
    {
        WWWForm form = new WWWForm();
        form.AddField("player_gamecode", StatesCurrent.PLAYER_GAMECODE, Encoding.UTF8);
        form.AddField("player_session_key", StatesCurrent.PLAYER_SESSION_KEY, Encoding.UTF8);
        form.AddField("debug_for_server_check", StatesCurrent.DEBUG_FOR_SERVER_CHECK, Encoding.UTF8);
        form.AddField("server_type", StatesCurrent.GetServerIndex().ToString(), Encoding.UTF8);
        form.AddField("attack_average", attack_average, Encoding.UTF8);

        WWW www = new WWW(HOME_URL + API_ATTACK_AVERAGE_ROUND, form);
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
}
