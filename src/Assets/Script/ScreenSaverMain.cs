/*
 * Shows the current main stage and the local clock on a screen-saver view. Update compares each
 * value with the one shown last and rewrites the Text only when it changed.
 */
using UnityEngine;
using UnityEngine.UI;

using System;

public class ScreenSaverMain : MonoBehaviour
{
    public Text StageNum;
    public Text Time;

    private int stage = 0;  /// 이전프레임 비교용
    private DateTime time = new DateTime();

    private void Update()
    {
        #region Stage
        if(stage != (int)StatesCurrent.MAIN_STAGE)
        {
            stage = (int)StatesCurrent.MAIN_STAGE;

            StageNum.text = LanguageData.NORMALGAME_TEXT[86] + " : " + stage.ToString();
        }
        #endregion
        #region Time
        if(time != DateTime.Now)
        {
            time = DateTime.Now;

            Time.text = time.ToString();
        }
        #endregion
    }
}
