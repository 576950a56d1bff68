/*
 * Shows one relic from the player's summon list as a purchasable entry. UpdateForBuy must run
 * first: it stores the list index and decides the price. UI_UpdateForBuy then reads the same index
 * to draw the icon, name, description and price.
 */
using UnityEngine;
using UnityEngine.UI;

public class RelicList : MonoBehaviour
{
    private int RELIC_INDEX = 0;

    public Image relic_icon;
    public Text relic_name;
    public Text statUp1;
    public Text statUp2;

    public Image priceIcon;
    public Text price;

    public int priceValue;
    public int priceType;

    //  ### 가격정보 업데이트.
    public void UpdateForBuy(int index)
    {
        RELIC_INDEX = index;

        // The soul cost decides the currency: a soul cost of 0 means the relic is sold for its
        // ruby cost, otherwise for its soul cost.
        if (Relic.GetSummonCostSoul(StatesCurrent.SUMMON_RELIC_LIST[RELIC_INDEX].GetSeq()) == 0)
        {
            priceType = 1;       //  ruby
            priceValue = Relic.GetSummonCostRuby(StatesCurrent.SUMMON_RELIC_LIST[RELIC_INDEX].GetSeq());
        }
        else 
        {
            priceType  = 2;       //  soul
            priceValue = Relic.GetSummonCostSoul(StatesCurrent.SUMMON_RELIC_LIST[RELIC_INDEX].GetSeq());
        }
    }




    public int GetRelicIndex() { return RELIC_INDEX; }

    // ################################################################################################
    // UI에 표시
    public void UI_UpdateForBuy()
    {
        int seq = StatesCurrent.SUMMON_RELIC_LIST[RELIC_INDEX].GetSeq();

        // The relic's sequence number indexes the icon, name and info tables directly, so they
        // need an entry for every seq in the summon list.
        relic_icon.sprite = SpriteManager.Instance.RelicsIcon[seq];

        relic_name.text = LanguageData.RELIC_NAME[seq];
        statUp1.text    = LanguageData.RELIC_INFO[seq];
        // The whole description goes into the first stat line, so the second is emptied.
        statUp2.text    = string.Empty;

        if (priceType == 1)
            priceIcon.sprite = SpriteManager.Instance.IconRuby;
        else 
            priceIcon.sprite = SpriteManager.Instance.IconSoul;

        price.text = priceValue.ToString();
    }

}
