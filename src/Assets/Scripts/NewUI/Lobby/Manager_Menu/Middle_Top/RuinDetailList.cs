/*
 * Shows one relic entry that can be made, read through Relic.DIC_RELIC[Index]. SetIndex stores the
 * key and redraws name, icon, info and the make label at once. UI_UpdatdMakeRelic only tints the
 * make label and image. MakeRelic records the key, prepares the upgrade popup with it and opens
 * that popup.
 */
using UnityEngine;
using UnityEngine.UI;
using Stores;

public class RuinDetailList : MonoBehaviour
{
	public Text relicName;
	public Image relicIcon;
	public Text relicSlot1;
	public Text relicMake;
	public Image ImgMake;

	// 유물의 현재 Index
	private int Index;

	private int CURRENT_LANGUAGE = -1;
	/*
		FUNCTION SET
	 */
	public void SetIndex(int index)
	{
		this.Index = index;
		UI_UpdateBase();
		SetFont();
	}

	/*
		UI UPDATE
	 */
	private void UI_UpdateBase()
	{
		relicName.text = LanguageData.RELIC_NAME[Relic.DIC_RELIC[Index].SEQ];
		relicIcon.sprite = SpriteManager.Instance.RelicsIcon[Relic.DIC_RELIC[Index].SEQ];
		relicSlot1.text = LanguageData.RELIC_INFO[Relic.DIC_RELIC[Index].SEQ];
		relicMake.text = LanguageData.NORMALGAME_TEXT[228];
	}

	/// <summary>
	/// Only colors change; the button's input handling is not touched here.
	/// </summary>
	public void UI_UpdatdMakeRelic(bool enable)
	{
		if (enable)
		{
			relicMake.color = Color.white;
			ImgMake.color = Color.white;
		}
		else
		{
			relicMake.color = Color.gray;
			ImgMake.color = Color.gray;
		}
	}

	/*
		BUTTON EVENT
	 */
	public void MakeRelic()
	{
		// The key is stored in Relic.MAKE_INDEX and passed to UI_InitState before the popup opens.
		Relic.MAKE_INDEX = Index;
		Singleton<Manager_Popup>.Instance.PopRelicUpgrade.GetComponent<PopupRelicUpgrade>().UI_InitState(Index);
		Singleton<Manager_Popup>.Instance.PopupOpen(Singleton<Manager_Popup>.Instance.PopRelicUpgrade);
	}

	private void SetFont()
	{
		// Reloads the font only when the language changed since the last call; -1 makes the first
		// call apply.
		if (this.CURRENT_LANGUAGE != StatesCurrent.OPT_LANGUAGE)
		{
			this.CURRENT_LANGUAGE = StatesCurrent.OPT_LANGUAGE;

			Font LangFont = (Font)Resources.Load("Fonts/" + LanguageConst.LANG_FONT_NAME[this.CURRENT_LANGUAGE]);
			this.relicName.font = LangFont;
			this.relicSlot1.font = LangFont;
			this.relicMake.font = LangFont;
		}
	}
}
