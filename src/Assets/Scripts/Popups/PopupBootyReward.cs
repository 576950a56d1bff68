/*
 * Shows and claims the booty reward. UI_InitReward refreshes Booty's reward slots, shows one icon
 * per slot and turns the slot counts into gold, iron and ruby amounts on screen. GetRewardBooty
 * later sends those same amounts to the server and credits them locally only after the server
 * accepts. UI_InitReward must run first, because the claim reads goldCount, ironCount and
 * rubyCount as scaled by it. CoGetRewardBooty keeps the loading overlay up around the server call
 * and hands back its result.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class PopupBootyReward : MonoBehaviour
{
    /// <summary>
    /// Icon slots match Booty.REWARD_TYPE by index, so there must be at least as many images as
    /// reward slots.
    /// </summary>
    public Image[] imgIcon;
    public Text txGold;
    public Text txIron;
    public Text txRuby;

    /// <summary>
    /// These hold slot counts during the loop and the scaled amounts after it. Gold is ulong
    /// because it is added to the ulong gold total.
    /// </summary>
    ulong goldCount = 0;
    int rubyCount = 0;
    int ironCount = 0;
    int rewardCount = 0;

    public void UI_InitReward()
    {
        Booty.UpdateBootyType();
        Booty.SendBootyCount();

        goldCount = 0;
        rubyCount = 0;
        ironCount = 0;
        rewardCount = 0;


        // Slot type 0 shows the gold icon, 1 ruby and 3 iron. Any other value, including the -1
        // that a finished claim leaves, hides that slot.
        for (int i = 0; i < Booty.REWARD_TYPE.Length; i++)
        {
            switch (Booty.REWARD_TYPE[i])
            {
                case 0:
                    imgIcon[i].gameObject.SetActive(true);
                    imgIcon[i].sprite = SpriteManager.Instance.IconGoldForBooty;
                    // Sizes the icon to its sprite's native pixel size.
                    imgIcon[i].gameObject.GetComponent<RectTransform>().sizeDelta = imgIcon[i].sprite.rect.size;
                    goldCount++;
                    break;
                case 3:
                    imgIcon[i].gameObject.SetActive(true);
                    imgIcon[i].sprite = SpriteManager.Instance.IconIronForBooty;
                    imgIcon[i].gameObject.GetComponent<RectTransform>().sizeDelta = imgIcon[i].sprite.rect.size;
                    ironCount++;
                    break;
                case 1:
                    imgIcon[i].gameObject.SetActive(true);
                    imgIcon[i].sprite = SpriteManager.Instance.IconRubyForBooty;
                    imgIcon[i].gameObject.GetComponent<RectTransform>().sizeDelta = imgIcon[i].sprite.rect.size;
                    rubyCount++;
                    break;
                default:
                    imgIcon[i].gameObject.SetActive(false);
                    break;
            }
        }
        rewardCount += (int)goldCount + ironCount + rubyCount;

        // Scales counts to amounts. For slots [0, 1, 3, 0, -1] the counts are 2 gold, 1 ruby and 1
        // iron, so gold becomes 4 times the stage's mimic drop, iron 2 and ruby 20.
        goldCount *= 2 * Formula.GetDropGoldByMimic((int)StatesCurrent.MAIN_STAGE);
        ironCount *= 2;
        rubyCount *= 20;
        txGold.text = " " + CommonUtil.GetDigitToAlphabetic(goldCount);
        txIron.text = "x " + ironCount;
        txRuby.text = "x " + rubyCount;
    }

    public void GetRewardBooty()
    {
        // Sends the kill count left over past the target, plus each resource total as it will be
        // after the reward, all as strings. Local totals stay unchanged until the server answers.
        StartCoroutine(CoGetRewardBooty((Booty.KILL_COUNT_TOTAL - Booty.TARGET_KILL_COUNT).ToString(), (StatesResources.GOLD + goldCount).ToString(), (StatesResources.RUBY + (ulong)rubyCount).ToString(), (StatesResources.IRON + (ulong)ironCount).ToString(), (bool OnComplete) =>
        {
            if (OnComplete)
            {
                // On success the kill count is zeroed and every slot is set to -1, which
                // UI_InitReward then hides. The amounts are credited after that.
                Booty.SetKillCount(0);


                for (int i = 0; i < Booty.REWARD_TYPE.Length; i++)
                {
                    Booty.REWARD_TYPE[i] = -1;
                }

                if (rubyCount > 0)
                {
                    StatesResources.IncomeRuby((ulong)rubyCount);
                }

                if (goldCount > 0)
                {
                    StatesResources.IncomeGold(goldCount);
                }

                if (ironCount > 0)
                {
                    StatesResources.IncomeIron((ulong)ironCount);
                }

                Singleton<Manager_Popup>.Instance.PopupClose(1039);
                Manager_Menu.Instance.UpdateBooty();
            }
            else
            {
                // On failure nothing is credited: the popup closes and a generic server error is
                // shown.
                Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopBootyReward, true);
                Singleton<ServerManager>.Instance.ShowErrorPopup(ServerManager.eErroType.FAIL_SERVER_ETC);
            }
        }));
    }

    IEnumerator CoGetRewardBooty(string booty_count, string save_gold_value, string save_gem_value, string save_iron_value, System.Action<bool> OnComplete)
    {
        Manager_Menu.Instance.Loading.SetActive(true);
        bool loadingAPI = true;
        bool retValue = false;

        Singleton<ServerManager>.Instance.Start_Co_API_BOOTY_REWARD(booty_count, save_gold_value, save_gem_value, save_iron_value, delegate (bool done) {
            loadingAPI = false;
            retValue = done;
        });

        // Polls once per frame until the server callback clears the flag.
        while (loadingAPI)
            yield return null;

        Manager_Menu.Instance.Loading.SetActive(false);

        OnComplete(retValue);
    }
}
