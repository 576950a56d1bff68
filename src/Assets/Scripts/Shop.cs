/*
 * Declares shared shop state as one part of the partial Shop class: cooldown slot indices, enums
 * for purchase kinds, categories, tabs and tags, once-only package flags, per-item cooldowns and
 * the item tables. Each cooldown uses three parallel fields: a start time, a duration and a ready
 * flag. These start at DateTime.MinValue, 0 and true, so every cooldown begins ready.
 */
using System.Collections.Generic;

public static partial class Shop
{
    //인 앱 리스트/////////////////////////////////////////////////////////////////
    public const int DIC_COOL_INDEX_RUBY = 0;
    /// <summary>
    /// RUBY and GOLD both use index 0, so their cooldowns share one slot.
    /// </summary>
    public const int DIC_COOL_INDEX_GOLD = 0;
    public const int DIC_COOL_INDEX_SPEED = 3;
    public const int DIC_COOL_INDEX_STAT = 6;
    public const int DIC_COOL_INDEX_SKILL = 8;
    public const int DIC_COOL_INDEX_TELEPORT = 11;

    /// <summary>
    /// MAX sits last, so its value equals the count of real entries before it; here MAX is 3.
    /// </summary>
    public enum BUY_TYPE
    {
        AD,
        RUBY,
        CASH,
        MAX
    }
    public enum CATEGORY
    {
        GOLD,
        SPEED,
        BUFF,
        SKILL,
        WARP,
        MAX
    }
    public enum INAPP
    {
        CONSUMABLE,
        SUBSCRIPTION,
        MAX
    }
    public enum PACKAGE_TYPE
    {
        ONCE,
        REPEAT,
        LIMITED,
        MAX
    }
    /// <summary>
    /// PERIOD_TYPE has no MAX entry, unlike the other enums in this class.
    /// </summary>
    public enum PERIOD_TYPE
    {
        MULTIPLY5,
        STATUP,
        TRINITYUP,
        WARP,
        DAILY,
        SOUL,
    }
    public enum TAB
    {
        ITEM,
        RUBY,
        PACKAGE,
        PERIOD,
        MAX
    }

    public enum TAG
    {
        /// <summary>
        /// NULL_TAG has value 0, so a default-initialised TAG means no tag.
        /// </summary>
        NULL_TAG,
        FREE,
        SALE,
        BEST,
        ONCE,
        LIMITED,
        MAX
    }

    /// <summary>
    /// These flags cover the packages whose product identifiers carry starterpack, pack_west,
    /// pack_face1811 and pack_face1902.
    /// </summary>
    public static bool ONCE_STARTER = false;
    public static bool ONCE_WEST = false;
    public static bool ONCE_FACE1811 = false;
    public static bool ONCE_FACE1902 = false;

    public static System.DateTime SPEED_COOL_START_TIME = System.DateTime.MinValue;
    public static System.DateTime STATS_COOL_START_TIME = System.DateTime.MinValue;
    public static System.DateTime SKILL_COOL_START_TIME = System.DateTime.MinValue;
    public static System.DateTime GOLD_COOL_START_TIME = System.DateTime.MinValue;
    public static System.DateTime RUBY_COOL_START_TIME = System.DateTime.MinValue;
    public static System.DateTime TELEPORT_COOL_START_TIME = System.DateTime.MinValue;
    public static System.DateTime DICE_TICKET_COOL_START_TIME = System.DateTime.MinValue;

    public static int COOL_SPEED_TIME = 0;
    public static int COOL_STATS_TIME = 0;
    public static int COOL_SKILL_TIME = 0;
    public static int COOL_GOLD_TIME = 0;
    public static int COOL_RUBY_TIME = 0;
    public static int COOL_TELEPORT_TIME = 0;
    public static int COOL_DICE_TICKET_TIME = 0;

    public static bool COOL_SPEED_READY = true;
    public static bool COOL_STATS_READY = true;
    public static bool COOL_SKILL_READY = true;
    public static bool COOL_GOLD_READY = true;
    public static bool COOL_RUBY_READY = true;
    public static bool COOL_TELEPORT_READY = true;
    public static bool COOL_DICE_TICKET_READY = true;

    /// <summary>
    /// Each shop tab has its own int-keyed table holding its own entry type: items, rubies,
    /// packages and period goods.
    /// </summary>
    public static Dictionary<int, ShopItem> DIC_ITEM = new Dictionary<int, ShopItem>();
    public static Dictionary<int, ShopRuby> DIC_RUBY = new Dictionary<int, ShopRuby>();
    public static Dictionary<int, ShopPackage> DIC_PACKAGE = new Dictionary<int, ShopPackage>();
    public static Dictionary<int, ShopPeriod> DIC_PERIOD = new Dictionary<int, ShopPeriod>();
    ////////////////////////////////////////////////////////////////////////////////

    public static bool CALL_BACK_PURCHASING = false;

    public const int MASK_SUB = 100000;

    public static bool IS_PROCESS_SERVER = false;
}
