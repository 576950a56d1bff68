/// <summary>
/// Holds one mailbox message as a read-only record. The static Create factory copies each argument
/// into a private field, and the getters return those fields unchanged. No setters exist, so a
/// message cannot change after it is built. The rewards are ruby, iron and soul amounts, plus a
/// count, a tier and a string for monsters and for relics. GetTitle is the only derived value: it
/// turns the message type into display text.
/// </summary>
public class MailBase
{
    private int    SERVER_INDEX;
    /// <summary>
    /// GetTitle uses this value as the key into Mailbox.MAILBOX_REWARD_LANG_DIC.
    /// </summary>
    private int    TYPE_INDEX; // reward lang

    private int    REWARD_RUBY_COUNT = 0; // ruby count

    private int    REWARD_IRON_COUNT = 0; // iron count
    /// <summary>
    /// Soul is the only reward held as ulong, so it can go beyond the int range that ruby and iron
    /// are limited to.
    /// </summary>
    private ulong  REWARD_SOUL_COUNT = 0; // soul count

    private int    REWARD_MONSTER_COUNT = 0; // monster count
    private int    REWARD_MONSTER_TIER = 0; // monster tier

    private int    REWARD_RELICS_COUNT = 0; // relic count
    private int    REWARD_RELICS_TIER = 0; // relic tier

    private string REWARD_MONSTER_INDEX; // monster info
    private string REWARD_RELICS_INDEX; // Relic info

    private string EXPIRES_DATE;
    private string SEND_DATE;

    private bool  IS_RECEIVED;

    /// <summary>
    /// Arguments map one to one onto fields and none is checked, so null strings or negative counts
    /// are stored as given. send_date comes before expires_date here, the reverse of the field
    /// declarations.
    /// </summary>
    public static MailBase Create( int server_index,
                                   int type_index, 
                                   int reward_ruby_count, 
                                   int reward_iron_count,
                                   ulong reward_soul_count,
                                   int reward_monster_count,
                                   int reward_monster_tier,
                                   int reward_relics_count,
                                   int reward_relics_tier,
                                   string reward_monster_index,
                                   string reward_relics_index,
                                   string send_date,
                                   string expires_date,
                                   bool is_received )
    {
        var ret = new MailBase();
        ret.SERVER_INDEX            = server_index;
        ret.TYPE_INDEX              = type_index;
        
        ret.REWARD_RUBY_COUNT       = reward_ruby_count;
        ret.REWARD_IRON_COUNT       = reward_iron_count;
        ret.REWARD_SOUL_COUNT       = reward_soul_count;

        ret.REWARD_MONSTER_COUNT    = reward_monster_count;
        ret.REWARD_MONSTER_TIER     = reward_monster_tier;

        ret.REWARD_RELICS_COUNT     = reward_relics_count;
        ret.REWARD_RELICS_TIER      = reward_relics_tier;

        ret.REWARD_MONSTER_INDEX    = reward_monster_index;
        ret.REWARD_RELICS_INDEX     = reward_relics_index;

        ret.EXPIRES_DATE = expires_date;
        ret.SEND_DATE    = send_date;
        ret.IS_RECEIVED = is_received;

        return ret;
    }

    public int GetServerIndex()
    {
        return SERVER_INDEX;
    }

    public int GetTypeIndex()
    {
        return TYPE_INDEX;
    }

    public int GetRewardRubyCount()
    {
        return REWARD_RUBY_COUNT;
    }

    public int GetRewardIronCount()
    {
        return REWARD_IRON_COUNT;
    }

    public ulong GetRewardSoulCount()
    {
        return REWARD_SOUL_COUNT;
    }

    public int GetRewardMonsterCount()
    {
        return REWARD_MONSTER_COUNT;
    }

    public int GetRewardMonsterTier()
    {
        return REWARD_MONSTER_TIER;
    }

    public int GetRewardRelicsCount()
    {
        return REWARD_RELICS_COUNT;
    }

    public int GetRewardRelicsTier()
    {
        return REWARD_RELICS_TIER;
    }

    public string GetRewardMonsterIndex()
    {
        return REWARD_MONSTER_INDEX;
    }

    public string GetRewardRelicsIndex()
    {
        return REWARD_RELICS_INDEX;
    }


    /// <summary>
    /// Two-step lookup: TYPE_INDEX picks a key from Mailbox.MAILBOX_REWARD_LANG_DIC, and that key
    /// picks the string from LanguageData.REWARDS_TEXT. Nothing is cached, so the title reflects
    /// those tables at call time.
    /// </summary>
    public string GetTitle()
    {
        return LanguageData.REWARDS_TEXT[Mailbox.MAILBOX_REWARD_LANG_DIC[TYPE_INDEX]];
    }

    /// <summary>
    /// Dates stay strings exactly as passed to Create; nothing here parses them or checks expiry.
    /// </summary>
    public string GetExpiresDate()
    {
        return EXPIRES_DATE;
    }

    public string GetSendDate()
    {
        return SEND_DATE;
    }

    /// <summary>
    /// Set once in Create, so a change in received state needs a new MailBase.
    /// </summary>
    public bool GetIsReceived()
    {
        return IS_RECEIVED;
    }
}
