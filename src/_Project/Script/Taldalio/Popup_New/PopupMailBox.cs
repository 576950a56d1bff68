/*
 * Builds the mailbox's scrolling list from StatesCurrent.MAIL_LIST and carries out receive and
 * delete requests for its mails. OnEnable asks Manager_Menu to refresh the mail list, and then
 * UI_InitMailList rebuilds or rebinds one row per mail. ClickRecive first runs monster and relic
 * capacity checks. It then starts CoMailRecive, which sends the server the new resource totals and
 * joined index strings, applies the rewards locally on success and reports the result through a
 * callback. The delete handlers call the server and refresh the list on success, and the row array
 * MailList is the state shared between rebuilds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class PopupMailBox : MonoBehaviour
{
    public GameObject Content;
    public GameObject PrefMail;

    /// <summary>
    /// Rows kept parallel to StatesCurrent.MAIL_LIST by index; null until the first build.
    /// </summary>
    private GameObject[] MailList;

    private void OnEnable()
    {
        // The refresh callback ignores its completion flag and rebuilds the rows either way.
        Manager_Menu.Instance.UpdateMailList((bool complete) => UI_InitMailList());
    }

    private void UI_InitMailList()
    {
        if (MailList != null)
        {
            // When the count is unchanged, existing rows are rebound by index instead of
            // re-instantiated, so a list whose contents changed but whose length did not still
            // shows the current mails.
            if (MailList.Length == StatesCurrent.MAIL_LIST.Count)
            {
                for (int i = 0; i < MailList.Length; i++)
                {
                    MailList[i].GetComponent<MailList>().Init(StatesCurrent.MAIL_LIST[i].GetServerIndex());
                }
                return;
            }
            else
            {
                // Old rows are destroyed before new ones are made; Unity performs Destroy at the
                // end of the frame, so they may linger until then.
                for (int i = 0; i < MailList.Length; i++)
                    Destroy(MailList[i]);
            }
        }

        // Rows stack downward starting 25 units below the top of Content.
        float Yvalue = 25.0f;
        // Each row's local x is set to half of Content's width.
        float half = this.Content.GetComponent<RectTransform>().rect.width / 2;

        int count = StatesCurrent.MAIL_LIST.Count;
        MailList = new GameObject[count];
        // Content height becomes row height times count plus 50; for example, 3 mails with a
        // 100-high prefab give a height of 350.
        this.Content.GetComponent<RectTransform>().sizeDelta = new Vector2(Content.GetComponent<RectTransform>().sizeDelta.x, PrefMail.GetComponent<RectTransform>().sizeDelta.y * count + 50);

        // The loop walks backwards, so the last mail in MAIL_LIST sits at the top. With count 3
        // and rows 100 high, i=2 goes to y -25, i=1 to -125 and i=0 to -225.
        for (int i = count - 1; i > -1; i--)
        {
            MailList[i] = Instantiate(PrefMail, new Vector3(0, 0, 0), Quaternion.identity, this.Content.transform);
            MailList[i].transform.localPosition = new Vector3(half, -Yvalue, 0);
            // Y advances by the height of the row just created, so rows do not overlap.
            Yvalue += MailList[i].GetComponent<RectTransform>().sizeDelta.y;
            MailList[i].GetComponent<MailList>().Init(StatesCurrent.MAIL_LIST[i].GetServerIndex());
        }
    }

    /// <summary>
    /// Looks up the mail by server index with a linear search that takes the first match, and then
    /// chooses between claiming the mail and opening a popup.
    /// </summary>
    public void ClickRecive(int serverIndex, int typeIndex)
    {
        MailBase currentMail = null;

        for (int i = 0; i < StatesCurrent.MAIL_LIST.Count; i++)
        {
            if (StatesCurrent.MAIL_LIST[i].GetServerIndex() == serverIndex)
            {
                currentMail = StatesCurrent.MAIL_LIST[i];
                break;
            }
        }

        // The receive request starts only when both capacity checks return 0. Otherwise the
        // monster results 1 and 2 are checked before the relic results 1 and 2, each branch closes
        // the reward popup and opens its own popup, and no match at all does nothing.
        if (StatesCurrent.IsAddMonster(currentMail.GetRewardMonsterCount()) == 0 && StatesCurrent.IsAddRelic(currentMail.GetRewardRelicsCount()) == 0)
        {
            // On success the list is refreshed and the reward popup closed; on failure the popup
            // is closed and a generic server error shown.
            StartCoroutine(CoMailRecive(serverIndex, typeIndex, (bool OnComplete) =>
            {
                if (OnComplete)
                {
                    Manager_Menu.Instance.UpdateMailList((bool complete) => UI_InitMailList());
                    Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopMailReward, true);
                }
                else
                {
                    Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopMailReward, true);
                    Singleton<ServerManager>.Instance.ShowErrorPopup(ServerManager.eErroType.FAIL_SERVER_ETC);
                }
            }));
        }
        else if (StatesCurrent.IsAddMonster(currentMail.GetRewardMonsterCount()) == 1)
        {
            Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopMailReward, true);
            Singleton<Manager_Popup>.Instance.PopupOpen(106);
        }
        else if (StatesCurrent.IsAddMonster(currentMail.GetRewardMonsterCount()) == 2)
        {
            Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopMailReward, true);
            Singleton<Manager_Popup>.Instance.PopupOpen(105);
        }
        else if (StatesCurrent.IsAddRelic(currentMail.GetRewardRelicsCount()) == 1)
        {
            Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopMailReward, true);
            Singleton<Manager_Popup>.Instance.PopupOpen(108);
        }
        else if (StatesCurrent.IsAddRelic(currentMail.GetRewardRelicsCount()) == 2)
        {
            Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopMailReward, true);
            Singleton<Manager_Popup>.Instance.PopupOpen(107);
        }
    }

    /// <summary>
    /// Deletes one mail on the server; the reward popup closes before the result is checked, and
    /// the list is refreshed only when the call succeeds.
    /// </summary>
    public void ClickDelete(int serverIndex)
    {
        Singleton<ServerManager>.Instance.Start_Co_API_MSG_DELETE_INDIVISUAL(serverIndex.ToString(), (bool done) =>
        {
            Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopMailReward, true);

            if (done)
            {
                Manager_Menu.Instance.UpdateMailList((bool complete) => UI_InitMailList());
            }
            else
            {
                Singleton<ServerManager>.Instance.ShowErrorPopup(ServerManager.eErroType.FAIL_SERVER_ETC);
            }
        });
    }

    /// <summary>
    /// Deletes every mail; unlike ClickDelete it closes this mailbox popup itself rather than the
    /// reward popup, then refreshes the list on success.
    /// </summary>
    public void ClickAllDelete()
    {
        Singleton<ServerManager>.Instance.Start_Co_API_MSG_DELETE_ALL((bool done) => {

            Singleton<Manager_Popup>.Instance.PopupClose(this.gameObject, true);

            if (done)
            {
                Manager_Menu.Instance.UpdateMailList((bool complete) => UI_InitMailList());
            }
            else
            {
                Singleton<ServerManager>.Instance.ShowErrorPopup(ServerManager.eErroType.FAIL_SERVER_ETC);
            }
        });

    }

    /// <summary>
    /// Shows the Loading overlay, builds and sends the receive request, waits frame by frame until
    /// the server callback clears loadingAPI, then hides Loading and passes the result to
    /// OnComplete.
    /// </summary>
    private IEnumerator CoMailRecive(int serverIndex, int typeIndex, Action<bool> OnComplete)
    {
        Manager_Menu.Instance.Loading.SetActive(true);

        bool loadingAPI = true; 
        var retValue = false; 

        MailBase currentMail = null;

        for (int i = 0; i < StatesCurrent.MAIL_LIST.Count; i++)
        {
            if (StatesCurrent.MAIL_LIST[i].GetServerIndex() == serverIndex)
            {
                currentMail = StatesCurrent.MAIL_LIST[i];
                break;
            }
        }

        // If the server index matches no mail, no request is sent, the wait loop is skipped and
        // OnComplete receives false.
        if (currentMail == null)
        {
            loadingAPI = false;     
            Manager_Menu.Instance.Loading.SetActive(false);
            retValue = false; 
        }
        else
        {
            var retRubyCount = currentMail.GetRewardRubyCount();                  
            var retIronCount = currentMail.GetRewardIronCount();                  
            
            var retMonsterCount = currentMail.GetRewardMonsterCount();            
            int retMonsterTier = currentMail.GetRewardMonsterTier();              
            string retMonsterIndex = currentMail.GetRewardMonsterIndex();         
            
            var retRelicCount = currentMail.GetRewardRelicsCount();               
            int retRelicsTier = currentMail.GetRewardRelicsTier();                
            string retRelicIndex = currentMail.GetRewardRelicsIndex();            
            string retSendServerIndex = string.Empty;
            string retRelicSendServerIndex = string.Empty;

            // Arrays are sized by the reward counts and filled by StatesCurrent through ref with
            // the server indices the new monsters and relics will use.
            int[] proindex = new int[retMonsterCount];                          
            int[] proRelicindex = new int[retRelicCount];                     

            StatesCurrent.GetServerIndexForAddMonsters(ref proindex);
            StatesCurrent.GetServerIndexForAddRelic(ref proRelicindex);
            
            // The server is sent the new total, not the reward. For example, a reward of 50 with
            // 1000 current rubies sends "1050", and a reward of 0 or less sends "-1".
            if (retRubyCount > 0)
            {
                retRubyCount += (int)(ulong)StatesResources.RUBY;
            }
            else { retRubyCount = -1; }

            if (retIronCount > 0)
            {
                retIronCount += (int)(ulong)StatesResources.IRON;
            }
            else { retIronCount = -1; }

            // Soul is summed as ulong and sent as text, with "-1" when the mail carries no soul.
            string retSoulCountSend;
            if (currentMail.GetRewardSoulCount() > 0)
            {
                retSoulCountSend = (currentMail.GetRewardSoulCount() + (ulong)StatesResources.SOUL).ToString();
            }
            else { retSoulCountSend = "-1"; }

            // Joins the monster server indices with "-", for example [11, 12, 13] becomes
            // "11-12-13"; no monsters leaves an empty string.
            for (int j = 0; j < retMonsterCount; j++)
            {
                if (j == retMonsterCount - 1)
                {
                    retSendServerIndex += proindex[j];
                }
                else
                {
                    retSendServerIndex += proindex[j] + "-";
                }
            }

            for (int j = 0; j < retRelicCount; j++)
            {
                if (j == retRelicCount - 1)
                {
                    retRelicSendServerIndex += proRelicindex[j];
                }
                else
                {
                    retRelicSendServerIndex += proRelicindex[j] + "-";
                }
            }

            // The callback stores the result and clears loadingAPI, which is what lets the wait
            // loop below finish.
            Singleton<ServerManager>.Instance.Start_Co_API_MSG_RECIVE(serverIndex.ToString(), retRubyCount.ToString(), retIronCount.ToString(), retSoulCountSend,
                retMonsterIndex, retMonsterTier.ToString(), retSendServerIndex,
                retRelicIndex, retRelicSendServerIndex,
                typeIndex.ToString(), (bool ret) =>
                {
                    retValue = ret;
                    loadingAPI = false; 

                    if (retValue)
                    {

                        // The reward index strings are split on "-", and the loops below parse
                        // entry i for each i below the reward count, so they need at least that
                        // many entries.
                        string[] retmonsterIndex = retMonsterIndex.Split('-');
                        string[] retRelicsIndex = retRelicIndex.Split('-');

                        int popIndex = -1;
                        int popRelicsIndex = -1;

                        // Local income uses the raw reward amounts from the mail, not the totals
                        // sent to the server.
                        StatesResources.IncomeRuby((ulong)currentMail.GetRewardRubyCount());
                        StatesResources.IncomeIron((ulong)currentMail.GetRewardIronCount());
                        StatesResources.IncomeSoul(currentMail.GetRewardSoulCount());

                        // Each monster is added at the mail's tier, and popIndex ends as the last
                        // monster's index, which drives the summon effect.
                        for (int i = 0; i < retMonsterCount; i++)
                        {
                            StatesCurrent.AddMonster(int.Parse(retmonsterIndex[i]), retMonsterTier, 0, Manager_Menu.Instance.MiddleBottom_Monster.GetComponent<Monster_GameObject>().GetSummonsListForBuy());

                            Manager_Menu.Instance.ResetOptiMonster();
                            Manager_Menu.Instance.ResetOptiGarage();
                            popIndex = int.Parse(retmonsterIndex[i]);
                        }

                        for (int i = 0; i < retRelicCount; i++)
                        {
                            // After every relic is added, middle state and every monster's stats
                            // are recomputed, since relics can change monster stats.
                            StatesCurrent.AddRelic(int.Parse(retRelicsIndex[i]), -1, 0, Manager_Menu.Instance.MiddleBottom_Relics.GetComponent<Relics_GameObject>().GetBuyListForBuy(), false);
                            Manager_Menu.Instance.ResetOptiRelic();
                            popRelicsIndex = int.Parse(retRelicsIndex[i]);

                            Manager_Menu.Instance.UpdateMiddleState();

                            for (int j = 0; j < StatesCurrent.MONSTER_LIST.Count; j++)
                            {
                                StatesCurrent.MONSTER_LIST[j].UpdateCurrentStat();
                            }

                            Manager_Menu.Instance.RefreshOptiMonster();
                        }

                        // Only the last relic received is shown in the relic-gain popup.
                        if (popRelicsIndex != -1)
                        {
                            Singleton<Manager_Popup>.Instance.PopRelicGain.GetComponent<PopupRelicGain>().UI_SetInit(popRelicsIndex);
                            Singleton<Manager_Popup>.Instance.PopupOpen(Singleton<Manager_Popup>.Instance.PopRelicGain, true);

                            for (int j = 0; j < StatesCurrent.MONSTER_LIST.Count; j++)
                            {
                                StatesCurrent.MONSTER_LIST[j].UpdateCurrentStat();
                            }

                            Manager_Menu.Instance.RefreshOptiMonster();

                        }

                        // Only the last monster received is shown by the summon effect, with a
                        // gain sound.
                        if (popIndex != -1)
                        {
                            SoundManager.Instance.FxGainMonster();

                            Singleton<Manager_Popup>.Instance.PopEffectSummon.GetComponent<PopupEffectSummon>().SetIndex(popIndex, retMonsterTier);
                            Singleton<Manager_Popup>.Instance.PopupOpen(1009);
                        }

                        if (retRelicCount > 0)       
                        {
                            Manager_Menu.Instance.UpdateRuinsList();
                        }

                        // Both saves run after every successful receive, even when the mail held
                        // no monsters or relics.
                        Singleton<DummyServerDataForDebug>.Instance.SaveAddMonster();
                        Singleton<DummyServerDataForDebug>.Instance.SaveAddRelic();

                        Manager_Menu.Instance.UpdateMiddleState();
                    }
                });
        }

        // Yields one frame at a time until the server callback clears the flag.
        while (loadingAPI)
            yield return null;

        Manager_Menu.Instance.Loading.SetActive(false);
        OnComplete(retValue);
    }
}
