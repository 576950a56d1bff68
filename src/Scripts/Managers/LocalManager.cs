/*
 * Saves client-side settings and flags from StatesCurrent's static fields into PlayerPrefs, and
 * loads them back. Each Save method writes one value and calls PlayerPrefs.Save so it reaches
 * storage at once. Most Load methods change a field only when its key exists, so missing keys
 * leave the current in-memory value. Monster order and skill cool times are kept as delimited text
 * and loaded by position into StatesCurrent.MONSTER_LIST and SKILL_LIST, so those lists must be
 * filled before loading. The PREFS_OTP_LANGUAGE key is treated as the sign of an earlier install.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class LocalManager : Singleton<LocalManager>
{
    #region Load
    // 몬스터 순서
    public void LoadMonsterOrder()
    {
        // With no saved order, MONSTER_LIST keeps the order it already has.
        if (false == PlayerPrefs.HasKey("PREFS_MONSTER_ORDER"))
            return;

        string strText = PlayerPrefs.GetString("PREFS_MONSTER_ORDER");
        string[] arrMonster = strText.Split(new char[] { '/' });

        // An empty stored string still splits into one segment, so it only passes this check when
        // exactly one monster exists.
        if (arrMonster.Length != StatesCurrent.MONSTER_LIST.Count) // 몬스터 갯수가 변경되었으면 다시 서버로부터 가져오도록 함.
            return;

        string[] splitArray;
        int nOrderIndexCache = 0;
        int nServerIndexCache = 0;
        int nFoundIndex = -1;
        bool isReset = false;
        // Snapshot of the current list. MONSTER_LIST is rebuilt from it in saved order, or
        // restored from it if any entry fails to match.
        List<MonsterUser> monster_order_cache = new List<MonsterUser>();
        monster_order_cache.Clear();
        for (int i = 0; i < StatesCurrent.MONSTER_LIST.Count; ++i)
        {
            monster_order_cache.Add(StatesCurrent.MONSTER_LIST[i]);
        }
        StatesCurrent.MONSTER_LIST.Clear();
        for (int i = 0; i < arrMonster.Length; i++)
        {
            // Empty segments are skipped without adding a monster or triggering a reset.
            if (arrMonster[i].Length > 0)
            {
                nFoundIndex = -1;
                // Each segment must be "position|serverIndex", as in "2|105". A wrong part count,
                // a non-numeric field or a position other than i all trigger a reset.
                splitArray = arrMonster[i].Split(new char[] { '|' });
                if (splitArray.Length != 2)
                {
                    isReset = true;
                    break;
                }

                if (false == int.TryParse(splitArray[0], out nOrderIndexCache))
                {
                    isReset = true;
                    break;
                }

                if (nOrderIndexCache != i)
                {
                    isReset = true;
                    break;
                }

                if (false == int.TryParse(splitArray[1], out nServerIndexCache))
                {
                    isReset = true;
                    break;
                }
                // Linear search of the snapshot; the first monster with a matching server index is
                // appended.
                for (int j = 0; j < monster_order_cache.Count; ++j)
                {
                    if (monster_order_cache[j].GetServerIndex() == nServerIndexCache)
                    {
                        nFoundIndex = j;
                        StatesCurrent.MONSTER_LIST.Add(monster_order_cache[j]);
                        break;
                    }
                }
                // A saved server index that matches no current monster triggers a reset.
                if (nFoundIndex == -1)
                {
                    isReset = true;
                    break;
                }
            }
        }

        // A reset puts back the snapshot order, so a half-built list never remains.
        if (isReset)
        {
            StatesCurrent.MONSTER_LIST.Clear();
            for (int i = 0; i < monster_order_cache.Count; ++i)
            {
                StatesCurrent.MONSTER_LIST.Add(monster_order_cache[i]);
            }
        }
    }

    // 로그인 유저
    void LoadLogOutUser()
    {
        if (PlayerPrefs.HasKey("PREFS_LOG_OUT_USER"))
        {
            StatesCurrent.IS_LOG_OUT_USER = CommonUtil.GetIntToBool(PlayerPrefs.GetInt("PREFS_LOG_OUT_USER"));
        }

        // A missing language key counts as a fresh install and forces the logged-out flag on,
        // whatever was stored.
        if (false == PlayerPrefs.HasKey("PREFS_OTP_LANGUAGE")) // 이 키가 없으면 새로 설치한 것.
        {
            StatesCurrent.IS_LOG_OUT_USER = true;
        }
    }

    // 로그인 방식
    public void LoadLogInType()
    {
        if (PlayerPrefs.HasKey("PREFS_LOG_IN_TYPE"))
        {
            StatesCurrent.LOGIN_TYPE = PlayerPrefs.GetString("PREFS_LOG_IN_TYPE");
        }
    }

    // 업데이트 노트 확인
    public bool NeedShowUpdateNote()
    {
        // Defaults to true, so the update note shows when no version has been saved yet.
        bool isResult = true;
        string strVersion = string.Empty;
        int nVersionOld = 0;
        int nVersionNew = 0;
        if (PlayerPrefs.HasKey("PREFS_UPDATE_NOTE"))
        {
            strVersion = PlayerPrefs.GetString("PREFS_UPDATE_NOTE");
            // If the saved and current versions both parse as integers, they are compared
            // numerically: saved 105 with app 106 shows the note, and saved 106 hides it.
            // Otherwise, for example with an app version like "1.0.6", the note is hidden only on
            // an exact string match.
            if (int.TryParse(strVersion, out nVersionOld) && int.TryParse(Application.version, out nVersionNew)) // 09.06 이전 버전은 저장이 다르게 되어 있었음. 업데이트 노트 보여주도록 하여 저장 다시하도록 분기처리
            {
                if (nVersionOld >= nVersionNew)
                {
                    isResult = false;
                }
            }
            else if (PlayerPrefs.GetString("PREFS_UPDATE_NOTE").Equals(Application.version))
            {
                isResult = false;
            }
        }

        return isResult;
    }

    // 공지사항 확인
    public bool NeedShowNoticeNote()
    {
        bool isResult = true;
        if (PlayerPrefs.HasKey("PREFS_NOTICE_NOTE"))
        {
            // SaveNoticeNoteNotAgain writes 5, so any stored value of 5 or more hides the notice.
            if (PlayerPrefs.GetInt("PREFS_NOTICE_NOTE") >= 5)
                isResult = false;
        }

        return isResult;
    }

    // 설정에서 저장된 항목이 있는지 확인
    public bool IsOldUserByPrefs()
    {
        // Same marker key that LoadLogOutUser uses to tell a fresh install apart.
        return PlayerPrefs.HasKey("PREFS_OTP_LANGUAGE");
    }
    #endregion

    #region Save
    public void SaveOtpBgm()
    {
        // Booleans are stored as ints through CommonUtil.GetBoolToInt and read back elsewhere with
        // GetIntToBool.
        PlayerPrefs.SetInt("PREFS_OTP_BGM", CommonUtil.GetBoolToInt(StatesCurrent.OPT_BGM));
        PlayerPrefs.Save();
    }

    public void SaveOtpEffect()
    {
        PlayerPrefs.SetInt("PREFS_OTP_EFFECT", CommonUtil.GetBoolToInt(StatesCurrent.OPT_EFFECT));
        PlayerPrefs.Save();
    }

    public void SaveOtpLanguage()
    {
        PlayerPrefs.SetInt("PREFS_OTP_LANGUAGE", StatesCurrent.OPT_LANGUAGE);
        PlayerPrefs.Save();
    }

    public void SaveOtpScreensaver()
    {
        PlayerPrefs.SetInt("PREFS_OTP_SCREENSAVER", CommonUtil.GetBoolToInt(StatesCurrent.OPT_SCREENSAVER));
        PlayerPrefs.Save();
    }

    public void SaveOtpGameQuality()
    {
        PlayerPrefs.SetInt("PREFS_OTP_GAME_QUALITY", StatesCurrent.OPT_GAME_QUALITY);
        PlayerPrefs.Save();
    }

    // 몬스터 순서
    public void SaveMonsterOrder()
    {
        // Three monsters with server indexes 7, 3 and 9 give "0|7/1|3/2|9", with no trailing '/'.
        // That is the format LoadMonsterOrder checks.
        string strText = string.Empty;
        for (int i = 0; i < StatesCurrent.MONSTER_LIST.Count; ++i)
        {
            if(i == (StatesCurrent.MONSTER_LIST.Count-1))
                strText += i + "|" + StatesCurrent.MONSTER_LIST[i].GetServerIndex();
            else
                strText += i + "|" + StatesCurrent.MONSTER_LIST[i].GetServerIndex() + "/";
        }
        
        PlayerPrefs.SetString("PREFS_MONSTER_ORDER", strText);
        PlayerPrefs.Save();
    }

    // 업데이트 노트
    public void SaveUpdateNoteNotAgain()
    {
        // Hides the note until Application.version differs from this stored value under
        // NeedShowUpdateNote's comparison.
        PlayerPrefs.SetString("PREFS_UPDATE_NOTE", Application.version);
        PlayerPrefs.Save();
    }

    // 공지사항 노트
    public void SaveNoticeNoteNotAgain()
    {
        PlayerPrefs.SetInt("PREFS_NOTICE_NOTE", 5);
        PlayerPrefs.Save();
    }

    // 로그인 유저
    public void SaveLogOutUser()
    {
        PlayerPrefs.SetInt("PREFS_LOG_OUT_USER", CommonUtil.GetBoolToInt(StatesCurrent.IS_LOG_OUT_USER));
        PlayerPrefs.Save();
    }

    // 로그인 방식 저장
    public void SaveLogInType()
    {
        PlayerPrefs.SetString("PREFS_LOG_IN_TYPE", StatesCurrent.LOGIN_TYPE);
        PlayerPrefs.Save();
    }

    // 쿨타임 시간 저장
    public void SaveSkillCoolTime()
    {
        string strText = string.Empty;
        for (int i = 0; i < StatesCurrent.SKILL_LIST.Count; ++i)
        {
            // One line per skill with six '|'-separated date fields from START_TIME. Lines are
            // joined by '\n' and the last has no trailing newline.
            strText += StatesCurrent.SKILL_LIST[i].START_TIME.ToString("yyyy|MM|dd|HH|mm|ss");
            if (i != StatesCurrent.SKILL_LIST.Count - 1)
            {
                strText += "\n";
            }
        }

        PlayerPrefs.SetString("PREFS_SKILL_COOL_TIME", strText);
        PlayerPrefs.Save();
    }

    // 쿨타임 남은 시간 가져오기
    public void LoadSkillCoolTime()
    {
        if (PlayerPrefs.HasKey("PREFS_SKILL_COOL_TIME"))
        {
            // Line i is applied to SKILL_LIST[i], so the list must keep the saved order and hold
            // at least as many skills as lines. int.Parse throws on a malformed field.
            string[] arrText = PlayerPrefs.GetString("PREFS_SKILL_COOL_TIME").Split(new char[] { '\n' });
            DateTime dtNow = DateTime.Now;
            for (int i = 0; i < arrText.Length; ++i)
            {
                string[] arrTextDate = arrText[i].Split(new char[] { '|' });
                DateTime dtPast = new DateTime(int.Parse(arrTextDate[0]), int.Parse(arrTextDate[1]), int.Parse(arrTextDate[2]), int.Parse(arrTextDate[3]), int.Parse(arrTextDate[4]), int.Parse(arrTextDate[5]));

                StatesCurrent.SKILL_LIST[i].START_TIME = dtPast;

                // Remaining time is reset to the base value, then SetRemainTime gets minus the
                // elapsed seconds. For example, 30 seconds since START_TIME gives
                // SetRemainTime(-30). Elapsed time is capped at 1,000,000 seconds.
                TimeSpan timeSpan = dtNow - dtPast;
                StatesCurrent.SKILL_LIST[i].REMAIN_COOL_TIME = StatesCurrent.SKILL_LIST[i].BASE_COOL_TIME;
                if (timeSpan.TotalSeconds > 1000000)
                {
                    StatesCurrent.SKILL_LIST[i].SetRemainTime(-1000000);
                }
                else
                {
                    StatesCurrent.SKILL_LIST[i].SetRemainTime(-((int)timeSpan.TotalSeconds));
                }
            }
        }
        else
        {
            // With nothing saved, every skill gets the same -1000000 adjustment as a skill whose
            // cool time started long ago.
            for (int i = 0; i < StatesCurrent.SKILL_LIST.Count; ++i)
            {
                StatesCurrent.SKILL_LIST[i].REMAIN_COOL_TIME = StatesCurrent.SKILL_LIST[i].BASE_COOL_TIME;
                StatesCurrent.SKILL_LIST[i].SetRemainTime(-1000000);
            }
        }
    }

    // 약관 동의했음. 또는 데이터가 있거나 없음.
    public void SaveTermLocalOk()
    {
        // Sets the in-memory flag first, so the stored value and StatesCurrent agree.
        StatesCurrent.NEED_TERM_LOCAL = true;
        PlayerPrefs.SetInt("PREFS_NEED_TERM_LOCAL", CommonUtil.GetBoolToInt(StatesCurrent.NEED_TERM_LOCAL));
        PlayerPrefs.Save();
    }

    // 약관 동의 가져옴.
    public void LoadTermLocalOk()
    {
        if (PlayerPrefs.HasKey("PREFS_NEED_TERM_LOCAL"))
        {
            StatesCurrent.NEED_TERM_LOCAL = CommonUtil.GetIntToBool(PlayerPrefs.GetInt("PREFS_NEED_TERM_LOCAL"));
        }
    }

    // 서버에 데이터가 없으면 평가 체크함.
    public void SaveReviewLocalOk()
    {
        StatesCurrent.REVIEW_LOCAL_OK = true;
        PlayerPrefs.SetInt("PREFS_REVIEW_LOCAL", CommonUtil.GetBoolToInt(StatesCurrent.REVIEW_LOCAL_OK));
        PlayerPrefs.Save();
    }

    public void LoadReviewLocalOk()
    {
        if (PlayerPrefs.HasKey("PREFS_REVIEW_LOCAL"))
        {
            StatesCurrent.REVIEW_LOCAL_OK = CommonUtil.GetIntToBool(PlayerPrefs.GetInt("PREFS_REVIEW_LOCAL"));
        }

        // A stored review flag suppresses the daily review. Otherwise the date of the last daily
        // rebirth decides.
        if (StatesCurrent.REVIEW_LOCAL_OK)
        {
            StatesCurrent.NEED_DAILY_REVIEW_LOCAL = false;
        }
        else
        {
            // 데일리 체인지를 진행했는지 체크
            if (PlayerPrefs.HasKey("PREFS_DAILY_REBIRTH_TIME"))
            {
                DateTime dtRebirthTime;
                if (false == DateTime.TryParse(PlayerPrefs.GetString("PREFS_DAILY_REBIRTH_TIME"), out dtRebirthTime))
                {
                    // An unparsable timestamp falls back to a fixed early date, which makes the
                    // daily check below come out true.
                    dtRebirthTime = new DateTime(2000, 1, 1);
                }
                StatesCurrent.DAILY_REBIRTH_TIME_LOCAL = dtRebirthTime;
            }
            else
            {
                StatesCurrent.DAILY_REBIRTH_TIME_LOCAL = new DateTime(2000, 1, 1);
            }

            // Year, month and day are each compared with OR. A stored 10th and a current 11th of
            // the same month gives true. A new day is detected only when at least one of these
            // fields is larger than its stored value.
            if (DateTime.Now.Year > StatesCurrent.DAILY_REBIRTH_TIME_LOCAL.Year || DateTime.Now.Month > StatesCurrent.DAILY_REBIRTH_TIME_LOCAL.Month || DateTime.Now.Day > StatesCurrent.DAILY_REBIRTH_TIME_LOCAL.Day)
            {
                StatesCurrent.NEED_DAILY_REVIEW_LOCAL = true;
            }
            else
            {
                StatesCurrent.NEED_DAILY_REVIEW_LOCAL = false;
            }
        }
    }

    // 데일리 체인지를 했다고 저장함.
    public void SaveDailyRebirthTime()
    {
        StatesCurrent.NEED_DAILY_REVIEW_LOCAL = false;
        StatesCurrent.DAILY_REBIRTH_TIME_LOCAL = DateTime.Now;
        // Written with DateTime.ToString and read with DateTime.TryParse, both of which use the
        // current culture. A failed parse falls back to the fixed early date.
        PlayerPrefs.SetString("PREFS_DAILY_REBIRTH_TIME", StatesCurrent.DAILY_REBIRTH_TIME_LOCAL.ToString());
        PlayerPrefs.Save();
    }

    // 서버에 데이터가 있으면 로그인 체크함.
    public void SaveLoginLocalOk()
    {
        // Writes the same flag and key as SaveReviewLocalOk, so either call suppresses the daily
        // review.
        StatesCurrent.REVIEW_LOCAL_OK = true;
        PlayerPrefs.SetInt("PREFS_REVIEW_LOCAL", CommonUtil.GetBoolToInt(StatesCurrent.REVIEW_LOCAL_OK));
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Uses the same date logic as the rebirth check in LoadReviewLocalOk, but REVIEW_LOCAL_OK does
    /// not gate it.
    /// </summary>
    public void LoadInduceLoginLocalOk()
    {
        // 데일리 로그인 체크를 진행했는지 체크
        if (PlayerPrefs.HasKey("PREFS_DAILY_INDUCE_LOGIN_TIME"))
        {
            DateTime dtInduceLoginTime;
            if (false == DateTime.TryParse(PlayerPrefs.GetString("PREFS_DAILY_INDUCE_LOGIN_TIME"), out dtInduceLoginTime))
            {
                dtInduceLoginTime = new DateTime(2000, 1, 1);
            }
            StatesCurrent.DAILY_INDUCE_LOGIN_TIME_LOCAL = dtInduceLoginTime;
        }
        else
        {
            StatesCurrent.DAILY_INDUCE_LOGIN_TIME_LOCAL = new DateTime(2000, 1, 1);
        }

        if (DateTime.Now.Year > StatesCurrent.DAILY_INDUCE_LOGIN_TIME_LOCAL.Year || DateTime.Now.Month > StatesCurrent.DAILY_INDUCE_LOGIN_TIME_LOCAL.Month || DateTime.Now.Day > StatesCurrent.DAILY_INDUCE_LOGIN_TIME_LOCAL.Day)
        {
            StatesCurrent.NEED_DAILY_INDUCE_LOGIN_LOCAL = true;
        }
        else
        {
            StatesCurrent.NEED_DAILY_INDUCE_LOGIN_LOCAL = false;
        }
    }

    // 데일리 로그인을 했다고 저장함.
    public void SaveDailyInduceLoginTime()
    {
        // Clears the need flag and stamps the current time, so LoadInduceLoginLocalOk reports
        // false until the date fields advance.
        StatesCurrent.NEED_DAILY_INDUCE_LOGIN_LOCAL = false;
        StatesCurrent.DAILY_INDUCE_LOGIN_TIME_LOCAL = DateTime.Now;
        PlayerPrefs.SetString("PREFS_DAILY_INDUCE_LOGIN_TIME", StatesCurrent.DAILY_INDUCE_LOGIN_TIME_LOCAL.ToString());
        PlayerPrefs.Save();
    }

    // 사용핸드폰별로 서버선택정보 저장
    public void SaveServerIndex()
    {
        // Stores the server choice per device. LoadServerIndex passes it back to SetServerIndex
        // with false as the second argument.
        PlayerPrefs.SetInt("PREFS_SERVER_INDEX", StatesCurrent.GetServerIndex());
        PlayerPrefs.Save();
    }

    // 사용핸드폰별로 서버선택정보 로드
    public void LoadServerIndex()
    {
        if (PlayerPrefs.HasKey("PREFS_SERVER_INDEX"))
        {
            StatesCurrent.SetServerIndex(PlayerPrefs.GetInt("PREFS_SERVER_INDEX"), false);
        }
    }
    #endregion
}
