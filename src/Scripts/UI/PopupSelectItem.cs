/*
 * Switches the equipment select sub tab. The chosen number is stored in the shared
 * Equipment.CURRENT_SELECT_SUB_TAP, and the matching tab background is brightened. Every branch
 * then resets the equipment select list.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupSelectItem : MonoBehaviour
{
    //input in UI setting
    public Image[] TapBg;
    public Image[] TapIcon;


    //----------------------------------------------------------------
    //FUNC: SubTap click
    //----------------------------------------------------------------
    public void SetSubTapUI(int subTab = 100)
    {
        // Clicking the tab that is already active returns early, so the list is reset only on an
        // actual change.
        if (Equipment.CURRENT_SELECT_SUB_TAP == subTab)
            return;

        Equipment.CURRENT_SELECT_SUB_TAP = subTab;
        for (int i = 0; i < TapBg.Length; i++)
        {
            // Tab numbers 0 to 2 match background positions; 100 matches none, so all backgrounds
            // go dark until the case below brightens one.
            if (i == Equipment.CURRENT_SELECT_SUB_TAP)
            {
                TapBg[i].sprite = SpriteManager.Instance.ButtonPopupTabBright;
            }
            else
            {
                TapBg[i].sprite = SpriteManager.Instance.ButtonPopupTabDark;
            }
        }
        switch (Equipment.CURRENT_SELECT_SUB_TAP)
        {
            case 0:
                Manager_Menu.Instance.ResetOptiEquipmentSelect();

                break;
            case 1:
                Manager_Menu.Instance.ResetOptiEquipmentSelect();
                break;
            case 2:
                Manager_Menu.Instance.ResetOptiEquipmentSelect();
                break;
            //Magic item
            case 100:
                // Tab 100 uses background entry 3, so TapBg needs at least four entries.
                TapBg[3].sprite = SpriteManager.Instance.ButtonPopupTabBright;
                Manager_Menu.Instance.ResetOptiEquipmentSelect();
                break;

            default:
                Manager_Menu.Instance.ResetOptiEquipmentSelect();
                break;
        }
    }
}
