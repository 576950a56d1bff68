/*
 * Draws one row of the quest or achievement list and lets the player claim its ruby reward.
 * UI_Init stores the row's kind, index and owning popup, sets the icon and texts, then calls
 * UI_UpdateDetail. UI_UpdateDetail reads shared progress from Quest or Achievments, fills the
 * counts, picks the button state and ends with SetFont. ClickReward sends the new ruby total and a
 * progress string to the server through one of two coroutines. On success it marks the reward
 * claimed and asks the parent popup to refresh its whole list; on failure it shows an error popup.
 */
using UnityEngine;
using UnityEngine.UI;
using Stores;
using System;
using System.Collections;

public class QuestDetailList : MonoBehaviour
{
	// Quest info.
	public Image Icon;
	public Text Name;
	public Text Explain;

	// State.
	public Text CurrentCount;
	public Text GoalCount;
	public Text Per;

	// Button Text.
	public Text ReceiveButton_Value;
	public Text ReceiveButton_Explain;

	// Button Image.
	public GameObject RewardTextValue;
	public GameObject RewardTextExplain;
	public GameObject RewardIcon;
	public GameObject RewardButton;

	// Index.
	private int INDEX;
	private int TYPE; // 0=Quest, 1=Achievments

	// Parents.
	private PopupQuestAndAchieve ParentsObj;

	/////////////////////////////////////////////////////////////////////////////////////

	/*
	 *   FONT SETTING
	 */
	private int CURRENT_LANGUAGE = -1;
	private void SetFont()
	{
		// Runs only when the language option has changed since the last call, so repeated
		// refreshes skip the Resources.Load.
		if (this.CURRENT_LANGUAGE != StatesCurrent.OPT_LANGUAGE)
		{
			this.CURRENT_LANGUAGE = StatesCurrent.OPT_LANGUAGE;

			Font LangFont = (Font)Resources.Load("Fonts/" + LanguageConst.LANG_FONT_NAME[this.CURRENT_LANGUAGE]);
			this.Name.font = LangFont;
			this.Explain.font = LangFont;
			this.CurrentCount.font = LangFont;
			this.GoalCount.font = LangFont;
			this.Per.font = LangFont;

			this.ReceiveButton_Value.font = LangFont;
			this.ReceiveButton_Explain.font = LangFont;

			// Name and explain text are set again here together with the new font.
			switch (TYPE)
			{
				case 0:
					this.Name.text = LanguageData.QUEST_NAME[INDEX];
					this.Explain.text = LanguageData.QUEST_EXP[INDEX];
					break;

				case 1:
					this.Name.text = LanguageData.ACHIVE_NAME[INDEX];
					this.Explain.text = LanguageData.ACHIVE_EXP[INDEX];
					break;
			}
		}
	}

	/*
	 *   UI UPDATE
	 */
	public void UI_Init(int type, int index, PopupQuestAndAchieve parentsObj)
	{
		// Must run before UI_UpdateDetail or ClickReward, since both branch on TYPE and INDEX; a
		// TYPE other than 0 or 1 leaves the icon and texts untouched.
		this.TYPE = type;
		this.INDEX = index;
		this.ParentsObj = parentsObj;

		switch (TYPE)
		{
			case 0:
				this.Icon.sprite = SpriteManager.Instance.IconQuest[INDEX];
				this.Name.text = LanguageData.QUEST_NAME[INDEX];
				this.Explain.text = LanguageData.QUEST_EXP[INDEX];
				break;

			case 1:
				this.Icon.sprite = SpriteManager.Instance.IconAchieve[INDEX];
				this.Name.text = LanguageData.ACHIVE_NAME[INDEX];
				this.Explain.text = LanguageData.ACHIVE_EXP[INDEX];
				break;
		}

		this.UI_UpdateDetail();
	}

	public void UI_UpdateDetail()
	{
		switch (TYPE)
		{
			case 0:
				// The quest goal is the fixed count from QUEST_INFO.
				GoalCount.text = Quest.QUEST_INFO[INDEX].GetCount().ToString();
				// A claimed quest shows the done text with a gray, disabled button, and the
				// current count is shown equal to the goal.
				if (Quest.COMPLETE_STATE[INDEX])
				{
					CurrentCount.text = GoalCount.text;
					RewardIcon.SetActive(false);
					RewardTextValue.SetActive(false);
					RewardTextExplain.SetActive(true);
					RewardTextExplain.GetComponent<Text>().text = LanguageData.NORMALGAME_TEXT[12];
					RewardButton.GetComponent<Button>().enabled = false;
					RewardButton.GetComponent<Image>().sprite = SpriteManager.Instance.ButtonGrayLarge;
				}
				else
				{
					RewardTextExplain.SetActive(false);
					RewardIcon.SetActive(true);
					RewardTextValue.SetActive(true);

					RewardTextValue.GetComponent<Text>().text = Quest.QUEST_INFO[INDEX].GetRuby().ToString();
					// Below the goal the real count shows and the button stays disabled; otherwise
					// the count is capped at the goal text, so progress 12 of 10 shows 10, and the
					// orange button is enabled.
					if (Quest.QUEST_INFO[INDEX].GetCount() > Quest.CURRENT_COUNT[INDEX])
					{
						CurrentCount.text = Quest.CURRENT_COUNT[INDEX].ToString();
						RewardButton.GetComponent<Button>().enabled = false;
						RewardButton.GetComponent<Image>().sprite = SpriteManager.Instance.ButtonGrayLarge;
						RewardIcon.GetComponent<Image>().sprite = SpriteManager.Instance.IconShopTabInactive[2];
					}
					else
					{
						CurrentCount.text = GoalCount.text;
						RewardButton.GetComponent<Button>().enabled = true;
						RewardButton.GetComponent<Image>().sprite = SpriteManager.Instance.ButtonOrangeLarge;
						RewardIcon.GetComponent<Image>().sprite = SpriteManager.Instance.IconShopTabActive[2];
					}
				}
				break;

			case 1:
				// TOP_COUNT is the target of the final step and CURRENT_COUNT the target of the
				// step now open; the player's progress is Achievments.CURRENT_COUNT, compared
				// further down.
				int TOP_COUNT = 0;
				int CURRENT_COUNT = 0;
				// Index 1 uses banded targets, each band adding a fixed amount per step past its
				// base: step 320 gives 20000 + 20*200 = 24000; below step 200 the start-plus-step
				// formula applies.
				if (INDEX == 1)
				{
					if (Achievments.CURRENT_STEP[INDEX] >= 400)
					{
						CURRENT_COUNT = 40000 + (Achievments.CURRENT_STEP[INDEX] - 400) * 500;
					}
					else if (Achievments.CURRENT_STEP[INDEX] >= 300)
					{
						CURRENT_COUNT = 20000 + (Achievments.CURRENT_STEP[INDEX] - 300) * 200;
					}
					else if (Achievments.CURRENT_STEP[INDEX] >= 200)
					{
						CURRENT_COUNT = 10000 + (Achievments.CURRENT_STEP[INDEX] - 200) * 100;
					}
					else
					{
						CURRENT_COUNT = Achievments.ACHIEVMENTS_INFO[INDEX].GetCountStart() + (Achievments.CURRENT_STEP[INDEX] * Achievments.ACHIEVMENTS_INFO[INDEX].GetCountStep());
					}
					TOP_COUNT = 90000;

				}
				else if (INDEX == 17 || INDEX == 18 || INDEX == 19 || INDEX == 20)
				{
					// Indexes 17 to 20 share one band table: step 260 gives 73210 + 10*1000 =
					// 83210.
					if (Achievments.CURRENT_STEP[INDEX] >= 350)
					{
						CURRENT_COUNT = 174210 + (Achievments.CURRENT_STEP[INDEX] - 350) * 2000;
					}
					else if (Achievments.CURRENT_STEP[INDEX] >= 250)
					{
						CURRENT_COUNT = 73210 + (Achievments.CURRENT_STEP[INDEX] - 250) * 1000;
					}
					else if (Achievments.CURRENT_STEP[INDEX] >= 150)
					{
						CURRENT_COUNT = 22710 + (Achievments.CURRENT_STEP[INDEX] - 150) * 500;
					}
					else if (Achievments.CURRENT_STEP[INDEX] >= 50)
					{
						CURRENT_COUNT = 2510 + (Achievments.CURRENT_STEP[INDEX] - 50) * 200;
					}
					else
					{
						CURRENT_COUNT = Achievments.ACHIEVMENTS_INFO[INDEX].GetCountStart() + (Achievments.CURRENT_STEP[INDEX] * Achievments.ACHIEVMENTS_INFO[INDEX].GetCountStep());
					}
					TOP_COUNT = 376210;
				}
				else if (INDEX == 40 || INDEX == 41 || INDEX == 42 || INDEX == 43)
				{
					// Indexes 40 to 43 share another: step 300 gives 85410 + 50*1000 = 135410.
					if (Achievments.CURRENT_STEP[INDEX] >= 650)
					{
						CURRENT_COUNT = 688410 + (Achievments.CURRENT_STEP[INDEX] - 650) * 4000;
					}
					else if (Achievments.CURRENT_STEP[INDEX] >= 450)
					{
						CURRENT_COUNT = 286410 + (Achievments.CURRENT_STEP[INDEX] - 450) * 2000;
					}
					else if (Achievments.CURRENT_STEP[INDEX] >= 250)
					{
						CURRENT_COUNT = 85410 + (Achievments.CURRENT_STEP[INDEX] - 250) * 1000;
					}
					else if (Achievments.CURRENT_STEP[INDEX] >= 50)
					{
						CURRENT_COUNT = 5010 + (Achievments.CURRENT_STEP[INDEX] - 50) * 400;
					}
					else
					{
						CURRENT_COUNT = Achievments.ACHIEVMENTS_INFO[INDEX].GetCountStart() + (Achievments.CURRENT_STEP[INDEX] * Achievments.ACHIEVMENTS_INFO[INDEX].GetCountStep());
					}
					TOP_COUNT = 1492410;
				}
				else
				{
					// 도전과제 횟수 설정.
					CURRENT_COUNT = Achievments.ACHIEVMENTS_INFO[INDEX].GetCountStart() + (Achievments.CURRENT_STEP[INDEX] * Achievments.ACHIEVMENTS_INFO[INDEX].GetCountStep());
					// Linear case: the last step is TryMax - 1, so start 10, step size 5 and
					// TryMax 4 give TOP_COUNT 10 + 3*5 = 25, and step 2 gives CURRENT_COUNT 20.
					TOP_COUNT = Achievments.ACHIEVMENTS_INFO[INDEX].GetCountStart() + ((Achievments.ACHIEVMENTS_INFO[INDEX].GetTryMax() - 1) * Achievments.ACHIEVMENTS_INFO[INDEX].GetCountStep());
				}

				// 보상 완료 했다면.
				if (Achievments.CURRENT_STEP[INDEX] >= Achievments.ACHIEVMENTS_INFO[INDEX].GetTryMax())
				{
					// Once CURRENT_STEP reaches TryMax every step has been claimed: goal and
					// current both show TOP_COUNT and the button is gray and disabled.
					GoalCount.text = TOP_COUNT.ToString();
					CurrentCount.text = GoalCount.text;
					RewardIcon.SetActive(false);
					RewardTextValue.SetActive(false);
					RewardTextExplain.SetActive(true);
					RewardTextExplain.GetComponent<Text>().text = LanguageData.NORMALGAME_TEXT[12];
					RewardButton.GetComponent<Button>().enabled = false;
					RewardButton.GetComponent<Image>().sprite = SpriteManager.Instance.ButtonGrayLarge;
				}
				else
				{
					// Otherwise the goal shown is the target of the open step, not the final one.
					GoalCount.text = CURRENT_COUNT.ToString();
					RewardTextExplain.SetActive(false);
					RewardIcon.SetActive(true);
					RewardTextValue.SetActive(true);
					RewardTextValue.GetComponent<Text>().text = Achievments.ACHIEVMENTS_INFO[INDEX].GetRuby().ToString();

					// Progress short of the open step's target keeps the button disabled.
					if (CURRENT_COUNT > Achievments.CURRENT_COUNT[INDEX])
					{
						CurrentCount.text = Achievments.CURRENT_COUNT[INDEX].ToString();
						RewardButton.GetComponent<Button>().enabled = false;
						RewardButton.GetComponent<Image>().sprite = SpriteManager.Instance.ButtonGrayLarge;
						RewardIcon.GetComponent<Image>().sprite = SpriteManager.Instance.IconShopTabInactive[2];
					}
					else
					{
						// When claimable, the shown count is capped at TOP_COUNT rather than at
						// the step target, so progress past the step still displays up to the
						// final target.
						if (TOP_COUNT > Achievments.CURRENT_COUNT[INDEX])
						{
							CurrentCount.text = Achievments.CURRENT_COUNT[INDEX].ToString();
						}
						else
						{
							CurrentCount.text = TOP_COUNT.ToString();
						}
						RewardButton.GetComponent<Button>().enabled = true;
						RewardButton.GetComponent<Image>().sprite = SpriteManager.Instance.ButtonOrangeLarge;
						RewardIcon.GetComponent<Image>().sprite = SpriteManager.Instance.IconShopTabActive[2];
					}
				}
				break;

			default:
				break;
		}

		// Called after every refresh, but fonts only change when the language differs.
		SetFont();
	}

	/*
	 *   BUTTON EVENT
	 */
	public void ClickReward()
	{
		// Both branches send the ruby total after the reward, summed as ulong, plus a progress
		// string; local claim state changes only inside the callback, after the server reports
		// success.
		SoundManager.Instance.FxGainReward();
		switch (TYPE)
		{
			case 0:
				String countForServer = Quest.GetCountStringForServer(INDEX);
				ulong saveRuby = (ulong)StatesResources.RUBY + (ulong)Quest.QUEST_INFO[INDEX].GetRuby();
				StartCoroutine(CoRewardQuest(countForServer, saveRuby.ToString(), (bool OnComplete) => {
					if (OnComplete)
					{
						Quest.RewardQuest(INDEX);
						ParentsObj.UpdateAllQuest();
					}
					else
					{
						Singleton<ServerManager>.Instance.ShowErrorPopup(ServerManager.eErroType.FAIL_SERVER_ETC);
					}
				}));

				break;

			case 1:
				countForServer = Achievments.GetCountStringForServer(INDEX);
				saveRuby = (ulong)StatesResources.RUBY + (ulong)Achievments.ACHIEVMENTS_INFO[INDEX].GetRuby();
				StartCoroutine(CoRewardAchievments(countForServer, saveRuby.ToString(), (bool OnComplete) => {
					if (OnComplete)
					{
						Achievments.RewardAchievments(INDEX);
						ParentsObj.UpdateAllAchieve();
					}
					else
					{
						Singleton<ServerManager>.Instance.ShowErrorPopup(ServerManager.eErroType.FAIL_SERVER_ETC);
					}
				}));
				break;

			default:
				break;
		}

		// Runs before the coroutine's callback, so it redraws from the state as it was before the
		// claim.
		this.UI_UpdateDetail();
	}

	/*  COROUTINE
	 */
	private IEnumerator CoRewardAchievments(String countForServer, String saveRuby, System.Action<bool> OnComplete)
	{
		// Shows the loading overlay, starts the request, then polls a flag once per frame until
		// the callback clears it; if this object is deactivated meanwhile, Unity stops the
		// coroutine and OnComplete does not run.
		Manager_Menu.Instance.Loading.SetActive(true);
		bool loadingAPI = true;
		bool retValue = false;
		// The progress string goes in the achievement slot with an empty quest slot; CoRewardQuest
		// swaps these two.
		Singleton<ServerManager>.Instance.Start_Co_API_ITEM_GET_CASE_PROCESS(
			"quest_achievement",
			"-1",
			"-1",
			"-1",
			"-1",
			"-1",
			"-1",
			saveRuby,
			"-1",
			"-1",
			String.Empty,
			countForServer,
			"-1",
			"-1",
			"-1",
			(bool ret) => {
				loadingAPI = false;
				retValue = ret;
			}
		);
		while (loadingAPI)
		{
			yield return null;
		}
		Manager_Menu.Instance.Loading.SetActive(false);
		OnComplete(retValue);
	}

	private IEnumerator CoRewardQuest(String countForServer, String saveRuby, System.Action<bool> OnComplete)
	{
		Manager_Menu.Instance.Loading.SetActive(true);
		bool loadingAPI = true;
		bool retValue = false;
		// Same flow as CoRewardAchievments, with a different case name and the progress string in
		// the other slot.
		Singleton<ServerManager>.Instance.Start_Co_API_ITEM_GET_CASE_PROCESS(
			"quest_daily",
			"-1",
			"-1",
			"-1",
			"-1",
			"-1",
			"-1",
			saveRuby,
			"-1",
			"-1",
			countForServer,
			String.Empty,
			"-1",
			"-1",
			"-1",
			(bool ret) => {
				loadingAPI = false;
				retValue = ret;
			}
		);
		while (loadingAPI)
		{
			yield return null;
		}
		Manager_Menu.Instance.Loading.SetActive(false);
		OnComplete(retValue);
	}
}
