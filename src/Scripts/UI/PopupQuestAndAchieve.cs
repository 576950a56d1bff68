/*
 * Builds and sorts the quest and achievement rows in a two-tab scroll view. Start creates one row
 * prefab per quest and per achievement under each tab's content, sizes the content to fit, and
 * selects tab 0. Each enable re-sorts both lists and scrolls to the top. Sorting fills the rows in
 * two passes, first the claimable entries and then all others in index order, so claimable rows
 * sit at the top. ActiveNewQuest and ActiveNewAchievments toggle the New markers and re-sort the
 * list when its tab is visible.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PopupQuestAndAchieve : MonoBehaviour
{
    //input in UI setting
    public ScrollRect ScrRect;
    public GameObject PrefQuest;
    public GameObject PrefAchieve;

    public GameObject TapQuest;
    public GameObject TapAchieve;
    public GameObject NewQuest;
    public GameObject NewAchieve;
    /// <summary>
    /// Tab backgrounds indexed by tab number; the selected one gets the bright sprite.
    /// </summary>
    public Image[] TapBg;

    //attribute
    private GameObject[] QuestList;
    /// <summary>
    /// Rows are created once; each sort re-initialises every row with a possibly different quest or
    /// achievement index instead of moving rows.
    /// </summary>
    private GameObject[] AchieveList;
    
    /// <summary>
    /// 0 is the quest tab and 1 the achievement tab; the New marker methods read it to re-sort only
    /// the visible list.
    /// </summary>
    private int CURRENT_SUB_TAP;


    void Start()
    {
        UI_Init();
        SetSubTapUI(0);
    }

    private void OnEnable()
    {
        UpdateAllQuest();
        UpdateAllAchieve();
        // 1 is the top of a vertical scroll.
        ScrRect.verticalNormalizedPosition = 1;
    }

    //----------------------------------------------------------------
    //FUNC: update sub Tap UI after touch
    //----------------------------------------------------------------
    public void SetSubTapUI(int subTab = 0)
    {
        CURRENT_SUB_TAP = subTab;
        TapQuest.SetActive(false);
        TapAchieve.SetActive(false);

        for(int i=0;i<TapBg.Length;i++)
        {
            if (i == CURRENT_SUB_TAP)
            {
                TapBg[CURRENT_SUB_TAP].sprite = SpriteManager.Instance.ButtonPopupTabBright;
            }
            else
            {
                TapBg[i].sprite = SpriteManager.Instance.ButtonPopupTabDark;
            }
        }

        // Any tab number other than 1 shows the quest list. The scroll view's content is switched
        // to the active tab so scrolling moves that list.
        switch (CURRENT_SUB_TAP)
        {
            case 0:
                TapQuest.SetActive(true);
                ScrRect.content = TapQuest.GetComponent<RectTransform>();
                break;
            case 1:
                TapAchieve.SetActive(true);
                ScrRect.content = TapAchieve.GetComponent<RectTransform>();
                break;
           
            default:
                TapQuest.SetActive(true);    
                ScrRect.content = TapQuest.GetComponent<RectTransform>();
                break;
        }
    }

    //----------------------------------------------------------------
    //FUNC: update this UI after state changed
    //----------------------------------------------------------------
    public void UpdateAllQuest()
    {
        // On first activation OnEnable runs before Start, when no rows exist yet; this return
        // skips that call, and InitQuestList sorts once the rows are created.
        if (QuestList == null)
            return;

        List<int> complete_list = new List<int>();

        //first put complete quest ... sort quest
        int cnt = 0;
        bool contain = false;
        for (int i = 0; i < QuestList.Length; i++)
        {
            // Claimable means not yet marked complete and the current count has reached the
            // target, e.g. a target of 10 with a count of 10 qualifies.
            if (Quest.COMPLETE_STATE[i] == false && Quest.QUEST_INFO[i].GetCount() <= Quest.CURRENT_COUNT[i])
            {
                complete_list.Add(i);

                // cnt is the next free row; UI_Init gets type 0 for quest, the quest index and
                // this popup.
                QuestList[cnt].GetComponent<QuestDetailList>().UI_Init(0, i, this);
                cnt++;
            }
            
        }

        //second put incomplete quest
        for(int i=0; i<QuestList.Length; i++)
        {
            // The second pass fills the remaining rows with each index missing from complete_list,
            // in index order, so the two passes use every row exactly once.
            contain = false;
            for(int j=0; j<complete_list.Count; j++)
            {
                if(complete_list[j] == i)
                {
                    contain = true;
                    break;
                }
            }
            if(contain == false)
            {
                QuestList[cnt].GetComponent<QuestDetailList>().UI_Init(0, i, this);
                cnt++;
            }

        }
    }

    public void UpdateAllAchieve()
    {
        if (AchieveList == null)
            return;

        List<int> complete_list = new List<int>();

        //first put complete achieve ... sort quest
        int cnt = 0;
        int target_count = 0;
        int target_step_count = 0;
        bool contain = false;

        // Target count for the current step. Most achievements grow by one step size per step from
        // the start count. Boss kill, medal and PVP clear achievements switch to larger increments
        // past fixed step thresholds.
        for (int i = 0; i < AchieveList.Length; i++)
        {
            //exceed counting condition (boss kill)
            if (i == (int)Achievments.eAchievments.BossKill)
            {
                // E.g. step 450 gives 40000 + 50*500 = 65000, and step 250 gives 10000 + 50*100 =
                // 15000.
                if(Achievments.CURRENT_STEP[i] >= 400)
                {
                    target_count = 40000 + (Achievments.CURRENT_STEP[i] - 400) * 500;
                }
                else if (Achievments.CURRENT_STEP[i] >= 300)
                {
                    target_count = 20000 + (Achievments.CURRENT_STEP[i] - 300) * 200;
                }
                else if (Achievments.CURRENT_STEP[i] >= 200)
                {
                    target_count = 10000 + (Achievments.CURRENT_STEP[i] - 200) * 100;
                }
                else
                {
                    target_count = Achievments.ACHIEVMENTS_INFO[i].GetCountStart() + Achievments.CURRENT_STEP[i] * Achievments.ACHIEVMENTS_INFO[i].GetCountStep();
                }
               
                target_step_count = 90000;
            }


            //exceed counting condition (medal acquisition)
            else if (i == (int)Achievments.eAchievments.MedalAcquisition_1 || i == (int)Achievments.eAchievments.MedalAcquisition_2 || i == (int)Achievments.eAchievments.MedalAcquisition_3 || i == (int)Achievments.eAchievments.MedalAcquisition_4) 
            {
                if (Achievments.CURRENT_STEP[i] >= 350)
                {
                    target_count = 174210 + (Achievments.CURRENT_STEP[i] - 350) * 2000;
                }
                else if (Achievments.CURRENT_STEP[i] >= 250)
                {
                    // E.g. step 260 gives 73210 + 10*1000 = 83210.
                    target_count = 73210 + (Achievments.CURRENT_STEP[i] - 250) * 1000;
                }
                else if (Achievments.CURRENT_STEP[i] >= 150)
                {
                    target_count = 22710 + (Achievments.CURRENT_STEP[i] - 150) * 500;
                }
                else if (Achievments.CURRENT_STEP[i] >= 50)
                {
                    target_count = 2510 + (Achievments.CURRENT_STEP[i] - 50) * 200;
                }
                else
                {
                    target_count = Achievments.ACHIEVMENTS_INFO[i].GetCountStart() + Achievments.CURRENT_STEP[i] * Achievments.ACHIEVMENTS_INFO[i].GetCountStep();
                }

                target_step_count = 376210;
            }
            //exceed counting condition (PVP clear)
            else if (i == (int)Achievments.eAchievments.PVP_CLEAR_2 || i == (int)Achievments.eAchievments.PVP_CLEAR_5 || i == (int)Achievments.eAchievments.PVP_CLEAR_8  || i == (int)Achievments.eAchievments.PVP_CLEAR_13) 
            {
                if (Achievments.CURRENT_STEP[i] >= 650)
                {
                    target_count = 688410 + (Achievments.CURRENT_STEP[i] - 650) * 4000;
                }
                else if (Achievments.CURRENT_STEP[i] >= 450)
                {
                    // E.g. step 500 gives 286410 + 50*2000 = 386410.
                    target_count = 286410 + (Achievments.CURRENT_STEP[i] - 450) * 2000;
                }
                else if (Achievments.CURRENT_STEP[i] >= 250)
                {
                    target_count = 85410 + (Achievments.CURRENT_STEP[i] - 250) * 1000;
                }
                else if (Achievments.CURRENT_STEP[i] >= 50)
                {
                    target_count = 5010 + (Achievments.CURRENT_STEP[i] - 50) * 400;
                }
                else
                {
                    target_count = Achievments.ACHIEVMENTS_INFO[i].GetCountStart() + Achievments.CURRENT_STEP[i] * Achievments.ACHIEVMENTS_INFO[i].GetCountStep();
                }

                target_step_count = 1492410;
            }
            else
            {
                // Linear rule, e.g. start 10 with a step size of 5 at step 3 gives 10 + 3*5 = 25.
                target_count = Achievments.ACHIEVMENTS_INFO[i].GetCountStart() + Achievments.CURRENT_STEP[i] * Achievments.ACHIEVMENTS_INFO[i].GetCountStep();
                target_step_count = Achievments.ACHIEVMENTS_INFO[i].GetCountStart() + (Achievments.ACHIEVMENTS_INFO[i].GetTryMax() - 1) * Achievments.ACHIEVMENTS_INFO[i].GetCountStep();
            }

            // Claimable only while the step is still below GetTryMax and the current count has
            // reached the target.
            if (Achievments.CURRENT_STEP[i] < Achievments.ACHIEVMENTS_INFO[i].GetTryMax() && target_count <= Achievments.CURRENT_COUNT[i])
            {
                complete_list.Add(i);

                // Type 1 marks an achievement row.
                AchieveList[cnt].GetComponent<QuestDetailList>().UI_Init(1, i, this);
                cnt++;
            }
        }

        //second put incomplete achieve
        for (int i = 0; i < AchieveList.Length; i++)
        {
            contain = false;
            for (int j = 0; j < complete_list.Count; j++)
            {
                if (complete_list[j] == i)
                {
                    contain = true;
                    break;
                }
            }
            if (contain == false)
            {
                AchieveList[cnt].GetComponent<QuestDetailList>().UI_Init(1, i, this);
                cnt++;
            }

        }

    }

    //----------------------------------------------------------------
    //FUNC: init UI
    //----------------------------------------------------------------
    void UI_Init()
    {
        InitQuestList();
        InitAchieneList();
    }

    //----------------------------------------------------------------
    //FUNC: init quest UI having created prefaps
    //----------------------------------------------------------------
    void InitQuestList()
    {
        float posY = 0f;
        // Rows are placed at half the tab width horizontally.
        float posX = TapQuest.GetComponent<RectTransform>().rect.width / 2f;

        // The spacing per row is the prefab height plus a 10-unit gap.
        float offset = PrefQuest.GetComponent<RectTransform>().sizeDelta.y + 10f;

        //initialization of array to store generated object
        QuestList = new GameObject[Quest.QUEST_INFO.Count];

        //expand Scroll height
        TapQuest.GetComponent<RectTransform>().sizeDelta = new Vector2(TapQuest.GetComponent<RectTransform>().sizeDelta.x, ((PrefQuest.GetComponent<RectTransform>().sizeDelta.y + 10f) * Quest.QUEST_INFO.Count) + 20f);

        // Content height was set to rows times spacing plus 20, e.g. 5 rows of height 90 give
        // 5*100 + 20 = 520. The first row starts 10 down, and y is negated so rows run downward
        // from the top.
        posY = 10;
        //create prefaps
        for (int i = 0; i < Quest.QUEST_INFO.Count; i++)
        {
            QuestList[i] = Instantiate(PrefQuest, new Vector3(0f, 0f, 0f), Quaternion.identity, TapQuest.transform);
            QuestList[i].transform.localPosition = new Vector3(posX, -posY, 0);

            posY += offset;
        }

        //update state
        UpdateAllQuest();
    }

    //----------------------------------------------------------------
    //FUNC: init Achievement UI having created prefaps
    //----------------------------------------------------------------
    void InitAchieneList()
    {
        float posY = 0f;
        float posX = TapQuest.GetComponent<RectTransform>().rect.width / 2f;

        float offset = PrefAchieve.GetComponent<RectTransform>().sizeDelta.y + 10f;

        //initialization of array to store generated object
        AchieveList = new GameObject[Achievments.ACHIEVMENTS_INFO.Count];

        //expand Scroll height
        TapAchieve.GetComponent<RectTransform>().sizeDelta = new Vector2(TapAchieve.GetComponent<RectTransform>().sizeDelta.x, ((PrefAchieve.GetComponent<RectTransform>().sizeDelta.y + 10f) * Achievments.ACHIEVMENTS_INFO.Count) + 20f);

        posY = 10;
        //create prefaps
        for (int i = 0; i < Achievments.ACHIEVMENTS_INFO.Count; i++)
        {
            AchieveList[i] = Instantiate(PrefAchieve, new Vector3(0f, 0f, 0f), Quaternion.identity, TapAchieve.transform);
            AchieveList[i].transform.localPosition = new Vector3(posX, -posY, 0);

            posY += offset;
        }

        //update state
        UpdateAllAchieve();
    }

    //----------------------------------------------------------------
    //FUNC: active new quest bg
    //----------------------------------------------------------------    
    public void ActiveNewQuest(bool isActive)
    {
        // When activated while the popup is showing on the quest tab, the list is re-sorted at
        // once; otherwise the next OnEnable sorts it.
        if (isActive)
        { 
            NewQuest.SetActive(true);

            if(this.gameObject.activeInHierarchy)
            {
                if(CURRENT_SUB_TAP == 0)
                {
                    UpdateAllQuest();
                }
            }
        }
        else
        {
            NewQuest.SetActive(false);
        }
    }

    //----------------------------------------------------------------
    //FUNC: active new achievement bg
    //----------------------------------------------------------------
    public void ActiveNewAchievments(bool isActive)
    {
        // Re-sorts only when the popup is showing on the achievement tab.
        if (isActive)
        {
            NewAchieve.SetActive(true);
            
            if (this.gameObject.activeInHierarchy)
            {
                if (CURRENT_SUB_TAP == 1)
                {
                    UpdateAllAchieve();
                }
            }
        }
        else
        {
            NewAchieve.SetActive(false);
        }
    }
}
