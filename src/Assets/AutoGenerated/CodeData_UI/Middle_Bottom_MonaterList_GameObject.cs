/*
 * Maintains two scroll lists, player side and enemy side, each holding up to ten reused rows. Each
 * row shows one monster's icon, HP ratio, MP ratio and dead mark, keyed by its wave index.
 * InitObject must run first: it destroys old rows, marks every slot empty and caches the row
 * prefab size used for layout. SetPlayerList and SetEnemyList either create a row during setup or
 * afterwards find the row already showing a monster, or else recycle the least recently updated
 * row. The parallel index arrays and recency lists track which slot shows which monster, and the
 * set methods keep them in step.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Middle_Bottom_MonaterList_GameObject : MonoBehaviour
{
    public GameObject ObjTitleDungeon;
    public GameObject ObjTitleDante;

    public Text DungeonStageNum;
    public Text DungeonStageName;
    public Text DanteStageNum;
    public Text CursedStageName;

    public Transform TransPlayerParent;
    public Transform TransEnemyParent;

    public RectTransform RectPlayerContent;
    public RectTransform RectEnemyContent;

    public GameObject PrefPlayerList;
    public GameObject PrefEnemyList;

    // PlayerList, EnemyList는 몬스터 HP, MP 표시에 사용됨, ScrollView를 이용하기 위해 생성됨
    // 몹 배치에따라 갯수 달라지고, 스크롤 변경 때문에 매번 조회가 필요한 정보는 index정보로 관리
    // StackXXXScrollIndex는 최근 갱신된 순서로 관리되어, 0번 인덱스에 가장 오래된 몬스터 정보가 옴
    private GameObject[] PlayerList = new GameObject[MAX_LIST_COUNT];
    private GameObject[] EnemyList = new GameObject[MAX_LIST_COUNT];
    /// <summary>
    /// Per row slot, the wave index of the monster it shows; -1 marks an empty slot, as set by
    /// InitObject.
    /// </summary>
    private int[] PlayerListIndex = new int[MAX_LIST_COUNT];
    private int[] EnemyListIndex = new int[MAX_LIST_COUNT];
    private List<int> StackPlayerScrollIndex = new List<int>();
    private List<int> StackEnemyScrollIndex = new List<int>();

    private int DungeonStageIndex;

    /// <summary>
    /// Number of rows created so far; slots 0 to count-1 are filled and the count does not pass
    /// MAX_LIST_COUNT.
    /// </summary>
    private int PlayerListCount;
    private int EnemyListCount;
    
    /// <summary>
    /// Row width and height cached by InitObject and used to lay out both lists.
    /// </summary>
    private float PrefSizeX;
    private float PrefSizeY;

    private const int MAX_LIST_COUNT = 10;

    public void InitObject()
    {
        for (int i = 0; i < MAX_LIST_COUNT; i++)
        {
            if (PlayerList[i] != null)
            {
                Destroy(PlayerList[i]);
                PlayerList[i] = null;
            }
            if (EnemyList[i] != null)
            {
                Destroy(EnemyList[i]);
                EnemyList[i] = null;
            }

            PlayerListIndex[i] = -1;
            EnemyListIndex[i] = -1;
        }

        PlayerListCount = 0;
        EnemyListCount = 0;

        // Both sizes come from the player prefab, so enemy rows are placed with the player row's
        // dimensions.
        PrefSizeX = PrefPlayerList.GetComponent<RectTransform>().sizeDelta.x;
        PrefSizeY = PrefPlayerList.GetComponent<RectTransform>().sizeDelta.y;

        StackPlayerScrollIndex.Clear();
        StackEnemyScrollIndex.Clear();
    }

    public void UI_UpdateDungeonTitle(int dungeonStage)
    {
        ObjTitleDungeon.SetActive(true);
        ObjTitleDante.SetActive(false);

        DungeonStageIndex = dungeonStage;
        // The stored index is zero-based and shown one-based: stage 0 displays "Lv. 1".
        DungeonStageNum.text = "Lv. " + (DungeonStageIndex + 1).ToString();
        DungeonStageName.text = LanguageData.DUNGEON_NAME[dungeonStage];
    }

    public void UI_UpdateCursedTitle(int wave)
    {
        // Only updates the text; the visible title object is not switched here.
        CursedStageName.text = LanguageData.ENDCONTENTS_TEXT[3] + " " + wave.ToString();
    }

    public void UI_UpdateDanteTitle(int DanteStage)
    {
        ObjTitleDungeon.SetActive(false);
        ObjTitleDante.SetActive(true);

        // The localized template holds a "[dante_stage]" placeholder that is replaced by the stage
        // number.
        DanteStageNum.text = LanguageData.ENDCONTENTS_TEXT[111].Replace("[dante_stage]", DanteStage.ToString());
    }

    #region PlayerList

    /// <summary>
    /// Returns the row slot that now shows listIndex. With isInit true it appends a new row while
    /// fewer than ten exist; with isInit false it reuses rows. HP and MP are refreshed on every
    /// call, the dead mark only when isDead is true.
    /// </summary>
    public int SetPlayerList(int listIndex, bool isInit, bool isDead)
    {
        int scrollIndex = 0;

        // list 생성
        if(PlayerListCount < MAX_LIST_COUNT && isInit == true)
        {
            scrollIndex = PlayerListCount;
            PlayerListCount++;
            
            // set content size height
            RectPlayerContent.sizeDelta = new Vector2(RectPlayerContent.sizeDelta.x, PrefSizeY*PlayerListCount);

            PlayerList[scrollIndex] = Instantiate(PrefPlayerList, new Vector2(0, 0), Quaternion.identity, TransPlayerParent);
            
            // set each list position
            for(int i = 0; i < PlayerListCount; i++)
            {
                // All rows are repositioned, stacked downward: row i sits at y = -(PrefSizeY * i),
                // e.g. -160 for the third row at height 80, and at half a row width on x.
                PlayerList[i].transform.localPosition = new Vector3(PrefSizeX/2f, -(PrefSizeY*i), 0);
            }

            PlayerListIndex[scrollIndex] = listIndex;
            // New rows join the end of the recency list, so setup order becomes the initial
            // oldest-first order.
            StackPlayerScrollIndex.Add(scrollIndex);

            // update monster base
            UpdatePlayerMonsterBase(listIndex, scrollIndex);
        }
        // list 생성완료 후
        else if(isInit == false)
        {
            bool checkFront = false;
            // Linear search of the filled slots for a row already bound to this monster.
            for(int i = 0; i < PlayerListCount; i++)
            {
                if(PlayerListIndex[i] == listIndex)
                {
                    checkFront = true;
                    scrollIndex = i;
                    break;
                }
            }

            // 기존 몬스터인 경우
            if(checkFront == true)
            {
                // Remove then Add moves the slot to the end, marking it as most recently updated.
                StackPlayerScrollIndex.Remove(scrollIndex);
                StackPlayerScrollIndex.Add(scrollIndex);
            }
            // 새로운 몬스터인 경우
            else
            {
                // No row shows this monster, so the oldest slot at the front is rebound. Example:
                // recency [0, 1, 2] rebinds slot 0 and becomes [1, 2, 0]. An empty recency list
                // here throws ArgumentOutOfRangeException, so setup must have created at least one
                // row.
                scrollIndex = StackPlayerScrollIndex[0];
                PlayerListIndex[scrollIndex] = listIndex;
                StackPlayerScrollIndex.Remove(scrollIndex);
                StackPlayerScrollIndex.Add(scrollIndex);

                // update monster base
                UpdatePlayerMonsterBase(listIndex, scrollIndex);
            }
        }

        // update monster hp
        UpdatePlayerMonsterHp(listIndex, scrollIndex);
        // update monster mp
        UpdatePlayerMonsterMp(listIndex, scrollIndex);

        // update monster dead
        if(isDead == true)
        {
            UpdatePlayerMonsterDead(listIndex, scrollIndex);
        }

        return scrollIndex;
    }

    private void UpdatePlayerMonsterBase(int listIndex, int scrollIndex)
    {
        PlayerList[scrollIndex].GetComponent<BattleMonsterList>().UI_UpdateMonsterIconPlayer(listIndex);
    }

    private void UpdatePlayerMonsterHp(int listIndex, int scrollIndex)
    {
        // The current value is cast to float, so the ratio is a floating-point division; a max of
        // zero yields infinity or NaN rather than an exception.
        PlayerList[scrollIndex].GetComponent<BattleMonsterList>().UI_UpdateMonsterHp((float)Manager_StagePlay.Instance.GetUserCurrentHpByWaveIndx(listIndex) /
                                                                                        Manager_StagePlay.Instance.GetUserMaxHpByWaveIndx(listIndex));
    }

    private void UpdatePlayerMonsterMp(int listIndex, int scrollIndex)
    {
        PlayerList[scrollIndex].GetComponent<BattleMonsterList>().UI_UpdateMonsterMp((float)Manager_StagePlay.Instance.GetUserCurrentMpByWaveIndx(listIndex) /
                                                                                        Manager_StagePlay.Instance.GetUserMaxMpByWaveIndx(listIndex));
    }

    private void UpdatePlayerMonsterDead(int listIndex, int scrollIndex)
    {
        PlayerList[scrollIndex].GetComponent<BattleMonsterList>().UI_UpdateMonsterDead(true);
    }

    #endregion // PlayerList

    #region EnemyList

    /// <summary>
    /// Mirrors SetPlayerList for the enemy side, using the enemy arrays, the enemy recency list and
    /// the stage manager's enemy getters.
    /// </summary>
    public int SetEnemyList(int listIndex, bool isInit, bool isDead)
    {
        int scrollIndex = 0;

        // list 생성
        if(EnemyListCount < MAX_LIST_COUNT && isInit == true)
        {
            scrollIndex = EnemyListCount;
            EnemyListCount++;
            
            // set content size height
            RectEnemyContent.sizeDelta = new Vector2(RectEnemyContent.sizeDelta.x, PrefSizeY*EnemyListCount);

            EnemyList[scrollIndex] = Instantiate(PrefEnemyList, new Vector2(0, 0), Quaternion.identity, TransEnemyParent);
            
            // set each list position
            for(int i = 0; i < EnemyListCount; i++)
            {
                EnemyList[i].transform.localPosition = new Vector3(PrefSizeX/2f, -(PrefSizeY*i), 0);
            }

            EnemyListIndex[scrollIndex] = listIndex;
            StackEnemyScrollIndex.Add(scrollIndex);
            
            // update monster base
            UpdateEnemyMonsterBase(listIndex, scrollIndex);
        }
        // list 생성완료 후
        else if(isInit == false)
        {
            bool checkFront = false;
            for(int i = 0; i < EnemyListCount; i++)
            {
                if(EnemyListIndex[i] == listIndex)
                {
                    checkFront = true;
                    scrollIndex = i;
                    break;
                }
            }

            // 기존 몬스터인 경우
            if(checkFront == true)
            {
                StackEnemyScrollIndex.Remove(scrollIndex);
                StackEnemyScrollIndex.Add(scrollIndex);
            }
            // 새로운 몬스터인 경우
            else
            {
                scrollIndex = StackEnemyScrollIndex[0];
                EnemyListIndex[scrollIndex] = listIndex;
                StackEnemyScrollIndex.Remove(scrollIndex);
                StackEnemyScrollIndex.Add(scrollIndex);

                // update monster base
                UpdateEnemyMonsterBase(listIndex, scrollIndex);
            }
        }

        // update monster hp
        UpdateEnemyMonsterHp(listIndex, scrollIndex);
        // update monster mp
        UpdateEnemyMonsterMp(listIndex, scrollIndex);

        // update monster dead
        if(isDead == true)
        {
            UpdateEnemyMonsterDead(listIndex, scrollIndex);
        }

        return scrollIndex;
    }

    private void UpdateEnemyMonsterBase(int listIndex, int scrollIndex)
    {
        // Enemy rows use the enemy icon call; the HP, MP and dead calls are shared with player
        // rows.
        EnemyList[scrollIndex].GetComponent<BattleMonsterList>().UI_UpdateMonsterIconEnemy(listIndex);
    }

    private void UpdateEnemyMonsterHp(int listIndex, int scrollIndex)
    {
        EnemyList[scrollIndex].GetComponent<BattleMonsterList>().UI_UpdateMonsterHp((float)Manager_StagePlay.Instance.GetEnemyCurrentHpByWaveIndx(listIndex) /
                                                                                        Manager_StagePlay.Instance.GetEnemyMaxHpByWaveIndx(listIndex));
    }

    private void UpdateEnemyMonsterMp(int listIndex, int scrollIndex)
    {
        EnemyList[scrollIndex].GetComponent<BattleMonsterList>().UI_UpdateMonsterMp((float)Manager_StagePlay.Instance.GetEnemyCurrentMpByWaveIndx(listIndex) /
                                                                                        Manager_StagePlay.Instance.GetEnemyMaxMpByWaveIndx(listIndex));
    }

    private void UpdateEnemyMonsterDead(int listIndex, int scrollIndex)
    {
        EnemyList[scrollIndex].GetComponent<BattleMonsterList>().UI_UpdateMonsterDead(true);
    }

    #endregion // EnemyList
}
