// The language texts: a popup says what its situation is, in the language the player chose.
using System;
using Xunit;

[Collection("game")]
public class LanguageTests
{
    readonly GameFixture f;
    public LanguageTests(GameFixture fixture) { f = fixture; }

    void Tap(string command) { f.Do(command); f.Do("wait 1"); }
    void Language(int index) { Tap("call Manager_Popup PopupOpen PopSetting"); Tap("call PopSetting SetLanguage " + index); Tap("call Manager_Popup OpenedPopupAllColse"); }

    [Fact]
    public void PopupsSayTheirSituation()
    {
        int language = StatesCurrent.OPT_LANGUAGE;

        // 121: the stage tower asked for more than 30 minutes after the rebirth: no climb in progress
        Language(1);
        EndContent.IS_PROCESS_STAGE = false;
        DateTime rebirth = StatesCurrent.LAST_REBIRTH_TIME;
        StatesCurrent.LAST_REBIRTH_TIME = DateTime.Now.AddMinutes(-40);
        Tap("call Manager_Menu MainMenu_Buttom_Tap 4");
        Tap("call MiddleBottom_Contents SetSubTapUI 0");
        Tap("call MiddleBottom_Contents StageButtonClick");
        StatesCurrent.LAST_REBIRTH_TIME = rebirth;
        Assert.Contains("PopTypeB/Explain: There is no stage tower climb in progress.", f.Do("show PopTypeB"));

        // 123: an empty place in the round team
        Language(0);
        int member = StatesCurrent.ROUND_LIST[0].ServerIndex;
        StatesCurrent.ROUND_LIST[0].ServerIndex = -1;
        Tap("call Manager_Menu MainMenu_Buttom_Tap 4");
        Tap("call MiddleBottom_Contents SetSubTapUI 4");
        Tap("call TapRound PVP_BattleStart 0");
        StatesCurrent.ROUND_LIST[0].ServerIndex = member;
        Assert.Contains("PopTypeB/Explain: 파티가 완성되지 않았습니다.", f.Do("show PopTypeB"));

        // 207: the free strength potion while a strength boost runs
        Language(2);
        StatesCurrent.TERM_SERVER_OK = true;
        Tap("call Manager_Menu MainMenu_Buttom_Click 5");
        Tap("call MiddleBottom_Shop SetSubTapUI 1");
        bool stats = StatesBuff.ENABLE_STATS;
        StatesBuff.ENABLE_STATS = true;
        f.Do("call PrefItem(Clone)#6 BuyItem");
        StatesBuff.ENABLE_STATS = stats;
        Assert.Contains("PopTypeB/Explain: 別の効果またはより強い効果がすでに適用中です。", f.Do("show PopTypeB"));

        // 208: the Google sign-in failed (PopupInduceLogIn)
        Tap("call Manager_Popup OpenedPopupAllColse");
        Tap("call Manager_Popup PopupOpen 208");
        Assert.Contains("PopTypeB/Explain: Googleログインに失敗しました。", f.Do("show PopTypeB"));

        Language(language);
    }
}
