using UnityEngine;
using UnityEngine.UI;

public class ShopRubyDetailList : MonoBehaviour
{
    public GameObject ItemTagBase;
    public GameObject ViewAd;
    public Text ItemName;
    public Text ItemExplain;
    public Text BuyValue;
    public Text CoolTime;
    public Text ViewAdTxt;

    public GameObject Button;
    public GameObject ButtonActive;
    public GameObject ButtonInactive;

    private int DIC_INDEX = -1;
    private int CURRENT_LANGUAGE = -1;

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
            ViewAdTxt.font = lang_font;
        }
    }

    public void InitSetIndex(int index)
    {
        DIC_INDEX = index;
        SetFont();
        UI_UpdateItem();
        UI_UpdateStateChange();
    }

    private void OnEnable()
    {
        UI_UpdateStateChange();
    }

    private bool IsAds()
    {
        return Shop.DIC_RUBY[DIC_INDEX].GetBuyType() == (int)ShopState.BuyType.ADS;
    }

    private void UI_UpdateItem()
    {
        if (DIC_INDEX == -1)
            return;

        ItemName.text = LanguageData.SHOP_RUBY_NAME[DIC_INDEX];
        ItemExplain.text = LanguageData.SHOP_RUBY_EXP[DIC_INDEX];
        ViewAdTxt.text = LanguageData.NORMALGAME_TEXT[265];

        ItemTagBase.SetActive(Shop.DIC_RUBY[DIC_INDEX].GetTag() != Shop.TAG_NONE);
        ViewAd.SetActive(IsAds());
        BuyValue.text = IsAds() ? LanguageData.NORMALGAME_TEXT[293] : Shop.DIC_RUBY[DIC_INDEX].GetBuyPrice();
    }

    public void BuyItem()
    {
        SingletonShop<Manager_Shop>.InstanceManager.ItemBuyRequest(1, DIC_INDEX);
    }

    public void UI_UpdateRubyCoolTime()
    {
        if (Shop.COOL_RUBY_TIME > 0)
        {
            CoolTime.text = (Shop.COOL_RUBY_TIME / 60).ToString("D2") + ":" + (Shop.COOL_RUBY_TIME % 60).ToString("D2");
        }
        else
        {
            Shop.COOL_RUBY_READY = true;
            UI_UpdateStateChange();
        }
    }

    // 광고 루비 : 쿨타임 중에는 버튼 비활성화
    public void UI_UpdateStateChange()
    {
        if (DIC_INDEX == -1 || !IsAds())
            return;

        bool isActive = Shop.COOL_RUBY_READY || Shop.COOL_RUBY_TIME <= 0;
        if (!isActive)
        {
            CoolTime.text = (Shop.COOL_RUBY_TIME / 60).ToString("D2") + ":" + (Shop.COOL_RUBY_TIME % 60).ToString("D2");
        }

        Button.GetComponent<Image>().sprite = isActive ? SpriteManager.Instance.ButtonOrangeLarge : SpriteManager.Instance.ButtonGrayLarge;
        Button.GetComponent<Button>().enabled = isActive;
        ButtonActive.SetActive(isActive);
        ButtonInactive.SetActive(!isActive);
    }
}
