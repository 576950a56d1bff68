using UnityEngine;
using UnityEngine.UI;

public class BookRelicsIcon : MonoBehaviour
{
    public Image icon;
    public Text relicName;
    public GameObject lockCover;    // 도감에서 아직 얻지 못한 유물 표시

    /// <summary>
    /// 도감 : 획득한 유물은 밝게, 얻지 못한 유물은 어둡게 표시
    /// </summary>
    public void UI_UpdateRelicsIconByBook(int seq)
    {
        gameObject.name = "BookRelics_" + seq;
        bool collect = false;
        foreach (RelicBase relic in Relic.DIC_RELIC.Values)
        {
            if (relic.SEQ == seq)
            {
                collect = relic.COLLECT_FOR_BOOK;
                break;
            }
        }

        UI_UpdateIcon(seq);
        icon.color = collect ? Color.white : Color.gray;
        lockCover.SetActive(!collect);
    }

    /// <summary>
    /// 보상 : 받은 유물 표시
    /// </summary>
    public void UI_UpdateRelicsIconByReward(int seq)
    {
        UI_UpdateIcon(seq);
        icon.color = Color.white;
        lockCover.SetActive(false);
    }

    void UI_UpdateIcon(int seq)
    {
        icon.sprite = SpriteManager.Instance.RelicsIcon[seq];
        relicName.text = LanguageData.RELIC_NAME[seq];
    }
}
