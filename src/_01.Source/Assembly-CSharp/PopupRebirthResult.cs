/*
 * Formats a soul amount with CommonUtil.GetDigitToAlphabetic and writes it into the linked UI
 * Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupRebirthResult : MonoBehaviour
{
    public Text ObtainableSoul;

    public void SetObtainableSoul(ulong obtainableSoul)
    {
        ObtainableSoul.text = CommonUtil.GetDigitToAlphabetic(obtainableSoul, false);
    }
}
