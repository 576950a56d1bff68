/*
 * Fills a monster icon widget with three things: a portrait chosen by dictionary index (from the
 * upgraded set when grade is above 4) sized to the sprite's own pixel size, a "+N" soul-level
 * label, and a tier display. The data comes from StatesCurrent.MONSTER_LIST, GARAGE_LIST, a
 * dictionary index, or values passed in directly.
 */
using UnityEngine;
using UnityEngine.UI;

public class MonsterIcon : MonoBehaviour
{
	public Image icon;

	public Text soulLv;

	public GameObject tierList;

	public void UI_UpdateMonsterIconByList(int monsterListIndex)
	{
		// Grades above 4 take PortaitUp and grades up to 4 take PortaitNormal; both are indexed by
		// the monster's dictionary index, not its list position.
		if (StatesCurrent.MONSTER_LIST[monsterListIndex].GetMonsterGrade() > 4)
		{
			this.icon.sprite = SpriteManager.Instance.PortaitUp[StatesCurrent.MONSTER_LIST[monsterListIndex].GetMonsterDicIndex()];
			// Matching sizeDelta to the sprite rect shows the portrait at its native pixel size
			// instead of the previous icon's box.
			this.icon.gameObject.GetComponent<RectTransform>().sizeDelta = this.icon.sprite.rect.size;
		}
		else
		{
			this.icon.sprite = SpriteManager.Instance.PortaitNormal[StatesCurrent.MONSTER_LIST[monsterListIndex].GetMonsterDicIndex()];
			this.icon.gameObject.GetComponent<RectTransform>().sizeDelta = this.icon.sprite.rect.size;
		}
		this.soulLv.gameObject.SetActive(true);
		this.soulLv.text = "+" + StatesCurrent.MONSTER_LIST[monsterListIndex].CURRENT_SOUL_LV.ToString();
		this.tierList.GetComponent<TierList>().SetTier(StatesCurrent.MONSTER_LIST[monsterListIndex].GetMonsterGrade());
	}

	/// <summary>
	/// Same as UI_UpdateMonsterIconByList, but reading GARAGE_LIST.
	/// </summary>
	public void UI_UpdateMonsterIconByGarage(int monsterListIndex)
	{
		if (StatesCurrent.GARAGE_LIST[monsterListIndex].GetMonsterGrade() > 4)
		{
			this.icon.sprite = SpriteManager.Instance.PortaitUp[StatesCurrent.GARAGE_LIST[monsterListIndex].GetMonsterDicIndex()];
			this.icon.gameObject.GetComponent<RectTransform>().sizeDelta = this.icon.sprite.rect.size;
		}
		else
		{
			this.icon.sprite = SpriteManager.Instance.PortaitNormal[StatesCurrent.GARAGE_LIST[monsterListIndex].GetMonsterDicIndex()];
			this.icon.gameObject.GetComponent<RectTransform>().sizeDelta = this.icon.sprite.rect.size;
		}
		this.soulLv.gameObject.SetActive(true);
		this.soulLv.text = "+" + StatesCurrent.GARAGE_LIST[monsterListIndex].CURRENT_SOUL_LV.ToString();
		this.tierList.GetComponent<TierList>().SetTier(StatesCurrent.GARAGE_LIST[monsterListIndex].GetMonsterGrade());
	}

	/// <summary>
	/// listType 0 reads MONSTER_LIST and 1 reads GARAGE_LIST; any other value leaves the icon
	/// unchanged.
	/// </summary>
	public void UI_UpdateMonsterIconByListType(int monsterListIndex, int listType)
	{
		if (listType == 0)
		{
			if (StatesCurrent.MONSTER_LIST[monsterListIndex].GetMonsterGrade() > 4)
			{
				this.icon.sprite = SpriteManager.Instance.PortaitUp[StatesCurrent.MONSTER_LIST[monsterListIndex].GetMonsterDicIndex()];
				this.icon.gameObject.GetComponent<RectTransform>().sizeDelta = this.icon.sprite.rect.size;
			}
			else
			{
				this.icon.sprite = SpriteManager.Instance.PortaitNormal[StatesCurrent.MONSTER_LIST[monsterListIndex].GetMonsterDicIndex()];
				this.icon.gameObject.GetComponent<RectTransform>().sizeDelta = this.icon.sprite.rect.size;
			}
			this.soulLv.gameObject.SetActive(true);
			this.soulLv.text = "+" + StatesCurrent.MONSTER_LIST[monsterListIndex].CURRENT_SOUL_LV.ToString();
			this.tierList.GetComponent<TierList>().SetTier(StatesCurrent.MONSTER_LIST[monsterListIndex].GetMonsterGrade());
		}
		else if (listType == 1)
		{
			if (StatesCurrent.GARAGE_LIST[monsterListIndex].GetMonsterGrade() > 4)
			{
				this.icon.sprite = SpriteManager.Instance.PortaitUp[StatesCurrent.GARAGE_LIST[monsterListIndex].GetMonsterDicIndex()];
				this.icon.gameObject.GetComponent<RectTransform>().sizeDelta = this.icon.sprite.rect.size;
			}
			else
			{
				this.icon.sprite = SpriteManager.Instance.PortaitNormal[StatesCurrent.GARAGE_LIST[monsterListIndex].GetMonsterDicIndex()];
				this.icon.gameObject.GetComponent<RectTransform>().sizeDelta = this.icon.sprite.rect.size;
			}
			this.soulLv.gameObject.SetActive(true);
			this.soulLv.text = "+" + StatesCurrent.GARAGE_LIST[monsterListIndex].CURRENT_SOUL_LV.ToString();
			this.tierList.GetComponent<TierList>().SetTier(StatesCurrent.GARAGE_LIST[monsterListIndex].GetMonsterGrade());
		}
	}

	/// <summary>
	/// Always uses the normal portrait and hides the soul label; the tier display keeps whatever it
	/// showed before.
	/// </summary>
	public void UI_UpdateMonsterIconByDic(int monsterDicIndex)
	{
		this.icon.sprite = SpriteManager.Instance.PortaitNormal[monsterDicIndex];
		this.icon.gameObject.GetComponent<RectTransform>().sizeDelta = this.icon.sprite.rect.size;
		this.soulLv.gameObject.SetActive(false);
	}

	/// <summary>
	/// Shop icons hide the soul label but still show the given tier.
	/// </summary>
	public void UI_UpdateMonsterIconByShop(Sprite portalIcon, int tier)
	{
		this.icon.sprite = portalIcon;
		this.icon.gameObject.GetComponent<RectTransform>().sizeDelta = this.icon.sprite.rect.size;
		this.soulLv.gameObject.SetActive(false);
		this.tierList.GetComponent<TierList>().SetTier(tier);
	}

	/// <summary>
	/// Sets portrait, soul label and tier from the passed values with no list lookup.
	/// </summary>
	public void UI_UpdateMonsterIcon(Sprite portalIcon, int soullv, int tier)
	{
		this.icon.sprite = portalIcon;
		this.icon.gameObject.GetComponent<RectTransform>().sizeDelta = this.icon.sprite.rect.size;
		this.soulLv.gameObject.SetActive(true);
		this.soulLv.text = "+" + soullv.ToString();
		this.tierList.GetComponent<TierList>().SetTier(tier);
	}

	public void UI_UpdateMonsterGrade(int grade)
	{
		this.tierList.GetComponent<TierList>().SetTier(grade);
	}
}
