/*
 * Runs the settings popup. Each option toggle flips a flag in StatesCurrent and shows an "off"
 * overlay while that flag is false. Language changes reload text and fonts, and a server change
 * marks the user as logged out. The Google Play Games actions share one flow: if the player is not
 * signed in, GpgsManager.LogInChangeType runs, then CoLogInChangType waits for the server's
 * login-type change before saving and showing popup 8000. OnDisable checks for a lost Google
 * sign-in and may open the login-induce popup for guests.
 */
using UnityEngine;
using UnityEngine.UI;
using Facebook.Unity;
using System.Collections;
using System.Collections.Generic;

public class PopupSetting : MonoBehaviour
{
    public GameObject BgmOff;
    public GameObject EffectOff;
    public GameObject ScreensaverOff;
    public GameObject PushOff;

    public GameObject PopupLanauage;
    public Button[] DisableLanguageList;

    public GameObject ButtonLogin;

    /// <summary>
    /// Refreshes the overlays from the stored options every time the popup opens; the login button
    /// is offered only to guest accounts.
    /// </summary>
    void OnEnable()
    {
        UI_UpdateOnOffImage();

        if (StatesCurrent.LOGIN_TYPE.Equals("guest"))
        {
            ButtonLogin.SetActive(true);
        }
        else
        {
            ButtonLogin.SetActive(false);
        }
    }

    void Start()
    {
        // Turns off the Button component on each listed language entry, so those entries stay
        // visible but no longer react to clicks.
        for (int i = 0; i < DisableLanguageList.Length; i++)
        {
            DisableLanguageList[i].enabled = false;
        }
    }

    void OnDisable()
    {
        // The Google sign-in check runs first; only after it does a returning guest with the daily
        // flag set get the induce-login popup, with its time saved before it opens.
        CheckGoogleLogOut();

        if (StatesCurrent.LOGIN_TYPE.Equals("guest") && !StatesCurrent.IS_NEW_USER && StatesCurrent.NEED_DAILY_INDUCE_LOGIN_LOCAL)
        {
            Singleton<LocalManager>.Instance.SaveDailyInduceLoginTime();
            Singleton<Manager_Popup>.Instance.PopupOpen(Popup.ID_1040_POPUP_INDUCE_LOGIN);
        }
    }

    void CheckGoogleLogOut()
    {
        // A non-guest account that is no longer signed in to Google Play Games is marked as logged
        // out, saved that way, and sent to error popup 8000.
        if (!Singleton<GpgsManager>.Instance.IsLogin() && !StatesCurrent.LOGIN_TYPE.Equals("guest"))
        {
            StatesCurrent.IS_LOG_OUT_USER = true;
            Singleton<LocalManager>.Instance.SaveLogOutUser();
            Singleton<ServerManager>.Instance.ShowErrorPopup(8000);
        }
    }

    public void UI_UpdateOnOffImage()
    {
        // Each overlay is the inverse of its option: an option set to false shows its "off" image.
        BgmOff.SetActive(!StatesCurrent.OPT_BGM);
        EffectOff.SetActive(!StatesCurrent.OPT_EFFECT);
        ScreensaverOff.SetActive(!StatesCurrent.OPT_SCREENSAVER);
        PushOff.SetActive(!StatesCurrent.OPT_PUSH);
    }

    public void ToggleBgm()
    {
        StatesCurrent.OPT_BGM = !StatesCurrent.OPT_BGM;
        BgmOff.SetActive(!StatesCurrent.OPT_BGM);
        // BgmPlay runs after the flag changes, so any check it makes of OPT_BGM sees the new
        // value.
        SoundManager.Instance.BgmPlay();

        Singleton<LocalManager>.Instance.SaveOtpBgm();
    }

    public void ToggleEffect()
    {
        StatesCurrent.OPT_EFFECT = !StatesCurrent.OPT_EFFECT;
        EffectOff.SetActive(!StatesCurrent.OPT_EFFECT);

        Singleton<LocalManager>.Instance.SaveOtpEffect();
    }

    public void ToggleScreensaver()
    {
        StatesCurrent.OPT_SCREENSAVER = !StatesCurrent.OPT_SCREENSAVER;
        ScreensaverOff.SetActive(!StatesCurrent.OPT_SCREENSAVER);

        Singleton<LocalManager>.Instance.SaveOtpScreensaver();
    }

    public void TogglePush()
    {
        StatesCurrent.OPT_PUSH = !StatesCurrent.OPT_PUSH;
        PushOff.SetActive(!StatesCurrent.OPT_PUSH);
    }

    public void SetLanguage(int index)
    {
        // The index is stored first because each case below reads it back from OPT_LANGUAGE.
        StatesCurrent.OPT_LANGUAGE = index;

        // Indices 0, 1 and 2 reload language data and both fonts; any other index only stores the
        // value, yet the text refresh below still runs.
        switch (index)
        {
            case 0:
            LanguageData.LoadLanguageData(StatesCurrent.OPT_LANGUAGE);
            
            Singleton<LangsManager1>.Instance.SetFont(StatesCurrent.OPT_LANGUAGE);
            Singleton<LangsManager2>.Instance.SetFont(StatesCurrent.OPT_LANGUAGE);
            break;

            case 1:
            LanguageData.LoadLanguageData(StatesCurrent.OPT_LANGUAGE);
            
            Singleton<LangsManager1>.Instance.SetFont(StatesCurrent.OPT_LANGUAGE);
            Singleton<LangsManager2>.Instance.SetFont(StatesCurrent.OPT_LANGUAGE);
            break;

            case 2:
            LanguageData.LoadLanguageData(StatesCurrent.OPT_LANGUAGE);
            
            Singleton<LangsManager1>.Instance.SetFont(StatesCurrent.OPT_LANGUAGE);
            Singleton<LangsManager2>.Instance.SetFont(StatesCurrent.OPT_LANGUAGE);
            break;
        }
        
        // Texts are refreshed after the data and fonts load; tutorial text is updated only while
        // the tutorial is unfinished.
        Singleton<LangsManager1>.Instance.Text_Value_Setting_For_LM1();
        Singleton<LangsManager2>.Instance.Text_Value_Setting_For_LM2();
        Manager_Menu.Instance.UpdateLanguageData();
        if(!StatesCurrent.IsTutorialAllComplete())
            Manager_Menu.Instance.tutorialManager.SetText();

        // Closes the language sub-popup before saving the chosen language.
        Singleton<Manager_Popup>.Instance.PopupClose(PopupLanauage);
        
        Singleton<LocalManager>.Instance.SaveOtpLanguage();
    }

    public void ServerChange(int index)
    {
        // Switching server marks the user as logged out and saves both the flag and the new index
        // before popup 8000 is shown.
        StatesCurrent.IS_LOG_OUT_USER = true;
        StatesCurrent.SetServerIndex(index, false);
        Singleton<LocalManager>.Instance.SaveLogOutUser();
        Singleton<LocalManager>.Instance.SaveServerIndex();
        
        Singleton<ServerManager>.Instance.ShowErrorPopup(8000);
    }

    private static System.Action<bool> OnCompleteLoginGoogleInGoogle;
    private static System.Action<bool> OnCompleteLoginGoogleInMenu;
    private static System.Action<bool> OnCompleteLoginGooglePopup;

    public void ShowAchievements()
    {
        // When the player is already signed in, achievements open at once. Otherwise the player
        // goes through the login-change flow, which ends in popup 8000 rather than the
        // achievements screen.
        if(Singleton<GpgsManager>.Instance.IsLogin())
        {
            Singleton<GpgsManager>.Instance.ShowAchievements();
        }
        else
        {
            Singleton<GpgsManager>.Instance.LogInChangeType((isSuccess) =>
            {
                if(isSuccess)
                {
                    // The coroutine runs on this component; a confirmed change saves the login
                    // type, a failed one marks the user as logged out, and both paths end with
                    // popup 8000.
                    StartCoroutine(CoLogInChangType((done)=>
                    {
                        if (done)
                        {
                            Singleton<LocalManager>.Instance.SaveLogInType();
                            Singleton<ServerManager>.Instance.ShowErrorPopup(8000);
                        }
                        else
                        {
                            StatesCurrent.IS_LOG_OUT_USER = true;
                            Singleton<LocalManager>.Instance.SaveLogOutUser();
                            Singleton<ServerManager>.Instance.ShowErrorPopup(8000);
                        }
                    }));
                }
                else 
                    Singleton<Manager_Popup>.Instance.PopupOpen(Popup.ID_208_POPUP_LOGIN_FAIL);
            });
        }
    }

    public void ShowLeaderboard()
    {
        // Works like ShowAchievements, but opens the leaderboard when the player is already signed
        // in.
        if(Singleton<GpgsManager>.Instance.IsLogin())
        {
            Singleton<GpgsManager>.Instance.ShowLeaderboard();
        }
        else
        {
            Singleton<GpgsManager>.Instance.LogInChangeType((isSuccess) =>
            {
                if(isSuccess)
                {
                    StartCoroutine(CoLogInChangType((done)=>
                    {
                        if (done)
                        {
                            Singleton<LocalManager>.Instance.SaveLogInType();
                            Singleton<ServerManager>.Instance.ShowErrorPopup(8000);
                        }
                        else
                        {
                            StatesCurrent.IS_LOG_OUT_USER = true;
                            Singleton<LocalManager>.Instance.SaveLogOutUser();
                            Singleton<ServerManager>.Instance.ShowErrorPopup(8000);
                        }
                    }));
                }
                else 
                    Singleton<Manager_Popup>.Instance.PopupOpen(Popup.ID_208_POPUP_LOGIN_FAIL);
            });
        }
    }

    public void GoogleLogin()
    {
        // Same login-change flow as the achievement and leaderboard buttons, but runs without
        // first checking the sign-in state.
        Singleton<GpgsManager>.Instance.LogInChangeType((isSuccess) =>
        {
            if(isSuccess)
            {
                StartCoroutine(CoLogInChangType((done)=>
                {
                    if (done)
                    {
                        Singleton<LocalManager>.Instance.SaveLogInType();
                        Singleton<ServerManager>.Instance.ShowErrorPopup(8000);
                    }
                    else
                    {
                        StatesCurrent.IS_LOG_OUT_USER = true;
                        Singleton<LocalManager>.Instance.SaveLogOutUser();
                        Singleton<ServerManager>.Instance.ShowErrorPopup(8000);
                    }
                }));
            }
            else 
                Singleton<Manager_Popup>.Instance.PopupOpen(Popup.ID_208_POPUP_LOGIN_FAIL);
        });
    }

    public void ShowHelp()
    {
        // Options 0 and 1 each have their own help page; every other value, including out-of-range
        // ones, falls to the third page.
        switch(StatesCurrent.OPT_LANGUAGE)
        {
            case 0: // kor
                Application.OpenURL("https://community.example/help/ko");
                break;
            case 1: // en
                Application.OpenURL("https://community.example/help/en");
                break;
            default: // jp
                Application.OpenURL("https://community.example/help/ja");
                break;
        }
    }

    public void ShowNoticeNote()
    {
        // The note popup is initialised with false before it is opened, so it shows the state set
        // here.
        Singleton<Manager_Popup>.Instance.PopNoticeNote.GetComponent<PopupNote>().UI_Init(false);
        Singleton<Manager_Popup>.Instance.PopupOpen(Popup.ID_1024_POPUP_NOTE);
    }

    public void OpenReview()
    {
        // Records the review as done locally before leaving for the store page through the market:
        // scheme.
        Singleton<LocalManager>.Instance.SaveReviewLocalOk();

        Application.OpenURL("market://details?id=com.example.game");
    }

    public void SendMail()
    {
        string gameTitle = "Epic Monsters";
        string gameVersion = "v" + Application.version;
        string operatingSystem = SystemInfo.operatingSystem;
        string deviceModel = SystemInfo.deviceModel;
        string playerId = StatesCurrent.PLAYER_GAMECODE;
        // The body reads "[CRM] title vVersion, OS, device, player code"; for version 1.2 the
        // version part becomes "v1.2".
        string body = "" +
            "[CRM] " +
            gameTitle + " " + gameVersion + ", " +
            operatingSystem + ", " + deviceModel + ", " + playerId;

        string mailTo = "support@studio.example";
        // The same string serves as both subject and body, each URL-escaped separately.
        string subject = EscapeURL(body);
        string mailbody = EscapeURL(body);

        Application.OpenURL("mailto:" + mailTo + "?subject=" + subject + "&body=" + mailbody);
    }

    public void ClickCummunity()
    {
    }

    string EscapeURL(string url)
    {
        return WWW.EscapeURL(url).Replace("+", "%20");
    }

    /// <summary>
    /// Shows the loading overlay, starts the login-type change API, and checks once per frame until
    /// its callback clears loadingAPI. It then hides the overlay and passes on the result. There is
    /// no timeout: the loop ends only when the callback runs.
    /// </summary>
    private IEnumerator CoLogInChangType(System.Action<bool> OnComplete)
    {
        Manager_Menu.Instance.Loading.SetActive(true);

        bool loadingAPI = true;
        bool retValue = false;

        Singleton<ServerManager>.Instance.Start_Co_API_LOGIN_TYPE_CHANGE((isDone) =>
        {
            loadingAPI = false;
            retValue = isDone;
        });

        while (loadingAPI)
        {
            yield return null;
        }

        Manager_Menu.Instance.Loading.SetActive(false);
        
        OnComplete.Invoke(retValue);
    }
}
