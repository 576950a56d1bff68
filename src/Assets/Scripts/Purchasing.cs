/*
 * Lists the store product identifiers for in-app purchases: ruby bundles, ruby-and-ticket bundles,
 * one-time and themed packages, timed boost packs and two subscriptions. Each is a static string
 * field rather than a constant, so code anywhere can read it and also overwrite it at runtime.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class Purchasing {

    /// <summary>
    /// The six plain ruby bundles run in ascending size from HANDFUL to PILE, and each identifier
    /// carries a different number.
    /// </summary>
    public static string HANDFUL_OF_RUBIES          = "com.qualalin.epicmonsters.gp.1000rubies";
    public static string POUCH_OF_RUBIES            = "com.qualalin.epicmonsters.gp.5500rubies";
    public static string BUCKET_OF_RUBIES           = "com.qualalin.epicmonsters.gp.12000rubies";
    public static string BARREL_OF_RUBIES           = "com.qualalin.epicmonsters.gp.28000rubies";
    public static string WAGON_OF_RUBIES            = "com.qualalin.epicmonsters.gp.82000rubies";
    public static string PILE_OF_RUBIES             = "com.qualalin.epicmonsters.gp.228000rubies";
    /// <summary>
    /// These two end in rubies_tickets1 and rubies_tickets2 rather than a number, unlike the
    /// bundles above.
    /// </summary>
    public static string BARREL_OF_RUBIES_DICE      = "com.qualalin.epicmonsters.gp.rubies_tickets1";
    public static string WAGON_OF_RUBIES_DICE       = "com.qualalin.epicmonsters.gp.rubies_tickets2";
    public static string STARTER_PACKAGE            = "com.qualalin.epicmonsters.gp.starterpack";
    public static string LESSER_DEVIL_PACKAGE       = "com.qualalin.epicmonsters.gp.pack1";
    public static string ARCHFIEND_PACKAGE          = "com.qualalin.epicmonsters.gp.pack2";
    public static string SHADOW_MASTER_PACKAGE      = "com.qualalin.epicmonsters.gp.pack3";
    public static string DARK_OVERLOARD_PACKAGE     = "com.qualalin.epicmonsters.gp.pack4";
    public static string JOURNEY_TO_THE_WEST        = "com.qualalin.epicmonsters.gp.pack_west";
    public static string X_MAS_PACK                 = "com.qualalin.epicmonsters.gp.pack_xmas";
    public static string NEW_HEROES_PACK_1811       = "com.qualalin.epicmonsters.gp.pack_face1811";
    /// <summary>
    /// The four FIVE_ packs share a pack3_5star prefix and differ only in their suffixes.
    /// </summary>
    public static string FIVE_MONSTER_PACK_1        = "com.qualalin.epicmonsters.gp.pack3_5star3";
    public static string FIVE_MONSTER_PACK_2        = "com.qualalin.epicmonsters.gp.pack3_5star5";
    public static string NEW_HEROES_PACK_1902       = "com.qualalin.epicmonsters.gp.pack_face1902";
    public static string FIVE_RELIC_PACK_1          = "com.qualalin.epicmonsters.gp.pack3_5star3relic";
    public static string FIVE_RELIC_PACK_2          = "com.qualalin.epicmonsters.gp.pack3_5star5relic";
    /// <summary>
    /// The suffixes of these four timed packs (multiply5, statup, trinityup, warp) match the first
    /// four Shop.PERIOD_TYPE names in order.
    /// </summary>
    public static string SPEED_UP_PACK              = "com.qualalin.epicmonsters.gp.pack_multiply5";
    public static string STAT_UP_PACK               = "com.qualalin.epicmonsters.gp.pack_statup";
    public static string TRINITY_UP_PACK            = "com.qualalin.epicmonsters.gp.pack_trinityup";
    public static string TELEPORT_PACK              = "com.qualalin.epicmonsters.gp.pack_warp";
    /// <summary>
    /// Only these last two identifiers start with subscribe_, and their suffixes daily and soul
    /// match the DAILY and SOUL entries of Shop.PERIOD_TYPE.
    /// </summary>
    public static string SUB_DAILY_GIFT             = "com.qualalin.epicmonsters.gp.subscribe_daily";
    public static string SUB_PRESTIGE_BUFF          = "com.qualalin.epicmonsters.gp.subscribe_soul";
}
