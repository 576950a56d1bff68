/*
 * Fills a confirmation popup for one Dante stage from EndContent.DANTE_INFO and starts that
 * stage's battle when confirmed. InitState must run first: it stores the owning
 * Content_Dante_GameObject and the stage index, then SetValue fills the stage number, reward
 * amount, battle points and reward display. StartDante closes the popup and calls BattleStart on
 * the stored object with the same index.
 */
using UnityEngine.UI;
using UnityEngine;

using GPresto.Protector.Variables;

public class PopupDanteStart : MonoBehaviour
{
    public GameObject ObjNormalReward;
    public GameObject ObjSpecialReward;

    public BookMonsterIcon BookMonster;
    public BookRelicsIcon BookRelics;

    public Image ValueIcon;

    public Text TxNormalValue;
    public Text TxBattlePoint;
    public Text TxStageNum;

    /// <summary>
    /// Assigned only by InitState; StartDante needs it set.
    /// </summary>
    private Content_Dante_GameObject Dante;
    /// <summary>
    /// Zero-based index into EndContent.DANTE_INFO.
    /// </summary>
    private int StageIndex;

    public void InitState(Content_Dante_GameObject dante, int stageIndex)
    {
        StageIndex = stageIndex;

        Dante = dante;

        SetValue();
    }

    public void StartDante()
    {
        Singleton<Manager_Popup>.Instance.PopupClose(this.gameObject, true);
        // The popup is closed first, then the battle starts with the index stored by InitState.
        Dante.BattleStart(StageIndex);
    }

    public void SetValue()
    {
        int value = EndContent.DANTE_INFO[StageIndex].REWARD_VALUE;
        // Monster star count defaults to 1 when the stage data gives 0 or less.
        int star = 1;

        if (EndContent.DANTE_INFO[StageIndex].REWARD_MONSTER_STAR > 0) 
            star = EndContent.DANTE_INFO[StageIndex].REWARD_MONSTER_STAR;

        // The stage label shows a one-based number, e.g. StageIndex 4 puts 5 in place of
        // [dante_stage].
        TxStageNum.text = LanguageData.ENDCONTENTS_TEXT[111].Replace("[dante_stage]", (StageIndex + 1).ToString());
        TxNormalValue.text = value.ToString();
        TxBattlePoint.text = EndContent.DANTE_INFO[StageIndex].BATTLE_POINT.ToString();

        // Point, iron and ticket rewards show the amount beside an icon in the normal block;
        // monster and relic rewards switch to the special block and pass REWARD_VALUE to the icon
        // component. Any other type leaves all objects as they were.
        switch (EndContent.DANTE_INFO[StageIndex].REWARD_TYPE)
        {
            case (int)REWARD_TYPE.POINT:
                {

                    ObjSpecialReward.SetActive(false);
                    ObjNormalReward.SetActive(true);

                    ValueIcon.sprite = SpriteManager.Instance.IconRuby;
                    // Sizes the icon to the sprite's own rect size so differently sized sprites
                    // are not stretched to one box.
                    ValueIcon.gameObject.GetComponent<RectTransform>().sizeDelta = ValueIcon.sprite.rect.size;
                    break;
                }
            case (int)REWARD_TYPE.IRON:
                {

                    ObjSpecialReward.SetActive(false);
                    ObjNormalReward.SetActive(true);

                    ValueIcon.sprite = SpriteManager.Instance.IconIron;
                    ValueIcon.gameObject.GetComponent<RectTransform>().sizeDelta = ValueIcon.sprite.rect.size;

                    break;
                }
            case (int)REWARD_TYPE.ITEM_ROLLING_TICKET:
                {

                    ObjSpecialReward.SetActive(false);
                    ObjNormalReward.SetActive(true);

                    ValueIcon.sprite = SpriteManager.Instance.IconDiceTicket;
                    ValueIcon.gameObject.GetComponent<RectTransform>().sizeDelta = ValueIcon.sprite.rect.size;

                    break;
                }
            case (int)REWARD_TYPE.MONSTER:
                {

                    ObjSpecialReward.SetActive(true);
                    ObjNormalReward.SetActive(false);

                    BookMonster.gameObject.SetActive(true);
                    BookRelics.gameObject.SetActive(false);

                    BookMonster.UI_UpdateMonsterIconByReward(value, star);
                    break;
                }
            case (int)REWARD_TYPE.RELICS:
                {
                    ObjSpecialReward.SetActive(true);
                    ObjNormalReward.SetActive(false);

                    BookMonster.gameObject.SetActive(false);
                    BookRelics.gameObject.SetActive(true);

                    BookRelics.UI_UpdateRelicsIconByReward(value);
                    break;
                }
        }
    }
}
