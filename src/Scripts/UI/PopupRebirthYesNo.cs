/*
 * Confirms a rebirth. SetObtainableSoul stores the rebirth type and the owning town object and
 * shows the obtainable soul scaled by a rate. ClickRevirth then runs the normal, ad or ruby path
 * and closes the popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupRebirthYesNo : MonoBehaviour
{
    public Text ObtainableSoul;

    private int RevirthType;
    private Town_Rebirth_GameObject Rebirth;

    public void SetObtainableSoul(int type, Town_Rebirth_GameObject rebirth, float multipleRate = 1f)
    {
        RevirthType = type;
        Rebirth = rebirth;
        // E.g. 1000 obtainable soul at rate 2 shows 2000, in abbreviated form.
        ObtainableSoul.text = CommonUtil.GetDigitToAlphabetic((ulong)(StatesCurrent.OBTAINABLE_SOUL*multipleRate));
    }

    public void ClickRevirth()
    {
        switch (RevirthType)
        {
            case 0:
                Rebirth.ClickRebirthNormal();
                break;

            case 1:
                // Type 1 hands this popup to the ad manager instead of rebirthing directly;
                // RetRebirthAds performs the ad rebirth.
                SingletonShop<AdsMananger>.InstanceAds.ShowRewardVideoForRebirth(this);
                break;

            case 2:
                Rebirth.ClickRebirthRuby();
                break;
        }

        Singleton<Manager_Popup>.Instance.PopupClose(this.gameObject, true);
    }

    //gotoads adsMgr function
    public void RetRebirthAds()
    {
        Rebirth.ClickRebirthAds();
    }
}
