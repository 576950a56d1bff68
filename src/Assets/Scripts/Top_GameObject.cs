/*
 * Fills the top bar from shared static state: level, nickname, server name and stage text, the
 * leader monster's portrait, background and label, the Booty gauge and button, and the new-mail
 * and quest badges. Each Update method reads state when called and writes it into the assigned UI
 * objects. UpdateBooty also remembers the values it last applied, so repeated calls skip unchanged
 * work.
 */
using UnityEngine;
using UnityEngine.UI;

public class Top_GameObject : MonoBehaviour
{
    public GameObject txLv;
    public GameObject txNick;
    public GameObject txServerName;
    public GameObject txStageNum;

    public GameObject newIconMail;
    public GameObject newIconQuestAndAchievments;

    public Image imgLeaderIcon;
    public Image imgLeaderBg;
    public Text txLeaderLv;

    public Button btBooty;
    public Image imgBootyGauge;
    public Image imgBooty;
    public Text txBootyValue;

    public GameObject goBootySpine;
    public GameObject goBootyAniEffect;

    /// <summary>
    /// isFirst makes the first UpdateBooty call apply the button state unconditionally; isActive
    /// holds the state last applied.
    /// </summary>
    bool isFirst = false;
    bool isActive = false;

    /// <summary>
    /// Last counts written by UpdateBooty; -1 makes the first call proceed for any non-negative
    /// count.
    /// </summary>
    int currentCount = -1;
    int currentCountSub = -1;

    public void UpdateText()
    {
        txLv.GetComponent<Text>().text = StatesCurrent.MAIN_LEVEL.ToString();
        txNick.GetComponent<Text>().text = StatesCurrent.GetNickName();
        // Server names come from a 2D table indexed by language and server index.
        txServerName.GetComponent<Text>().text = LanguageData.SERVER[StatesCurrent.OPT_LANGUAGE, StatesCurrent.GetServerIndex()];
        txStageNum.GetComponent<Text>().text = StatesCurrent.MAIN_STAGE.ToString();
    }

    public void UpdateLeader()
    {
        // -1 means the leader is not in MONSTER_LIST, and then nothing on the leader display
        // changes.
        int nCurrentLeaderIndex = StatesCurrent.GetMonsterListIndex(StatesCurrent.GetLeaderMonsterIndex());

        if (nCurrentLeaderIndex != -1)
        {
            // Grade 5 and above uses the PortaitSimpleUp set. The image is resized to the sprite's
            // own rect so it shows at native size.
            if (StatesCurrent.MONSTER_LIST[nCurrentLeaderIndex].GetMonsterGrade() >= 5)
            {
                imgLeaderIcon.sprite = SpriteManager.Instance.PortaitSimpleUp[StatesCurrent.MONSTER_LIST[nCurrentLeaderIndex].GetMonsterDicIndex()];
                imgLeaderIcon.gameObject.GetComponent<RectTransform>().sizeDelta = SpriteManager.Instance.PortaitSimpleUp[StatesCurrent.MONSTER_LIST[nCurrentLeaderIndex].GetMonsterDicIndex()].rect.size;
            }
            else
            {
                imgLeaderIcon.sprite = SpriteManager.Instance.PortaitSimpleNormal[StatesCurrent.MONSTER_LIST[nCurrentLeaderIndex].GetMonsterDicIndex()];
                imgLeaderIcon.gameObject.GetComponent<RectTransform>().sizeDelta = SpriteManager.Instance.PortaitSimpleNormal[StatesCurrent.MONSTER_LIST[nCurrentLeaderIndex].GetMonsterDicIndex()].rect.size;
            }

            // The background is only set when the catalog index is inside DIC_HERO; otherwise the
            // previous background stays.
            if (StatesCurrent.MONSTER_LIST[nCurrentLeaderIndex].GetMonsterDicIndex() != -1 && StatesCurrent.MONSTER_LIST[nCurrentLeaderIndex].GetMonsterDicIndex() < Monster.DIC_HERO.Count)
            {
                imgLeaderBg.sprite = SpriteManager.Instance.KindBg[Monster.DIC_HERO[StatesCurrent.MONSTER_LIST[nCurrentLeaderIndex].GetMonsterDicIndex()].BASE_CATEGORY];
            }

            // The leader label shows REBIRTH_COUNT, not the monster's level.
            txLeaderLv.text = StatesCurrent.REBIRTH_COUNT.ToString();
        }
    }

    public void UpdateBooty()
    {
        // Nothing is redrawn unless the total kill count changed, so a change in REWARD_PACK_COUNT
        // alone appears only on the next kill-count change.
        if (currentCount == Booty.KILL_COUNT_TOTAL)
            return;

        currentCount = Booty.KILL_COUNT_TOTAL;

        // Float division gives the filled fraction of the current pack: 30 of 120 kills fills
        // 0.25, where integer division would give 0.
        imgBootyGauge.fillAmount = (float)Booty.KILL_COUNT_SUB / (float)Booty.CON_SINGLE_PACK_COUNT[Booty.CURRENT_PACK_INDEX];

        if (currentCountSub != Booty.REWARD_PACK_COUNT)
        {
            currentCountSub = Booty.REWARD_PACK_COUNT;

            // Shows packs held out of 5, for example "2/5".
            txBootyValue.text = Booty.REWARD_PACK_COUNT + "/" + 5;
        }

        // The first call always applies the button state; later calls only do so when whether any
        // pack is held differs from isActive.
        if (!isFirst)
        {
            isFirst = true;

            if (Booty.REWARD_PACK_COUNT > 0)
            {
                isActive = true;
                btBooty.enabled = isActive;
                goBootyAniEffect.SetActive(isActive);
                goBootySpine.SetActive(isActive);

                imgBooty.color = Color.white;
            }
            else
            {
                isActive = false;
                btBooty.enabled = isActive;
                goBootyAniEffect.SetActive(isActive);
                goBootySpine.SetActive(isActive);
                imgBooty.color = Color.gray;
            }
        }
        else
        {
            // By operator precedence, this compares isActive with (REWARD_PACK_COUNT > 0).
            if (isActive != Booty.REWARD_PACK_COUNT > 0)
            {
                if (Booty.REWARD_PACK_COUNT > 0)
                {
                    isActive = true;
                    imgBooty.color = Color.white;
                }
                else
                {
                    isActive = false;
                    imgBooty.color = Color.gray;
                }

                btBooty.enabled = isActive;
                goBootyAniEffect.SetActive(isActive);
                goBootySpine.SetActive(isActive);
            }
        }
    }

    public void ActiveNewMail(bool isActive)
    {
        newIconMail.SetActive(isActive);
    }

    public void ActiveNewQuestAndAchievments(bool isActive)
    {
        newIconQuestAndAchievments.SetActive(isActive);
    }

}
