/*
 * Fills one entry of the summon shop list. UpdateForBuy stores an index into
 * StatesCurrent.SUMMON_MONSTER_LIST, and UI_UpdateForBuy reads that entry to set the icon, grade,
 * name, nation flag, stats and price. The info button opens the book-style popup for the same
 * entry.
 */
using UnityEngine;
using UnityEngine.UI;

public class MonsterListForBuy : MonoBehaviour {
	private int SUMMON_MONSTER_INDEX;
	public Transform char_icon;
	public Image nation_icon;
	public Text char_name;
	public Text atk;
	public Text hp;
	public Text magic;
	public Text price;
	/// <summary>
	/// Holds the summon cost for this entry's grade; it is only valid after UI_UpdateForBuy has
	/// run.
	/// </summary>
	public int priceValue;
	
	public void UpdateForBuy(int index) {
		SUMMON_MONSTER_INDEX = index;
	}
	
	public int GetSummonIndex() {
		return SUMMON_MONSTER_INDEX;
	}
	
	public void UI_UpdateForBuy() {
		int dictIndex = StatesCurrent.SUMMON_MONSTER_LIST[SUMMON_MONSTER_INDEX].GetMonsterDicIndex();
		char_icon.GetComponent<MonsterIcon>().UI_UpdateMonsterIconByDic(dictIndex);
		char_icon.GetComponent<MonsterIcon>().UI_UpdateMonsterGrade(StatesCurrent.SUMMON_MONSTER_LIST[SUMMON_MONSTER_INDEX].GetMonsterGrade());
		
		char_name.text = LanguageData.MONSTER_HERO_NAME[dictIndex];
		// The flag sprite is indexed by the base nation of the hero dictionary entry.
		nation_icon.sprite = SpriteManager.Instance.CountryFlag[Monster.DIC_HERO[dictIndex].BASE_NATION];
		atk.text = StatesCurrent.SUMMON_MONSTER_LIST[SUMMON_MONSTER_INDEX].GetStatStrAtkView();
		hp.text = StatesCurrent.SUMMON_MONSTER_LIST[SUMMON_MONSTER_INDEX].GetStatStrHpView();
		magic.text = StatesCurrent.SUMMON_MONSTER_LIST[SUMMON_MONSTER_INDEX].GetStatStrMagicView();
		priceValue = Monster.GetSummonCost(StatesCurrent.SUMMON_MONSTER_LIST[SUMMON_MONSTER_INDEX].GetMonsterGrade());
		price.text = priceValue.ToString();
	}
	
	public void ClickMonsterInfo() {
		// Opens the book-style info popup, id 1029, for the stored summon entry.
		Singleton<Manager_Popup>.Instance.PopMonsterInfoBook.GetComponent<PopupMonsterInfoBook>().SetMonsterIndex(StatesCurrent.SUMMON_MONSTER_LIST[SUMMON_MONSTER_INDEX].GetMonsterDicIndex(), StatesCurrent.SUMMON_MONSTER_LIST[SUMMON_MONSTER_INDEX].GetMonsterGrade(), true, 0);
		Singleton<Manager_Popup>.Instance.PopupOpen(1029);
	}
}
