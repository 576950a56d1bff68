using UnityEngine;
using UnityEngine.UI;

public class BookMonsterIcon : MonoBehaviour
{
    public Image icon;
    public Text monName;
    public GameObject tierList;
    public GameObject lockCover;    // 도감에서 아직 얻지 못한 몬스터 표시
    private int DicIndex;

    /// <summary>
    /// 도감 : 획득한 몬스터는 획득 등급으로, 얻지 못한 몬스터는 어둡게 표시
    /// </summary>
    public void UI_UpdateMonsterIconByBook(int dicIndex)
    {
        DicIndex = dicIndex;
        gameObject.name = "BookMonster_" + dicIndex;
        MonsterBase monster = Monster.DIC_HERO[dicIndex];
        UI_UpdateIcon(dicIndex, monster.GRADE_FOR_BOOK);

        icon.color = monster.COLLECT_FOR_BOOK ? Color.white : Color.gray;
        lockCover.SetActive(!monster.COLLECT_FOR_BOOK);
    }

    /// <summary>
    /// 보상 : 받은 몬스터와 등급 표시
    /// </summary>
    public void UI_UpdateMonsterIconByReward(int dicIndex, int tier)
    {
        UI_UpdateIcon(dicIndex, tier);

        icon.color = Color.white;
        lockCover.SetActive(false);
    }

    /// <summary>
    /// 도감 아이콘 누름 : 몬스터 기본 정보 팝업 (얻은 등급, 얻지 못했으면 1등급)
    /// </summary>
    public void ClickMonsterInfo()
    {
        MonsterBase monster = Monster.DIC_HERO[DicIndex];
        Singleton<Manager_Popup>.Instance.PopMonsterInfoBook.GetComponent<PopupMonsterInfoBook>().SetMonsterIndex(DicIndex, monster.COLLECT_FOR_BOOK ? monster.GRADE_FOR_BOOK : 1, true, 0);
        Singleton<Manager_Popup>.Instance.PopupOpen(1029);
    }

    void UI_UpdateIcon(int dicIndex, int tier)
    {
        icon.sprite = (tier > 4) ? SpriteManager.Instance.PortaitUp[dicIndex] : SpriteManager.Instance.PortaitNormal[dicIndex];
        icon.gameObject.GetComponent<RectTransform>().sizeDelta = icon.sprite.rect.size;
        monName.text = LanguageData.MONSTER_HERO_NAME[dicIndex];
        tierList.GetComponent<TierList>().SetTier(tier);
    }
}
