using UnityEngine;

// 게임 시작 시 로컬 데이터 로드: 고정 테이블과 저장된 설정
public partial class LocalManager : Singleton<LocalManager>
{
    public void LoadStaticData()
    {
        LoadDiceReward();
        LoadShop();
        LoadQuest();
        LoadAchievments();
        LoadMailboxReward();
        LoadContentInfo();

        // 라운드 팀 슬롯
        for (int i = 0; i < StatesCurrent.ROUND_LIST.Length; i++)
        {
            StatesCurrent.ROUND_LIST[i] = new MonsterSimple();
            StatesCurrent.ROUND_LIST[i].Reset(); // 빈 슬롯
        }
    }

    public void LoadLocalData()
    {
        LoadOtp();
        LoadLogOutUser();
        LoadLogInType();
        LoadServerIndex();
        LoadTermLocalOk();
        LoadInduceLoginLocalOk();
    }

    // 설정 항목 (Save Otp* 의 짝)
    void LoadOtp()
    {
        if (PlayerPrefs.HasKey("PREFS_OTP_BGM"))
            StatesCurrent.OPT_BGM = CommonUtil.GetIntToBool(PlayerPrefs.GetInt("PREFS_OTP_BGM"));
        if (PlayerPrefs.HasKey("PREFS_OTP_EFFECT"))
            StatesCurrent.OPT_EFFECT = CommonUtil.GetIntToBool(PlayerPrefs.GetInt("PREFS_OTP_EFFECT"));
        if (PlayerPrefs.HasKey("PREFS_OTP_LANGUAGE"))
            StatesCurrent.OPT_LANGUAGE = PlayerPrefs.GetInt("PREFS_OTP_LANGUAGE");
        if (PlayerPrefs.HasKey("PREFS_OTP_SCREENSAVER"))
            StatesCurrent.OPT_SCREENSAVER = CommonUtil.GetIntToBool(PlayerPrefs.GetInt("PREFS_OTP_SCREENSAVER"));
        if (PlayerPrefs.HasKey("PREFS_OTP_GAME_QUALITY"))
            StatesCurrent.OPT_GAME_QUALITY = PlayerPrefs.GetInt("PREFS_OTP_GAME_QUALITY");
        StatesCurrent.OPT_BGM_TEMP = StatesCurrent.OPT_BGM;
        StatesCurrent.OPT_EFFECT_TEMP = StatesCurrent.OPT_EFFECT;
    }
}
