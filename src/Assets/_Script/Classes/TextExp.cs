/*
 * Scrolls a help message leftwards and swaps in another when it leaves the screen. Start picks a
 * random message. Update moves the text, and once x drops below -900, UpdateTextExp resets its
 * position and chooses the next text, using fixed messages on two specific menu tabs.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextExp : MonoBehaviour {

	public Text  value1; 

	private int BeforeIndex;

	void Start()
	{
		BeforeIndex = UnityEngine.Random.Range(0, LanguageData.HELP_MESSAGE.Length);
		value1.text = LanguageData.HELP_MESSAGE[BeforeIndex];
		value1.transform.localPosition = StatesConst.POS_TEXT_START_EXP;
	}

	void Update()
	{
		if (Time.timeScale > 0)
		{
			// Dividing by Time.timeScale keeps the scroll speed independent of game speed; the
			// check above also skips movement while paused.
			value1.transform.Translate(StatesSpeed.BASE_TEXT_EXP_MOVE * (Time.deltaTime /  Time.timeScale));

			if(value1.transform.localPosition.x < -900)
			{
				UpdateTextExp();
			}
		}
	}

	void UpdateTextExp()
	{
		value1.transform.localPosition = StatesConst.POS_TEXT_START_EXP;

		if (StatesMain.MAIN_TAP_INDEX == 3 && Manager_Menu.Instance.GetTownSubTabIndex() == 6)
		{
			value1.text = LanguageData.HELP_EXCEPTION[0];
		}
		else if (StatesMain.MAIN_TAP_INDEX == 4)
		{
			value1.text = LanguageData.HELP_EXCEPTION[1];
		}
		else
		{
			int index = UnityEngine.Random.Range(0, LanguageData.HELP_MESSAGE.Length);

			var count = 0;

			while (index == BeforeIndex)
			{
				index = UnityEngine.Random.Range(0, LanguageData.HELP_MESSAGE.Length);

				if (count > 10)
					break;

				count++;
			}
			BeforeIndex = index;
			value1.text = LanguageData.HELP_MESSAGE[BeforeIndex];
		}
	}
}
