/*
 * Marks the current language: every button background is reset to orange, then the one at
 * StatesCurrent.OPT_LANGUAGE turns red.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupLanguage : MonoBehaviour
{
    public Image[] BtBg;

    void OnEnable()
    {
        for (int i = 0; i < BtBg.Length; i++)
        {
            BtBg[i].sprite = SpriteManager.Instance.ButtonOrangeLarge;
        }

        // OPT_LANGUAGE must be a valid index into BtBg.
        BtBg[StatesCurrent.OPT_LANGUAGE].sprite = SpriteManager.Instance.ButtonRedLarge;
    }
}
