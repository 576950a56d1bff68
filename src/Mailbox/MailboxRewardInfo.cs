/// <summary>
/// Read-only record of one reward entry, identified by a sequence number and a string key. Create
/// copies each argument into a private field, and the getters return them unchanged; there are no
/// setters. The entry holds ruby, soul and iron-bar amounts, and a count, a tier and a slot value
/// for relics and for monsters. Unlike MailBase, soul is an int here.
/// </summary>
public class MailboxRewardInfo
{
    private int SEQ;
    private string KEY;

    private int REAWARD_RUBY;
    private int REAWARD_SOUL;
    private int REAWARD_IRONBAR;
    
    private int REAWARD_RELICS_COUNT;
    private int REAWARD_RELICS_TIER;
    private int REAWARD_RELICS_SLOT;
    
    private int REAWARD_MONSTER_COUNT;
    private int REAWARD_MONSTER_TIER;
    private int REAWARD_MONSTER_SLOT;
    
    /// <summary>
    /// No argument is validated, so a null key or negative amounts are kept as given.
    /// </summary>
    public static MailboxRewardInfo Create( int seq, string key, int reaward_ruby, int reaward_soul, int reaward_ironbar, 
        int reaward_relics_count, int reaward_relics_tier, int reaward_relics_slot, int reaward_monster_count, int reaward_monster_tier, int reaward_monster_slot)
    {
        var ret = new MailboxRewardInfo();

        ret.SEQ = seq;
        ret.KEY = key;

        ret.REAWARD_RUBY = reaward_ruby;
        ret.REAWARD_SOUL = reaward_soul;
        ret.REAWARD_IRONBAR = reaward_ironbar;

        ret.REAWARD_RELICS_COUNT = reaward_relics_count;
        ret.REAWARD_RELICS_TIER = reaward_relics_tier;
        ret.REAWARD_RELICS_SLOT = reaward_relics_slot;

        ret.REAWARD_MONSTER_COUNT = reaward_monster_count;
        ret.REAWARD_MONSTER_TIER = reaward_monster_tier;
        ret.REAWARD_MONSTER_SLOT = reaward_monster_slot;

        return ret;
    }

    public int GetSeq()
    {
        return SEQ;
    }
    public string GetKey()
    {
        return KEY;
    }
    public int GetReawardRuby()
    {
        return REAWARD_RUBY;
    }
    public int GetReawardSoul()
    {
        return REAWARD_SOUL;
    }
    public int GetReawardIronbar()
    {
        return REAWARD_IRONBAR;
    }
    public int GetReawardRelicsCount()
    {
        return REAWARD_RELICS_COUNT;
    }
    public int GetReawardRelicsTier()
    {
        return REAWARD_RELICS_TIER;
    }
    /// <summary>
    /// Slot values are only stored and returned; nothing in this class relates them to count or
    /// tier.
    /// </summary>
    public int GetReawardRelicsSlot()
    {
        return REAWARD_RELICS_SLOT;
    }
    public int GetReawardMonsterCount()
    {
        return REAWARD_MONSTER_COUNT;
    }
    public int GetReawardMonsterTier()
    {
        return REAWARD_MONSTER_TIER;
    }
    public int GetReawardMonsterSlot()
    {
        return REAWARD_MONSTER_SLOT;
    }
}
