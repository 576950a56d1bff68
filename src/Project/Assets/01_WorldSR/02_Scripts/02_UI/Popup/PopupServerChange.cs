/*
 * Shows which of two servers is in use each time the popup is enabled: index 0 marks the first as
 * playing and offers the second, any other index does the reverse, and TitlePopupClose only hides
 * the popup.
 */
using UnityEngine;

public class PopupServerChange : MonoBehaviour
{
    public GameObject ServerPlaying_0;
    public GameObject ServerPlaying_1;
    public GameObject ServerChange_0;
    public GameObject ServerChange_1;

    void OnEnable()
    {
        // Server 1
        if(StatesCurrent.GetServerIndex() == 0)
        {
            ServerPlaying_0.SetActive(true);
            ServerChange_0.SetActive(false);
            
            ServerPlaying_1.SetActive(false);
            ServerChange_1.SetActive(true);
        }

        // Server 2
        else
        {
            ServerPlaying_0.SetActive(false);
            ServerChange_0.SetActive(true);
            
            ServerPlaying_1.SetActive(true);
            ServerChange_1.SetActive(false);
        }
    }

    public void TitlePopupClose() 
    {
        gameObject.SetActive(false);
    }
}
