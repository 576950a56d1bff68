using UnityEngine.UI;
using UnityEngine;

public class PopupPush : MonoBehaviour
{
    public Toggle PushActive;        //Push toggle.
    public Toggle PushInactive;      //Push toggle.

    public PopupSetting popupSetting;

    /// <summary>
    /// Shows the push notification option as two toggles. Enabling the popup turns on the one that
    /// matches StatesCurrent.OPT_PUSH. Confirming stores the active toggle's state, sends "Y" or
    /// "N" to the server, refreshes the settings popup and closes.
    /// </summary>
    private void Start()
    {

    }

    private void OnEnable()
    {
        UI_UpdateToggle();
    }

   
    //----------------------------------------------------------------
    //FUNC: update push UI
    //----------------------------------------------------------------
    public void UI_UpdateToggle()
    {

        // Both are cleared first so only the toggle matching the stored option ends up on.
        PushActive.isOn = false;
        PushInactive.isOn = false;

        //push
        if (StatesCurrent.OPT_PUSH == true)
            PushActive.isOn = true;
        else
            PushInactive.isOn = true;

        

    }

    //----------------------------------------------------------------
    //FUNC: update setting popup push toggle css
    //----------------------------------------------------------------
    public void SetPushState()
    {
        // Only PushActive is read; PushInactive's state does not affect the stored option.
        if (PushActive.isOn == true)
            StatesCurrent.OPT_PUSH = true;
        else
            StatesCurrent.OPT_PUSH = false;


        //send changed push state
        if (StatesCurrent.OPT_PUSH == true)
            Singleton<ServerManager>.Instance.Start_Co_API_PUSH_OK("Y");
        else
            Singleton<ServerManager>.Instance.Start_Co_API_PUSH_OK("N");


        // The settings popup's on/off image is refreshed before this popup closes so it shows the
        // new value.
        popupSetting.UI_UpdateOnOffImage();
        Singleton<Manager_Popup>.Instance.PopupClose(this.gameObject);
    }
    
    

}
