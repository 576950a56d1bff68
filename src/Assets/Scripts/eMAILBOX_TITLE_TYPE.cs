// 우편 타입 (Mailbox 의 메일 타입 번호)
public enum eMAILBOX_TITLE_TYPE
{
    BEGIN = Mailbox.BEGIN,
    DAILY_MON = Mailbox.DAILY_MON,
    DAILY_TUE = Mailbox.DAILY_TUE,
    DAILY_WED = Mailbox.DAILY_WED,
    DAILY_THU = Mailbox.DAILY_THU,
    DAILY_FRI = Mailbox.DAILY_FRI,
    DAILY_SAT = Mailbox.DAILY_SAT,
    DAILY_SUN = Mailbox.DAILY_SUN,
    REVIVE = Mailbox.REVIVE,
    TUTORIAL = Mailbox.TUTORIAL,
    PVP = Mailbox.PVP,
    STAR_5 = Mailbox.STAR,
    STAR_6 = Mailbox.STAR6,
    CURSED_MINE = Mailbox.CURSED,
    STAGE_CLIMP = Mailbox.STAGE,
    REINFORCE = Mailbox.REINFORCE,
    MONSTERS_ROUND = Mailbox.ROUND,
    EVENT_DEVIL = Mailbox.DEVIL,
}
