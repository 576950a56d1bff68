// Account, settings, language, sound and the platform services, driven as a player's taps.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[Collection("game")]
public class AccountTests
{
    readonly GameFixture f;
    static Manager_Popup Pop => Singleton<Manager_Popup>.Instance;

    public AccountTests(GameFixture fixture) { f = fixture; }

    void Open(string popup) { f.Do("call Manager_Popup PopupOpen " + popup); f.Do("wait 1"); }

    // the error popup's text; it is closed after (a popup left open blocks the next error)
    string ErrorText()
    {
        GameObject e = Singleton<ServerManager>.Instance.currentErrorPopup;
        string text = e ? e.GetComponent<UI_ErrorPopup>().Content.text : null;
        if (e) { UnityEngine.Object.Destroy(e); f.Do("wait 0.1"); }
        return text;
    }

    // what a command prints on the console (an opened page, the platform's pages)
    static string Printed(Action run)
    {
        var screen = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(screen);
        try { run(); } finally { Console.SetOut(console); }
        return screen.ToString();
    }

    [Fact]
    public void AcceptTerms()
    {
        StatesCurrent.TERM_SERVER_OK = false;
        f.Player["term_ok"] = "N";
        Open("1035");
        string term = f.Do("show PopTerm");
        Assert.Contains(LanguageData.NORMALGAME_TEXT[374], term);
        Assert.Contains("TermInfoText: " + LanguageData.TERM_INFO_TEXT.Replace("\n", " "), term);
        f.Do("call PopTerm ClickTermOk");
        f.Do("wait 1");
        Assert.True(StatesCurrent.TERM_SERVER_OK);
        Assert.Equal("Y", f.Player["term_ok"]);
        Assert.False(Pop.PopTerm.activeSelf);
    }

    [Fact]
    public void ChangeNickname()
    {
        string nick = "N" + DateTime.Now.Ticks % 100000000;
        var other = new GameServer.Player("other_" + nick, "9" + nick.Substring(1)) { ["nick"] = "Taken" + nick.Substring(1, 4) };
        f.Server.Players[other["gamecode"]] = other;
        Open("1037");
        f.Do("type PopCreateNick " + other["nick"]);
        f.Do("call PopCreateNick ClickCheckDuplicate");
        f.Do("wait 1");
        Assert.Contains(LanguageData.TUTORIAL_TEXT[16], f.Do("show PopCreateNick"));   // taken by another player
        Assert.False(Pop.PopCreateNick.GetComponent<PopupChangeNick>().OkButton.enabled);
        f.Do("type PopCreateNick a b");
        f.Do("call PopCreateNick ClickCheckDuplicate");
        Assert.False(Pop.PopCreateNick.GetComponent<PopupChangeNick>().OkButton.enabled); // a space: refused before the server
        f.Do("type PopCreateNick " + nick);
        f.Do("call PopCreateNick ClickCheckDuplicate");
        f.Do("wait 1");
        Assert.Contains(LanguageData.TUTORIAL_TEXT[15], f.Do("show PopCreateNick"));
        f.Do("call PopCreateNick ClickNickNameOk");
        f.Do("wait 2");
        Assert.Equal(nick, f.Player["nick"]);
        Assert.Contains("txNick: " + nick, f.Do("show Top_GameObject"));

        // the paid change: 3000 rubies
        StatesResources.LoadRuby(2999);
        Open("1038");
        f.Do("type PopChangeNick " + nick + "x");
        f.Do("call PopChangeNick ClickCheckDuplicate");
        f.Do("wait 1");
        f.Do("call PopChangeNick ClickNickNameOk");
        f.Do("wait 1");
        Assert.Equal(101, Pop.PopTypeB.GetComponent<PopupState>().GetState());          // not enough rubies
        Assert.Equal(nick, f.Player["nick"]);
        Pop.PopupClose(Pop.PopTypeB, true);
        StatesResources.LoadRuby(5000);
        f.Player["ruby"] = "5000";
        Open("1038");
        f.Do("type PopChangeNick " + nick + "x");
        f.Do("call PopChangeNick ClickCheckDuplicate");
        f.Do("wait 1");
        f.Do("call PopChangeNick ClickNickNameOk");
        f.Do("wait 2");
        Assert.Equal(nick + "x", f.Player["nick"]);
        Assert.Equal("2000", f.Player["ruby"]);
        Assert.Equal(2000UL, (ulong)StatesResources.RUBY);
        f.Server.Players.Remove(other["gamecode"]);
    }

    [Fact]
    public void LinkGoogleAccountAndAchievements()
    {
        string id = Social.localUser.id, type = StatesCurrent.LOGIN_TYPE;
        var other = new GameServer.Player(id, "8000001");
        f.Server.Players[other["gamecode"]] = other;     // the Google account belongs to another player
        Open("1040");
        f.Do("call PopInduceLogIn GoogleLogin");
        f.Do("wait 1");
        Assert.Equal(LanguageData.NORMALGAME_TEXT[76], ErrorText());
        Assert.NotEqual(id, f.Player["player_id"]);
        f.Server.Players.Remove(other["gamecode"]);

        Open("PopSetting");
        f.Do("call PopSetting GoogleLogin");
        f.Do("wait 1");
        Assert.Equal(id, f.Player["player_id"]);
        Assert.Equal("android", f.Player["login_type"]);
        Assert.Equal("android", PlayerPrefs.GetString("PREFS_LOG_IN_TYPE"));
        Assert.Equal(LanguageData.NORMALGAME_TEXT[337], ErrorText());                  // restart
        Pop.PopupClose(Pop.PopSetting, true);
        StatesCurrent.LOGIN_TYPE = type;

        Singleton<GpgsManager>.Instance.AchievementsStage(100);
        Singleton<GpgsManager>.Instance.LeaderHighestStage(123);
        Open("PopSetting");
        string pages = Printed(() => { f.Do("call PopSetting ShowAchievements"); f.Do("call PopSetting ShowLeaderboard"); });
        Pop.PopupClose(Pop.PopSetting, true);
        Assert.Contains("<ACHIEVEMENT_STAGE_100_ID>", pages);
        Assert.Contains("<LEADERBOARD_HIGHEST_STAGE_ID> 123", pages);
    }

    [Fact]
    public void PushKeyAndPushToggle()
    {
        Assert.False(string.IsNullOrEmpty(StatesCurrent.PUSH_KEY));
        Assert.Equal(StatesCurrent.PUSH_KEY, f.Player["push_key"]);                    // sent by FcmManager after the login
        Open("PopPush");
        f.Do("call PushInactive OnPointerClick");
        f.Do("call PopPush SetPushState");
        f.Do("wait 1");
        Assert.False(StatesCurrent.OPT_PUSH);
        Assert.Equal("N", f.Player["push_ok"]);
        Open("PopPush");
        Assert.True(Pop.transform.Find("PopPush").GetComponent<PopupPush>().PushInactive.isOn);
        f.Do("call PushActive OnPointerClick");
        f.Do("call PopPush SetPushState");
        f.Do("wait 1");
        Assert.True(StatesCurrent.OPT_PUSH);
        Assert.Equal("Y", f.Player["push_ok"]);
    }

    [Fact]
    public void ChangeServer()
    {
        int server = StatesCurrent.GetServerIndex();
        Open("PopSetting");
        f.Do("call PopSetting ServerChange " + (1 - server));
        Assert.Equal(1 - server, PlayerPrefs.GetInt("PREFS_SERVER_INDEX"));
        Assert.True(StatesCurrent.IS_LOG_OUT_USER);
        Assert.Equal(LanguageData.NORMALGAME_TEXT[337], ErrorText());                  // restart
        StatesCurrent.SetServerIndex(StatesCurrent.GetServerIndex());                  // the title after the restart
        f.Do("wait 1");
        Assert.Equal((1 - server).ToString(), f.Player["server_index"]);
        Singleton<LangsManager1>.Instance.Text_Value_Setting_For_LM1();
        Assert.Contains("NameBar_server: " + LanguageData.SERVER[StatesCurrent.OPT_LANGUAGE, 1 - server], f.Do("show Top_GameObject"));

        StatesCurrent.SetServerIndex(server);
        f.Do("wait 1");
        StatesCurrent.IS_LOG_OUT_USER = false;
        Singleton<LangsManager1>.Instance.Text_Value_Setting_For_LM1();
        Assert.Contains("NameBar_server: " + LanguageData.SERVER[StatesCurrent.OPT_LANGUAGE, server], f.Do("show Top_GameObject"));
        Pop.PopupClose(Pop.PopSetting, true);
    }

    [Fact]
    public void OptionsKeptAcrossStartsAndSound()
    {
        SoundManager sound = SoundManager.Instance;
        Open("PopSetting");
        f.Do("call PopSetting ToggleBgm");
        f.Do("call PopSetting ToggleEffect");
        f.Do("call PopSetting ToggleScreensaver");
        Open("PopGameOption");
        f.Do("call QualityLow OnPointerClick");
        f.Do("call PopGameOption SetGameQualityState");
        f.Do("wait 2");
        Assert.False(StatesCurrent.OPT_BGM);
        Assert.True(sound.BgmNormalSource.mute);
        Assert.Equal(30, Application.targetFrameRate);
        StatesCurrent.OPT_BGM = StatesCurrent.OPT_EFFECT = StatesCurrent.OPT_SCREENSAVER = true;
        StatesCurrent.OPT_GAME_QUALITY = 2;
        Singleton<LocalManager>.Instance.LoadLocalData();                               // the next start
        Assert.False(StatesCurrent.OPT_BGM || StatesCurrent.OPT_EFFECT || StatesCurrent.OPT_SCREENSAVER);
        Assert.Equal(0, StatesCurrent.OPT_GAME_QUALITY);

        Open("PopSetting");
        f.Do("call PopSetting ToggleBgm");
        f.Do("call PopSetting ToggleEffect");
        f.Do("call PopSetting ToggleScreensaver");
        f.Do("wait 2");
        Assert.False(sound.BgmNormalSource.mute);
        Assert.True(sound.BgmNormalSource.isPlaying);
        Assert.Contains(sound.BgmNormalSource.clip, new[] { sound.BGM[1], sound.BGM[2] });
        sound.BgmPlayStartStage(2);                                                      // a dungeon's music
        Assert.Same(sound.BGM[3], sound.BgmSpecialSource.clip);
        Assert.True(sound.BgmNormalSource.mute);
        sound.BgmPlayStartStage(0);
        Assert.False(sound.BgmNormalSource.mute);
        Pop.PopupClose(Pop.PopSetting, true);

        GameObject saver = Pop.transform.Find("ScreenSaver/ScreenSaverMain").gameObject;
        f.Do("wait 61");
        Assert.True(saver.activeSelf);
        Assert.Contains(LanguageData.NORMALGAME_TEXT[86] + " : " + (int)StatesCurrent.MAIN_STAGE, f.Do("show ScreenSaverMain"));
        f.Do("call ScreenSaver ClickScreenSaver");
        Assert.False(saver.activeSelf);
    }

    [Fact]
    public void SwitchLanguage()
    {
        int lang = StatesCurrent.OPT_LANGUAGE;
        try
        {
            foreach (int i in new[] { 1, 2 })
            {
                Open("PopSetting");
                Open("PopupLanauage");
                f.Do("call PopSetting SetLanguage " + i);
                f.Do("wait 1");
                string top = f.Do("show Top_GameObject");
                Assert.Contains("Stage_Stage: " + (i == 1 ? "Stage" : "ステージ"), top);
                Assert.Contains("txServerName: " + LanguageData.SERVER[i, StatesCurrent.GetServerIndex()], top);
                Assert.Equal(i, PlayerPrefs.GetInt("PREFS_OTP_LANGUAGE"));
                Assert.Contains("/help/" + LanguageConst.LANG_CODE_NAME[i], Printed(() => f.Do("call PopSetting ShowHelp")));
            }
        }
        finally { Singleton<Manager_Popup>.Instance.PopSetting.GetComponent<PopupSetting>().SetLanguage(lang); Pop.PopupClose(Pop.PopSetting, true); }
    }

    [Fact]
    public void MyInfoVersionAndErrors()
    {
        Open("PopMyInfo");
        f.Do("call PopMyInfo InitUI");
        string info = f.Do("show PopMyInfo");
        Assert.Contains(" : " + StatesCurrent.PLAYER_GAMECODE, info);
        Assert.Contains(" : " + StatesCurrent.GetNickName(), info);
        Pop.PopupClose(Pop.PopMyInfo, true);

        Open("PopSetting");
        Assert.Contains("Version: Version " + Application.version, f.Do("show PopSetting"));
        Pop.PopupClose(Pop.PopSetting, true);

        ServerManager server = Singleton<ServerManager>.Instance;
        f.Server.ClientVersion = 394;                                                   // a newer client is out: the title's update gate
        Assert.False(f.Scene.Login());
        Assert.Equal(LanguageData.NORMALGAME_TEXT[80], ErrorText());
        f.Server.ClientVersion = 393;
        Assert.True(server.CheckServerSessionAndChecking("4000|x"));
        Assert.Equal(LanguageData.NORMALGAME_TEXT[306], ErrorText());
        StatesCurrent.SetGameStopState(false);
    }

    [Fact]
    public void QuitSendsTheEndTimeForTheIdleReward()
    {
        f.Player["server_end_time"] = "2020-01-01 00:00:00";
        f.Do("quit");
        Assert.True(DateTime.Parse(f.Player["server_end_time"]) > DateTime.Now.AddMinutes(-1)); // the time away counts from now
    }

    [Fact]
    public void NotesOpenAtLoginUntilNotAgainAndShowTheirText()
    {
        f.Do("call Manager_Popup OpenedPopupAllColse");
        PlayerPrefs.DeleteKey("PREFS_UPDATE_NOTE");
        PlayerPrefs.DeleteKey("PREFS_NOTICE_NOTE");
        f.Scene.OpenNotes();                                                            // the login's notes
        f.Do("wait 1");
        string screen = f.Do("show Manager_Popup");
        Assert.Contains("PopUpdateNote/UpgradeNoteText: " + LanguageData.UPGRADE_NOTE_TEXT.Replace("\n", " "), screen);
        Assert.Contains("PopNoticeNote/NoticeNoteText: " + LanguageData.NOTICE_NOTE_TEXT.Replace("\n", " "), screen);
        f.Do("call PopUpdateNote/NotAgain OnPointerClick");
        f.Do("call PopUpdateNote ClickUpdateNote");
        f.Do("call PopNoticeNote/NotAgain OnPointerClick");
        f.Do("call PopNoticeNote ClickNoticeNote");
        f.Do("wait 1");
        f.Scene.OpenNotes();                                                            // the next login
        Assert.False(Pop.PopUpdateNote.activeSelf || Pop.PopNoticeNote.activeSelf);
    }

    [Fact]
    public void BackKeyClosesTheTopPopupThenAsksToQuit()
    {
        f.Do("call Manager_Popup OpenedPopupAllColse");
        Open("PopSetting");
        f.Do("back");
        f.Do("wait 1");
        Assert.False(Pop.PopSetting.activeSelf);
        f.Do("back");
        f.Do("wait 1");
        Assert.True(Pop.PopTypeB.activeSelf);
        Assert.Equal(206, Pop.PopTypeB.GetComponent<PopupState>().GetState());
        f.Do("call Manager_Popup OpenedPopupAllColse");
    }

    // the screen saver comes after a minute without input: a tap starts the minute again
    [Fact]
    public void ScreenSaverWaitsForAMinuteWithoutInput()
    {
        GameObject saver = Pop.transform.Find("ScreenSaver/ScreenSaverMain").gameObject;
        if (!StatesCurrent.OPT_SCREENSAVER) { Open("PopSetting"); f.Do("call PopSetting ToggleScreensaver"); Pop.PopupClose(Pop.PopSetting, true); }
        f.Do("call ScreenSaver ClickScreenSaver");
        f.Do("wait 40");
        f.Do("call Manager_Popup OpenedPopupAllColse");
        f.Do("wait 25");
        Assert.False(saver.activeSelf);
        f.Do("wait 40");
        Assert.True(saver.activeSelf);
        f.Do("call ScreenSaver ClickScreenSaver");
    }
}
