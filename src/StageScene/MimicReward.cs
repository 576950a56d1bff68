/*
 * Handles a tap on a mimic. Unless a popup or the quick menu is open, it plays a sound and a hit
 * effect, then rolls which reward to give. It then removes the mimic by destroying its parent
 * object. Each reward is either offered through the ad reward popup or dropped directly as a
 * collectible with a floating amount label.
 */
using UnityEngine;

public class MimicReward : MonoBehaviour
{
    public GameObject PrefEffect;

    public GameObject PrefGold;
    public GameObject PrefRuby;
    public GameObject PrefDiceTicket;

    public GameObject PrefGoldEffect;
    public GameObject PrefRubyEffect;
    public GameObject PrefDiceTicketEffect;

    GameObject EffectNum;

    void OnMouseDown()
    {
        if (Singleton<Manager_Popup>.Instance.IsOpenedPopup() || Manager_Menu.Instance.IsActiveQuickMenu())
            return;

        int nRand;

        // The first roll in 0..99 picks the reward kind: 0-5 gives a dice ticket (6%), 6-52 gold
        // (47%), 53-99 ruby (47%).
        nRand = Random.Range(0, 100);

        SoundManager.Instance.BattleMimicTouch();

        Instantiate(PrefEffect, new Vector2(transform.position.x, transform.position.y + 0.5f), Quaternion.identity);

        if (nRand < 6)
        {
            // The second roll sends values below 30 (30%) to the ad popup. When
            // StatesCurrent.TERM_SERVER_OK is false the roll is forced to 1000, so this branch
            // always drops directly.
            nRand = Random.Range(0, 100);

            if (!StatesCurrent.TERM_SERVER_OK)
                nRand = 1000;


            if (nRand < 30)
            {
                // The popup's SetInit takes an amount and then a type code; the drop path passes
                // the same code first to AbsorbGoldRuby.SetInit (6 ticket, 0 gold, 1 ruby).
                Singleton<Manager_Popup>.Instance.PopMimicAdsReward.GetComponent<PopupMimicAdsReward>().SetInit(1, 6);
                Singleton<Manager_Popup>.Instance.PopupOpen(1019);

                Destroy(transform.parent.gameObject);
            }
            else
            { 
                ulong nDropTicketCount = 1;

                // One ticket drops below the mimic, and the label spawns above it and is moved
                // under Manager_Menu's UI object.
                Instantiate(PrefDiceTicket, new Vector2(transform.position.x, transform.position.y - 0.5f), Quaternion.identity).GetComponent<AbsorbGoldRuby>().SetInit(6, nDropTicketCount, 80);
                EffectNum = Instantiate(PrefDiceTicketEffect, new Vector2(transform.position.x, transform.position.y + 1.0f), Quaternion.identity);

                EffectNum.transform.SetParent(Manager_Menu.Instance.UI_GameObject.transform);
                EffectNum.GetComponent<MimicRewardAni>().SetInit(CommonUtil.GetDigitToAlphabetic(nDropTicketCount, false));
                // SetParent keeps world scale by default, which can change local scale, so local
                // scale is reset to 1.
                EffectNum.transform.localScale = new Vector3(1, 1, 1);
                Destroy(transform.parent.gameObject);
            }
        }
        else if (nRand < 53)
        {
            nRand = Random.Range(0, 100);

            if (!StatesCurrent.TERM_SERVER_OK)
                nRand = 1000;


            if (nRand < 30)
            {
                // The gold amount depends on the current main stage. The popup path and the drop
                // path each call the formula on their own.
                Singleton<Manager_Popup>.Instance.PopMimicAdsReward.GetComponent<PopupMimicAdsReward>().SetInit(Formula.GetDropGoldByMimic((int)StatesCurrent.MAIN_STAGE), 0);
                Singleton<Manager_Popup>.Instance.PopupOpen(1019);

                Destroy(transform.parent.gameObject);
            }
            else
            {
                ulong nDropGoldCount = Formula.GetDropGoldByMimic((int)StatesCurrent.MAIN_STAGE);

                Instantiate(PrefGold, new Vector2(transform.position.x, transform.position.y - 0.5f), Quaternion.identity).GetComponent<AbsorbGoldRuby>().SetInit(0, nDropGoldCount, 80);
                EffectNum = Instantiate(PrefGoldEffect, new Vector2(transform.position.x, transform.position.y + 1.0f), Quaternion.identity);
                EffectNum.transform.SetParent(Manager_Menu.Instance.UI_GameObject.transform);
                EffectNum.transform.localScale = new Vector3(1, 1, 1);
                EffectNum.GetComponent<MimicRewardAni>().SetInit(CommonUtil.GetDigitToAlphabetic(nDropGoldCount, false));
                Destroy(transform.parent.gameObject);
            }
        }
        else if (nRand < 100)
        {
            nRand = Random.Range(0, 100);

            if (!StatesCurrent.TERM_SERVER_OK)
                nRand = 1000;

            if (nRand < 30)
            {
                Singleton<Manager_Popup>.Instance.PopMimicAdsReward.GetComponent<PopupMimicAdsReward>().SetInit(Formula.GetDropRubyByMimic(), 1);
                Singleton<Manager_Popup>.Instance.PopupOpen(1019);

                Destroy(transform.parent.gameObject);
            }
            else
            {
                // The ruby amount does not depend on the stage, unlike gold.
                ulong nDropRubyCount = Formula.GetDropRubyByMimic();

                Instantiate(PrefRuby, new Vector2(transform.position.x, transform.position.y - 0.5f), Quaternion.identity).GetComponent<AbsorbGoldRuby>().SetInit(1, nDropRubyCount, 80);
                EffectNum = Instantiate(PrefRubyEffect, new Vector2(transform.position.x, transform.position.y + 1.0f), Quaternion.identity);
                EffectNum.transform.SetParent(Manager_Menu.Instance.UI_GameObject.transform);
                EffectNum.GetComponent<MimicRewardAni>().SetInit(CommonUtil.GetDigitToAlphabetic(nDropRubyCount, false));
                EffectNum.transform.localScale = new Vector3(1, 1, 1);
                Destroy(transform.parent.gameObject);
            }
        }
    }

}
