/*
 * Fills one shop item entry from Shop.DIC_ITEM and LanguageData and keeps its buy button in step
 * with per-category cooldowns held as static fields on Shop. InitSetIndex sets the index, font and
 * static text, then runs the stage warp check. OnEnable reruns the cooldown check and refreshes
 * the gold amount in the description, which depends on the current stage. Each
 * UI_Update...CoolTime method writes a countdown while its cooldown runs. Once the cooldown
 * reaches zero, it sets that category's READY flag and calls UI_UpdateStateChange to restore the
 * button. The description is built by replacing gold_super, gold_ultra and warp_stage in the
 * localized string with computed values.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopItemDetailList : MonoBehaviour
{
    public Image ItemIcon;
    public GameObject ItemTagBase;
    public GameObject ItemTagFree;
    public GameObject ItemTagBest;
    public GameObject ViewAd;
    public Text ItemName;
    public Text ItemExplain;
    public GameObject BuyRubyIcon;
    public Text BuyValue;
    public Text CoolTime;
    public Text ViewAdTxt;

    public GameObject Button;
    public GameObject ButtonActive;
    public GameObject ButtonInactive;

    /// <summary>
    /// Stays -1 until InitSetIndex runs. UI_UpdateItem, UI_UpdateStateChange and
    /// UI_UpdateStateGainGold return early on -1, so OnEnable firing before the entry is set up
    /// does nothing.
    /// </summary>
    private int DIC_INDEX = -1;
    private int CURRENT_LANGUAGE = -1;

    /// <summary>
    /// Reloads the font only when the selected language differs from the cached one; -1 forces the
    /// first load.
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
            ViewAdTxt.font = lang_font;
        }
    }  
    /// <summary>
    /// Order matters: the index must be set first, and UI_UpdateItem writes the raw description
    /// before UI_UpdateStageWarp replaces its warp_stage placeholder.
    /// </summary>
    public void InitSetIndex(int index)
    {
        DIC_INDEX = index;
        SetFont();
        UI_UpdateItem();
        UI_UpdateStageWarp();
    }

    public int GetDicIndex()
    {
        return DIC_INDEX;
    }

    /// <summary>
    /// Runs each time the entry becomes active, so the cooldown display and the stage-dependent
    /// gold figure reflect the current state without waiting for a redraw.
    /// </summary>
    private void OnEnable()
    {
        UI_UpdateStateChange();
        UI_UpdateStateGainGold();
    }

    public void UI_UpdateForLangChange()
    {
        SetFont();
        UI_UpdateItem();
    }   
    private void UI_UpdateItem()
    {
        if(DIC_INDEX == -1)
            return;

        ItemName.text = LanguageData.SHOP_ITEM_NAME[DIC_INDEX];
        ItemExplain.text = LanguageData.SHOP_ITEM_EXP[DIC_INDEX];

        // The gold placeholder becomes the amount from Formula.GetGoldByShop, which takes the
        // current main stage, the item's reward amount and Mine.GOLD_EARNING_PER_MINUTE. The
        // amount is formatted by CommonUtil.GetDigitToAlphabetic.
        if (LanguageData.SHOP_ITEM_EXP[DIC_INDEX].Contains("gold_super"))
        {
            ItemExplain.text = LanguageData.SHOP_ITEM_EXP[DIC_INDEX].Replace("gold_super", CommonUtil.GetDigitToAlphabetic(Formula.GetGoldByShop((int)StatesCurrent.MAIN_STAGE, Shop.DIC_ITEM[DIC_INDEX].GetRewardAmount(), Mine.GOLD_EARNING_PER_MINUTE), false));
        }
        if (LanguageData.SHOP_ITEM_EXP[DIC_INDEX].Contains("gold_ultra"))
        {
            ItemExplain.text = LanguageData.SHOP_ITEM_EXP[DIC_INDEX].Replace("gold_ultra", CommonUtil.GetDigitToAlphabetic(Formula.GetGoldByShop((int)StatesCurrent.MAIN_STAGE, Shop.DIC_ITEM[DIC_INDEX].GetRewardAmount(), Mine.GOLD_EARNING_PER_MINUTE), false));
        }
        
        ViewAdTxt.text = LanguageData.NORMALGAME_TEXT[265];

        BuyValue.text = Shop.DIC_ITEM[DIC_INDEX].GetBuyPrice().ToString();

        ItemIcon.sprite = SpriteManager.Instance.IconShopItem[DIC_INDEX];
        // Sizes the icon to the sprite's own rect, so icons of different sizes keep their
        // proportions.
        ItemIcon.gameObject.GetComponent<RectTransform>().sizeDelta = ItemIcon.sprite.rect.size;

        // Resets to the paid layout (ribbon on, ruby icon on, ad prompt off) before the tag
        // switch, so only TAG_FREE needs to change the buy area.
        ItemTagBase.SetActive(true);
        BuyRubyIcon.SetActive(true);
        ViewAd.SetActive(false);
        switch (Shop.DIC_ITEM[DIC_INDEX].GetTag())
        {
            case Shop.TAG_NONE:
                ItemTagBase.SetActive(false);
                break;
            // Free items swap the ruby price for an ad prompt: green ribbon, no ruby icon, ad view
            // shown, and a fixed localized label in place of the price.
            case Shop.TAG_FREE:
                ItemTagBase.GetComponent<Image>().sprite = SpriteManager.Instance.ShopRibbonGreen;
                ItemTagFree.SetActive(true);
                ItemTagBest.SetActive(false);
                BuyRubyIcon.SetActive(false);
                ViewAd.SetActive(true);
                BuyValue.text = LanguageData.NORMALGAME_TEXT[293];
                break;
            case Shop.TAG_BEST:
                ItemTagBase.GetComponent<Image>().sprite = SpriteManager.Instance.ShopRibbonRed;
                ItemTagFree.SetActive(false);
                ItemTagBest.SetActive(true);
                break;
        }
    }   

    public void BuyItem()
    {
        SingletonShop<Manager_Shop>.InstanceManager.ItemBuyRequest((int)ShopInfo.SHOP_CATEGORY_TYPE.SHOP_ITEM, DIC_INDEX);
    }

    /// <summary>
    /// While time remains, this writes a minutes:seconds countdown, for example 125 becomes
    /// "02:05". At zero or below, it marks the speed cooldown ready on Shop and reruns
    /// UI_UpdateStateChange, which then sees the ready flag and enables the button.
    /// </summary>
    public void UI_UpdateSpeedCoolTime()
    {
        if (Shop.COOL_SPEED_TIME > 0)
        {
            CoolTime.text = (Shop.COOL_SPEED_TIME / 60).ToString("D2") + ":" + (Shop.COOL_SPEED_TIME % 60).ToString("D2");
        }
        else
        {
            Shop.COOL_SPEED_READY = true;
            UI_UpdateStateChange();
        }
    }
    public void UI_UpdateStatsCoolTime()
    {
        if (Shop.COOL_STATS_TIME > 0)
        {
            CoolTime.text = (Shop.COOL_STATS_TIME / 60).ToString("D2") + ":" + (Shop.COOL_STATS_TIME % 60).ToString("D2");
        }
        else
        {
            Shop.COOL_STATS_READY = true;
            UI_UpdateStateChange();
        }
    }
    public void UI_UpdateSkillCoolTime()
    {
        if (Shop.COOL_SKILL_TIME > 0)
        {
            CoolTime.text = (Shop.COOL_SKILL_TIME / 60).ToString("D2") + ":" + (Shop.COOL_SKILL_TIME % 60).ToString("D2");
        }
        else
        {
            Shop.COOL_SKILL_READY = true;
            UI_UpdateStateChange();
        }
    }
    public void UI_UpdateGoldCoolTime()
    {
        if (Shop.COOL_GOLD_TIME > 0)
        {
            CoolTime.text = (Shop.COOL_GOLD_TIME / 60).ToString("D2") + ":" + (Shop.COOL_GOLD_TIME % 60).ToString("D2");
        }
        else
        {
            Shop.COOL_GOLD_READY = true;
            UI_UpdateStateChange();
        }
    }
    /// <summary>
    /// Same pattern as the other cooldown updaters, but formatted as hh:mm:ss. For example, 3725
    /// becomes "01:02:05".
    /// </summary>
    public void UI_UpdateTeleportCoolTime()
    {
        if (Shop.COOL_TELEPORT_TIME > 0)
        {
            CoolTime.text = (Shop.COOL_TELEPORT_TIME / (60 * 60)).ToString("D2") + ":" + ((Shop.COOL_TELEPORT_TIME % (60 * 60)) / 60).ToString("D2") + ":" + ((Shop.COOL_TELEPORT_TIME % (60 * 60)) % 60).ToString("D2");
        }
        else
        {
            Shop.COOL_TELEPORT_READY = true;
            UI_UpdateStateChange();
        }
    }

    /// <summary>
    /// Recomputes whether the buy button is usable from the cooldown of the item's category. For
    /// TAG_OBJECT items it also checks whether the warp target stage is still ahead of the player.
    /// </summary>
    public void UI_UpdateStateChange()
    {
        if (DIC_INDEX == -1)
            return;

        // Only items whose category is TAG_OBJECT, or whose buy type is TAG_GAMEBUFF, continue.
        // Every other item keeps the button state set elsewhere.
        if (Shop.DIC_ITEM[DIC_INDEX].GetCategory() != Shop.TAG_OBJECT && Shop.DIC_ITEM[DIC_INDEX].GetBuyType() != Shop.TAG_GAMEBUFF)
            return;

        bool isActive = true;
        bool isActive2 = true;
        int stage_number = 0;

        if (Shop.DIC_ITEM[DIC_INDEX].GetCategory() == Shop.TAG_SPEED)
        {
            // An item is cooling only when its READY flag is false and its time is positive. A
            // time of zero or less counts as available even before the flag is set.
            if (!Shop.COOL_SPEED_READY && Shop.COOL_SPEED_TIME > 0)
            {
                CoolTime.text = (Shop.COOL_SPEED_TIME / 60).ToString("D2") + ":" + (Shop.COOL_SPEED_TIME % 60).ToString("D2");
                isActive = false;
            }
            else
            {
                isActive = true;
            }
        }
        else if (Shop.DIC_ITEM[DIC_INDEX].GetCategory() == Shop.TAG_STATS)
        {
            if (!Shop.COOL_STATS_READY && Shop.COOL_STATS_TIME > 0)
            {
                CoolTime.text = (Shop.COOL_STATS_TIME / 60).ToString("D2") + ":" + (Shop.COOL_STATS_TIME % 60).ToString("D2");
                isActive = false;
            }
            else
            {
                isActive = true;
            }
        }
        else if (Shop.DIC_ITEM[DIC_INDEX].GetCategory() == Shop.TAG_SKILL)
        {
            if (!Shop.COOL_SKILL_READY && Shop.COOL_SKILL_TIME > 0)
            {
                CoolTime.text = (Shop.COOL_SKILL_TIME / 60).ToString("D2") + ":" + (Shop.COOL_SKILL_TIME % 60).ToString("D2");
                isActive = false;
            }
            else
            {
                isActive = true;
            }
        }
        else if (Shop.DIC_ITEM[DIC_INDEX].GetCategory() == Shop.TAG_GOLD)
        {
            if (!Shop.COOL_GOLD_READY && Shop.COOL_GOLD_TIME > 0)
            {
                CoolTime.text = (Shop.COOL_GOLD_TIME / 60).ToString("D2") + ":" + (Shop.COOL_GOLD_TIME % 60).ToString("D2");
                isActive = false;
            }
            else
            {
                isActive = true;
            }
        }
        else if (Shop.DIC_ITEM[DIC_INDEX].GetCategory() == Shop.TAG_OBJECT)
        {
            if (!Shop.COOL_TELEPORT_READY && Shop.COOL_TELEPORT_TIME > 0)
            {
                CoolTime.text = (Shop.COOL_TELEPORT_TIME / (60 * 60)).ToString("D2") + ":" + ((Shop.COOL_TELEPORT_TIME % (60 * 60)) / 60).ToString("D2") + ":" + ((Shop.COOL_TELEPORT_TIME % (60 * 60)) % 60).ToString("D2");
                isActive = false;
            }
            else
            {
                isActive = true;
            }

            // The warp target is a percentage of the furthest stage reached, truncated by the int
            // cast. For example, a multiplier of 50 with MAX_ARRIVAL_STAGE 301 gives 150.5, which
            // becomes 150.
            stage_number = (int)(Shop.DIC_ITEM[DIC_INDEX].GetMultiply() / 100.0f * StatesCurrent.MAX_ARRIVAL_STAGE);
            if (isActive)
            {
                // Warping is allowed only when the current main stage is below the target. At
                // stage 150 or beyond, the target of 150 is rejected.
                if ((int)StatesCurrent.MAIN_STAGE < stage_number)
                {
                    isActive2 = true;
                }
                else
                {
                    isActive2 = false;
                }
            }
        }

        // First pass: the cooldown alone decides the sprite, whether the button is clickable, and
        // which of the active and inactive child objects is shown.
        if (isActive)
        {
            Button.GetComponent<Image>().sprite = SpriteManager.Instance.ButtonOrangeLarge;
        }
        else
        {
            Button.GetComponent<Image>().sprite = SpriteManager.Instance.ButtonGrayLarge;
        }
        Button.GetComponent<Button>().enabled = isActive;
        ButtonActive.SetActive(isActive);
        ButtonInactive.SetActive(!isActive);

        // Second pass for warp items: when no cooldown is running, the stage check can still
        // disable the button. The active child stays visible, but the price and ruby icon are
        // tinted gray.
        if (Shop.DIC_ITEM[DIC_INDEX].GetCategory() == Shop.TAG_OBJECT)
        {
            if (isActive)
            {
                if (isActive2)
                {
                    Button.GetComponent<Image>().sprite = SpriteManager.Instance.ButtonOrangeLarge;
                    BuyValue.color = Color.white;
                    BuyRubyIcon.GetComponent<Image>().color = Color.white;
                }
                else
                {
                    Button.GetComponent<Image>().sprite = SpriteManager.Instance.ButtonGrayLarge;
                    BuyValue.color = Color.gray;
                    BuyRubyIcon.GetComponent<Image>().color = Color.gray;
                }
                Button.GetComponent<Button>().enabled = isActive2;
                ButtonActive.SetActive(true);
                ButtonInactive.SetActive(false);
            }

            // The warp_stage placeholder is replaced by the computed target, including while the
            // cooldown runs.
            if(LanguageData.SHOP_ITEM_EXP[DIC_INDEX].Contains("warp_stage"))
            {
                ItemExplain.text = LanguageData.SHOP_ITEM_EXP[DIC_INDEX].Replace("warp_stage", stage_number.ToString());
            }
        }
    }

    /// <summary>
    /// Runs the warp-item part of the state check on its own; it returns immediately for any other
    /// category. Unlike UI_UpdateStateChange, it computes the target stage and fills warp_stage
    /// only when no cooldown is running.
    /// </summary>
    public void UI_UpdateStageWarp()
    {
        if (Shop.DIC_ITEM[DIC_INDEX].GetCategory() != Shop.TAG_OBJECT)
            return;

        bool isActive = true;
        bool isActive2 = true;
        int stage_number = 0;
        {
            // The teleport cooldown counts as running only when not marked ready and the time is
            // positive. In that case the hh:mm:ss countdown is shown and the button is left
            // inactive.
            if (!Shop.COOL_TELEPORT_READY && Shop.COOL_TELEPORT_TIME > 0)
            {
                CoolTime.text = (Shop.COOL_TELEPORT_TIME / (60 * 60)).ToString("D2") + ":" + ((Shop.COOL_TELEPORT_TIME % (60 * 60)) / 60).ToString("D2") + ":" + ((Shop.COOL_TELEPORT_TIME % (60 * 60)) % 60).ToString("D2");
                isActive = false;
            }
            else
            {
                isActive = true;
            }
        }

        if (isActive)
        {
            stage_number = (int)(Shop.DIC_ITEM[DIC_INDEX].GetMultiply() / 100.0f * StatesCurrent.MAX_ARRIVAL_STAGE);
            if ((int)StatesCurrent.MAIN_STAGE < stage_number)
            {
                isActive2 = true;
            }
            else
            {
                isActive2 = false;
            }

            Button.GetComponent<Image>().sprite = SpriteManager.Instance.ButtonOrangeLarge;
        }
        else
        {
            Button.GetComponent<Image>().sprite = SpriteManager.Instance.ButtonGrayLarge;
        }
        Button.GetComponent<Button>().enabled = isActive;
        ButtonActive.SetActive(isActive);
        ButtonInactive.SetActive(!isActive);

        // Same stage gate as in UI_UpdateStateChange: a stage at or past the target grays the
        // price and icon and disables the button, while the active child stays shown.
        if (isActive)
        {
            if (isActive2)
            {
                Button.GetComponent<Image>().sprite = SpriteManager.Instance.ButtonOrangeLarge;
                BuyValue.color = Color.white;
                BuyRubyIcon.GetComponent<Image>().color = Color.white;
            }
            else
            {
                Button.GetComponent<Image>().sprite = SpriteManager.Instance.ButtonGrayLarge;
                BuyValue.color = Color.gray;
                BuyRubyIcon.GetComponent<Image>().color = Color.gray;
            }
            Button.GetComponent<Button>().enabled = isActive2;
            ButtonActive.SetActive(true);
            ButtonInactive.SetActive(false);

            if (LanguageData.SHOP_ITEM_EXP[DIC_INDEX].Contains("warp_stage"))
            {
                ItemExplain.text = LanguageData.SHOP_ITEM_EXP[DIC_INDEX].Replace("warp_stage", stage_number.ToString());
            }
        }
    }

    /// <summary>
    /// Rewrites the gold placeholders from the current stage and mining rate. It is called from
    /// OnEnable, so the figure follows stage progress made while the entry was hidden.
    /// </summary>
    private void UI_UpdateStateGainGold()
    {
        if (DIC_INDEX == -1)
            return;

        if (LanguageData.SHOP_ITEM_EXP[DIC_INDEX].Contains("gold_super"))
        {
            ItemExplain.text = LanguageData.SHOP_ITEM_EXP[DIC_INDEX].Replace("gold_super", CommonUtil.GetDigitToAlphabetic(Formula.GetGoldByShop((int)StatesCurrent.MAIN_STAGE, Shop.DIC_ITEM[DIC_INDEX].GetRewardAmount(), Mine.GOLD_EARNING_PER_MINUTE), false));
        }
        if (LanguageData.SHOP_ITEM_EXP[DIC_INDEX].Contains("gold_ultra"))
        {
            ItemExplain.text = LanguageData.SHOP_ITEM_EXP[DIC_INDEX].Replace("gold_ultra", CommonUtil.GetDigitToAlphabetic(Formula.GetGoldByShop((int)StatesCurrent.MAIN_STAGE, Shop.DIC_ITEM[DIC_INDEX].GetRewardAmount(), Mine.GOLD_EARNING_PER_MINUTE), false));
        }
    }
}
