/*
 * Switches the account to Google Play Games login. GpgsManager signs in first, then the server
 * records the new login type under a loading overlay. Server success saves the login type locally;
 * server failure marks and saves the user as logged out. Both outcomes then show error popup 8000.
 * A failed sign-in opens popup 208 without calling the server.
 */
using UnityEngine;
using System.Collections;
using System;

public class PopupInduceLogIn : MonoBehaviour
{

    public void GoogleLogin()
    {
        Singleton<GpgsManager>.Instance.LogInChangeType(delegate (bool isSuccess) {
            if (isSuccess)
            {
                StartCoroutine(CoLogInChangType(delegate (bool done) {
                    if (done)
                    {
                        Singleton<LocalManager>.Instance.SaveLogInType();
                        Singleton<ServerManager>.Instance.ShowErrorPopup(8000);
                    }
                    else
                    {
                        StatesCurrent.IS_LOG_OUT_USER = true;
                        Singleton<LocalManager>.Instance.SaveLogOutUser();
                        Singleton<ServerManager>.Instance.ShowErrorPopup(8000);
                    }
                }));
            }
            else
            {
                Singleton<Manager_Popup>.Instance.PopupOpen(208);
            }
        });
    }

    IEnumerator CoLogInChangType(System.Action<bool> OnComplete)
    {
        Manager_Menu.Instance.Loading.SetActive(true);
        bool loadingAPI = true;
        bool retValue = false;

        Singleton<ServerManager>.Instance.Start_Co_API_LOGIN_TYPE_CHANGE(delegate (bool isDone) {
            loadingAPI = false;
            retValue = isDone;
        });

        // Polls once per frame until the server callback clears the flag.
        while (loadingAPI)
            yield return null;

        Manager_Menu.Instance.Loading.SetActive(false);

        OnComplete(retValue);
    }
}
