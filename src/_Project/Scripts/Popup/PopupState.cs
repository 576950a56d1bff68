/*
 * Holds the state shown by a generic popup: a numeric state mirrored into StatesMain.POPUP_STATE,
 * the shop tab and item it refers to, an explain text and a price. SetPrice stores the amount and
 * a currency type, and the type picks both the text format and the icon. SetPriceType changes only
 * the type and icon, leaving the shown amount as it was.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class PopupState : MonoBehaviour
{
    public Text Explain;
    public Text Price;
    public Image PriceIcon;

    /// <summary>
    /// Stays 0 until SetPrice or SetPriceType sets it; SetPrice defaults to type 1.
    /// </summary>
    private int PriceType;
    private ulong PriceValue;

    /// <summary>
    /// Stays -1 until SetState is called; GetState returns it as is.
    /// </summary>
    private int STATE = -1;

    private int ITEM_INDEX_FOR_SHOP;
    private int TAB_INDEX_FOR_SHOP;

    public int GetState()
	{
		return STATE;
	}

	public void SetState(int state)
	{
		STATE = state;
        // Mirrors the value into the static StatesMain.POPUP_STATE, so both hold the same value
        // after each call.
        StatesMain.POPUP_STATE = STATE;
    }

    public int GetTabIndexForShop()
    {
        return TAB_INDEX_FOR_SHOP;
    }

    public int GetItemIndexForShop()
    {
        return ITEM_INDEX_FOR_SHOP;
    }

    public void SetShopState(int tabIndex, int itemIndex)
    {
        TAB_INDEX_FOR_SHOP = tabIndex;
        ITEM_INDEX_FOR_SHOP = itemIndex;
    }
    
    public string GetExplain()
    {
        return Explain.text;
    }

    public void SetExplain(string explain)
    {
        Explain.text = explain;
    }

    /// <summary>
    /// Returns the stored amount, not the formatted text.
    /// </summary>
    public ulong GetPrice()
    {
        return PriceValue;
    }

    /// <summary>
    /// The type picks the format and icon: types 0 and 2 use GetDigitToAlphabetic, while 1, 3 and 6
    /// use plain digits. Any other type keeps the plain digits set above and leaves the previous
    /// icon. Each icon is resized to its sprite's texture rect, so sprites of different sizes show
    /// at their own size.
    /// </summary>
    public void SetPrice(ulong price, int type = 1)
    {
        PriceValue = price;
        PriceType = type;

        string str = price.ToString();
        switch (PriceType)
        {
            case 0:
                str = CommonUtil.GetDigitToAlphabetic(PriceValue);

                PriceIcon.sprite = SpriteManager.Instance.IconGold;
                PriceIcon.rectTransform.sizeDelta = SpriteManager.Instance.IconGold.textureRect.size;
                break;
            case 1:
                str = PriceValue.ToString();

                PriceIcon.sprite = SpriteManager.Instance.IconRuby;
                PriceIcon.rectTransform.sizeDelta = SpriteManager.Instance.IconRuby.textureRect.size;
                break;
            case 2:
                str = CommonUtil.GetDigitToAlphabetic(PriceValue);

                PriceIcon.sprite = SpriteManager.Instance.IconSoul;
                PriceIcon.rectTransform.sizeDelta = SpriteManager.Instance.IconSoul.textureRect.size;
                break;
            case 3:
                str = PriceValue.ToString();

                PriceIcon.sprite = SpriteManager.Instance.IconIron;
                PriceIcon.rectTransform.sizeDelta = SpriteManager.Instance.IconIron.textureRect.size;
                break;
            case 6:
                str = PriceValue.ToString();

                PriceIcon.sprite = SpriteManager.Instance.IconDiceTicket;
                PriceIcon.rectTransform.sizeDelta = SpriteManager.Instance.IconDiceTicket.textureRect.size;
                break;
            default:
                break;
        }
        Price.text = str;
    }

    public int GetPriceType()
    {
        return PriceType;
    }

    /// <summary>
    /// Changes only the icon; Price.text and PriceValue stay as they were, so GetPrice returns the
    /// same amount.
    /// </summary>
    public void SetPriceType(int type)
    {
        PriceType = type;
        switch (PriceType)
        {
            case 0:
                PriceIcon.sprite = SpriteManager.Instance.IconGold;
                PriceIcon.rectTransform.sizeDelta = SpriteManager.Instance.IconGold.textureRect.size;
                break;
            case 1:
                PriceIcon.sprite = SpriteManager.Instance.IconRuby;
                PriceIcon.rectTransform.sizeDelta = SpriteManager.Instance.IconRuby.textureRect.size;
                break;
            case 2:
                PriceIcon.sprite = SpriteManager.Instance.IconSoul;
                PriceIcon.rectTransform.sizeDelta = SpriteManager.Instance.IconSoul.textureRect.size;
                break;
            case 3:
                PriceIcon.sprite = SpriteManager.Instance.IconIron;
                PriceIcon.rectTransform.sizeDelta = SpriteManager.Instance.IconIron.textureRect.size;
                break;
            case 6:
                PriceIcon.sprite = SpriteManager.Instance.IconDiceTicket;
                PriceIcon.rectTransform.sizeDelta = SpriteManager.Instance.IconDiceTicket.textureRect.size;
                break;
            default:
                break;
        }
    }

}
