/*
 * Offers a reward either doubled through a rewarded video or at its base amount. SetInit stores
 * the base value and type and shows twice the value with the matching icon for types 1, 0 and 6.
 * ClickRewardAds asks the ad manager to play that type's video with the base value, and
 * ClickRewardNormal credits the base value directly. Either button closes the popup, and any other
 * type changes no display and credits nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupMimicAdsReward : MonoBehaviour
{
    public Text txValue;
    public Image imgIcon;

    ulong NormalValue;
    int RewardType;

    public void SetInit(ulong value, int rewardType)
    {
        this.NormalValue = value;
        this.RewardType = rewardType;

        switch (RewardType)
        {
            case 1:                // ruby
                // The display shows double the base, for example 150 shows as 300.
                this.txValue.text = (NormalValue * 2).ToString();
                this.imgIcon.sprite = SpriteManager.Instance.IconRuby;
                this.imgIcon.rectTransform.sizeDelta = SpriteManager.Instance.IconRuby.textureRect.size;
                break;

            case 0:                          // gold 
                // Gold is formatted with the alphabetic digit format, unlike ruby and tickets.
                this.txValue.text = CommonUtil.GetDigitToAlphabetic((value * 2));
                this.imgIcon.sprite = SpriteManager.Instance.IconGold;
                this.imgIcon.rectTransform.sizeDelta = SpriteManager.Instance.IconGold.textureRect.size;
                break;

            case 6:                // 주사위 티켓
                this.txValue.text = (NormalValue * 2).ToString();
                this.imgIcon.sprite = SpriteManager.Instance.IconDiceTicket;
                this.imgIcon.rectTransform.sizeDelta = SpriteManager.Instance.IconDiceTicket.textureRect.size;
                break;
        }
    }

    public void ClickRewardAds()
    {
        // The ad manager is given the undoubled base value.
        switch (RewardType)
        {
            case 1:
                SingletonShop<AdsMananger>.InstanceAds.ShowRewardVideoRuby(NormalValue);
                break;
            case 0:
                SingletonShop<AdsMananger>.InstanceAds.ShowRewardVideoGold(NormalValue);
                break;
            case 6:
                SingletonShop<AdsMananger>.InstanceAds.ShowRewardVideoDiceTicket(NormalValue);
                break;
        }

        // The popup closes right after the video is requested, without waiting for it to finish.
        Singleton<Manager_Popup>.Instance.PopupClose(this.gameObject);
    }

    public void ClickRewardNormal()
    {
        switch (RewardType)
        {
            case 1:
                StatesResources.IncomeRuby(NormalValue);
                break;
            case 0:
                StatesResources.IncomeGold(NormalValue);
                break;
            case 6:                           // ticket
                StatesResources.IncomeDiceTicket(NormalValue);
                break;
        }

        Singleton<Manager_Popup>.Instance.PopupClose(this.gameObject);
    }
}
