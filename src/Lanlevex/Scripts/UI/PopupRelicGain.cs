/*
 * Puts the relic icon in the gain popup, taking the sprite from the shared relic icon array by
 * index.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupRelicGain : MonoBehaviour
{
    public Image Icon;

    //----------------------------------------------------------------
    //FUNC: page init state
    //----------------------------------------------------------------
    public void UI_SetInit(int index)
    {
        // An out-of-range index, including -1, leaves the previous sprite in place.
        if(index > -1 && index < SpriteManager.Instance.RelicsIcon.Length)
        {
            Icon.sprite = SpriteManager.Instance.RelicsIcon[index];        
        }
    }
}
