/*
 * Shows the soul a rebirth would give and a fixed 800-ruby price, and offers three routes that
 * multiply that soul by 1 (normal), 1.5 (ads) or 3 (ruby). Each ForPopup method configures the
 * shared rebirth confirmation popup with a route index of 0, 1 or 2, the multiplier and this
 * component. ClickRebirthNormal, ClickRebirthAds and ClickRebirthRuby report the rebirth to the
 * server through CoRebirth. They apply it locally with Rebirth only when the server answers with
 * success. IS_TUTORIAL_BUTTON lets the ruby route skip the popup once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Town_Rebirth_GameObject : MonoBehaviour {
    public Text ObtainableSoul;
    public Text RubyPrice;

    /// <summary>
    /// Set by SetTutorialButton and consumed by the next ClickRebirthRubyForPopup, which clears it
    /// before acting, so it takes effect once.
    /// </summary>
    private bool IS_TUTORIAL_BUTTON;

    /// <summary>
    /// Refreshed on each enable, so the displayed soul follows the current OBTAINABLE_SOUL.
    /// </summary>
    void OnEnable() {
        InitUI();
    }

    public void InitUI() {
        UI_SetObtainableSoul();
    }

    public void SetTutorialButton() {
        this.IS_TUTORIAL_BUTTON = true;
    }

    public void UnSetTutorialButton() {
        this.IS_TUTORIAL_BUTTON = false;
    }

    public void UI_SetObtainableSoul() {
        // The price text is the constant 800, the same amount EnoughRuby checks and
        // ClickRebirthRuby deducts.
        ObtainableSoul.text = CommonUtil.GetDigitToAlphabetic((ulong)StatesCurrent.OBTAINABLE_SOUL, false);
        RubyPrice.text = 800.ToString();
    }

    public void ClickRebirthNormalForPopup() {
        Singleton<Manager_Popup>.Instance.PopRebirthYesNo.GetComponent<PopupRebirthYesNo>().SetObtainableSoul(0, this, 1f);
        Singleton<Manager_Popup>.Instance.PopupOpen(1017);            //RebirthYesNo
    }

    public void ClickRebirthAdsForPopup() {
        // The ads route requires TERM_SERVER_OK; otherwise the term popup opens with
        // SetGotoShop(false) instead of the confirmation.
        if (StatesCurrent.TERM_SERVER_OK) {
            Singleton<Manager_Popup>.Instance.PopRebirthYesNo.GetComponent<PopupRebirthYesNo>().SetObtainableSoul(1, this, 1.5f);
            Singleton<Manager_Popup>.Instance.PopupOpen(1017);        //RebirthYesNo
        } else {
            Singleton<Manager_Popup>.Instance.PopTerm.GetComponent<PopupTerm>().SetGotoShop(false);
            Singleton<Manager_Popup>.Instance.PopupOpen(Singleton<Manager_Popup>.Instance.PopTerm);
        }
    }

    public void ClickRebirthRubyForPopup() {
        // The tutorial path rebirths at once with 3x soul and spends no ruby, reporting the ruby
        // balance unchanged. ClickTutorialSkip runs right after the coroutine starts, before the
        // server answers.
        if (this.IS_TUTORIAL_BUTTON) {
            this.IS_TUTORIAL_BUTTON = false;
            // Example: an OBTAINABLE_SOUL of 1000 gives gainSoul 3000, and futureSoul is SOUL plus
            // 3000.
            ulong gainSoul = (ulong)((float)(ulong)StatesCurrent.OBTAINABLE_SOUL * 3f);
            ulong futureSoul = (ulong)StatesResources.SOUL + gainSoul;
            ulong futureRuby = (ulong)StatesResources.RUBY;
            StartCoroutine(this.CoRebirth("rebirth", "ruby", "-1", "-1",
                gainSoul.ToString(), "-1", "-1", futureRuby.ToString(), futureSoul.ToString(), "-1",
                delegate (bool done) {
                    if (done) Rebirth(3f, 0);
                    else Singleton<ServerManager>.Instance.ShowErrorPopup(ServerManager.eErroType.FAIL_SERVER_ETC);
                }));
            Manager_Menu.Instance.tutorialManager.ClickTutorialSkip();
        } else {
            // Outside the tutorial, the confirmation opens only when at least 800 ruby is held.
            if (StatesResources.EnoughRuby(800ul)) {
                Singleton<Manager_Popup>.Instance.PopRebirthYesNo.GetComponent<PopupRebirthYesNo>().SetObtainableSoul(2, this, 3f);
                Singleton<Manager_Popup>.Instance.PopupOpen(1017);//RebirthYesNo
            } else {
                Singleton<Manager_Popup>.Instance.PopupOpen(101);//NotEnoughRuby
            }
        }
    }

    /// <summary>
    /// Reports the gain and the resulting soul total; this route passes "-1" for every ruby field.
    /// </summary>
    public void ClickRebirthNormal() {
        ulong gainSoul = (ulong)((float)(ulong)StatesCurrent.OBTAINABLE_SOUL * 1f);
        ulong futureSoul = (ulong)StatesResources.SOUL + gainSoul;
        ulong futureRuby = (ulong)StatesResources.RUBY;
        StartCoroutine(this.CoRebirth("rebirth", "normal", "-1", "-1",
            gainSoul.ToString(), "-1", "-1", "-1", futureSoul.ToString(), "-1",
            delegate (bool done) {
                if (done) Rebirth(1f, 0);
                else Singleton<ServerManager>.Instance.ShowErrorPopup(ServerManager.eErroType.FAIL_SERVER_ETC);
            }));
    }

    public void ClickRebirthAds() {
        // Same as the normal route with multiplier 1.5, so an OBTAINABLE_SOUL of 1000 gives a gain
        // of 1500.
        ulong gainSoul = (ulong)((float)(ulong)StatesCurrent.OBTAINABLE_SOUL * 1.5f);
        ulong futureSoul = (ulong)StatesResources.SOUL + gainSoul;
        ulong futureRuby = (ulong)StatesResources.RUBY;
        StartCoroutine(this.CoRebirth("rebirth", "ads", "-1", "-1",
            gainSoul.ToString(), "-1", "-1", "-1", futureSoul.ToString(), "-1",
            delegate (bool done) {
                if (done) Rebirth(1.5f, 0);
                else Singleton<ServerManager>.Instance.ShowErrorPopup(ServerManager.eErroType.FAIL_SERVER_ETC);
            }));
    }

    public void ClickRebirthRuby() {
        // Ruby is checked again at click time. The route sends 800 as the gem used and the balance
        // after deduction, so 1000 ruby gives a futureRuby of 200. After success, Rebirth deducts
        // the same 800 locally.
        if (StatesResources.EnoughRuby(800ul)) {
            ulong gainSoul = (ulong)((float)(ulong)StatesCurrent.OBTAINABLE_SOUL * 3f);
            ulong futureSoul = (ulong)StatesResources.SOUL + gainSoul;
            ulong futureRuby = (ulong)StatesResources.RUBY - 800ul;
            StartCoroutine(this.CoRebirth("rebirth", "ruby", "-1", 800.ToString(),
                gainSoul.ToString(), "-1", "-1", futureRuby.ToString(), futureSoul.ToString(), "-1",
                delegate (bool done) {
                    if (done) Rebirth(3f, 800);
                    else Singleton<ServerManager>.Instance.ShowErrorPopup(ServerManager.eErroType.FAIL_SERVER_ETC);
                }));
        } else {
            Singleton<Manager_Popup>.Instance.PopupOpen(101);//NotEnoughRuby
        }
    }

    /// <summary>
    /// Shows the loading overlay and starts the server call. It yields each frame until the
    /// callback clears loadingAPI, then hides the overlay and passes the result to onComplete.
    /// Arguments are positional: four use-log values, then four reward values.
    /// </summary>
    IEnumerator CoRebirth(string use_case, string use_case_step2, string use_gold_log, string use_gem_log, string use_soul_log, string use_iron_log,
        string reward_gold, string reward_gem, string reward_soul, string reward_iron, System.Action<bool> onComplete) {

        Manager_Menu.Instance.Loading.SetActive(true);

        bool loadingAPI = true;
        bool retValue = false;
        Singleton<ServerManager>.Instance.Start_Co_API_ITEM_USE_CASE_PROCESS(use_case, use_case_step2, use_gold_log, use_gem_log, use_soul_log, use_iron_log, reward_gold, reward_gem, reward_soul, reward_iron,
            "-1", "-1", "-1", string.Empty, delegate (string done) {
                // The reply is '|'-separated. Success requires the first field to be exactly
                // "100", and an optional second field is parsed into
                // StatesCurrent.LAST_REBIRTH_TIME.
                string[] retValues = done.Split('|');
                retValue = retValues[0].Equals("100");
                if (retValues.Length > 1) {
                    System.DateTime.TryParse(retValues[1], out StatesCurrent.LAST_REBIRTH_TIME);
                }
                loadingAPI = false;
            });

        while (loadingAPI)
            yield return null;
        Manager_Menu.Instance.Loading.SetActive(false);

        onComplete(retValue);
    }

    /// <summary>
    /// Recomputes the soul with the same cast-and-multiply formula as the callers, so the local
    /// gain matches the value reported. It then adds the soul, resets gold, subtracts spentRuby and
    /// hands the gain to Manager_Menu.StartRebirth.
    /// </summary>
    void Rebirth(float multipleRate = 1f, int spentRuby = 0) {
        ulong obtainableSoul = (ulong)((float)(ulong)StatesCurrent.OBTAINABLE_SOUL * multipleRate);
        StatesResources.IncomeSoul(obtainableSoul);
        StatesResources.ResetGold();
        StatesResources.SpentRuby((ulong)spentRuby);

        Manager_Menu.Instance.StartRebirth(obtainableSoul);
    }
}
