/*
 * Accepts the terms popup by setting a static flag, closing the popup and notifying the server and
 * analytics, then optionally opening main menu button 5.
 */
using UnityEngine;
using UnityEngine.UI;
public class PopupTerm : MonoBehaviour
{
    private bool GotoShop;
    public void SetGotoShop(bool gotoShop)
    {
        GotoShop = gotoShop;
    }
    public void ClickTermOk()
    {
        StatesCurrent.TERM_SERVER_OK = true;
        Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTerm);
        Singleton<ServerManager>.Instance.Start_Co_API_TERM_OK();
        Singleton<AppsflyerManager>.Instance.M_TermOkEvent("1");
        
        if (GotoShop)
        {
            Manager_Menu.Instance.MainMenu_Buttom_Click(5);
        }
    }
}
