/*
 * Lists relics of one tier in the ruins panel, with craftable ones first. Init builds a fixed pool
 * of row objects once, one per tier-6 relic in Relic.DIC_RELIC, stacked inside Content. Later
 * refreshes only rebind rows and show or hide them. Tab 1 lists tier-7 relics and any other tab
 * lists tier-6. Each public entry calls Init first, so a call made before Start still finds the
 * pool.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Town_Ruins_GameObject : MonoBehaviour {
    public Image[] RuinsTabIcon;
    public Image[] RuinsTabBg;
    public GameObject Content;

    public GameObject PrefRuin;
    GameObject[] RuinList;

    int CURRENT_SUB_TAP = 3;
    bool IS_INIT;

    void Start() {
        Init();
    }

    public void UpdateLanguage() {
        if (Init()) {
            UI_UpdateRuinList();
        }
    }

    /// <summary>
    /// Returns true only when the pool already existed. The first call builds the pool, refreshes
    /// through SetSubTapUI(0) and returns false, so UpdateLanguage does not refresh a second time.
    /// </summary>
    bool Init() {
        if (IS_INIT)
            return true;

        // Set before building, because SetSubTapUI and UI_UpdateRuinList below call Init again.
        // The flag makes those calls return at once instead of recursing.
        IS_INIT = true;

        if (RuinList != null) {
            for (int i = 0; i < RuinList.Length; i++) {
                Destroy(RuinList[i]);
            }
        }

        float y = 0f;
        float x = Content.GetComponent<RectTransform>().rect.width / 2f;

        int size = 0;
        for (int i = 0; i < Relic.DIC_RELIC.Count; i++) {
            if (Relic.DIC_RELIC[i].TIER == (int)Relic.RELIC_TIER.TIER_6)    size++;
        }

        RuinList = new GameObject[size];

        // The content height fits every row plus 50: four rows 100 tall give 450.
        Content.GetComponent<RectTransform>().sizeDelta = new Vector2(Content.GetComponent<RectTransform>().sizeDelta.x, PrefRuin.GetComponent<RectTransform>().sizeDelta.y * size + 50f);

        y = 0f;

        // Rows are stacked downward from the top centre. X is half the Content width, and each row
        // sits at minus the summed heights of the rows above it, so 100-tall rows sit at 0, -100
        // and -200.
        for (int i = 0; i < size; i++) {
            RuinList[i] = Instantiate(PrefRuin, new Vector3(0f, 0f, 0f), Quaternion.identity, Content.transform);

            RuinList[i].transform.localPosition = new Vector3(x, -y, 0f);
            y += RuinList[i].GetComponent<RectTransform>().sizeDelta.y;
        }

        SetSubTapUI(0);

        return false;
    }

    /// <summary>
    /// Dims every tab and brightens the selected one; subTap must be a valid index into both tab
    /// arrays.
    /// </summary>
    public void SetSubTapUI(int subTap = 0) {
        Init();

        CURRENT_SUB_TAP = subTap;

        for (int i = 0; i < RuinsTabIcon.Length; i++) {
            RuinsTabBg[i].sprite = SpriteManager.Instance.ButtonPopupTabDark;
            RuinsTabIcon[i].color = Color.gray;
        }

        RuinsTabBg[CURRENT_SUB_TAP].sprite = SpriteManager.Instance.ButtonPopupTabBright;
        RuinsTabIcon[CURRENT_SUB_TAP].color = Color.white;

        UI_UpdateRuinList();
    }

    public void UI_UpdateRuinList() {
        Init();

        int TIER = (int)Relic.RELIC_TIER.TIER_6;
        int index = 0;

        bool make;
        List<int> canMakeRelic = new List<int>();
        List<int> cantMakeRelic = new List<int>();

        if (CURRENT_SUB_TAP == 1)
            TIER = (int)Relic.RELIC_TIER.TIER_7;

        canMakeRelic.Clear();
        cantMakeRelic.Clear();

        for (int i = 0; i < Relic.DIC_RELIC.Count; i++) {
            if (Relic.DIC_RELIC[i].TIER == TIER) {
                // A relic is craftable when there is enough iron for the tier cost at index TIER-1
                // and every combine material is already owned; the check stops at the first
                // missing material.
                make = StatesResources.EnoughIron((ulong)Relic._COST_IRON_UPGRADE[TIER - 1]);

                if (make) {
                    for (int j = 0; j < Relic.DIC_RELIC[i].RELICS_COMBINE_MATERIAL.Count; j++) {
                        if (!StatesCurrent.ExistRelicDicIndex(Relic.DIC_RELIC[i].RELICS_COMBINE_MATERIAL[j])) {
                            make = false;
                            break;
                        }
                    }
                }

                if (make) {
                    canMakeRelic.Add(i);
                }
                else {
                    cantMakeRelic.Add(i);
                }
            }
        }

        // Craftable rows come first, then the rest, each group in dictionary order. The listed
        // tier must have no more relics than the tier-6 count the pool was sized for.
        for (int i = 0; i < canMakeRelic.Count; i++) {
            RuinList[index].GetComponent<RuinDetailList>().SetIndex(canMakeRelic[i]);
            RuinList[index].GetComponent<RuinDetailList>().UI_UpdatdMakeRelic(true);
            index++;
        }

        for (int i = 0; i < cantMakeRelic.Count; i++) {
            RuinList[index].GetComponent<RuinDetailList>().SetIndex(cantMakeRelic[i]);
            RuinList[index].GetComponent<RuinDetailList>().UI_UpdatdMakeRelic(false);
            index++;
        }
        // Rows past the filled ones are hidden.
        for (int i = 0; i < RuinList.Length; i++) RuinList[i].SetActive(i < index);
    }
}
