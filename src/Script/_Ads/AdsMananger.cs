/*
 * Shows rewarded video ads and grants the reward that matches whichever caller asked for one. Each
 * public Show method stores its context in fields: shop purchase data, a reward amount, or a
 * target object. ShowAdmobRewardVideo then records the reward type in REWARD_TYPE. It plays the
 * AdMob rewarded video if one is loaded and otherwise falls back to a Unity Ads placement. A
 * completed view from either network (AdMob OnAdRewarded, or a Unity Ads Finished result) reaches
 * CallBackFinish, which dispatches on REWARD_TYPE and then refreshes menu UI. REQUEST_REWORD_STATE
 * tracks the AdMob load lifecycle, and closing or a load failure resets it so a new request can
 * start.
 */
using GoogleMobileAds.Api;
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SocialPlatforms.Impl;

/// <summary>
/// Start triggers initialization, but every show path also calls InitAdmobRewardVideo, so showing
/// before Start still initializes.
/// </summary>
public class AdsMananger : SingletonShop<AdsMananger> {

	string ADMOB_APP_ID;
	string ADMOB_REWORD_PID;

	string ADMOB_APP_ID_TEST;
	string ADMOB_REWORD_PID_TEST;
		 
	RewardBasedVideoAd AdmobRewardBasedVideo;

	/// <summary>
	/// Load-state values stored in REQUEST_REWORD_STATE: NONE after a close or a failure, LOADING
	/// while a request is in flight, LOADED once OnAdLoaded fires.
	/// </summary>
	const int REQUEST_NONE = 0;
	const int REQUEST_LOADING = 1;
	const int REQUEST_LOADED = 2;

	/// <summary>
	/// Each Show method picks one of these codes and CallBackFinish switches on it, so a new reward
	/// needs a constant, a Show method and a case.
	/// </summary>
	const int REWARD_TYPE_SHOP = 0;
	const int REWARD_TYPE_MIMIC_RUBY = 1;
	const int REWARD_TYPE_REBIRTH = 2;
	const int REWARD_TYPE_MIMIC_GOLD = 3;
	const int REWARD_TYPE_MONSTER_TRAINING = 4;
	const int REWARD_TYPE_DEVIL_ALTAR = 5;
	const int REWARD_TYPE_MIMIC_DICE_TICKET = 6;
	const int REWARD_TYPE_GAME_CENTER_DICE_TICKET = 7;

	/// <summary>
	/// Static and written just before an ad is shown. It is read only when a completion callback
	/// fires, so the most recent Show call decides which reward is granted.
	/// </summary>
	static int REWARD_TYPE;

	static int REWARD_SHOP_TAB;
	static int REWARD_SHOP_DIC_INDEX;
	static string REWARD_SHOP_BUY_CODE;

	/// <summary>
	/// These are base amounts; CallBackFinish grants twice the stored value, e.g. 50 stored gives
	/// 100 rubies.
	/// </summary>
	static ulong REWARD_MIMIC_VALUE_RUBY;
	static ulong REWARD_MIMIC_VALUE_GOLD;
	static ulong REWARD_MIMIC_VALUE_DICE_TICKET;

	static int REQUEST_REWORD_STATE = REQUEST_NONE;

	/// <summary>
	/// Ensures the AdMob event handlers are subscribed once; without it every show would add
	/// another handler and grant the reward repeatedly.
	/// </summary>
	static bool IS_START_INIT;

	const string UNITY_ADS_REWARD = "rewardedVideo";

    /// <summary>
    /// Targets kept until the reward callback, which calls back into the matching one.
    /// </summary>
    PopupRebirthYesNo Rebirth;
    PopupMonsterUpgrade Training;
    Town_DevilAltar_GameObject DevilAltar;
    Game1_Dice GameDice;

    void Start()
    {
        InitAdmobRewardVideo();
    }

    //------------------------------------------------------------ Show
    public void ShowRewardVideo(int shopTab, int dicIndex, string buyCode)
    {
		REWARD_SHOP_TAB = shopTab;
		REWARD_SHOP_DIC_INDEX = dicIndex;
		REWARD_SHOP_BUY_CODE = buyCode;

		ShowAdmobRewardVideo(REWARD_TYPE_SHOP);
    }

	public bool ShowRewardVideoRuby(ulong value)
	{
        bool ret = false;
        REWARD_MIMIC_VALUE_RUBY = value;

        ShowAdmobRewardVideo(REWARD_TYPE_MIMIC_RUBY);

        return ret;
    }

	public bool ShowRewardVideoGold(ulong value)
	{
		bool ret = false;
		REWARD_MIMIC_VALUE_GOLD = value;

		ShowAdmobRewardVideo(REWARD_TYPE_MIMIC_GOLD);

		return ret;
	}

	public bool ShowRewardVideoDiceTicket(ulong value)
	{
		bool ret = false;
		REWARD_MIMIC_VALUE_DICE_TICKET = value;

		ShowAdmobRewardVideo(REWARD_TYPE_MIMIC_DICE_TICKET);

		return ret;
	}

    public bool ShowRewardVideoForRebirth(PopupRebirthYesNo rebirth)
    {
        bool ret = false;
        Rebirth = rebirth;
        // The result comes from ShowAdmobRewardVideo, which reports true once either network was
        // asked to show.
        ret = ShowAdmobRewardVideo(REWARD_TYPE_REBIRTH);

        return ret;
    }

    public bool ShowRewardVideoForTraining(PopupMonsterUpgrade training)
    {
        bool ret = false;
        Training = training;
        ShowAdmobRewardVideo(REWARD_TYPE_MONSTER_TRAINING);

        return ret;
    }

    public bool ShowRewardVideoForDevilAltar(Town_DevilAltar_GameObject devilAltar)
    {
        bool ret = false;
        DevilAltar = devilAltar;
        ShowAdmobRewardVideo(REWARD_TYPE_DEVIL_ALTAR);

        return ret;
    }

	public bool SHowRewardVideoForGameDice(Game1_Dice gameDice)
	{
		bool ret = false;
		GameDice = gameDice;
		ShowAdmobRewardVideo(REWARD_TYPE_GAME_CENTER_DICE_TICKET);

		return ret;
	}

	//------------------------------------------------------------ Admob
	public void InitAdmobRewardVideo()
	{
		if (IS_START_INIT == false)
		{
			IS_START_INIT = true;

			Advertisement.Initialize("UNITY_ADS_GAME_ID");

			ADMOB_APP_ID = "ADMOB_APP_ID_PLACEHOLDER";
			ADMOB_REWORD_PID = "ADMOB_REWARD_UNIT_ID_PLACEHOLDER";

			ADMOB_APP_ID_TEST = string.Empty;
			// Stored but not passed to any load or show call here; loads use ADMOB_REWORD_PID.
			ADMOB_REWORD_PID_TEST = "ca-app-pub-3940256099942544/5224354917";

			MobileAds.Initialize(ADMOB_APP_ID);
			AdmobRewardBasedVideo = RewardBasedVideoAd.Instance;

			// The reward is granted from OnAdRewarded, not OnAdClosed, so closing an AdMob video
			// early grants nothing.
			AdmobRewardBasedVideo.OnAdRewarded += AdmobRewardVideoRewarded;
			AdmobRewardBasedVideo.OnAdClosed += AdmobRewardVideoClosed;
			AdmobRewardBasedVideo.OnAdFailedToLoad += AdmobRewardVideoOnAdFailedToLoad;
			AdmobRewardBasedVideo.OnAdLoaded += AdmobRewardVideoAdLoaded;

			// Preloads immediately so the first show has a chance to use AdMob instead of the
			// fallback.
			RequestAdmobRewardVideo();
		}
	}

    void RequestAdmobRewardVideo()
    {
        // Skips when a load is already in flight or an ad is already loaded, so only one request
        // is pending at a time.
        if (REQUEST_REWORD_STATE != REQUEST_LOADING)
        {
            if (AdmobRewardBasedVideo.IsLoaded() == false)
            {
                AdRequest request = new AdRequest.Builder().Build();
                REQUEST_REWORD_STATE = REQUEST_LOADING;
                AdmobRewardBasedVideo.LoadAd(request, ADMOB_REWORD_PID);
            }
        }
    }

    bool ShowAdmobRewardVideo(int rewardIndex)
    {
        InitAdmobRewardVideo();

        bool ret = false;

        if (AdmobRewardBasedVideo.IsLoaded() == true)
        {
            // REWARD_TYPE must be set before Show so the rewarded event reads the right type.
            REWARD_TYPE = rewardIndex;
            AdmobRewardBasedVideo.Show();

            ret = true;
        }
        else
        {
            // Starts an AdMob load for the next show while Unity Ads serves this one.
            RequestAdmobRewardVideo();

            ret = true;
            ShowOptions option = new ShowOptions();
            option.resultCallback = HandleShowResult; // result ok handler

            REWARD_TYPE = rewardIndex;
            // The outcome of this Unity Ads placement arrives in HandleShowResult.
            Advertisement.Show(UNITY_ADS_REWARD, option);
        }

        return ret;
    }

    /// <summary>
    /// Runs after a completed view from either network; a REWARD_TYPE with no matching case only
    /// refreshes the UI below.
    /// </summary>
    void CallBackFinish()
    {
        switch (REWARD_TYPE)
        {
            case REWARD_TYPE_SHOP:

                SingletonShop<Manager_Shop>.InstanceManager.ItemBuyResult(REWARD_SHOP_TAB, REWARD_SHOP_DIC_INDEX, REWARD_SHOP_BUY_CODE, "ShowRewardVideo");
                break;

            case REWARD_TYPE_MIMIC_RUBY:

				Singleton<AppsflyerManager>.Instance.S_VideoTreasureEvent("1");
				StatesResources.IncomeRuby(REWARD_MIMIC_VALUE_RUBY * 2);

				// After the grant, reports the new ruby total to the server as a "mimic" item case
				// with the other fields set to "-1"; the response is ignored.
				Singleton<ServerManager>.Instance.Start_Co_API_ITEM_GET_CASE_PROCESS("mimic", "-1", "-1", "-1", "-1", "-1", "-1", StatesResources.RUBY.ToString(), "-1", "-1", string.Empty, string.Empty, "-1", "-1", "-1", (result) =>
				{

				});

                break;

			case REWARD_TYPE_MIMIC_GOLD:

				Singleton<AppsflyerManager>.Instance.S_VideoTreasureEvent("1");
				StatesResources.IncomeGold(REWARD_MIMIC_VALUE_GOLD * 2);

				// Same report as the ruby case, but the gold total sits in an earlier argument
				// slot.
				Singleton<ServerManager>.Instance.Start_Co_API_ITEM_GET_CASE_PROCESS("mimic", "-1", "-1", "-1", "-1", "-1", StatesResources.GOLD.ToString(), "-1", "-1", "-1", string.Empty, string.Empty, "-1", "-1", "-1", (result) =>
				{

				});

				break;

            case REWARD_TYPE_REBIRTH:

				Singleton<AppsflyerManager>.Instance.S_VideoPrestigeEvent("1");
                Rebirth.RetRebirthAds();
                
                break;

            case REWARD_TYPE_MONSTER_TRAINING:

				Singleton<AppsflyerManager>.Instance.S_Video6StarEvent("1");
				Training.ResultTrainingStartAds();
                break;

            case REWARD_TYPE_DEVIL_ALTAR:

				Singleton<AppsflyerManager>.Instance.S_VideoAltarEvent("1");
				DevilAltar.ResultUseStartAds();

                break;

			case REWARD_TYPE_MIMIC_DICE_TICKET:

				Singleton<AppsflyerManager>.Instance.S_VideoTreasureEvent("1");
				StatesResources.IncomeDiceTicket(REWARD_MIMIC_VALUE_DICE_TICKET * 2);

				// The dice ticket total goes in the third-from-last string argument.
				Singleton<ServerManager>.Instance.Start_Co_API_ITEM_GET_CASE_PROCESS("mimic", "-1", "-1", "-1", "-1", "-1", "-1", "-1", "-1", "-1", string.Empty, string.Empty, "-1", StatesResources.DICE_TICKET.ToString(), "-1", (result) =>
				{

				});

				break;

			case REWARD_TYPE_GAME_CENTER_DICE_TICKET:

				Singleton<AppsflyerManager>.Instance.S_VideoDiceTicketEvent("1");
				GameDice.ResultAdsForDiceTicket();

				break;

        }

        // Refreshes buff, cooldown and mailbox UI after every reward type.
        Manager_Menu.Instance.UI_UpdateBuffSpeedTime();
        Manager_Menu.Instance.UI_UpdateBuffStatsTime();
        Manager_Menu.Instance.UI_UpdateCoolTimeStateChange();
        Manager_Menu.Instance.UpdateNewMailbox();
    }

    /// <summary>
    /// Reached only from a failed Unity Ads show. It opens the not-ready popup and resets the AdMob
    /// load state so a later show can request again.
    /// </summary>
    void CallBackFail()
    {
        Singleton<Manager_Popup>.Instance.PopupOpen(POPUP_TYPE.ADS_NOT_READY);

        REQUEST_REWORD_STATE = REQUEST_NONE;
        Manager_Menu.Instance.UI_UpdateBuffSpeedTime();
        Manager_Menu.Instance.UI_UpdateBuffStatsTime();
        Manager_Menu.Instance.UI_UpdateCoolTimeStateChange();
        Manager_Menu.Instance.UpdateNewMailbox();
    }

    void AdmobRewardVideoRewarded(object sender, Reward args)
    {
        CallBackFinish();
    }

    /// <summary>
    /// Resets the state before requesting because RequestAdmobRewardVideo ignores calls while the
    /// state is LOADING.
    /// </summary>
    void AdmobRewardVideoClosed(object sender, EventArgs args)
    {
        REQUEST_REWORD_STATE = REQUEST_NONE;
        RequestAdmobRewardVideo();
    }

    void AdmobRewardVideoOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        // Only resets the state; no retry happens here, and the next show or close triggers a new
        // request.
        REQUEST_REWORD_STATE = REQUEST_NONE;
    }

    void AdmobRewardVideoAdLoaded(object sender, EventArgs args)
    {
        REQUEST_REWORD_STATE = REQUEST_LOADED;
    }

    //----------------------------------------------- UnityAds
    void HandleShowResult(ShowResult result)
    {
        // Finished grants the reward; Skipped grants nothing but still refreshes the UI; Failed
        // shows the not-ready popup.
        if (result == ShowResult.Finished)
        {
            CallBackFinish();
        }
        else if (result == ShowResult.Skipped)
        {
            Manager_Menu.Instance.UI_UpdateBuffSpeedTime();
            Manager_Menu.Instance.UI_UpdateBuffStatsTime();
            Manager_Menu.Instance.UI_UpdateCoolTimeStateChange();
            Manager_Menu.Instance.UpdateNewMailbox();
        }
        else if (result == ShowResult.Failed)
        {
            CallBackFail();
        }
    }

    //------------------------------------------------------------ ETC
    public bool IsConnectedInternet()
    {
        bool ret = false;
        // True for local-network or carrier-data reachability; NotReachable and any other value
        // give false.
        switch (Application.internetReachability)
        {

            case NetworkReachability.NotReachable:
                {
                    ret = false;
                    break;
                }

            // 와이파이로 연결되었음
            case NetworkReachability.ReachableViaLocalAreaNetwork:
                ret = true;
                break;

            // 셀룰러 전송망(2G/3G/LTE)을 통해 도달 가능
            case NetworkReachability.ReachableViaCarrierDataNetwork:
                ret = true;
                break;

            default:
                ret = false;
                break;
        }

        return ret;
    }
}
