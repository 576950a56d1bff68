/*
 * Fills one row of the owned-relic list, and also the add-slot and add-relic rows. SetIndex stores
 * a position in StatesCurrent.RELIC_LIST; UI_UpdateForSRIA then draws name, icon and info from
 * that entry's SEQ and applies the font. The other two update methods set only their own texts.
 * SellRelic and ClickAddRelic hand off to a popup and to the relics tab.
 */
using UnityEngine;
using UnityEngine.UI;
using Stores;

public class RelicsDetailList : MonoBehaviour
{
	public Text relicName;
	public Image relicIcon;
	public Text relicSlot1;
	public Text relicSlot2;
	public Text AddSlotExplain;
	public Text AddSlotRuby;
	public Text AddRelicExplain;
	public Text SellBarValue;

	// 유물의 현재 Index
	private int Index;

	/// <summary>
	/// -1 matches no language, so the first SetFont always applies.
	/// </summary>
	private int CURRENT_LANGUAGE = -1;
	/*
		FUNCTION SET
	 */
	// 유물이 어떤 인덱스를 갖는지 설정
	public void SetIndex(int index)
	{
		this.Index = index;
	}

	/*
		FOR SRIA
	 */
	public void UI_UpdateForSRIA()
	{
		UI_UpdateBase();
		SetFont();
	}

	/*
		UI BASE SET
	 */
	public int GetIndex()
	{
		return Index;
	}

	/*
		BUTTON EVENT
	 */
	public void SellRelic()
	{
		// The index is left in Relic.SELL_INDEX for the popup opened next.
		Relic.SELL_INDEX = Index;
		Singleton<Manager_Popup>.Instance.PopupOpen(11);
	}

	private void SetFont()
	{
		if (this.CURRENT_LANGUAGE != StatesCurrent.OPT_LANGUAGE)
		{
			this.CURRENT_LANGUAGE = StatesCurrent.OPT_LANGUAGE;

			Font LangFont = (Font)Resources.Load("Fonts/" + LanguageConst.LANG_FONT_NAME[this.CURRENT_LANGUAGE]);
			this.relicName.font = LangFont;
			this.relicSlot1.font = LangFont;
			this.relicSlot2.font = LangFont;
			this.AddSlotRuby.font = LangFont;
			this.SellBarValue.font = LangFont;
			this.AddSlotExplain.font = LangFont;
			this.AddRelicExplain.font = LangFont;

			// The sell label is set only here, so it is filled on the first SetFont and again
			// whenever the language changes.
			this.SellBarValue.text = LanguageData.NORMALGAME_TEXT[8];
		}
	}

	private void UI_UpdateBase()
	{
		relicName.text = LanguageData.RELIC_NAME[StatesCurrent.RELIC_LIST[this.Index].SEQ];
		relicIcon.sprite = SpriteManager.Instance.RelicsIcon[StatesCurrent.RELIC_LIST[this.Index].SEQ];
		relicSlot1.text = LanguageData.RELIC_INFO[StatesCurrent.RELIC_LIST[this.Index].SEQ];
		relicSlot2.text = string.Empty;
	}

	public void UI_AddSlotUpdate()
	{
		// At Relic.MAX_SLOT the texts are left as they were; below it the cost is looked up by the
		// current slot count, so 3 slots reads _SLOT_ADD_COST[3].
		if (StatesCurrent.GetMaxRelicList() < Relic.MAX_SLOT)
		{
			AddSlotRuby.text = Relic._SLOT_ADD_COST[StatesCurrent.GetMaxRelicList()].ToString();
			AddSlotExplain.text = LanguageData.NORMALGAME_TEXT[72];
			SetFont();
		}
	}

	public void UI_AddRelicUpdate()
	{
		AddRelicExplain.text = LanguageData.NORMALGAME_TEXT[267];
		SetFont();
	}

	/*
	 *   BUTTON EVENT
	 */
	public void ClickAddRelic()
	{
		Manager_Menu.Instance.MiddleBottom_Relics.GetComponent<Relics_GameObject>().UI_SetSubTap(1);
	}
}
