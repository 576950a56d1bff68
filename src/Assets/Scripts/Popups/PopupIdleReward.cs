/*
 * Fills the idle reward popup with the elapsed time and the battle and mine gold, with gold
 * shortened by CommonUtil.GetDigitToAlphabetic.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupIdleReward : MonoBehaviour
{
    public Text IdleTime;
    public Text BattleGold;
    public Text MineGold;

    public void InitState(int sec, ulong battleGold, ulong mineGold)
    {
        // Formats seconds as hh:mm:ss with no cap on hours: 3725 gives "01:02:05" and 100000 gives
        // "27:46:40".
        IdleTime.text = (sec / 3600).ToString("D2") + ":" + (sec % 3600 / 60).ToString("D2") + ":" + ((sec % 3600) % 60).ToString("D2");
        BattleGold.text = CommonUtil.GetDigitToAlphabetic(battleGold);
        MineGold.text = CommonUtil.GetDigitToAlphabetic(mineGold);
    }
}
