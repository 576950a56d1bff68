/*
 * Fills the detail popup for one mail and forwards its receive and delete buttons to the mailbox.
 * Init finds the mail in StatesCurrent.MAIL_LIST by server index and stores its server and type
 * indices. UI_InitReward then fills reward slots in the fixed order ruby, iron, monster, relic,
 * soul. Received mails show gray icons and only the delete button, unreceived ones white icons and
 * only the receive button. The click handlers pass the stored indices to the PopupMailBox on
 * Manager_Popup.PopMailbox.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupMailReward : MonoBehaviour
{
    public Text Title;
    public Text SendDate;
    public GameObject[] RewardObj;
    public Image[] RewardIcon;
    public Text[] RewardValue;

    public GameObject ButtonRecive;
    public GameObject ButtonDelete;

    /// <summary>
    /// ServerIndex is set on every Init, but TypeIndex only when a matching mail is found, so a
    /// miss keeps the previous mail's type.
    /// </summary>
    private int ServerIndex;                            
    private int TypeIndex;                                       

    public void Init(int serverIndex)
    {
        ServerIndex = serverIndex;

        int rewardRuby = 0;
        int rewardIron = 0;
        ulong rewardSoul = 0;
        int rewardMonsterCount = 0;
        int rewardRelicsCount = 0;
        
        // Every slot is hidden first so slots from a previously shown mail do not remain visible.
        for (int i = 0; i < RewardObj.Length; i++)
        {
            this.RewardObj[i].SetActive(false);
        }

        // If no mail matches, the title, date and buttons keep their previous state and all slots
        // stay hidden.
        for (int i = 0; i < StatesCurrent.MAIL_LIST.Count; i++)
        {
            if (StatesCurrent.MAIL_LIST[i].GetServerIndex() == ServerIndex)
            {
                this.Title.text = StatesCurrent.MAIL_LIST[i].GetTitle();
                this.SendDate.text = StatesCurrent.MAIL_LIST[i].GetSendDate();

                // init reward 
                rewardRuby = StatesCurrent.MAIL_LIST[i].GetRewardRubyCount();
                rewardIron = StatesCurrent.MAIL_LIST[i].GetRewardIronCount();
                rewardSoul = StatesCurrent.MAIL_LIST[i].GetRewardSoulCount();
                rewardMonsterCount = StatesCurrent.MAIL_LIST[i].GetRewardMonsterCount();
                rewardRelicsCount = StatesCurrent.MAIL_LIST[i].GetRewardRelicsCount();
                TypeIndex = StatesCurrent.MAIL_LIST[i].GetTypeIndex();

                UI_InitReward(StatesCurrent.MAIL_LIST[i].GetIsReceived(), rewardRuby, rewardIron, rewardSoul, rewardMonsterCount, rewardRelicsCount);
                break;
            }
        }
    }

    /// <summary>
    /// Fills slots consecutively, with count as the next free slot. For example, ruby 0, iron 5 and
    /// relics 2 put iron in slot 0 and relics in slot 1. Each icon is resized to its sprite's
    /// texture rect.
    /// </summary>
    private void UI_InitReward(bool isRecived, int rubyCount, int ironCount, ulong soulCount, int monsterCount, int relicsCount)
    {
        int count = 0;

        // Received mail shows the same rewards with gray icons.
        if (isRecived)
        {
            if (rubyCount > 0)
            {
                this.RewardObj[count].SetActive(true);
                this.RewardIcon[count].sprite = SpriteManager.Instance.IconRuby;
                this.RewardIcon[count].gameObject.GetComponent<RectTransform>().sizeDelta = SpriteManager.Instance.IconRuby.textureRect.size;
                this.RewardIcon[count].color = Color.gray;
                this.RewardValue[count].text = rubyCount.ToString();

                count++;

            }

            if (ironCount > 0)
            {
                this.RewardObj[count].SetActive(true);
                this.RewardIcon[count].sprite = SpriteManager.Instance.IconIron;
                this.RewardIcon[count].gameObject.GetComponent<RectTransform>().sizeDelta = SpriteManager.Instance.IconIron.textureRect.size;
                this.RewardIcon[count].color = Color.gray;
                this.RewardValue[count].text = ironCount.ToString();

                count++;
            }

            if (monsterCount > 0)
            {
                this.RewardObj[count].SetActive(true);
                this.RewardIcon[count].sprite = SpriteManager.Instance.IconMonsterForShop;
                this.RewardIcon[count].gameObject.GetComponent<RectTransform>().sizeDelta = SpriteManager.Instance.IconMonsterForShop.textureRect.size;
                this.RewardIcon[count].color = Color.gray;
                this.RewardValue[count].text = monsterCount.ToString();

                count++;
            }

            if (relicsCount > 0)
            {
                this.RewardObj[count].SetActive(true);
                this.RewardIcon[count].sprite = SpriteManager.Instance.IconRelicsForShop;
                this.RewardIcon[count].gameObject.GetComponent<RectTransform>().sizeDelta = SpriteManager.Instance.IconRelicsForShop.textureRect.size;
                this.RewardIcon[count].color = Color.gray;
                this.RewardValue[count].text = relicsCount.ToString();

                count++;
            }

            // With ruby, iron, monster and relic all present, count reaches 4 and the soul slot is
            // skipped; soul is the only slot guarded this way.
            if (soulCount > 0 && count < 4)                         // 보상을 4개 이상 띄울수 없음 
            {
                this.RewardObj[count].SetActive(true);
                this.RewardIcon[count].sprite = SpriteManager.Instance.IconSoul;
                this.RewardIcon[count].gameObject.GetComponent<RectTransform>().sizeDelta = SpriteManager.Instance.IconSoul.textureRect.size;
                this.RewardIcon[count].color = Color.gray;
                // Soul amounts are ulong and shown in the alphabetic digit format.
                this.RewardValue[count].text = CommonUtil.GetDigitToAlphabetic(soulCount).ToString();

                count++;

            }

            // A received mail can only be deleted, not received again.
            this.ButtonRecive.SetActive(false);
            this.ButtonDelete.SetActive(true);
        }
        else
        {
            // Unreceived mail shows white icons in the same slot order.
            if (rubyCount > 0)
            {
                this.RewardObj[count].SetActive(true);
                this.RewardIcon[count].sprite = SpriteManager.Instance.IconRuby;
                this.RewardIcon[count].gameObject.GetComponent<RectTransform>().sizeDelta = SpriteManager.Instance.IconRuby.textureRect.size;
                this.RewardIcon[count].color = Color.white;
                this.RewardValue[count].text = rubyCount.ToString();

                count++;

            }

            if (ironCount > 0)
            {
                this.RewardObj[count].SetActive(true);
                this.RewardIcon[count].sprite = SpriteManager.Instance.IconIron;
                this.RewardIcon[count].gameObject.GetComponent<RectTransform>().sizeDelta = SpriteManager.Instance.IconIron.textureRect.size;
                this.RewardIcon[count].color = Color.white;
                this.RewardValue[count].text = ironCount.ToString();

                count++;
            }

            if (monsterCount > 0)
            {
                this.RewardObj[count].SetActive(true);
                this.RewardIcon[count].sprite = SpriteManager.Instance.IconMonsterForShop;
                this.RewardIcon[count].gameObject.GetComponent<RectTransform>().sizeDelta = SpriteManager.Instance.IconMonsterForShop.textureRect.size;
                this.RewardIcon[count].color = Color.white;
                this.RewardValue[count].text = monsterCount.ToString();

                count++;
            }

            if (relicsCount > 0)
            {
                this.RewardObj[count].SetActive(true);
                this.RewardIcon[count].sprite = SpriteManager.Instance.IconRelicsForShop;
                this.RewardIcon[count].gameObject.GetComponent<RectTransform>().sizeDelta = SpriteManager.Instance.IconRelicsForShop.textureRect.size;
                this.RewardIcon[count].color = Color.white;
                this.RewardValue[count].text = relicsCount.ToString();

                count++;
            }

            if (soulCount > 0 && count < 4)                         // 보상을 4개 이상 띄울수 없음 
            {
                this.RewardObj[count].SetActive(true);
                this.RewardIcon[count].sprite = SpriteManager.Instance.IconSoul;
                this.RewardIcon[count].gameObject.GetComponent<RectTransform>().sizeDelta = SpriteManager.Instance.IconSoul.textureRect.size;
                this.RewardIcon[count].color = Color.white;
                this.RewardValue[count].text = CommonUtil.GetDigitToAlphabetic(soulCount).ToString();

                count++;

            }

            // An unreceived mail offers only the receive button.
            this.ButtonRecive.SetActive(true);
            this.ButtonDelete.SetActive(false);
        }

    }

    /// <summary>
    /// Forwards the stored indices to the mailbox, which runs the capacity checks and the server
    /// request.
    /// </summary>
    public void ClickRecive()
    {
        Singleton<Manager_Popup>.Instance.PopMailbox.GetComponent<PopupMailBox>().ClickRecive(ServerIndex, TypeIndex);
    }

    /// <summary>
    /// Forwards only the server index, since deleting needs no type.
    /// </summary>
    public void ClickDelete()
    {
        Singleton<Manager_Popup>.Instance.PopMailbox.GetComponent<PopupMailBox>().ClickDelete(ServerIndex);
    }
}
