/*
 * Runs an error popup whose behaviour depends on an error type. InitState stores the type and
 * fills the text and background; ClickErrorOk later acts on the same stored type, so InitState
 * must come first. Recoverable types get a translucent background and close the popup on OK. The
 * others get an opaque black background, set the game stop state and quit the application on OK.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_ErrorPopup : MonoBehaviour {

	public Text 	Content;
	public Text 	Ok;
	public Image 	Bg;
	/// <summary>
	/// A type that matches no case leaves the OK button doing nothing.
	/// </summary>
	private int CurrentTypes = 0;

	/// <summary>
	/// Alpha 190 of 255 keeps the background partly see-through for recoverable errors; the opaque
	/// black is used for errors that stop the game.
	/// </summary>
	private Color32 	BaseColor = new Color32 (0, 0, 0, 190);
	private Color32 	BlackColor = new Color32 (0, 0, 0, 255);

	public void ClickErrorOk()
	{
		switch(CurrentTypes)
		{
			case  StatesErrorPopup.ERROR_TYPE_CONNECT:
				Destroy (this.gameObject);
				break;
			case StatesErrorPopup.ERROR_TYPE_COMPLETE_UPDATE:
				Destroy (this.gameObject);
				break;
			case StatesErrorPopup.ERROR_TYPE_COMPLETE_BUY:
				Destroy (this.gameObject);
				break;
			
            case StatesErrorPopup.ERROR_TYPE_NO_REFRESH: 
				Destroy (this.gameObject);
				break;

			case StatesErrorPopup.ERROR_TYPE_CHECK_LAST_VERSION:
				Application.Quit ();
				break;

			case StatesErrorPopup.ERROR_TYPE_CHECK_GAME_STRUCTURE_VERSION:
				Application.Quit ();
				break;		

			case StatesErrorPopup.ERROR_TYPE_CHECK_GAME_STRUCTURE_VERSION_NEW:
				Application.Quit ();
				break;	

			case StatesErrorPopup.ERROR_TYPE_CHECK_AUTH:
				Application.Quit ();
				break;		

			case StatesErrorPopup.ERROR_TYPE_GAME_STRUCTURE_OVER:
				Application.Quit ();
				break;		

			case StatesErrorPopup.ERROR_TYPE_COMPLETE_GOLD_LIMIT:
				Application.Quit ();
				break;		

			// Opens an external URL before quitting.
			case StatesErrorPopup.ERROR_TYPE_COMPLETE_RESEARCH_LIMIT:
				Application.OpenURL ("market://details?id=com.example.app");
				Application.Quit ();
				break;			
			case StatesErrorPopup.ERROR_TYPE_CONTENT_LOCALE_NO_TRANSLATION:
				Application.Quit ();
				break;

			// The two numeric codes behave like the other stopping errors and quit.
			case 10000:
				Application.Quit ();
				break;

			case 10001:
				Application.Quit ();
				break;
		}
	}
	
	public void InitState(int type, string debugLog = "")
	{
		CurrentTypes = type;
		
		switch(CurrentTypes)
		{
			// The recoverable types all show the same message text and differ in nothing else.
			case StatesErrorPopup.ERROR_TYPE_CONNECT:
		        Bg.color = BaseColor;
				Content.text = LanguageData.NORMALGAME_TEXT [76];
				break;

			case StatesErrorPopup.ERROR_TYPE_COMPLETE_UPDATE:
                Bg.color = BaseColor;
				Content.text = LanguageData.NORMALGAME_TEXT [76];
				break;

			case StatesErrorPopup.ERROR_TYPE_COMPLETE_BUY:
                Bg.color = BaseColor;
				Content.text = LanguageData.NORMALGAME_TEXT [76];
				break;

				
			case StatesErrorPopup.ERROR_TYPE_NO_REFRESH:
                Bg.color = BaseColor;
				Content.text = LanguageData.NORMALGAME_TEXT [76];
				break;

			// From here on, each type marks the game as stopped before showing its own message;
			// 10001 reuses the recoverable message text.
			case StatesErrorPopup.ERROR_TYPE_CHECK_LAST_VERSION:
                Bg.color = BlackColor;
				StatesCurrent.SetGameStopState(true);
				Content.text = LanguageData.NORMALGAME_TEXT [75];
				break;

			case StatesErrorPopup.ERROR_TYPE_CHECK_GAME_STRUCTURE_VERSION:
                Bg.color = BlackColor;
				StatesCurrent.SetGameStopState(true);
				Content.text = LanguageData.NORMALGAME_TEXT [309];
				break;

			case StatesErrorPopup.ERROR_TYPE_CHECK_GAME_STRUCTURE_VERSION_NEW:
                Bg.color = BlackColor;
				StatesCurrent.SetGameStopState(true);
				Content.text = LanguageData.NORMALGAME_TEXT [296];
				break;
			
			case StatesErrorPopup.ERROR_TYPE_CHECK_AUTH:
                Bg.color = BlackColor;
				StatesCurrent.SetGameStopState (true);
				Content.text = LanguageData.NORMALGAME_TEXT [306];
				break;		

			case StatesErrorPopup.ERROR_TYPE_GAME_STRUCTURE_OVER:
                Bg.color = BlackColor;
				StatesCurrent.SetGameStopState (true);
				Content.text = LanguageData.NORMALGAME_TEXT [307];
				break;		

			case StatesErrorPopup.ERROR_TYPE_COMPLETE_GOLD_LIMIT:
                Bg.color = BlackColor;
				StatesCurrent.SetGameStopState (true);
				Content.text = LanguageData.NORMALGAME_TEXT [314];
				break;		

			case StatesErrorPopup.ERROR_TYPE_COMPLETE_RESEARCH_LIMIT:
                Bg.color = BlackColor;
				StatesCurrent.SetGameStopState (true);
				Content.text = LanguageData.NORMALGAME_TEXT [80];
				break;		

			case StatesErrorPopup.ERROR_TYPE_CONTENT_LOCALE_NO_TRANSLATION:
                Bg.color = BlackColor;
				StatesCurrent.SetGameStopState (true);
				Content.text = LanguageData.NORMALGAME_TEXT [337];
				break;		

			case 10000:
				Bg.color = BlackColor;
				StatesCurrent.SetGameStopState (true);
				Content.text = LanguageData.NORMALGAME_TEXT [313];
				break;

			case 10001:
				Bg.color = BlackColor;
				StatesCurrent.SetGameStopState (true);
				Content.text = LanguageData.NORMALGAME_TEXT [76];
				break;
		}

		// A non-empty debugLog is appended on a new line below the chosen message.
		if (debugLog.Length > 0)
			Content.text = Content.text + "\n" + debugLog;
		
		// The OK label is set for every type, including unmatched ones.
		Ok.text = LanguageData.NORMALGAME_TEXT [4];
	}
}
