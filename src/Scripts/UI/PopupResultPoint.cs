/*
 * Shows result points: four category counts as plain integers and the soul total in abbreviated
 * form.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupResultPoint : MonoBehaviour
{
    public Text DemonPoint;
    public Text UndeadPoint;
    public Text GhostPoint;
    public Text BeastPoint;
    public Text SoulPoint;
    

    /// <summary>
    /// Soul arrives as ulong and goes through GetDigitToAlphabetic, while the int counts print in
    /// full.
    /// </summary>
    public void UI_SetInit(int demonPoint, int undeadPoint, int ghostPoint, int beastPoint, ulong soulPoint)
    {
        DemonPoint.text = demonPoint.ToString();
        UndeadPoint.text = undeadPoint.ToString();
        GhostPoint.text = ghostPoint.ToString();
        BeastPoint.text = beastPoint.ToString();
        SoulPoint.text = CommonUtil.GetDigitToAlphabetic(soulPoint);
    }

}
