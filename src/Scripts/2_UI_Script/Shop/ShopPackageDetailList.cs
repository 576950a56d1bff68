/*
 * Fills one package entry in the shop from the shared Shop.DIC_PACKAGE entry, the LanguageData
 * string tables and the SpriteManager sprite arrays, all read at the index it is given.
 * InitSetIndex stores the index, applies the current language's font and redraws the entry.
 * UI_UpdateForLangChange repeats the font and redraw steps for the stored index. The redraw shows
 * ruby and iron bar counts, chooses between a single monster or relic icon and the combined view,
 * and lays out fixed monster portraits, price, icon and ribbon tag. BuyItem sends the stored index
 * to the shop manager as a package purchase.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShopPackageDetailList : MonoBehaviour
{
    /// <summary>
    /// Key into Shop.DIC_PACKAGE and the parallel LanguageData and SpriteManager arrays. It is set
    /// only by InitSetIndex and is read by every redraw and by BuyItem.
    /// </summary>
    private int DIC_INDEX;
    public Image ItemIcon;
    public GameObject ItemTagBase;
    public GameObject ItemTagOnec;
    public GameObject ItemTagLimited;
    public GameObject ItemTagBest;
    public Image SingleIcon;
    public Text ItemName;
    public Text ItemExplainRuby;
    public Text ItemExplainIron;
    public Text ItemExplainMonster;
    public Text ItemExplainRelics;
    public Text ItemExplainMonAndRelicsSlot;
    public Text BuyValue;
    public GameObject ItemIron;
    public GameObject ItemExplainRelicsObject;
    public GameObject FixMonsterBase;
    public GameObject MonsterText;
    /// <summary>
    /// Portrait slots for fixed monsters. A redraw hides every slot, then shows one slot per entry
    /// of the package's monster index list, in list order.
    /// </summary>
    public MonsterIcon[] FixMonsters;

    public Text Info1_X;
    public Text Info2_X;
    public Text Info3_X;
    public Text Info4_X;

    public Text Package_Tag_Best;
    public Text Package_Tag_Limited;
    public Text Package_Tag_Once;

    public GameObject Button;

    /// <summary>
    /// Language whose font was last applied. Starting at -1 matches no language, so the first
    /// SetFont call always loads a font.
    /// </summary>
    private int CURRENT_LANGUAGE = -1;

    /// <summary>
    /// Loads the font named in LanguageConst.LANG_FONT_NAME for StatesCurrent.OPT_LANGUAGE from
    /// Resources/Fonts and assigns it to the labels. The load is skipped while the language is
    /// unchanged, so repeated redraws do not reload the font.
    /// </summary>
    private void SetFont()
    {
        if (CURRENT_LANGUAGE != StatesCurrent.OPT_LANGUAGE)
        {
            CURRENT_LANGUAGE = StatesCurrent.OPT_LANGUAGE;

            Font lang_font = (Font)Resources.Load("Fonts/" + LanguageConst.LANG_FONT_NAME[CURRENT_LANGUAGE]);

            ItemName.font = lang_font;
            ItemExplainRuby.font = lang_font;
            ItemExplainIron.font = lang_font;
            ItemExplainMonster.font = lang_font;
            ItemExplainRelics.font = lang_font;
            ItemExplainMonAndRelicsSlot.font = lang_font;
            BuyValue.font = lang_font;

            Info1_X.font = lang_font;
            Info2_X.font = lang_font;

            Package_Tag_Best.font = lang_font;
            Package_Tag_Limited.font = lang_font;
            Package_Tag_Once.font = lang_font;
        }
    }
    /// <summary>
    /// The index must be stored before SetFont and UI_UpdateItem run, because the redraw reads
    /// every table at DIC_INDEX.
    /// </summary>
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
        ItemName.text = LanguageData.SHOP_PACKAGE_NAME[DIC_INDEX];
        ItemExplainRuby.text = Shop.DIC_PACKAGE[DIC_INDEX].GetRubyCount().ToString();

        // The iron bar row appears only for a positive count; a count of zero or less hides it.
        if(Shop.DIC_PACKAGE[DIC_INDEX].GetIronbarCount() > 0)
        {
            ItemIron.SetActive (true);
            ItemExplainIron.text = Shop.DIC_PACKAGE[DIC_INDEX].GetIronbarCount().ToString();
        }
        else
        {
            ItemIron.SetActive (false);
        }


        ItemExplainMonster.text = LanguageData.SHOP_PACKAGE_TAG1[DIC_INDEX];
        
        // True when exactly one of the two counts is zero. For example, 0 relics and 3 monsters
        // gives true XOR false, which is true, so a single monster icon is shown. Counts of both
        // zero or both nonzero hide nothing here and show the combined relics object.
        if((Shop.DIC_PACKAGE[DIC_INDEX].GetRelicsCount() == 0) ^ (Shop.DIC_PACKAGE[DIC_INDEX].GetMonsterCount() == 0))
        {
            ItemExplainRelicsObject.SetActive(false);
            if (Shop.DIC_PACKAGE[DIC_INDEX].GetRelicsCount() == 0)
            {
                SingleIcon.sprite = SpriteManager.Instance.IconMonsterForShop;
            }
            else
            {
                SingleIcon.sprite = SpriteManager.Instance.IconRelicsForShop;
            }
            // Resizes the icon to the chosen sprite's native pixel size, so switching between the
            // monster and relic sprites keeps each at its own proportions.
            SingleIcon.gameObject.GetComponent<RectTransform>().sizeDelta = SingleIcon.sprite.rect.size;
        }
        else
        {
            ItemExplainRelicsObject.SetActive(true);
        }

        List<int> list = Shop.DIC_PACKAGE[DIC_INDEX].GetMonsterIndexList();

        if (list.Count > 0)
        {
            // A leading -1 in the monster list means the package has no fixed monsters to show. A
            // text line replaces the portrait row, and the slot text is anchored top-left instead
            // of middle-left. An empty list skips this block and leaves these objects as they
            // were.
            if (list[0] == -1)
            {
                FixMonsterBase.SetActive(false);
                MonsterText.SetActive(true);

                ItemExplainMonAndRelicsSlot.alignment = TextAnchor.UpperLeft;
            }
            else
            {
                FixMonsterBase.SetActive(true);
                MonsterText.SetActive(false);

                ItemExplainMonAndRelicsSlot.alignment = TextAnchor.MiddleLeft;

                int monster_tier = Shop.DIC_PACKAGE[DIC_INDEX].GetMonsterTier();

                // Hides every slot first, so slots filled for a previously shown index with a
                // longer list do not stay visible.
                for (int i = 0; i < FixMonsters.Length; i++)
                {
                    FixMonsters[i].gameObject.SetActive(false);
                }

                // Tiers above StatesMonster.LIMIT_TIER_03 draw portraits from PortaitUp; lower
                // tiers draw from PortaitNormal. Both branches pass the tier on to the icon.
                if (Shop.DIC_PACKAGE[DIC_INDEX].GetMonsterTier() > StatesMonster.LIMIT_TIER_03)
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        FixMonsters[i].gameObject.SetActive(true);
                        FixMonsters[i].UI_UpdateMonsterIconByShop(SpriteManager.Instance.PortaitUp[list[i]], monster_tier);
                    }
                }
                else
                {
                    for(int i=0; i<list.Count; i++)
                    {
                        FixMonsters[i].gameObject.SetActive(true);
                        FixMonsters[i].UI_UpdateMonsterIconByShop(SpriteManager.Instance.PortaitNormal[list[i]], monster_tier);
                    }
                }
            }
        }        

        ItemExplainRelics.text = LanguageData.SHOP_PACKAGE_TAG2[DIC_INDEX];
        ItemExplainMonAndRelicsSlot.text = LanguageData.SHOP_PACKAGE_TAG3[DIC_INDEX];
        BuyValue.text = Shop.DIC_PACKAGE[DIC_INDEX].GetBuyPrice();

        ItemIcon.sprite = SpriteManager.Instance.IconShopPackage[DIC_INDEX];

        // The ribbon is switched on before the switch, so TAG_NONE is the case that hides it. Each
        // other listed tag picks a ribbon colour and shows exactly one of its three labels.
        ItemTagBase.SetActive(true);
        switch (Shop.DIC_PACKAGE[DIC_INDEX].GetTag())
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
        }

        // After every redraw the buy button is left with the gray sprite and its Button component
        // disabled.
        Button.GetComponent<Image>().sprite = SpriteManager.Instance.ButtonGrayLarge;
        Button.GetComponent<Button>().enabled = false;
    }

    public void BuyItem()
    {
        // Sends the purchase request with the package category and the stored index; the shop
        // manager resolves the item from these two values.
        SingletonShop<Manager_Shop>.InstanceManager.ItemBuyRequest((int)ShopInfo.SHOP_CATEGORY_TYPE.SHOP_PACKAGE, DIC_INDEX);
    }
}
