/*
 * Gathers global mailbox state: integer mail type codes, list positions for coupon rewards,
 * per-type reward flags and counters, the reward info tables and a set of callback flags.
 * Everything is static and mutable, so any script can read or set these values. They keep their
 * values for as long as the app domain is loaded.
 */
using System.Collections.Generic;
using UnityEngine;

public static class Mailbox
{
    //메일 타입/////////////////////////////////////////////////
    public const int BEGIN = 0;
    /// <summary>
    /// The daily codes run consecutively from 1 for Monday to 7 for Sunday.
    /// </summary>
    public const int DAILY_MON = 1;
    public const int DAILY_TUE = 2;
    public const int DAILY_WED = 3;
    public const int DAILY_THU = 4;
    public const int DAILY_FRI = 5;
    public const int DAILY_SAT = 6;
    public const int DAILY_SUN = 7;
    public const int REVIVE = 8;
    public const int TUTORIAL = 9;
    public const int PVP = 10;
    public const int STAR = 11;
    /// <summary>
    /// Codes 12 and 13 are not defined here, so STAR6 follows STAR at 14.
    /// </summary>
    public const int STAR6 = 14;
    public const int CURSED = 15;
    public const int STAGE = 16;
    public const int REINFORCE = 17;
    public const int ROUND = 18;
    public const int DEVIL = 19;
    /// <summary>
    /// Codes from 100 up form separate ranges: the 100s for special and content mails, the 200s for
    /// coupons, and the 300s for the subscription and the relic and monster rewards.
    /// </summary>
    public const int __SPECIAL = 100;
    public const int __CONTENTS_PVP_DAILY = 101;
    public const int __CONTENTS_PVP_LEAGUE = 102;
    public const int __CONTENTS_STAGE_CLIMBING = 103;
    public const int __CONTENTS_CURSED_MINE = 104;
    public const int COUPON_BASE = 200;
    public const int COUPON_HUNG1 = 201;
    public const int COUPON_HUNG2 = 202;
    public const int COUPON_HUNG3 = 203;
    public const int SUB_DAILY = 300;
    public const int DICE_RELICS = 350;
    public const int DICE_MONSTER = 351;
    public const int DANTE_RELICS = 352;
    public const int DANTE_MONSTER = 353;
    ////////////////////////////////////////////////////////////

    public const int LIST_COUPON_BASE = 0;
    /// <summary>
    /// Positions 0 to 3 line up with COUPON_BASE to COUPON_HUNG3 (200 to 203), so subtracting
    /// COUPON_BASE from a coupon code gives the matching LIST_ value. For example, 202 - 200 = 2.
    /// </summary>
    public const int LIST_COUPON_HUNG1 = 1;
    public const int LIST_COUPON_HUNG2 = 2;
    public const int LIST_COUPON_HUNG3 = 3;

    public static bool MAILBOX_REWARD_BEGIN = false;
    public static bool MAILBOX_REWARD_DAILY = false;
    public static bool MAILBOX_REWARD_REBIRTH = false;
    public static bool MAILBOX_REWARD_TUTORIAL = false;
    public static bool MAILBOX_REWARD_PVP = false;
    public static bool MAILBOX_REWARD_5STAR = false;
    /// <summary>
    /// Unlike every other reward flag here, this one starts true.
    /// </summary>
    public static bool MAILBOX_REWARD_SUB_DAILY = true;
    public static bool MAILBOX_REWARD_SUB_DAILY_EXPIRED = false;
    public static int MAILBOX_REWARD_SUB_DAILY_COUNT = 0;
    /// <summary>
    /// Starts at -1 rather than 0, so it differs from MAILBOX_REWARD_SUB_DAILY_COUNT's initial 0
    /// until one of them is assigned.
    /// </summary>
    public static int MAILBOX_REWARD_SUB_DAILY_COUNT_PREV = -1;

    //쿠폰 보상 정보 리스트/////////////////////////////////////////////////////
    public static bool MAILBOX_REWARD_6STAR = false, MAILBOX_REWARD_CURSED = false, MAILBOX_REWARD_STAGE = false, MAILBOX_REWARD_REINFORCE = false, MAILBOX_REWARD_ROUND = false, MAILBOX_REWARD_DEVIL = false;
    ///////////////////////////////////////////////////////////////////////////

    public static Dictionary<int, MailboxRewardInfo> MAIL_NORMAL_REWARD_INFO_LIST = new Dictionary<int, MailboxRewardInfo>();
    /// <summary>
    /// Normal rewards are looked up by an int key, while coupon rewards sit in a list addressed by
    /// position.
    /// </summary>
    public static List<MailboxRewardInfo> MAIL_COUPON_REWARD_INFO_LIST = new List<MailboxRewardInfo>();
    public static Dictionary<int, int> MAILBOX_REWARD_LANG_DIC = new Dictionary<int, int>();

    /// <summary>
    /// The six CALLBACK_ flags mirror the first six MAILBOX_REWARD_ flags by name, and all start
    /// false.
    /// </summary>
    public static bool CALLBACK_BEGIN = false;
    public static bool CALLBACK_DAILY = false;
    public static bool CALLBACK_REBIRTH = false;
    public static bool CALLBACK_TUTORIAL = false;
    public static bool CALLBACK_PVP = false;
    public static bool CALLBACK_5STAR = false;
}
