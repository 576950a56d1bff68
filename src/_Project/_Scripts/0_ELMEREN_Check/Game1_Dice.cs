/*
 * Runs one turn of the dice board game: it rolls the die, works out the path and the landing tile,
 * draws a weighted reward, and confirms the new totals with the server before handing the path to
 * Game1DiceActor to animate. Results are first built in the TEMP_ fields and copied into
 * GameVariables only when the server call succeeds, so a failed request leaves the shared state
 * unchanged. The end event of the dice Spine clip starts the actor's walk. When the piece settles,
 * the actor calls FinishMoveActor, which unlocks the buttons and opens the reward popup. The ad
 * button asks the server for one extra ticket and then refreshes the cooldown display.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Spine;
using Spine.Unity;
using GooglePlayGames; 
using GooglePlayGames.BasicApi; 
using UnityEngine.SocialPlatforms; 
using LitJson;
using Facebook.Unity;

public class Game1_Dice : MonoBehaviour
{

	/// <summary>
	/// Both arrays are indexed by tile number 0-24. Start copies the Tile transforms into
	/// GameVariables.MoveTileTrans, and the actor calls TileScript[n].StartMove when it lands on
	/// tile n.
	/// </summary>
	public GameObject[]	Tile 				= new GameObject[25];
	public TileCommon[] TileScript 			= new TileCommon[25];

	public GameObject Actor 				= null;
	public GameObject Dice 					= null;

	public Button BtRoll					= null;
	public Button BtCancel					= null;
	public Button BtAd						= null;

	public Text   TxDiceTicket              = null;
	public Text   TxBoardMsg              	= null;
	public Text   TxAdTime              	= null;

	public SkeletonGraphic _Spine; 
	/// <summary>
	/// dice_num holds one clip per die face and is indexed by CURRENT_DICE_NUM - 1.
	/// </summary>
	[HeaderAttribute("Animation")]
	public AnimationReferenceAsset[] dice_num;
	AnimationReferenceAsset targetAnimation;
	
	/// <summary>
	/// Working copies for the roll in progress; DiceRolling fills them and copies them into
	/// GameVariables only after the server confirms.
	/// </summary>
	public static int TEMP_DICE_SELECTED_POS = 0;
	public static List<int> TEMP_HERO_PATH = new List<int>();
	/// <summary>
	/// True from the start of a roll until FinishMoveActor; while it is set, UI_SetLockButton
	/// disables the roll, cancel and ad buttons.
	/// </summary>
	private bool IS_PLAYING_GAMING = false;
	/// <summary>
	/// The index into the chosen reward list and which list it is (GameDice.REWARD_NORMAL or
	/// REWARD_SPECIAL); RewardDice sets both to -1 when the landing tile gives no reward.
	/// </summary>
	private int TEMP_REWARD_INDEX = 0;
	private int TEMP_REWARD_TYPE = 0;

	/// <summary>
	/// Reused across rolls. UpdateServerMessage rewrites it for monster or relic rewards, and
	/// OpenRewardPopup later parses the chosen id back out of it.
	/// </summary>
	private ServerMessage MessageForMonsAndRelics = new ServerMessage();

    private void Start()
    {
		_Spine.AnimationState.Event += HandleEvent;

		// MoveTileTrans must be filled before InitState, because the actor places itself from it.
		for (int i = 0; i < 25; i++)
		{
			GameVariables.MoveTileTrans[i] = Tile[i].transform;
		}
		
		Actor.GetComponent<Game1DiceActor>().InitState(this);
	}

	private void OnEnable() 
	{
		// Runs each time the board is shown; it clears any pending path and restores the idle UI.
		IS_PLAYING_GAMING = false;
		InitHeroPath();
		UI_SetLockButton();
		UI_UpdateDiceTicket((int)StatesResources.GetDiceTicket());

		TxBoardMsg.text = LanguageData.NORMALGAME_TEXT[166];
		UI_UpdateStateChange();
	}

	public void DiceRolling()
	{
		// With no tickets the roll is refused and the roll button is greyed out.
		if(StatesResources.DICE_TICKET < 1)
		{
			UI_SetLockButton();
			return;
		}

		IS_PLAYING_GAMING = true;
		UI_SetLockButton();
		// The display shows the spent ticket at once; the stored count drops only after the server
		// confirms.
		UI_UpdateDiceTicket((int)(StatesResources.GetDiceTicket() - 1));

		// The integer overload of Random.Range excludes its upper bound, so the roll is 1 to 6.
		GameVariables.CURRENT_DICE_NUM = Random.Range(1, 7);

		InitHeroPath();
		// SetHeroPath advances this copy. Afterwards TEMP_DICE_SELECTED_POS holds the final tile
		// after any warp, and RewardDice picks the reward from that tile.
		TEMP_DICE_SELECTED_POS = GameVariables.DICE_SELECTED_POS;
		SetHeroPath(GameVariables.CURRENT_DICE_NUM);

		RewardDice();

		StartCoroutine(CoResultDice((bool isDone) =>
		{
			// On a failed request the shown ticket count is restored and nothing is committed.
			if (!isDone)
			{
				IS_PLAYING_GAMING = false;
				UI_SetLockButton();
				UI_UpdateDiceTicket((int)StatesResources.GetDiceTicket());
				Singleton<ServerManager>.Instance.ShowErrorPopup(ServerManager.eErroType.FAIL_SERVER_ETC);
				return;
			}

			GameVariables.HERO_PATH.Clear();
			for (int i = 0; i < TEMP_HERO_PATH.Count; i++)
			{
				GameVariables.HERO_PATH.Add(TEMP_HERO_PATH[i]);
			}
			GameVariables.DICE_SELECTED_POS = TEMP_DICE_SELECTED_POS;
			GameVariables.REWARD_TYPE 	= TEMP_REWARD_TYPE;
			GameVariables.REWARD_INDEX 	= TEMP_REWARD_INDEX;

			// 주사위 티켓에 대한 감소처리는 리워드 계산에 영향을 미치므로 리워드 계산이 끝난후 실행
			StatesResources.SpentDiceTicket(1);

			// The end event of this dice-face clip, handled in HandleEvent, starts the actor's
			// movement.
			targetAnimation = dice_num[GameVariables.CURRENT_DICE_NUM-1];
			SetAnimation();

			SoundManager.Instance.FxDiceThrow();

			// Monster (5) and relic (4) rewards are not added locally. A random item is chosen and
			// sent to the mailbox, and the new-mail badge is set once that call succeeds.
			if (GameVariables.REWARD_ITEM == 5 || GameVariables.REWARD_ITEM == 4)
			{
				UpdateServerMessage(GameVariables.REWARD_ITEM);

				int itemCase = 0;

				if (GameVariables.REWARD_ITEM == 5)
				{
					itemCase = Mailbox.DICE_MONSTER;
				}
				else
				{
					itemCase = Mailbox.DICE_RELICS;
				}

				Singleton<ServerManager>.Instance.Start_Co_API_MSG_SEND(itemCase.ToString(), MessageForMonsAndRelics, string.Empty, (bool done) =>
				{
					if (done)
					{
						StatesCurrent.NEW_ICON_MAIL = true;
						Manager_Menu.Instance.UpdateNewMailbox();
					}
				});
			}
		}));
	}

	/// <summary>
	/// Called by the actor once the piece has settled. REWARD_TYPE is -1 when the final tile gave
	/// no reward, and then no popup opens. A special reward opens its popup only after the fade
	/// coroutine reports full fade.
	/// </summary>
	public void FinishMoveActor(bool isSpecialReward)
	{
		IS_PLAYING_GAMING = false;
		UI_SetLockButton();

		InitHeroPath();

        if(	GameVariables.REWARD_TYPE != -1)
        {
			if (isSpecialReward)
			{
				StartCoroutine(Manager_Menu.Instance.CoRebirthFadeInOut((bool onFadeMax) =>
				{
					if (onFadeMax)
					{
						OpenRewardPopup();
					}
				}));
			}
			else
			{
				OpenRewardPopup();
			}
        }
		UI_UpdateDiceTicket((int)StatesResources.GetDiceTicket());
		TxBoardMsg.text = LanguageData.NORMALGAME_TEXT[166];
	}

	public void ShowAdsForDIceTIcket()
	{
		SingletonShop<AdsMananger>.InstanceAds.SHowRewardVideoForGameDice(this);
	}

	/// <summary>
	/// Asks the server to set the ticket total to one more than the current count. Only on success
	/// is the ticket added locally and the ad cooldown reloaded. Either way, the roll button is
	/// afterwards enabled or greyed by the resulting ticket count.
	/// </summary>
	public void ResultAdsForDiceTicket()
	{
		StartCoroutine(CoAdsTicketResult ((StatesResources.DICE_TICKET + 1).ToString(), (bool isDone) =>
		{
			if (isDone)
			{
				StatesResources.IncomeDiceTicket(1);

				Singleton<DataManager>.Instance.LoadTimeCoolDiceTicket(string.Empty, false);
			}
            else
            {
				Singleton<ServerManager>.Instance.ShowErrorPopup(ServerManager.eErroType.FAIL_SERVER_ETC);
            }

			UI_UpdateDiceTicketCoolTime();
			UI_UpdateDiceTicket((int)StatesResources.GetDiceTicket());
			UI_UpdateStateChange();
			if(StatesResources.DICE_TICKET < 1)
			{
				BtRoll.enabled = false;
				BtRoll.image.sprite = SpriteManager.Instance.ButtonGrayLarge;
			}
			else
			{
				BtRoll.enabled = true;
				BtRoll.image.sprite = SpriteManager.Instance.ButtonOrangeLarge;
			}
		}));
	}

	public void UI_UpdateDiceTicketCoolTime()
	{
		// Shows minutes and seconds, so 125 seconds reads 02:05. At zero it marks the ad ticket
		// ready and re-enables the ad button through UI_UpdateStateChange.
		if(Shop.COOL_DICE_TICKET_TIME > 0)
		{
			TxAdTime.text = (Shop.COOL_DICE_TICKET_TIME / 60).ToString("D2") + ":" + (Shop.COOL_DICE_TICKET_TIME % 60).ToString("D2");
		}
		else
		{
			TxAdTime.text = "00:00";
			Shop.COOL_DICE_TICKET_READY = true;
			UI_UpdateStateChange();
		}
	}


	/// <summary>
	/// REWARD_ITEM codes come from CoResultDice: 1 ruby, 3 iron, 6 ticket, 4 relic, 5 monster.
	/// Ruby, iron and ticket amounts are added locally here after the server has stored the new
	/// totals. Monster and relic ids come from the message built in DiceRolling. If the chosen
	/// entry had no positive amount, REWARD_ITEM stays -1 and the generic popup opens with nothing
	/// added.
	/// </summary>
	private void OpenRewardPopup()
	{
		if (GameVariables.REWARD_ITEM == 5 || GameVariables.REWARD_ITEM == 4)
		{
			int MonAndRelicsnID = 0;

			if (GameVariables.REWARD_ITEM == 5)
			{
				MonAndRelicsnID = int.Parse(MessageForMonsAndRelics.reward_monster_id);
			}
			else
			{
				MonAndRelicsnID = int.Parse(MessageForMonsAndRelics.reward_relics_id);
			}

			Singleton<Manager_Popup>.Instance.PopMonsterAndRelicsReward.GetComponent<PopupMonsterAndRelicsReward>().SetInit(GameVariables.REWARD_ITEM, MonAndRelicsnID, 1);
			Singleton<Manager_Popup>.Instance.PopupOpen(Singleton<Manager_Popup>.Instance.PopMonsterAndRelicsReward);
		}
		else
		{
			Singleton<Manager_Popup>.Instance.PopupOpen(25);

			switch (GameVariables.REWARD_ITEM)
			{
				case 1:
					StatesResources.IncomeRuby((ulong)GameVariables.REWARD_COUNT);
					break;

				case 3:
					StatesResources.IncomeIron((ulong)GameVariables.REWARD_COUNT);
					break;

				case 6:
					StatesResources.IncomeDiceTicket((ulong)GameVariables.REWARD_COUNT);
					break;
			}
		}
	}

	private void InitHeroPath()
	{
		TEMP_HERO_PATH.Clear();
	}

	/// <summary>
	/// Records every tile stepped on, then applies warps. Start tiles 14-19 wrap past 19 to 0, so
	/// 17 with a roll of 5 gives 18, 19, 0, 1, 2. Inner tiles 20-24 wrap past 24 to 0. In the
	/// default case a start of 13 or less with a roll of at most 6 stays within 19.
	/// </summary>
	private void SetHeroPath(int diceNum)
	{

		int movePosIndex = 0;

		switch (TEMP_DICE_SELECTED_POS)
		{

			case 14:
			case 15:
			case 16:
			case 17:
			case 18:
			case 19:
				for (int i = 0; i < diceNum; i++)
				{
					movePosIndex = TEMP_DICE_SELECTED_POS + (i + 1);
					if (movePosIndex > 19)
					{
						movePosIndex -= 20;
					}

					TEMP_HERO_PATH.Add(movePosIndex);
					if (i == diceNum - 1)
						TEMP_DICE_SELECTED_POS = movePosIndex;
				}
				break;

			case 10:
				// Adding 9 sends the first step to 20 (10 + 9 + 1), so from tile 10 a roll of 6
				// gives 20, 21, 22, 23, 24, 0.
				TEMP_DICE_SELECTED_POS += 9;
				for (int i = 0; i < diceNum; i++)
				{
					movePosIndex = TEMP_DICE_SELECTED_POS + (i + 1);
					if (movePosIndex > 24)
					{
						movePosIndex -= 25;
					}

					TEMP_HERO_PATH.Add(movePosIndex);
					if (i == diceNum - 1)
						TEMP_DICE_SELECTED_POS = movePosIndex;
				}
				break;

			case 20:
			case 21:
			case 22:
			case 23:
			case 24:
				for (int i = 0; i < diceNum; i++)
				{
					movePosIndex = TEMP_DICE_SELECTED_POS + (i + 1);
					if (movePosIndex > 24)
					{
						movePosIndex -= 25;
					}

					TEMP_HERO_PATH.Add(movePosIndex);
					if (i == diceNum - 1)
						TEMP_DICE_SELECTED_POS = movePosIndex;
				}
				break;

			default:
				for (int i = 0; i < diceNum; i++)
				{
					movePosIndex = TEMP_DICE_SELECTED_POS + (i + 1);

					TEMP_HERO_PATH.Add(movePosIndex);
					if (i == diceNum - 1)
						TEMP_DICE_SELECTED_POS = movePosIndex;
				}
				break;
		}

		// Only the final position is moved here; the path still ends on the warp tile, and the
		// actor uses that to play the warp.
		switch(TEMP_DICE_SELECTED_POS)
		{

			case 3:
			case 9:
			case 12:
			case 16:

				// Random.Range(0, 4) gives 0-3, so the piece lands on 0, 5, 10 or 15.
				TEMP_DICE_SELECTED_POS = Random.Range(0, 4) * 5;
				break;


			case 1:
			case 2:
			case 6:
			case 8:
			case 13:
			case 14:
			case 17:
			case 19:
				break;

			case 20:
			case 21:
			case 23:
			case 24:
				TEMP_DICE_SELECTED_POS = 0;
				break;

			case 22:
				break;

			case 10:
				break;

			case 0:
			case 5:
			case 15:
				break;

			default:
				break;
		}

	}

	private void RewardDice()
	{
		// Both fields start at -1, so tiles with no reward leave them that way. Only the center
		// tile 22 (special) and tiles 4, 7, 11 and 18 (normal) draw a reward. This runs on the
		// post-warp tile, so after a warp the tile is 0, 5, 10 or 15 and gives no reward.
		TEMP_REWARD_INDEX = -1;
		TEMP_REWARD_TYPE = -1;
		switch (TEMP_DICE_SELECTED_POS)
		{
			case 3:
			case 9:
			case 12:
			case 16:
				break;

			case 1:
			case 2:
			case 6:
			case 8:
			case 13:
			case 14:
			case 17:
			case 19:
				break;

			case 20:
			case 21:
			case 23:
			case 24:
				break;

			case 22:
				Dice_Reward(GameDice.REWARD_SPECIAL);
				break;

			case 10:
				break;

			case 0:
			case 5:
			case 15:
				break;

			default:
				Dice_Reward(GameDice.REWARD_NORMAL);
				break;
		}
	}

	private void UI_SetLockButton()
	{
		BtCancel.enabled 	= !IS_PLAYING_GAMING;
		BtRoll.enabled 		= !IS_PLAYING_GAMING;
		BtAd.enabled 		= !IS_PLAYING_GAMING;
		if(IS_PLAYING_GAMING)
		{
			BtRoll.image.sprite = SpriteManager.Instance.ButtonGrayLarge;
		}
		else
		{
			BtRoll.image.sprite = SpriteManager.Instance.ButtonOrangeLarge;
		}
		
		// This check runs last, so with no tickets the roll button stays disabled even when no
		// game is in progress.
		if(StatesResources.DICE_TICKET < 1)
		{
			BtRoll.enabled = false;
			BtRoll.image.sprite = SpriteManager.Instance.ButtonGrayLarge;
		}
	}

	private void UI_UpdateDiceTicket(int count)
	{
		TxDiceTicket.text = count.ToString();
	}

	// ======================================================================================
	// Dice
	//=================================================================

	public void Dice_Reward(int case_index)
	{
		// Weighted draw: RandNum is 0-999, and rates are summed until RandNum falls below the
		// running total. Rates 500, 300, 200 with RandNum 650 give index 1. If the rates sum to no
		// more than RandNum, the index stays 0.
		int RandNum = 0;
		int RandRate = 0;

		List<DiceRewardInfo> CurrentReward = null;

		TEMP_REWARD_TYPE = case_index;
		TEMP_REWARD_INDEX = 0;

		RandNum = Random.Range(0, 1000);

		switch (TEMP_REWARD_TYPE)
		{
			case GameDice.REWARD_NORMAL: CurrentReward = GameDice.DICE_REWARD_INFO_NORMAL; break;
			case GameDice.REWARD_SPECIAL: CurrentReward = GameDice.DICE_REWARD_INFO_SPECIAL; break;
		}

		for (int i = 0; i < CurrentReward.Count; i++)
		{
			RandRate += CurrentReward[i].GetRate();

			if (RandNum < RandRate)
			{
				TEMP_REWARD_INDEX = i;
				break;
			}
		}
	}
	
	private void UpdateServerMessage(int type)
	{
		// One item at tier 1 is requested. The fields for the other kind keep count 0, tier 1 and
		// an empty id.
		MessageForMonsAndRelics.Reset();

		int count_monster = 0;
		int tier_monster = 1;

		string ret_monster_id = string.Empty;

		int count_relis = 0;
		int tier_relis = 1;
		
		string ret_relis_id = string.Empty;

		if (type == 5)
		{
			count_monster = 1;
			tier_monster = 1;
			ret_monster_id = Monster.GetRandomIndexDicHeroGetType(1).ToString();
  
		}
		else
		{
			count_relis = 1;
			tier_relis = 1;
			ret_relis_id = Relic.GetRandomIndexByTier(tier_relis).ToString();
		}

		MessageForMonsAndRelics.reward_monster_count = count_monster.ToString();
		MessageForMonsAndRelics.reward_monster_tier = tier_monster.ToString();
		MessageForMonsAndRelics.reward_relics_count = count_relis.ToString();
		MessageForMonsAndRelics.reward_relics_tier = tier_relis.ToString();

		MessageForMonsAndRelics.reward_monster_id = ret_monster_id;
		MessageForMonsAndRelics.reward_relics_id = ret_relis_id;
	}


	public void UI_UpdateStateChange()
	{
		// The ad button works when the cooldown is flagged ready or has run out; otherwise it is
		// greyed and shows the remaining mm:ss.
		if (Shop.COOL_DICE_TICKET_READY || Shop.COOL_DICE_TICKET_TIME <= 0)
		{
			TxAdTime.text = "00:00";
			BtAd.enabled = true;
			BtAd.image.color = Color.white;
		}
		else
		{
			TxAdTime.text = (Shop.COOL_DICE_TICKET_TIME / 60).ToString("D2") + ":" + (Shop.COOL_DICE_TICKET_TIME % 60).ToString("D2");
			BtAd.enabled = false;
			BtAd.image.color = Color.grey;
		}
	}

	private void SetAnimation()
	{
		_Spine.AnimationState.SetAnimation(0, targetAnimation, false);
	}
	
	private void HandleEvent (TrackEntry entry, Spine.Event e) 
	{
		// Any event whose name contains "end" counts as the roll finishing; the board message then
		// shows the rolled number in place of [number_dice].
		if(e.Data.Name.Contains("end"))
		{
			Actor.GetComponent<Game1DiceActor>().StartMoveActor();
			TxBoardMsg.text = LanguageData.NORMALGAME_TEXT[167].Replace("[number_dice]", GameVariables.CURRENT_DICE_NUM.ToString());
		}
	}

	private IEnumerator CoResultDice(System.Action<bool> onComplete)
	{
		Manager_Menu.Instance.Loading.SetActive(true);
		bool loadingAPI = true;

		bool retValue = false;

		// The server receives absolute totals rather than increments, with -1 for fields that are
		// not sent. Ruby, iron and ticket totals add the reward to the current amount.
		int rewardRuby = -1;
		int rewardIron = -1;
		int rewardTicket = -1;
		int rewardRelics = -1;
		int rewardMonster = -1;

		GameVariables.REWARD_ITEM = -1;
		
		List<DiceRewardInfo> CurrentReward = null;

		switch (TEMP_REWARD_TYPE)
		{
			case GameDice.REWARD_NORMAL: CurrentReward = GameDice.DICE_REWARD_INFO_NORMAL; break;
			case GameDice.REWARD_SPECIAL: CurrentReward = GameDice.DICE_REWARD_INFO_SPECIAL; break;
		}

		// CurrentReward is null when the tile gave no reward, so REWARD_ITEM stays -1. Only the
		// first positive amount, checked in the order ruby, iron, ticket, relic, monster, is used.
		if(CurrentReward != null)
		{
			ulong tempRes;
			if (CurrentReward[TEMP_REWARD_INDEX].GetAmountRuby() > 0)
			{
				GameVariables.REWARD_ITEM = 1;
				GameVariables.REWARD_COUNT = CurrentReward[TEMP_REWARD_INDEX].GetAmountRuby();

				tempRes = StatesResources.RUBY;
				rewardRuby = GameVariables.REWARD_COUNT + (int)tempRes;
			}
			else if (CurrentReward[TEMP_REWARD_INDEX].GetAmountIronbar() > 0)
			{
				GameVariables.REWARD_ITEM = 3;
				GameVariables.REWARD_COUNT = CurrentReward[TEMP_REWARD_INDEX].GetAmountIronbar();

				tempRes = StatesResources.IRON;
				rewardIron = GameVariables.REWARD_COUNT + (int)tempRes;
			}
			else if (CurrentReward[TEMP_REWARD_INDEX].GetAmountTicket() > 0)
			{
				GameVariables.REWARD_ITEM = 6;
				GameVariables.REWARD_COUNT = CurrentReward[TEMP_REWARD_INDEX].GetAmountTicket();

				tempRes = StatesResources.DICE_TICKET;
				rewardTicket = GameVariables.REWARD_COUNT + (int)tempRes;
			}
			else if (CurrentReward[TEMP_REWARD_INDEX].GetAmountRelics() > 0)
			{
				GameVariables.REWARD_ITEM = 4;
				GameVariables.REWARD_COUNT = CurrentReward[TEMP_REWARD_INDEX].GetAmountRelics();

				rewardRelics = GameVariables.REWARD_COUNT;
			}
			else if (CurrentReward[TEMP_REWARD_INDEX].GetAmountMonster() > 0)
			{
				GameVariables.REWARD_ITEM = 5;
				GameVariables.REWARD_COUNT = CurrentReward[TEMP_REWARD_INDEX].GetAmountMonster();

				rewardMonster = GameVariables.REWARD_COUNT;
			}
		}

		// The ticket field takes off the ticket being spent. With 3 tickets and a ticket reward of
		// 2, rewardTicket is 5 and 4 is sent; with no ticket reward, 2 is sent.
		Singleton<ServerManager>.Instance.Start_Co_API_ITEM_GET_CASE_PROCESS(  "dice", "-1", "-1", "-1", "-1", "-1", "-1", (rewardRuby).ToString(), "-1", 
																		       (rewardIron).ToString(), "-1", "-1", "-1",
                                                                               ((rewardTicket > 0 ? (ulong)rewardTicket : (ulong)StatesResources.DICE_TICKET) - 1).ToString(),
																			   TEMP_DICE_SELECTED_POS.ToString(), 
																			   ret => 
																			   { 
																				   loadingAPI = false; 
																				   retValue = ret;
																			   });
		// Polls once per frame until the server callback clears loadingAPI.
		while (loadingAPI)
		{
			yield return null;
		}
        
		Manager_Menu.Instance.Loading.SetActive(false);
		onComplete.Invoke(retValue);
	}


	private IEnumerator CoAdsTicketResult (string reward_diceTicket, System.Action<bool> OnComplete)
	{
		Manager_Menu.Instance.Loading.SetActive(true);
		bool loadingAPI = true;
		bool retValue = false;

		Singleton<ServerManager>.Instance.Start_Co_API_ITEM_USE_CASE_PROCESS(  "dice", 
																				 "ads",
                                                                              "-1", "-1", "-1", "-1", "-1", "-1", "-1", "-1",
																				 reward_diceTicket, 
																				 "-1", "-1", "-1", (ret) => 
		{
			// The reply is split on '|'. The first field must be "100" for success, and an
			// optional second field is parsed as the start time of the ad ticket cooldown.
			string[] temp_Ret = ret.Split('|');
			retValue = temp_Ret[0].Equals("100");

			if(temp_Ret.Length > 1) {
				Shop.DICE_TICKET_COOL_START_TIME = System.DateTime.Parse(temp_Ret[1]);
			}

			loadingAPI = false; 
		});

		while (loadingAPI)
		{
			yield return null;
		}

		Manager_Menu.Instance.Loading.SetActive(false);
		OnComplete.Invoke(retValue);
	}
}
