/*
 * Subscribes to Firebase Messaging token and message events at Start. Each received token is
 * passed to AppsFlyer and stored in StatesCurrent.PUSH_KEY, then sent to the server once login has
 * finished.
 */
using Firebase.Messaging;
using UnityEngine;

public class FcmManager : Singleton<FcmManager>
{

    private void Start()
    {
        FirebaseMessaging.TokenReceived += OnTokenReceived;
        FirebaseMessaging.MessageReceived += OnMessageReceived;
    }

    private void OnTokenReceived(object sender, TokenReceivedEventArgs token)
    {
        AppsFlyer.updateServerUninstallToken(token.Token);
        StatesCurrent.PUSH_KEY = token.Token;
        // Each token event starts its own coroutine, so a refreshed token queues another send.
        StartCoroutine(CoWaitLogin());
    }

    private void OnMessageReceived(object sender, MessageReceivedEventArgs e)
    {
    }
    

    public void InitFCM()
    {
    }

    private System.Collections.IEnumerator CoWaitLogin()
    {
        // Polls once per second. If login never completes, the coroutine keeps running and the key
        // is never sent.
        while (StatesCurrent.IS_GAME_START_AND_LOGIN == false)
        {
            yield return new WaitForSeconds(1.0f);
        }
        Singleton<ServerManager>.Instance.Start_Co_API_SET_PUSH_KEY();
    }
}
