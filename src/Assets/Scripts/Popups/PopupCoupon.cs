/*
 * Redeems a coupon code. The server checks the code, and if it is accepted the client builds the
 * reward contents itself and posts them as a mail, so the reward arrives through the mailbox.
 * CoGetCouponResult chains the two server calls under one loading overlay and reports a single
 * success flag. GetCouponMessage fills a ServerMessage from the coupon reward table and rolls
 * random hero and relic indices. Success opens popup 118 and flags new mail; failure clears the
 * input and opens popup 117.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class PopupCoupon : MonoBehaviour
{
    public InputField InputText;

    void OnEnable()
    {
        // Each opening starts with an empty code field.
        InputText.text = string.Empty;
    }

    public void ClickCouponCodeOk()
    {
        StartCoroutine(CoGetCouponResult(InputText.text, delegate (bool complete) {
            if (complete)
            {
                Singleton<Manager_Popup>.Instance.PopupClose(gameObject, true);
                Singleton<Manager_Popup>.Instance.PopupOpen(118);
                StatesCurrent.NEW_ICON_MAIL = true;
                Manager_Menu.Instance.UpdateNewMailbox();
            }
            else
            {
                InputText.text = string.Empty;
                Singleton<Manager_Popup>.Instance.PopupOpen(117);
            }
        }));
    }

    IEnumerator CoGetCouponResult(string couponCode, System.Action<bool> OnComplete)
    {
        Manager_Menu.Instance.Loading.SetActive(true);
        bool loadingAPI = true;
        bool retValue = false;

        Singleton<ServerManager>.Instance.Start_Co_API_COUPON_PROCESS(couponCode, delegate (string ret) {
            // The reply is '|'-separated: status, subject, then a message type number.
            string[] sortText = ret.Split('|');
            string temp_subject = string.Empty;

            int msgType = 0;

            // Status "100" means accepted. Any other status fails without the second call.
            if (sortText[0].Equals("100"))
            {
                temp_subject = sortText[1];
                // Message types start at 200 and the reward table at 0, so the reply
                // "100|Gift|203" selects table entry 3.
                msgType = int.Parse(sortText[2]) - 200;

                // The flags are cleared only in this nested callback, so the loading overlay stays
                // up until the mail send also returns.
                Singleton<ServerManager>.Instance.Start_Co_API_MSG_SEND(sortText[2], GetCouponMessage(msgType), sortText[1], delegate (bool done) {
                    retValue = done;
                    loadingAPI = false;
                });
            }
            else
            {
                retValue = false;
                loadingAPI = false;
            }
        });

        while (loadingAPI)
            yield return null;

        Manager_Menu.Instance.Loading.SetActive(false);

        OnComplete(retValue);
    }

    /// <summary>
    /// Copies the table entry's ruby, soul, ironbar, slot, count and tier values as strings. It
    /// then draws heroCount hero indices and relicCount relic indices as '-'-joined lists.
    /// </summary>
    ServerMessage GetCouponMessage(int type)
    {
        ServerMessage tempMsg = new ServerMessage();

        // ruby, soul, ironbar
        tempMsg.reward_ruby = Mailbox.MAIL_COUPON_REWARD_INFO_LIST[type].GetReawardRuby().ToString();
        tempMsg.reward_soul = Mailbox.MAIL_COUPON_REWARD_INFO_LIST[type].GetReawardSoul().ToString();
        tempMsg.reward_ironbar = Mailbox.MAIL_COUPON_REWARD_INFO_LIST[type].GetReawardIronbar().ToString();

        // hero
        int heroCount = Mailbox.MAIL_COUPON_REWARD_INFO_LIST[type].GetReawardMonsterCount();
        int heroTier = Mailbox.MAIL_COUPON_REWARD_INFO_LIST[type].GetReawardMonsterTier();
        string heroListString = string.Empty;

        // relics
        int relicCount = Mailbox.MAIL_COUPON_REWARD_INFO_LIST[type].GetReawardRelicsCount();
        int relicTier = Mailbox.MAIL_COUPON_REWARD_INFO_LIST[type].GetReawardRelicsTier();
        string relicsListString = string.Empty;

        tempMsg.reward_monster_slot = Mailbox.MAIL_COUPON_REWARD_INFO_LIST[type].GetReawardMonsterSlot().ToString();
        tempMsg.reward_relics_slot = Mailbox.MAIL_COUPON_REWARD_INFO_LIST[type].GetReawardRelicsSlot().ToString();

        tempMsg.reward_monster_count = heroCount.ToString();
        tempMsg.reward_monster_tier = heroTier.ToString();
        tempMsg.reward_relics_count = relicCount.ToString();
        tempMsg.reward_relics_tier = relicTier.ToString();

        // No dash follows the last pick, so three picks give a string like "4-17-9", and a count
        // of 0 leaves an empty string.
        for (int i = 0; i < heroCount; i++)
        {
            if (i == heroCount - 1)
            {
                heroListString += Monster.GetRandomIndexDicHero(-1).ToString();
            }
            else
            {
                heroListString += Monster.GetRandomIndexDicHero(-1).ToString() + "-";
            }
        }

        for (int i = 0; i < relicCount; i++)
        {
            if (i == relicCount - 1)
            {
                relicsListString += Relic.GetRandomIndexByTier(relicTier).ToString();
            }
            else
            {
                relicsListString += Relic.GetRandomIndexByTier(relicTier).ToString() + "-";
            }
        }

        tempMsg.reward_monster_id = heroListString;
        tempMsg.reward_relics_id = relicsListString;

        return tempMsg;
    }
}
