/*
 * Handles the update and notice note popups. Each enable clears the do-not-show-again toggle, and
 * UI_Init hides the toggle when the popup was opened on request. Each close button saves its own
 * flag locally when the toggle is checked, then closes its popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupNote : MonoBehaviour
{
    public Toggle NotAgain;

    private bool IsAutoOpen;


    private void OnEnable()
    {
        // Reset on every enable so an earlier check never carries over to the next showing.
        NotAgain.isOn = false;
    }

    //----------------------------------------------------------------
    //FUNC: Initializ popup state - open
    //----------------------------------------------------------------
    //  open type - desgin or auto (designated)
    public void UI_Init(bool isAutoOpen = true)
    {
        // A false value means opened on request, and the toggle is hidden; this method only hides
        // it and never reactivates it.
        IsAutoOpen = isAutoOpen;

        //popup setting your-self designate
        if (IsAutoOpen == false)
            NotAgain.gameObject.SetActive(false);
    }

    //----------------------------------------------------------------
    //FUNC: (update popup) close
    //----------------------------------------------------------------
    public void ClickUpdateNote()
    {
        // Only the update-note flag is saved here; ClickNoticeNote saves the notice flag.
        if(NotAgain.isOn == true)
            Singleton<LocalManager>.Instance.SaveUpdateNoteNotAgain();

        Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopUpdateNote, true);
    }

    //----------------------------------------------------------------
    //FUNC: (notice popup) close
    //----------------------------------------------------------------
    public void ClickNoticeNote()
    {
        if (NotAgain.isOn == true)
            Singleton<LocalManager>.Instance.SaveNoticeNoteNotAgain();

        Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopNoticeNote, true);
    }

}
