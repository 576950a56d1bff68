// The start: the scene's parts of the account and settings popups that the wiring can't tell from the fields:
// the nickname input fields, the toggle groups, the popup labels and texts that LangsManager2 fills, the version text and
// the screen saver.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;

public static class SceneAccount
{
    public static void Prefabs()
    {
        Manager_Popup pop = Singleton<Manager_Popup>.Instance;

        // the nickname fields: the Text shows what is typed, a change of it calls OnValueChanged (On Value Changed)
        PopupChangeNick create = pop.PopCreateNick.GetComponent<PopupChangeNick>();
        InputField createField = create.NickName.gameObject.AddComponent<InputField>();
        createField.textComponent = create.NickName;
        createField.onValueChanged = _ => create.OnValueChanged(create.NickName);
        PopupChangeNickNormal change = pop.PopChangeNick.GetComponent<PopupChangeNickNormal>();
        change.NickName.transform.SetParent(change.InputNickName.transform);
        change.InputNickName.textComponent = change.NickName;
        change.InputNickName.onValueChanged = _ => change.OnValueChanged(change.NickName);

        // the toggle groups
        PopupPush push = pop.transform.Find("PopPush").GetComponent<PopupPush>();
        Group(push.PushActive, push.PushInactive);
        push.popupSetting = pop.PopSetting.GetComponent<PopupSetting>();
        PopupGameOption option = pop.transform.Find("PopGameOption").GetComponent<PopupGameOption>();
        Group(option.QualityLow, option.QualityMedium, option.QualityHigh);

        // the popups' labels in the player's language (LangsManager2: NORMALGAME_TEXT index)
        var texts = new List<Text>();
        var index = new List<int>();
        void Label(GameObject under, string name, int i)
        {
            var go = new GameObject(name);
            go.transform.SetParent(under.transform);
            texts.Add(go.AddComponent<Text>());
            index.Add(i);
        }
        PopupServerChange server = pop.Setting_ServerChange.GetComponent<PopupServerChange>();
        Label(pop.PopTerm, "Term_Agree", 374);
        Label(pop.PopCreateNick, "Title", 125);
        Label(pop.PopCreateNick, "Rule", 109);
        Label(pop.PopChangeNick, "Title", 96);
        Label(pop.PopChangeNick, "Rule", 109);
        Label(pop.PopInduceLogIn, "Title", 327);
        Label(pop.PopInduceLogIn, "Msg", 333);
        Label(pop.Setting_ServerChange, "Title", 88);
        Label(pop.Setting_ServerChange, "Msg", 90);
        Label(server.ServerPlaying_0, "Server0", 126);
        Label(server.ServerChange_0, "Server0", 123);
        Label(server.ServerPlaying_1, "Server1", 126);
        Label(server.ServerChange_1, "Server1", 123);
        Label(pop.PopSetting.GetComponent<PopupSetting>().PopupLanauage, "Title", 118);
        Label(pop.PopMyInfo, "Title", 91);
        Label(pop.PopUpdateNote, "Title", 320);
        Label(pop.PopNoticeNote, "Title", 321);
        LangsManager2 langs = Singleton<LangsManager2>.Instance;
        langs.NormalGameTexts = texts.ToArray();
        langs.NormalGameTextIndex = index.ToArray();
        langs.TermInfoText.transform.SetParent(pop.PopTerm.transform);
        langs.UpgradeNoteText.transform.SetParent(pop.PopUpdateNote.transform);
        langs.NoticeNoteText.transform.SetParent(pop.PopNoticeNote.transform);

        // the app version in the settings
        var version = new GameObject("Version");
        version.transform.SetParent(pop.PopSetting.transform);
        version.AddComponent<Text>();
        version.AddComponent<Version>();

        // the screen saver over the whole screen: the stage and the clock, a monster walking
        var saver = new GameObject("ScreenSaver");
        saver.transform.SetParent(pop.transform);
        ScreenSaver control = saver.AddComponent<ScreenSaver>();
        control.Saver = new GameObject("ScreenSaverMain");
        control.Saver.transform.SetParent(saver.transform);
        SceneWiring.Wire(control.Saver.AddComponent<ScreenSaverMain>());
        var walker = new GameObject("ScreenSaverSpine");
        walker.transform.SetParent(control.Saver.transform);
        walker.AddComponent<SkeletonAnimation>();
        walker.AddComponent<ScreenSaverSpine>();
        control.Saver.SetActive(false);
    }

    static void Group(params Toggle[] toggles)
    {
        foreach (Toggle t in toggles) t.group = toggles;
    }
}
