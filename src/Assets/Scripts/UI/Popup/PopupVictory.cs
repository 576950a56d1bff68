/*
 * Shows a victory reward in one of two layouts. A normal panel shows an icon and number for ruby,
 * iron or dice tickets, and a special panel hosts a monster or relic book icon. Each SetValue call
 * toggles the two panels and sets the caption from LanguageData. For numeric rewards it also
 * stores the amount that GetValue returns.
 */
using UnityEngine;
using UnityEngine.UI;
public class PopupVictory : MonoBehaviour
{
    public GameObject ObjNormalReward;
    public GameObject ObjSpecialReward;
    public BookMonsterIcon BookMonster;
    public BookRelicsIcon BookRelics;
    public Text ValueText;
    public Text Exp;
    public Image ValueIcon;
    private int Value;
    public void SetValue(int ruby)
    {
        Exp.text = LanguageData.ENDCONTENTS_TEXT[38];
        ObjSpecialReward.SetActive(false);
        ObjNormalReward.SetActive(true);
        ValueIcon.sprite = SpriteManager.Instance.IconRuby;
        // Sizing the RectTransform to the sprite's rect shows the icon at that sprite's own pixel
        // size, which can differ per icon.
        ValueIcon.gameObject.GetComponent<RectTransform>().sizeDelta = ValueIcon.sprite.rect.size;
        Value = ruby;
        ValueText.text = Value.ToString();
    }
    /// <summary>
    /// Returns the amount last stored by a numeric reward; book rewards do not change it, so after
    /// one it still holds the earlier amount, or 0 if none was set.
    /// </summary>
    public int GetValue()
    {
        return Value;
    }

    public void SetValue(int value, int type, int monsterTier)
    {
        // A tier of 0 or below falls back to 1, so monsterTier -1 gives tier 1; the tier is only
        // passed on for monster book rewards.
        int tier = 1;
        if(monsterTier > 0)
        {
            tier = monsterTier;
        }
        // A type matching none of these cases leaves every label, panel and Value unchanged.
        switch (type)
        {
            case (int)ConstNormalGame.ITEM_TYPE.RUBY:
                Exp.text = LanguageData.ENDCONTENTS_TEXT[38];
                ObjSpecialReward.SetActive(false);
                ObjNormalReward.SetActive(true);
                ValueIcon.sprite = SpriteManager.Instance.IconRuby;
                ValueIcon.gameObject.GetComponent<RectTransform>().sizeDelta = ValueIcon.sprite.rect.size;
                Value = value;
                ValueText.text = value.ToString();
                break;
            case (int)ConstNormalGame.ITEM_TYPE.IRON:
                Exp.text = LanguageData.ENDCONTENTS_TEXT[38];
                ObjSpecialReward.SetActive(false);
                ObjNormalReward.SetActive(true);
                ValueIcon.sprite = SpriteManager.Instance.IconIron;
                ValueIcon.gameObject.GetComponent<RectTransform>().sizeDelta = ValueIcon.sprite.rect.size;
                Value = value;
                ValueText.text = value.ToString();
                break;
            case (int)ConstNormalGame.ITEM_TYPE.DICE_TICKET:
                Exp.text = LanguageData.ENDCONTENTS_TEXT[38];
                ObjSpecialReward.SetActive(false);
                ObjNormalReward.SetActive(true);
                ValueIcon.sprite = SpriteManager.Instance.IconDiceTicket;
                ValueIcon.gameObject.GetComponent<RectTransform>().sizeDelta = ValueIcon.sprite.rect.size;
                Value = value;
                ValueText.text = value.ToString();
                break;
            case (int)ConstNormalGame.ITEM_TYPE.BOOK_MONSTER:
                Exp.text = LanguageData.NORMALGAME_TEXT[81];
                ObjSpecialReward.SetActive(true);
                ObjNormalReward.SetActive(false);
                BookMonster.gameObject.SetActive(true);
                BookRelics.gameObject.SetActive(false);
                // In the book cases value is handed to the icon component instead of being shown
                // as a number.
                BookMonster.UI_UpdateMonsterIconByReward(value, tier);
                break;
            case (int)ConstNormalGame.ITEM_TYPE.BOOK_RELICS:
                Exp.text = LanguageData.NORMALGAME_TEXT[81];
                ObjSpecialReward.SetActive(true);
                ObjNormalReward.SetActive(false);
                BookMonster.gameObject.SetActive(false);
                BookRelics.gameObject.SetActive(true);
                BookRelics.UI_UpdateRelicsIconByReward(value);
                break;
        }
    }
}
