/*
 * Guards server API calls with a reachability check, showing error popup 3100 instead of starting
 * a coroutine when the device is offline. It also inspects server replies for session error codes
 * and a required client version. Every error goes through one shared popup, so only one is on
 * screen at a time.
 */
using System;
using HsUtil;
using UnityEngine;
using UnityEngine.Networking;

using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;

using PBSerializer;

public partial class ServerManager : Singleton<ServerManager>
{
    public void Start_Co_API_BOOTY_COUNT_UPDATE(string booty_count, string booty_type)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
        }
        else
        {
            StartCoroutine(Co_API_BOOTY_COUNT_UPDATE(booty_count, booty_type));
        }
    }

    public void Start_Co_API_BOOTY_REWARD(string booty_count, string save_gold_value, string save_gem_value, string save_iron_value, Action<bool> done)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
        }
        else
        {
            // The lambda passes the coroutine's completion flag through to the caller's callback.
            StartCoroutine(Co_API_BOOTY_REWARD(booty_count, save_gold_value, save_gem_value, save_iron_value, (bool complete) =>
            {
                done(complete);
            }));
        }
    }

    public void Start_Co_API_SET_PUSH_KEY()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopup(3100);
        }
        else
        {
            StartCoroutine(Co_API_SET_PUSH_KEY());
        }
    }

    /// <summary>
    /// Returns true when an error popup was requested, so the caller can stop processing the reply.
    /// data must not be null, because Split is called on it directly.
    /// </summary>
    public bool CheckServerSessionAndChecking(string data, string ver = "")
    {
        string[] splitCode = data.Split('/');
        string[] splitCode2 = data.Split('|');
        // The code prefix may end at '/' or '|', so both splits are checked; for example
        // "5000/..." or "5000|..." both show popup 5000.
        if (splitCode[0].Equals("4000") || splitCode[0].Equals("5000") || splitCode[0].Equals("6000"))
        {
            ShowErrorPopup(int.Parse(splitCode[0]));
            return true;
        }
        else if (splitCode2[0].Equals("4000") || splitCode2[0].Equals("5000") || splitCode2[0].Equals("6000"))
        {
            ShowErrorPopup(int.Parse(splitCode2[0]));
            return true;
        }
        
        if (ver.Length > 0)
        {
            int serverVer = 100000000;
            // If ver does not parse, TryParse sets serverVer to 0, so no version popup is shown. A
            // ver of "400" exceeds 393 and triggers popup 7000.
            int.TryParse(ver, out serverVer);
            int currentVer = 393;
            if (currentVer < serverVer)
            {
                ShowErrorPopup(7000);
                return true;
            }
        }

        return false;
    }


    public void ShowErrorPopup(int type)
    {
        // Any error raised while a popup already exists is dropped.
        if (currentErrorPopup == null)
        {
            if (UI_ErrorPopup)
            {
                currentErrorPopup = (GameObject)GameObject.Instantiate(UI_ErrorPopup);
            }
            else
            {
                currentErrorPopup = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/UI_ErrorPopup", typeof(GameObject)));
            }
            var detail = String.Empty;
            currentErrorPopup.GetComponent<UI_ErrorPopup>().InitState(type, detail);
        }
    }



    public bool InitUser()
    {
        DateTime now = DateTime.Now;
        
        Start_Co_API_EXIST_USER((int done) =>
        {
        });
        return true;
    }



    #region URL

    // epicmonster_server
    static string HOME_URL = System.Environment.GetEnvironmentVariable("EPM_SERVER_URL") ?? "https://game-api.example/epm_srv/";

    #endregion
}
