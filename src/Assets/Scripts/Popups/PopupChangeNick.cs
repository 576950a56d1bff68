/*
 * Runs the first-time nickname flow. A name must pass LanguageUtil.CheckLimitString and then the
 * server duplicate check before Ok is enabled, and any later edit locks it again. IsDuplicatCheck
 * is the single flag that both the button state and the sprites follow, so UpdateButton and
 * UI_UpdateButton are always called together. Ok saves the name through StatesCurrent.SetNickName,
 * refreshes the top menu and the info popup, and can jump to a menu tab if SetGotoContent(true)
 * was called first.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class PopupChangeNick : MonoBehaviour
{
    public Button DuplicatButton;
    public Button OkButton;
    public Text NickName;
    public Text Mag2;

    /// <summary>
    /// True once the current text has passed the check. OnEnable clears it so each opening starts
    /// locked.
    /// </summary>
    bool IsDuplicatCheck = false;
    /// <summary>
    /// Set by SetGotoContent before the popup is used, and read only after a successful save.
    /// </summary>
    bool GotoContent = false;

    void OnEnable()
    {
        IsDuplicatCheck = false;
        UpdateButton();
        UI_UpdateButton();
    }

    public void SetGotoContent(bool gotoContent)
    {
        GotoContent = gotoContent;
    }

    /// <summary>
    /// Runs on text edits. Only a previously passed check needs undoing, so edits made before a
    /// check change nothing.
    /// </summary>
    public void OnValueChanged(Text input)
    {
        if (IsDuplicatCheck == true)
        {
            IsDuplicatCheck = false;
            UpdateButton();
            UI_UpdateButton();

            // '|' in the language text marks line breaks.
            Mag2.text = LanguageData.TUTORIAL_TEXT[14].Replace('|', '\n');
            Mag2.color = Color.yellow;
        }
    }

    public void ClickCheckDuplicate()
    {
        IsDuplicatCheck = LanguageUtil.CheckLimitString(NickName.text);

        // Names rejected by CheckLimitString never reach the server and get the red message
        // immediately.
        if (IsDuplicatCheck == true)
        {
            Manager_Menu.Instance.Loading.SetActive(true);
            Singleton<ServerManager>.Instance.Start_Co_API_NICK_DUPLICATE_CHECK(NickName.text, delegate (bool done) {
                Manager_Menu.Instance.Loading.SetActive(false);

                if (done)
                {
                    // The buttons switch to the checked state only after the server confirms the
                    // name is free.
                    UpdateButton();
                    UI_UpdateButton();
                    Mag2.text = LanguageData.TUTORIAL_TEXT[15].Replace('|', '\n');
                    Mag2.color = Color.yellow;
                }
                else
                {
                    Mag2.text = LanguageData.TUTORIAL_TEXT[16].Replace('|', '\n');
                    Mag2.color = Color.red;
                }
            });
        }
        else
        {
            Mag2.text = LanguageData.TUTORIAL_TEXT[16].Replace('|', '\n');
            Mag2.color = Color.red;
        }
    }

    public void ClickNickNameOk()
    {
        // "-1" is passed as the ruby value because no ruby is spent on this path, and true asks
        // SetNickName to save.
        StartCoroutine(CoSetNickName(NickName.text, "-1", true, delegate (bool done) {
            if (done)
            {
                Manager_Menu.Instance.UpdateMenuTop();
                Singleton<Manager_Popup>.Instance.PopMyInfo.GetComponent<PopupMyInfo>().UI_UpdateUserInfo();
                Singleton<Manager_Popup>.Instance.PopupClose(gameObject);

                if (GotoContent == true)
                {
                    // Opens main menu button 4 after naming, for callers that set GotoContent.
                    Manager_Menu.Instance.MainMenu_Buttom_Click(4);
                }
            }
            else
            {
                Singleton<Manager_Popup>.Instance.PopupClose(gameObject);
                Singleton<ServerManager>.Instance.ShowErrorPopup(ServerManager.eErroType.FAIL_SERVER_ETC);
            }
        }));
    }

    void UpdateButton()
    {
        if (IsDuplicatCheck == true)
        {
            // Disabling the Button component stops clicks. The sprite swap in UI_UpdateButton is
            // separate, so both must run.
            DuplicatButton.enabled = false;
            OkButton.enabled = true;
        }
        else
        {
            DuplicatButton.enabled = true;
            OkButton.enabled = false;
        }
    }
    void UI_UpdateButton()
    {
        if (IsDuplicatCheck == true)
        {
            OkButton.gameObject.GetComponent<Image>().sprite = SpriteManager.Instance.ButtonOrangeLarge;
            DuplicatButton.gameObject.GetComponent<Image>().sprite = SpriteManager.Instance.ButtonGraySmall;
        }
        else
        {
            OkButton.gameObject.GetComponent<Image>().sprite = SpriteManager.Instance.ButtonGrayLarge;
            DuplicatButton.gameObject.GetComponent<Image>().sprite = SpriteManager.Instance.ButtonRedSmall;
        }
    }

    IEnumerator CoSetNickName(string nickName, string tempRuby, bool isSave, System.Action<bool> OnComplete)
    {
        Manager_Menu.Instance.Loading.SetActive(true);
        bool loadingAPI = true;
        bool retValue = false;

        StatesCurrent.SetNickName(nickName, tempRuby, isSave, delegate (bool done) {
            loadingAPI = false;
            retValue = done;
            // Calls M_CreatNickNmaeEvent("1") on every result, success or failure.
            Singleton<AppsflyerManager>.Instance.M_CreatNickNmaeEvent("1");
        });

        // Waits frame by frame for the SetNickName callback, with the loading overlay shown.
        while (loadingAPI)
            yield return null;

        Manager_Menu.Instance.Loading.SetActive(false);

        OnComplete(retValue);
    }
}
