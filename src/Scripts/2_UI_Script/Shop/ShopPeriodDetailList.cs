/*
 * Fills one timed shop entry from Shop.DIC_PERIOD and LanguageData at its index and shows how long
 * a running buff has left. InitSetIndex and UI_UpdateForLangChange apply the language font, then
 * redraw the name, price, description, icon and ribbon. UI_UpdateStateChange is a separate step.
 * For indexes 4 and 5 it reads the matching StatesBuff flag and remaining time and shows either
 * the price or an hh:mm:ss countdown. BuyItem sends the stored index to the shop manager as a
 * period purchase.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopPeriodDetailList : MonoBehaviour
{
    /// <summary>
    /// Key into Shop.DIC_PERIOD and the parallel name, description and icon arrays. It is assigned
    /// only in InitSetIndex.
    /// </summary>
    private int DIC_INDEX;
    public Image ItemIcon;
    public GameObject ItemTagBase;
    public GameObject ItemTagOnec;
    public GameObject ItemTagLimited;
    public GameObject ItemTagBest;
    public GameObject SubExp;
    public Text ItemName;
    public Text ItemExplain;
    public Text BuyValue;
    public Text CoolTime;
    public Text SubEpx_Text;

    public Text Package_Tag_Best;
    public Text Package_Tag_Limited;
    public Text Package_Tag_Once;

    public GameObject Button;

    private int CURRENT_LANGUAGE = -1;

    /// <summary>
    /// Reloads the font from Resources/Fonts only when StatesCurrent.OPT_LANGUAGE differs from the
    /// language cached in CURRENT_LANGUAGE. The cache starts at -1, so the first call always loads.
    /// </summary>
    private void SetFont()
    {
        if (CURRENT_LANGUAGE != StatesCurrent.OPT_LANGUAGE)
        {
            CURRENT_LANGUAGE = StatesCurrent.OPT_LANGUAGE;

            Font lang_font = (Font)Resources.Load("Fonts/" + LanguageConst.LANG_FONT_NAME[CURRENT_LANGUAGE]);

            ItemName.font = lang_font;
            ItemExplain.font = lang_font;
            BuyValue.font = lang_font;
            CoolTime.font = lang_font;
            SubEpx_Text.font = lang_font;

            Package_Tag_Best.font = lang_font;
            Package_Tag_Limited.font = lang_font;
            Package_Tag_Once.font = lang_font;
        }
    }
    public void InitSetIndex(int index)
    {
        DIC_INDEX = index;
        SetFont();
        UI_UpdateItem();
    }

    public int GetDicIndex()
    {
        return DIC_INDEX;
    }

    public void UI_UpdateForLangChange()
    {
        SetFont();
        UI_UpdateItem();
    }   
    private void UI_UpdateItem()
    {
        ItemName.text = LanguageData.SHOP_PERIOD_NAME[DIC_INDEX];
        BuyValue.text = Shop.DIC_PERIOD[DIC_INDEX].GetBuyPrice();
        ItemExplain.text = LanguageData.SHOP_PERIOD_EXP[DIC_INDEX];

        ItemIcon.sprite = SpriteManager.Instance.IconShopPeriod[DIC_INDEX];

        // The secondary description object is hidden on every redraw.
        SubExp.SetActive(false);

        ItemTagBase.SetActive(true);
        switch (Shop.DIC_PERIOD[DIC_INDEX].GetTag())
        {
            case Shop.TAG_NONE:
                ItemTagBase.SetActive(false);
                break;
            case Shop.TAG_BEST:
                ItemTagBase.GetComponent<Image>().sprite = SpriteManager.Instance.ShopRibbonRed;
                ItemTagOnec.SetActive(false);
                ItemTagLimited.SetActive(false);
                ItemTagBest.SetActive(true);
                break;
            case Shop.TAG_LIMITED:
                ItemTagBase.GetComponent<Image>().sprite = SpriteManager.Instance.ShopRibbonBlue;
                ItemTagOnec.SetActive(false);
                ItemTagLimited.SetActive(true);
                ItemTagBest.SetActive(false);
                break;
            case Shop.TAG_ONEC:
                ItemTagBase.GetComponent<Image>().sprite = SpriteManager.Instance.ShopRibbonYellow;
                ItemTagOnec.SetActive(true);
                ItemTagLimited.SetActive(false);
                ItemTagBest.SetActive(false);
                break;
            // Tag values outside the listed ones also hide the ribbon.
            default:
                ItemTagBase.SetActive(false);
                break;
        }
        // The redraw always leaves the buy button gray and not clickable.
        Button.GetComponent<Image>().sprite = SpriteManager.Instance.ButtonGrayLarge;
        Button.GetComponent<Button>().enabled = false;
    }

    /// <summary>
    /// Refreshes the countdown and price text for the two buff entries at indexes 4 and 5. Other
    /// indexes only reach the button and cool-time visibility steps, and since isActive stays true
    /// for them, their cool-time label is hidden.
    /// </summary>
    public void UI_UpdateStateChange()
    {
        if (DIC_INDEX == -1)
            return;

        bool isActive = true;
        if (DIC_INDEX == 4)
        {
            // The buff counts as not running when it is disabled or its remaining time is zero or
            // less. In that case the price is shown and the countdown is hidden.
            if (!StatesBuff.ENABLE_RUBY_IRON || StatesBuff.RUBY_IRON_REMAIN_TIME <= 0)
            {
                isActive = true;
                BuyValue.text = Shop.DIC_PERIOD[DIC_INDEX].GetBuyPrice();
            }
            else
            {
                // Splits the remaining time into hours, minutes and seconds, each padded to two
                // digits. For example, 3725 gives 3725/3600 = 1, then 125/60 = 2, then 125%60 = 5,
                // which reads "01:02:05".
                CoolTime.text = (StatesBuff.RUBY_IRON_REMAIN_TIME / (60 * 60)).ToString("D2") + ":" + ((StatesBuff.RUBY_IRON_REMAIN_TIME % (60 * 60)) / 60).ToString("D2") + ":" + ((StatesBuff.RUBY_IRON_REMAIN_TIME % (60 * 60)) % 60).ToString("D2");
                isActive = false;
                BuyValue.text = LanguageData.NORMALGAME_TEXT[371];
            }
        }
        else if(DIC_INDEX == 5)
        {
            if (!StatesBuff.ENABLE_SOUL || StatesBuff.SOUL_REMAIN_TIME <= 0)
            {
                isActive = true;
                BuyValue.text = Shop.DIC_PERIOD[DIC_INDEX].GetBuyPrice();
            }
            else
            {
                // Same hh:mm:ss split as above, using SOUL_REMAIN_TIME.
                CoolTime.text = (StatesBuff.SOUL_REMAIN_TIME / (60 * 60)).ToString("D2") + ":" + ((StatesBuff.SOUL_REMAIN_TIME % (60 * 60)) / 60).ToString("D2") + ":" + ((StatesBuff.SOUL_REMAIN_TIME % (60 * 60)) % 60).ToString("D2");
                isActive = false;
                BuyValue.text = LanguageData.NORMALGAME_TEXT[371];
            }
        }

        // Regardless of the buff state, this step leaves the button gray and disabled.
        Button.GetComponent<Image>().sprite = SpriteManager.Instance.ButtonGrayLarge;
        Button.GetComponent<Button>().enabled = false;

        // The cool-time label is visible only while a buff is running, since isActive is false
        // only in the two countdown branches.
        CoolTime.gameObject.SetActive(!isActive);
    }

    public void BuyItem()
    {
        SingletonShop<Manager_Shop>.InstanceManager.ItemBuyRequest((int)ShopInfo.SHOP_CATEGORY_TYPE.SHOP_PERIOD, DIC_INDEX);
    }
}
