/*
 * Builds and refreshes a two-tab collection popup, with one grid of monster entries and one of
 * relic entries, each made of instantiated prefabs. Start calls UI_Init once to create both grids.
 * After that, OnEnable and the per-index update methods only re-run each icon's book update on
 * objects that already exist. Those update methods return early while the object arrays are still
 * null. SetSubTapUI shows one tab, swaps the tab background sprites and points the ScrollRect at
 * the tab being shown.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PopupMonsterRelicsBook : MonoBehaviour
{
    #region Fields

    public ScrollRect ScrRect;
    public GameObject PrefMonster;
    public GameObject PrefRelics;

    // 몬스터 도감
    public GameObject TapMonster;

    // 레릭 도감
    public GameObject TapRelics;

    // 서브탭
    public Image[] TapBg;

    /// <summary>
    /// Null until InitMonsterList runs from Start, then holds Monster.DIC_HERO_MAX icons; element i
    /// shows the hero keyed by Monster.LIST_HERO[i].
    /// </summary>
    GameObject[] monsterDicList = null;
    GameObject[] relicsDicList = null;

    /// <summary>
    /// Any value other than 0 or 1 falls through to the monster tab in SetSubTapUI.
    /// </summary>
    int CURRENT_SUB_TAP;

    #endregion

    #region MonoBehaviours

    private void Start()
    {
        UI_Init();
    }

    private void OnEnable()
    {
        // Unity runs OnEnable before Start on first activation, so the first call finds null
        // arrays and does nothing; later enables refresh every icon.
        UpdateAllMonsterBook();
        UpdateAllRelicsBook();
    }

    #endregion

    #region Methods

    /// <summary>
    /// Example: subTab 1 makes TapBg[1] bright and every other background dark; a value outside
    /// TapBg's range leaves all backgrounds dark but still shows the monster tab.
    /// </summary>
    public void SetSubTapUI(int subTab = 0)
    {
        CURRENT_SUB_TAP = subTab;

        TapMonster.SetActive(false);
        TapRelics.SetActive(false);

        for (int i = 0; i < TapBg.Length; i++)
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

        switch (CURRENT_SUB_TAP)
        {
            case 0:
                TapMonster.SetActive(true);
                // The ScrollRect content is retargeted so scrolling moves the visible tab, not the
                // hidden one.
                ScrRect.content = TapMonster.GetComponent<RectTransform>();
                break;

            case 1:
                TapRelics.SetActive(true);
                ScrRect.content = TapRelics.GetComponent<RectTransform>();
                break;

            default:
                TapMonster.SetActive(true);
                ScrRect.content = TapMonster.GetComponent<RectTransform>();
                break;
        }
    }

    /// <summary>
    /// 조회한 도감 몬스터 오브젝트 설정
    /// </summary>
    public void UpdateMonsterBook(int dicIndex)
    {
        if (monsterDicList == null)
        {
            return;
        }

        // Only indices below the array length are refreshed; larger ones are ignored.
        if (monsterDicList.Length > dicIndex)
        {
            // The dictionary position goes through LIST_HERO to a hero key, and that hero's
            // BASE_INDEX is passed to the icon.
            monsterDicList[dicIndex].GetComponent<BookMonsterIcon>().UI_UpdateMonsterIconByBook(Monster.DIC_HERO[Monster.LIST_HERO[dicIndex]].BASE_INDEX);
        }
    }

    /// <summary>
    /// 조회한 도감 유물 오브젝트 설정
    /// </summary>
    public void UpdateRelicsBook(int dicIndex)
    {
        if (relicsDicList == null)
        {
            return;
        }

        if (relicsDicList.Length > dicIndex)
        {
            // Relics are looked up in DIC_RELIC directly by position, with no key list in between.
            relicsDicList[dicIndex].GetComponent<BookRelicsIcon>().UI_UpdateRelicsIconByBook(Relic.DIC_RELIC[dicIndex].SEQ);
        }
    }

    /// <summary>
    /// 전체 도감 몬스터 오브젝트 설정
    /// </summary>
    public void UpdateAllMonsterBook()
    {
        if (monsterDicList == null)
        {
            return;
        }

        for (int i = 0; i < monsterDicList.Length; i++)
        {
            monsterDicList[i].GetComponent<BookMonsterIcon>().UI_UpdateMonsterIconByBook(Monster.DIC_HERO[Monster.LIST_HERO[i]].BASE_INDEX);
        }
    }

    /// <summary>
    /// 전체 도감 유물 오브젝트 설정
    /// </summary>
    public void UpdateAllRelicsBook()
    {
        if (relicsDicList == null)
        {
            return;
        }

        for (int i = 0; i < relicsDicList.Length; i++)
        {
            relicsDicList[i].GetComponent<BookRelicsIcon>().UI_UpdateRelicsIconByBook(Relic.DIC_RELIC[i].SEQ);
        }
    }

    /// <summary>
    /// UI 초기설정
    /// </summary>
    void UI_Init()
    {
        // 몬스터 도감 목록 초기설정
        InitMonsterList();
        InitRelicList();
    }

    /// <summary>
    /// 몬스터 도감 UI 초기 설정
    /// </summary>
    void InitMonsterList()
    {
        float yPos = 0;
        float xPos = 0;

        // Four columns: x_Gap is a quarter of the tab width and items start half a gap in, so a
        // tab 800 wide puts item centers at 100, 300, 500 and 700.
        float x_Gap = TapMonster.GetComponent<RectTransform>().sizeDelta.x / 4;
        float y_Gap = PrefMonster.GetComponent<RectTransform>().sizeDelta.y + 10;

        // The tab is resized to hold ceil(count / 4) rows of (prefab height + 10) plus 20; e.g. 10
        // entries with a 100-high prefab give 3 rows, so 3 * 110 + 20 = 350.
        monsterDicList = new GameObject[Monster.DIC_HERO_MAX];

        // 탭 크기
        TapMonster.GetComponent<RectTransform>().sizeDelta = new Vector2(
            TapMonster.GetComponent<RectTransform>().sizeDelta.x,
            (PrefMonster.GetComponent<RectTransform>().sizeDelta.y + 10) * (float)Math.Ceiling(Monster.DIC_HERO_MAX / 4f) + 20);

        yPos = 10;
        xPos = x_Gap / 2;

        for (int i = 0; i < Monster.DIC_HERO_MAX; ++i)
        {
            // Every fourth entry wraps to a new row: x returns to the first column and y grows by
            // y_Gap, starting from 10 for the first row.
            if (i != 0)
            {
                xPos = xPos + x_Gap;

                if (i % 4 == 0)
                {
                    xPos = x_Gap / 2;
                    yPos = yPos + y_Gap;
                }
            }

            monsterDicList[i] = Instantiate(PrefMonster, new Vector3(0, 0, 0), Quaternion.identity, TapMonster.transform);
            // y is negated so rows go downward inside the tab.
            monsterDicList[i].transform.localPosition = new Vector3(xPos, -yPos, 0);
            monsterDicList[i].GetComponent<BookMonsterIcon>().UI_UpdateMonsterIconByBook(Monster.DIC_HERO[Monster.LIST_HERO[i]].BASE_INDEX);
        }
    }

    /// <summary>
    /// 레릭 도감 UI 초기 설정
    /// </summary>
    void InitRelicList()
    {
        // Uses the same four-column layout and height formula as InitMonsterList, sized by
        // Relic.DIC_MAX.
        float yPos = 0;
        float xPos = 0;

        float x_Gap = TapRelics.GetComponent<RectTransform>().sizeDelta.x / 4;
        float y_Gap = PrefRelics.GetComponent<RectTransform>().sizeDelta.y + 10;

        relicsDicList = new GameObject[Relic.DIC_MAX];

        // 탭 크기
        TapRelics.GetComponent<RectTransform>().sizeDelta = new Vector2(
            TapRelics.GetComponent<RectTransform>().sizeDelta.x,
            (PrefRelics.GetComponent<RectTransform>().sizeDelta.y + 10) * (float)Math.Ceiling(Relic.DIC_MAX / 4f) + 20);

        yPos = 10;
        xPos = x_Gap / 2;

        for (int i = 0; i < Relic.DIC_MAX; ++i)
        {
            if (i != 0)
            {
                xPos = xPos + x_Gap;

                if (i % 4 == 0)
                {
                    xPos = x_Gap / 2;
                    yPos = yPos + y_Gap;
                }
            }

            relicsDicList[i] = Instantiate(PrefRelics, new Vector3(0, 0, 0), Quaternion.identity, TapRelics.transform);
            relicsDicList[i].transform.localPosition = new Vector3(xPos, -yPos, 0);
            relicsDicList[i].GetComponent<BookRelicsIcon>().UI_UpdateRelicsIconByBook(Relic.DIC_RELIC[i].SEQ);
        }
    }

    #endregion
}
