/*
 * Shows a read-only information card for one monster, either from the dictionary or from the
 * player's active monster list. SetMonsterIndex stores the indexes, and PopupTypeBase picks the
 * mode: base mode hides tier and soul level and shows dictionary base stats, and list mode shows
 * the owned monster's tier, soul level and computed stats. The skeleton, icons and localized text
 * are always filled from the dictionary index, and there are no equipment, work or soul-upgrade
 * controls.
 */
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class PopupMonsterInfoBook : MonoBehaviour
{
    private int MonsterDicIndex;
    private int MonsterListIndex;
    private int MonsterServerIndex;
    /// <summary>
    /// True shows dictionary base stats with tier and soul level hidden; false shows the owned
    /// entry of StatesCurrent.MONSTER_LIST at MonsterListIndex.
    /// </summary>
    private bool PopupTypeBase;

    public SkeletonGraphic spineMonster;
    public Image nationIcon;
    public Image charClassIcon;
    public Image charKindIcon;
    public GameObject tierBase;
    public GameObject tierList;
    public Text charName;
    public Text soulLv;
    public Text statAtk;
    public Text statHp;
    public Text statMagic;
    public Text explainTitle;
    public Text explainContent;
    public Text[] skillTitle;
    public Text[] skillContent;

    private const int MAX_TOUCH_COUNT_FOR_EXTEND = 4;
    private int TOUCH_COUNT_FOR_SOUL_EXTEND = 0;
    private bool IS_TOUCHING_SOUL = false;
    private bool IS_TUTORIAL_BUTTON = false;

    /// <summary>
    /// UI_Init runs before UI_Update so the mode's visibility and first values are set; UI_Update
    /// then overwrites the stats only in list mode.
    /// </summary>
    public void SetMonsterIndex(int dicIndex, int grade, bool popupTypeBase = true, int listIndex = 0)
    {
        MonsterDicIndex = dicIndex;
        MonsterListIndex = listIndex;
        // Read in both modes, so even the dictionary view needs MONSTER_LIST to have an entry at
        // listIndex; the default 0 needs a non-empty list.
        MonsterServerIndex = StatesCurrent.MONSTER_LIST[listIndex].GetServerIndex();
        PopupTypeBase = popupTypeBase;

        UI_Init(grade);
        UI_Update();
        SetText();
    }

    public int GetMonsterDicIndex()
    {
        return MonsterDicIndex;
    }

    public void SetTutorialButton()
    {
        IS_TUTORIAL_BUTTON = true;
    }

    private void UI_Init(int grade)
    {
        // Base mode hides the per-instance widgets because a dictionary entry has no grade or soul
        // level of its own.
        if(PopupTypeBase)
        {
            tierBase.SetActive(false);
            tierList.SetActive(false);
            soulLv.gameObject.SetActive(false);

            UI_UpdateMonsterIconByDic();
        }
        else
        {
            tierBase.SetActive(true);
            tierList.SetActive(true);
            soulLv.gameObject.SetActive(true);

            UI_UpdateMonsterIconByList();
        }

        // ETC
        charName.text = LanguageData.MONSTER_HERO_NAME[MonsterDicIndex];
        charKindIcon.GetComponent<RectTransform>().sizeDelta = SpriteManager.Instance.KindIcon[Monster.DIC_HERO[MonsterDicIndex].BASE_CATEGORY].textureRect.size;
        charKindIcon.sprite = SpriteManager.Instance.KindIcon[Monster.DIC_HERO[MonsterDicIndex].BASE_CATEGORY];
        charClassIcon.sprite = SpriteManager.Instance.ClassIcon[Monster.DIC_HERO[MonsterDicIndex].BASE_CLASS_TYPE];
        nationIcon.sprite = SpriteManager.Instance.CountryFlag[Monster.DIC_HERO[MonsterDicIndex].BASE_NATION];
        // Same threshold as the owned popup: grade 5 and above get the "up" skin; Initialize(true)
        // then rebuilds the skeleton with the new data asset.
        if(grade > 4) spineMonster.initialSkinName = "up";
        else spineMonster.initialSkinName = "normal";
        spineMonster.skeletonDataAsset = SpriteManager.Instance.SkletonData[MonsterDicIndex];
        spineMonster.Initialize(true);
        spineMonster.AnimationState.SetAnimation(0, Monster.ANI_KIND[1], true);
    }

    /// <summary>
    /// Reads only from StatesCurrent.MONSTER_LIST; unlike the owned popup it has no garage list and
    /// draws no equipment.
    /// </summary>
    public void UI_UpdateMonsterIconByList() // monster info, result popup, library Popup에서 실행
    {
        // user monster info
        soulLv.text = "+" + StatesCurrent.MONSTER_LIST[MonsterListIndex].CURRENT_SOUL_LV.ToString();
        tierList.GetComponent<TierList>().SetTier(StatesCurrent.MONSTER_LIST[MonsterListIndex].GetMonsterGrade());

        statAtk.text = StatesCurrent.MONSTER_LIST[MonsterListIndex].GetStatStrAtkView();
        statHp.text = StatesCurrent.MONSTER_LIST[MonsterListIndex].GetStatStrHpView();
        statMagic.text = StatesCurrent.MONSTER_LIST[MonsterListIndex].GetStatStrMagicView();
    }

    public void UI_UpdateMonsterIconByDic()
    {
        statAtk.text = CommonUtil.GetDigitToAlphabetic((ulong)Monster.DIC_HERO[MonsterDicIndex].BASE_STAT_ATK);
        statHp.text = CommonUtil.GetDigitToAlphabetic((ulong)Monster.DIC_HERO[MonsterDicIndex].BASE_STAT_HP);
        statMagic.text = CommonUtil.GetDigitToAlphabetic((ulong)Monster.DIC_HERO[MonsterDicIndex].BASE_STAT_MAGIC);
    }

    /// <summary>
    /// Does nothing in base mode, so dictionary stats written by UI_Init stay on screen.
    /// </summary>
    public void UI_Update()
    {
        if(!PopupTypeBase)
        {
            statAtk.text = StatesCurrent.MONSTER_LIST[MonsterListIndex].GetStatStrAtkView();
            statHp.text = StatesCurrent.MONSTER_LIST[MonsterListIndex].GetStatStrHpView();
            statMagic.text = StatesCurrent.MONSTER_LIST[MonsterListIndex].GetStatStrMagicView();
        }
    }

    public void SetText()
    {
        charName.text = LanguageData.MONSTER_HERO_NAME[MonsterDicIndex];
        explainTitle.text = LanguageData.NORMALGAME_TEXT[196];
        explainContent.text = LanguageData.MONSTER_INFO_EXPLAIN[MonsterDicIndex];
        skillTitle[0].text = LanguageData.NORMALGAME_TEXT[197] + " " + LanguageData.MONSTER_SKILL_NAME_1[MonsterDicIndex];
        skillTitle[1].text = LanguageData.NORMALGAME_TEXT[198] + " " + LanguageData.MONSTER_SKILL_NAME_2[MonsterDicIndex];
        skillTitle[2].text = LanguageData.NORMALGAME_TEXT[199] + " " + LanguageData.MONSTER_SKILL_NAME_3[MonsterDicIndex];
        skillContent[0].text = LanguageData.MONSTER_SKILL_EXPLAIN_1[MonsterDicIndex];
        skillContent[1].text = LanguageData.MONSTER_SKILL_EXPLAIN_2[MonsterDicIndex];
        skillContent[2].text = LanguageData.MONSTER_SKILL_EXPLAIN_3[MonsterDicIndex];
    }
}
