/*
 * Shows four timed buffs (speed, stats, warp, soul) in the left panel, reading all state from
 * StatesBuff's static fields. UI_UpdateStateChange draws each buff as lit or gray. Each per-buff
 * timer method writes the remaining time into its text. When that time reaches zero, the timer
 * method clears the buff's StatesBuff fields and redraws, so calling it after expiry is what ends
 * a buff. The soul timer's expiry also requests a subscription refresh, gated by AUTO_SUBSCRIB.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeftSide_GameObject : MonoBehaviour
{
    public Text SpeedTime;
    public Text StatsTime;
    public Text WarpTime;
    public Text SoulTime;

    public Image imgSpeed;
    public Image imgStats;
    public Image imgWarp;
    public Image imgSoul;
    public GameObject goSoul;

    /// <summary>
    /// Gates the subscription refresh in UI_UpdateSoulBuffTime; starts true and afterwards holds
    /// whatever ENABLE_SOUL is right after the refresh call.
    /// </summary>
    private bool AUTO_SUBSCRIB = true;
    
    public void UI_UpdateStateChange()
    {
        // A buff counts as shown when either its enable flag is set or time remains, so a running
        // timer keeps the icon lit even with the flag off. Speed and stats also swap in the shop
        // icon at their SEQ index; warp keeps its current sprite.
        if (StatesBuff.ENABLE_SPEED || StatesBuff.SPEED_REMAIN_TIME > 0)
        {
            imgSpeed.sprite = SpriteManager.Instance.IconShopItem[StatesBuff.SPEED_SEQ];
            imgSpeed.color = Color.white;
            SpeedTime.gameObject.SetActive(true);
        }
        else
        {
            // The sprite is left as is when inactive, so a SEQ of -1 written on expiry is never
            // used as an index here.
            imgSpeed.color = Color.gray;
            SpeedTime.gameObject.SetActive(false);
        }

        if (StatesBuff.ENABLE_STATS || StatesBuff.STATS_REMAIN_TIME > 0)
        {
            imgStats.sprite = SpriteManager.Instance.IconShopItem[StatesBuff.STATS_SEQ];
            imgStats.color = Color.white;
            StatsTime.gameObject.SetActive(true);
        }
        else
        {
            imgStats.color = Color.gray;
            StatsTime.gameObject.SetActive(false);
        }

        if (StatesBuff.ENABLE_WARP || StatesBuff.WARP_REMAIN_TIME > 0)
        {
            imgWarp.color = Color.white;
            WarpTime.gameObject.SetActive(true);
        }
        else
        {
            imgWarp.color = Color.gray;
            WarpTime.gameObject.SetActive(false);
        }

        // The soul buff has no gray state: its whole object is shown or hidden.
        if (StatesBuff.ENABLE_SOUL || StatesBuff.SOUL_REMAIN_TIME > 0)
        {
            goSoul.SetActive(true);
        }
        else
        {
            goSoul.SetActive(false);
        }
    }

    public void UI_UpdateSpeedBuffTime()
    {
        if(SpeedTime == null)
        {
            UI_UpdateStateChange();
        }

        if (StatesBuff.SPEED_REMAIN_TIME > 0)
        {
            // Above 3600000 the text is a fixed string instead of a computed time.
            if(StatesBuff.SPEED_REMAIN_TIME > 3600000)
            {
                 SpeedTime.text = "999:60:60";
            }
            else
            {
                // Remaining time is split as seconds: hours = t / 3600, minutes = t % 3600 / 60,
                // seconds = t % 60, each padded by "D2". Example: t = 3725 gives 1, 2, 5 and
                // "01:02:05"; hours may pass two digits, e.g. 360000 gives "100:00:00".
                SpeedTime.text = (StatesBuff.SPEED_REMAIN_TIME / 3600).ToString("D2") + 
                                                              ":" +
                                                             (StatesBuff.SPEED_REMAIN_TIME % 3600 / 60).ToString("D2") + 
                                                             ":" +
                                                             (StatesBuff.SPEED_REMAIN_TIME % 3600 % 60).ToString("D2");
            }
        }
        else
        {
            if(SpeedTime != null)
                SpeedTime.text = ("00:00:00");

            // Expiry resets the buff to its defaults before redrawing; the order matters because
            // UI_UpdateStateChange reads ENABLE_SPEED and SPEED_REMAIN_TIME and takes the gray
            // branch only once both are cleared.
            StatesBuff.SPEED_SEQ = -1;
            StatesBuff.ENABLE_SPEED = false;
            StatesBuff.SPEED_REMAIN_TIME = 0;
            StatesBuff.SPEED_GRADE = 100;
            StatesBuff.SetSpeedAccumulateCount(0);
            UI_UpdateStateChange();

            // Only the speed buff's expiry also calls the timer manager's SetTimeScale, with -1.
            Singleton<TimerManager>.Instance.SetTimeScale(-1);
        }
    }

    public void UI_UpdateStatsBuffTime()
    {
        if(StatsTime == null)
        {
            UI_UpdateStateChange();
        }

        if (StatesBuff.STATS_REMAIN_TIME > 0)
        {
            if(StatesBuff.STATS_REMAIN_TIME > 3600000)
            {
                StatsTime.text = "999:60:60";
            }
            else
            {
                StatsTime.text = (StatesBuff.STATS_REMAIN_TIME / 3600).ToString("D2") + 
                                                           ":" +
                                                            (StatesBuff.STATS_REMAIN_TIME % 3600 / 60).ToString("D2") + 
                                                            ":" +
                                                            (StatesBuff.STATS_REMAIN_TIME % 3600 % 60).ToString("D2");
            }
        }
        else
        {
            if(StatsTime != null)
                StatsTime.text = ("00:00:00");
            
            // Same reset pattern as speed, except the accumulate count is written directly rather
            // than through a setter and no time-scale call follows.
            StatesBuff.STATS_SEQ = -1;
            StatesBuff.ENABLE_STATS = false;
            StatesBuff.STATS_REMAIN_TIME = 0;
            StatesBuff.STATS_GRADE = 100;
            StatesBuff.STATS_ACCUMULATE_COUNT = 0;
            UI_UpdateStateChange();
        }
    }

    public void UI_UpdateWarpBuffTime()
    {
        if(WarpTime == null)
        {
            UI_UpdateStateChange();
        }

        if (StatesBuff.WARP_REMAIN_TIME > 0)
        {
            if(StatesBuff.WARP_REMAIN_TIME > 3600000)
            {
                WarpTime.text = "999:60:60";
            }
            else
            {
                WarpTime.text = (StatesBuff.WARP_REMAIN_TIME / 3600).ToString("D2") + 
                                                           ":" +
                                                            (StatesBuff.WARP_REMAIN_TIME % 3600 / 60).ToString("D2") + 
                                                            ":" +
                                                            (StatesBuff.WARP_REMAIN_TIME % 3600 % 60).ToString("D2");
            }
        }
        else
        {
            if(WarpTime != null)
                WarpTime.text = ("00:00:00");

            StatesBuff.WARP_SEQ = -1;
            StatesBuff.ENABLE_WARP = false;
            StatesBuff.WARP_REMAIN_TIME = 0;
            StatesBuff.WARP_GRADE = 100;
            StatesBuff.WARP_ACCUMULATE_COUNT = 0;
            UI_UpdateStateChange();
        }
    }

    public void UI_UpdateSoulBuffTime()
    {
        if(SoulTime == null)
        {
            UI_UpdateStateChange();
        }

        if (StatesBuff.SOUL_REMAIN_TIME > 0)
        {
            if(StatesBuff.SOUL_REMAIN_TIME > 3600000)
            {
                SoulTime.text = "999:60:60";
            }
            else
            {
                SoulTime.text = (StatesBuff.SOUL_REMAIN_TIME / 3600).ToString("D2") + 
                                                             ":" +
                                                             (StatesBuff.SOUL_REMAIN_TIME % 3600 / 60).ToString("D2") + 
                                                             ":" +
                                                             (StatesBuff.SOUL_REMAIN_TIME % 3600 % 60).ToString("D2");
            }
        }
        else
        {
            if(SoulTime != null)
                SoulTime.text = ("00:00:00");

            StatesBuff.SOUL_SEQ = -1;
            StatesBuff.ENABLE_SOUL = false;
            StatesBuff.SOUL_REMAIN_TIME = 0;
            // Unlike the other buffs, the soul grade returns to 0, not 100.
            StatesBuff.SOUL_GRADE = 0;
            StatesBuff.SOUL_ACCUMULATE_COUNT = 0;
            UI_UpdateStateChange();
            if(AUTO_SUBSCRIB)
            {
                SingletonShop<PurchasingManager>.InstancePurchasing.UpdateSubscriptionInfo();// 소울 경매추첨권 구독 만료시 서버에서 완료 안된거 검증
                // ENABLE_SOUL was set false a few lines above, so the flag stays true only if the
                // refresh call has turned the buff back on; otherwise later expiries skip the
                // refresh.
                AUTO_SUBSCRIB = StatesBuff.ENABLE_SOUL;
            }
        }
    }
}
