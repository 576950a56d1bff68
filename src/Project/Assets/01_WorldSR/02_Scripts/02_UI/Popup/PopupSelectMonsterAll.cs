/*
 * Sets up a monster selection popup with two tabs. InitPopup records the popup state and reloads
 * the grid on every call. Only when the type differs from the last call does it reset the shared
 * tab to 0, resize the content, show or hide the notice and reload again. ClickTap changes the
 * shared Monster.CURRENT_SELECT_TAP, swaps the tab sprites and reloads the grid.
 */
using UnityEngine;
using UnityEngine.UI;

using MonsterSelectGrids;

public class PopupSelectMonsterAll : MonoBehaviour
{
    const int INIT = -1;
    const int TYPE_NOTICE = 0;
    const int TYPE_NOTHING = 1;

    public Image TapBattle;
    public Image TapDeposit;
    public GameObject Notice;

    // SRF ---------------------
    public MonSelectGridSRIA MonsterGrids;
    public RectTransform BaseContent;

    /// <summary>
    /// Starts at INIT (-1), so the first InitPopup call always rebuilds the layout.
    /// </summary>
    int CURRENT_TYPE = INIT;

    public void InitPopup(int type, int popupState)
    {
        StatesMain.POPUP_STATE = popupState;

        MonsterGrids.ResetData();

        if(CURRENT_TYPE == type)
            return;

        CURRENT_TYPE = type;

        Monster.CURRENT_SELECT_TAP = 0;
        
        UI_Init();
        UI_UpdataTap();

        MonsterGrids.ResetData();
    }

    void UI_Init()
    {
        // Only TYPE_NOTHING hides the notice and makes the content 75 units taller (925 instead of
        // 850); every other type shows it.
        if(CURRENT_TYPE == TYPE_NOTHING)
        {
            BaseContent.sizeDelta = new Vector2(520.0f, 925.0f);
            Notice.SetActive(false);
        }
        else
        {
            BaseContent.sizeDelta = new Vector2(520.0f, 850.0f);
            Notice.SetActive(true);
        }
    }

    void UI_UpdataTap()
    {
        if(Monster.CURRENT_SELECT_TAP == 0)
        {
            TapBattle.sprite = SpriteManager.Instance.ButtonPopupTabBright;
            TapDeposit.sprite = SpriteManager.Instance.ButtonPopupTabDark;
        }
        else
        {
            TapBattle.sprite = SpriteManager.Instance.ButtonPopupTabDark;
            TapDeposit.sprite = SpriteManager.Instance.ButtonPopupTabBright;
        }
    }

    public void ClickTap(int index)
    {
        if(Monster.CURRENT_SELECT_TAP == index)
            return;

        Monster.CURRENT_SELECT_TAP = index;

        UI_UpdataTap();
        MonsterGrids.ResetData();
    }
}
