/*
 * Fills one row of the mailbox list from the matching entry in StatesCurrent.MAIL_LIST, and opens
 * the reward popup for that entry on click. Call Init before ClickRead, because ClickRead uses the
 * server index that Init stores.
 */
using UnityEngine;
using UnityEngine.UI;

public class MailList : MonoBehaviour
{
    int             ServerIndex   ;
    public Text     Title;
    public Text     SendDate;
    
    public void Init(int serverIndex)
    {
        ServerIndex = serverIndex;

        // Linear search by server index; the first match fills the row and ends the loop. With no
        // match, text and colors keep whatever they held before.
        for (int i = 0; i < StatesCurrent.MAIL_LIST.Count; i++)
            if (StatesCurrent.MAIL_LIST[i].GetServerIndex() == ServerIndex)
            {
                Title.text = StatesCurrent.MAIL_LIST[i].GetTitle();
                SendDate.text = StatesCurrent.MAIL_LIST[i].GetSendDate();

                if (StatesCurrent.MAIL_LIST[i].GetIsReceived())
                {
                    Title.color = Color.gray;
                    SendDate.color = Color.gray;
                }
                else
                {
                    Title.color = Color.white;
                    SendDate.color = Color.white;
                }
                
                break;
            }
    }

    public void ClickRead()
    {
        Singleton<Manager_Popup>.Instance.PopMailReward.GetComponent<PopupMailReward>().Init(ServerIndex);
        Singleton<Manager_Popup>.Instance.PopupOpen(Singleton<Manager_Popup>.Instance.PopMailReward, true);
    }

}
