using UnityEngine;
using System.IO;

public static partial class LanguageData
{
    // monster_count 
    public const int MONSTER_COUNT_TOTAL = 69;
    // boss_count
    public const int BOSS_COUNT_TOTAL = 10;
    // minion_count
    public const int MINION_COUNT_TOTAL = 8;
    // relics_count
    public const int RELICS_COUNT_TOTAL = 117;
    // skill_count
    public const int SKILL_COUNT_TOTAL = 25;
    // dungeon_count
    public const int DUNGEON_COUNT_TOTAL = 11;
    // quest_count
    public const int QUEST_COUNT_TOTAL = 9;
    // achive_count
    public const int ACHIVE_COUNT_TOTAL = 54;
    // help_count
    public const int HELP_COUNT_TOTAL = 31;
    // help_exception_count
    public const int HELP_EXCEPTION_COUNT_TOTAL = 2;
    // nation_count
    public const int NATION_COUNT_TOTAL = 254;
    // shopitem_count
    public const int SHOP_ITEM_COUNT_TOTAL = 12;
    // shopruby_count
    public const int SHOP_RUBY_COUNT_TOTAL = 9;
    // shoppackage_count
    public const int SHOP_PACKAGE_COUNT_TOTAL = 13;
    // shopperiod_count
    public const int SHOP_PERIOD_COUNT_TOTAL = 6;
    // normalgame_count
    public const int NORMALGAME_COUNT_TOTAL = 378;
    // endcontents_count
    public const int ENDCONTENTS_COUNT_TOTAL = 112;
    // tutorial_count
    public const int TUTORIAL_COUNT_TOTAL = 50;
    // rewards_count
    public const int REWARDS_COUNT_TOTAL = 32;
    // chararcter_dialog_count
    public const int CHARACTER_DIALOG_COUNT_TOTAL = 69;
    // notification_count
    public const int NOTIFICATION_COUNT_TOTAL = 7;


    // 캐릭터 대사
    public static string[] CHARACTER_DIALOG_TEXT = new string[(int)LanguageData.CHARACTER_DIALOG_COUNT_TOTAL];
    // 보상 설명
    public static string[] REWARDS_TEXT = new string[(int)LanguageData.REWARDS_COUNT_TOTAL];

    // 튜토리얼 텍스트
    public static string[] TUTORIAL_TEXT = new string[(int)LanguageData.TUTORIAL_COUNT_TOTAL];
    // 노멀게임 텍스트
    public static string[] NORMALGAME_TEXT = new string[(int)LanguageData.NORMALGAME_COUNT_TOTAL];
    // 엔드컨텐츠 텍스트
    public static string[] ENDCONTENTS_TEXT = new string[(int)LanguageData.ENDCONTENTS_COUNT_TOTAL];

    // 몬스터 이름
    public static string[] MONSTER_HERO_NAME = new string[(int)LanguageData.MONSTER_COUNT_TOTAL];
    // 몬스터 설명
    public static string[] MONSTER_INFO_EXPLAIN = new string[(int)LanguageData.MONSTER_COUNT_TOTAL];

    // 몬스터 스킬 이름1
    public static string[] MONSTER_SKILL_NAME_1 = new string[(int)LanguageData.MONSTER_COUNT_TOTAL];
    // 몬스터 스킬 이름2
    public static string[] MONSTER_SKILL_NAME_2 = new string[(int)LanguageData.MONSTER_COUNT_TOTAL];
    // 몬스터 스킬 이름3
    public static string[] MONSTER_SKILL_NAME_3 = new string[(int)LanguageData.MONSTER_COUNT_TOTAL];

    // 몬스터 스킬 설명1
    public static string[] MONSTER_SKILL_EXPLAIN_1 = new string[(int)LanguageData.MONSTER_COUNT_TOTAL];
    // 몬스터 스킬 설명2
    public static string[] MONSTER_SKILL_EXPLAIN_2 = new string[(int)LanguageData.MONSTER_COUNT_TOTAL];
    // 몬스터 스킬 설명3
    public static string[] MONSTER_SKILL_EXPLAIN_3 = new string[(int)LanguageData.MONSTER_COUNT_TOTAL];

    // 보스 이름
    public static string[] MONSTER_BOSS_NAME = new string[(int)LanguageData.BOSS_COUNT_TOTAL];
    // 미니언 이름
    public static string[] MONSTER_MINION_NAME = new string[(int)LanguageData.MINION_COUNT_TOTAL];
    // 유물 이름
    public static string[] RELIC_NAME = new string[(int)LanguageData.RELICS_COUNT_TOTAL];
    // 유물 설명
    public static string[] RELIC_INFO = new string[(int)LanguageData.RELICS_COUNT_TOTAL];
    // 스킬 이름
    public static string[] SKILL_NAME = new string[(int)LanguageData.SKILL_COUNT_TOTAL];
    // 스킬 설명
    public static string[] SKILL_EXPLAIN = new string[(int)LanguageData.SKILL_COUNT_TOTAL];
    // 도전과제 이름
    public static string[] DUNGEON_NAME = new string[(int)LanguageData.DUNGEON_COUNT_TOTAL];
    // 퀘스트 이름
    public static string[] QUEST_NAME = new string[(int)LanguageData.QUEST_COUNT_TOTAL];
    // 퀘스트 설명
    public static string[] QUEST_EXP = new string[(int)LanguageData.QUEST_COUNT_TOTAL];
    // 퀘스트 이름
    public static string[] ACHIVE_NAME = new string[(int)LanguageData.ACHIVE_COUNT_TOTAL];
    // 퀘스트 설명
    public static string[] ACHIVE_EXP = new string[(int)LanguageData.ACHIVE_COUNT_TOTAL];
    // HELP 설명
    public static string[] HELP_MESSAGE = new string[(int)LanguageData.HELP_COUNT_TOTAL];
    // HELP 설명 예외
    public static string[] HELP_EXCEPTION = new string[(int)LanguageData.HELP_EXCEPTION_COUNT_TOTAL];
    // 여러나라.
    public static string[] NATION_NAME = new string[(int)LanguageData.NATION_COUNT_TOTAL];

    // 상점 아이템 이름
    public static string[] SHOP_ITEM_NAME = new string[(int)LanguageData.SHOP_ITEM_COUNT_TOTAL];
    // 상점 아이템 설명
    public static string[] SHOP_ITEM_EXP = new string[(int)LanguageData.SHOP_ITEM_COUNT_TOTAL];

    // 상점 루비 상품 이름
    public static string[] SHOP_RUBY_NAME = new string[(int)LanguageData.SHOP_RUBY_COUNT_TOTAL];
    // 상점 루비 상품 설명
    public static string[] SHOP_RUBY_EXP = new string[(int)LanguageData.SHOP_RUBY_COUNT_TOTAL];

    // 상점 월정액 상품 이름
    public static string[] SHOP_PACKAGE_NAME = new string[(int)LanguageData.SHOP_PACKAGE_COUNT_TOTAL];
    // 상점 월정액 상품 태그1
    public static string[] SHOP_PACKAGE_TAG1 = new string[(int)LanguageData.SHOP_PACKAGE_COUNT_TOTAL];
    // 상점 월정액 상품 태그2
    public static string[] SHOP_PACKAGE_TAG2 = new string[(int)LanguageData.SHOP_PACKAGE_COUNT_TOTAL];
    // 상점 월정액 상품 태그3
    public static string[] SHOP_PACKAGE_TAG3 = new string[(int)LanguageData.SHOP_PACKAGE_COUNT_TOTAL];

    // 상점 단기 이벤트 이름
    public static string[] SHOP_PERIOD_NAME = new string[(int)LanguageData.SHOP_PERIOD_COUNT_TOTAL];
    // 상점 단기 이벤트 설명
    public static string[] SHOP_PERIOD_EXP = new string[(int)LanguageData.SHOP_PERIOD_COUNT_TOTAL];

    // 푸시 알림 이름
    public static string[] NOTIFICATION_TITLE_TEXT = new string[(int)LanguageData.NOTIFICATION_COUNT_TOTAL];
    // 푸시 알림 설명
    public static string[] NOTIFICATION_EXP_TEXT = new string[(int)LanguageData.NOTIFICATION_COUNT_TOTAL];

    /// <summary>
    /// Each of these holds one whole file rather than one line per entry.
    /// </summary>
    public static string PERSONAL_INFO_TEXT;
    public static string TERM_INFO_TEXT;
    public static string NOTICE_NOTE_TEXT;
    public static string UPGRADE_NOTE_TEXT;



    /// <summary>
    /// The rows are the Korean, English and Japanese spellings, and the columns are the two
    /// servers. SERVER[1, 0] is the English name of the first server.
    /// </summary>
    public static string[,] SERVER = new string[,] { { "판데모니움", "고모라" }, { "Pandemonium", "Gomorrah" }, { "パンデモニウム", "ゴモラ" }};

    /// <summary>
    /// Display names, each written in its own language.
    /// </summary>
    public static string[] LANGUAGE = new string[] { "English", "Português", "Español", "Français", "한국어", "日本語", "Русский язык", "Deutsch" };



    /// <summary>
    /// The reward type codes run from 0 to 31, the same span as the 32 entries of REWARDS_TEXT.
    /// </summary>
    public const int MAILBOX_REWARD_BEGIN = 0;
    public const int MAILBOX_REWARD_DAILY = 1;
    public const int MAILBOX_REWARD_REVIVE = 2;
    public const int MAILBOX_REWARD_TUTORIAL = 3;
    public const int MAILBOX_REWARD_PVP = 4;
    public const int MAILBOX_REWARD_5STAR = 5;
    public const int MAILBOX_REWARD_SPECIAL = 6;
    public const int MAILBOX_REWARD_CONTENTS_PVP_DAILY = 7;
    public const int MAILBOX_REWARD_CONTENTS_PVP_LEAGUE = 8;
    public const int MAILBOX_REWARD_CONTENTS_STAGE_DAILY = 9;
    public const int MAILBOX_REWARD_CONTENTS_STAGE_LEAGUE = 10;
    public const int MAILBOX_REWARD_CONTENTS_CURSE_DAILY = 11;
    public const int MAILBOX_REWARD_CONTENTS_CURSE_LEAGUE = 12;
    public const int MAILBOX_REWARD_CONTENTS_DANTE_DAILY = 13;
    public const int MAILBOX_REWARD_CONTENTS_DANTE_LEAGUE = 14;
    public const int MAILBOX_REWARD_CONTENTS_ROUND_DAILY = 15;
    public const int MAILBOX_REWARD_CONTENTS_ROUND_LEAGUE = 16;
    public const int MAILBOX_REWARD_RESERVATION = 17;
    public const int MAILBOX_REWARD_SERVER = 18;
    public const int MAILBOX_REWARD_BUG = 19;
    public const int MAILBOX_REWARD_APOLOGY = 20;
    public const int MAILBOX_REWARD_CS = 21;
    public const int MAILBOX_REWARD_UPDATE = 22;
    public const int MAILBOX_REWARD_6STAR = 23;
    public const int MAILBOX_REWARD_CURSEDMINE_PLAY = 24;
    public const int MAILBOX_REWARD_STAGECLIMB_PLAY = 25;
    public const int MAILBOX_REWARD_REINFORCED = 26;
    public const int MAILBOX_REWARD_MONSTERSROUND_PLAY = 27;
    public const int MAILBOX_REWARD_DEVILALTAR = 28;
    public const int MAILBOX_REWARD_DAILYPRESENT = 29;
    public const int MAILBOX_REWARD_DANTE = 30;
    public const int MAILBOX_REWARD_DICE = 31;


    // 튜토리얼 다음
    public const int TUTORIAL_COMMON_BTN_SKIP = 0;
    // 튜토리얼 확인
    public const int TUTORIAL_COMMON_BTN_CONFIRM = 1;
    // 튜토리얼 확인
    public const int TUTORIAL_COMMON_BTN_NEXT = 2;
    // 튜토리얼 동의버튼
    public const int TUTORIAL_STEP0_AGREE_BTN_AGREE = 3;
    // 튜토리얼 동의타이틀
    public const int TUTORIAL_STEP0_AGREE_TITLE = 4;
    // 튜토리얼 동의타이틀 개인정보취급방침
    public const int TUTORIAL_STEP0_AGREE_TITLE_PRIVACY = 5;
    // 튜토리얼 동의타이틀 서비스이용약관
    public const int TUTORIAL_STEP0_AGREE_TITLE_TERM = 6;
    // 튜토리얼 스토리
    public const int TUTORIAL_STEP0_STORY_EXPLAIN1 = 7;
    // 튜토리얼 스토리
    public const int TUTORIAL_STEP0_STORY_EXPLAIN2 = 8;
    // 튜토리얼 게임시작버튼
    public const int TUTORIAL_STEP0_STORY_BTN_START = 9;
    // 튜토리얼 닉네임 확인 버튼
    public const int TUTORIAL_STEP0_NICKNAME_BTN_CHECK = 10;
    // 튜토리얼 닉네임 설명
    public const int TUTORIAL_STEP0_NICKNAME_EXPLAIN1 = 11;
    // 튜토리얼 닉네임 설명
    public const int TUTORIAL_STEP0_NICKNAME_EXPLAIN2 = 12;
    // 튜토리얼 닉네임 설명
    public const int TUTORIAL_STEP0_NICKNAME_LABEL_EXPLAIN = 13;
    // 튜토리얼 닉네임 설명
    public const int TUTORIAL_STEP0_NICKNAME_CHECK_EXPLAIN = 14;
    // 튜토리얼 닉네임 설명
    public const int TUTORIAL_STEP0_NICKNAME_CHECK_SUCCESS = 15;
    // 튜토리얼 닉네임 설명
    public const int TUTORIAL_STEP0_NICKNAME_CHECK_FAILED = 16;


    // 튜토리얼 챕터1 컷신2 메세지1
    public const int TUTORIAL_STEP1_EXPLAIN1 = 17;
    // 튜토리얼 챕터1 컷신2 메세지2
    public const int TUTORIAL_STEP1_EXPLAIN2 = 18;
    // 튜토리얼 챕터2 컷신3 메세지1
    public const int TUTORIAL_STEP2_EXPLAIN1 = 19;
    // 튜토리얼 챕터2 컷신3 메세지2
    public const int TUTORIAL_STEP2_EXPLAIN2 = 20;
    // 튜토리얼 챕터2 컷신3 메세지3
    public const int TUTORIAL_STEP2_EXPLAIN3 = 21;
    // 튜토리얼 챕터3 컷신4 메세지1
    public const int TUTORIAL_STEP3_EXPLAIN1 = 22;
    // 튜토리얼 챕터3 컷신4 메세지2
    public const int TUTORIAL_STEP3_EXPLAIN2 = 23;
    // 튜토리얼 챕터3 컷신4 메세지3
    public const int TUTORIAL_STEP3_EXPLAIN3 = 24;
    // 튜토리얼 챕터3 컷신4 메세지4
    public const int TUTORIAL_STEP3_EXPLAIN4 = 25;
    // 튜토리얼 챕터4 컷신5 메세지1
    public const int TUTORIAL_STEP4_EXPLAIN1 = 26;
    // 튜토리얼 챕터4 컷신5 메세지2
    public const int TUTORIAL_STEP4_EXPLAIN2 = 27;
    // 튜토리얼 챕터4 컷신5 메세지3
    public const int TUTORIAL_STEP4_EXPLAIN3 = 28;
    // 튜토리얼 챕터5 컷신6 메세지1
    public const int TUTORIAL_STEP5_EXPLAIN1 = 29;
    // 튜토리얼 챕터5 컷신6 메세지2
    public const int TUTORIAL_STEP5_EXPLAIN2 = 30;
    // 튜토리얼 챕터5 컷신6 메세지3
    public const int TUTORIAL_STEP5_EXPLAIN3 = 31;
    // 튜토리얼 챕터5 컷신6 메세지4
    public const int TUTORIAL_STEP5_EXPLAIN4 = 32;
    // 튜토리얼 챕터6 컷신7 메세지1
    public const int TUTORIAL_STEP6_EXPLAIN1 = 33;
    // 튜토리얼 챕터6 컷신7 메세지2
    public const int TUTORIAL_STEP6_EXPLAIN2 = 34;
    // 튜토리얼 챕터6 컷신7 메세지3
    public const int TUTORIAL_STEP6_EXPLAIN3 = 35;
    // 튜토리얼 챕터7 컷신8 메세지1
    public const int TUTORIAL_STEP7_EXPLAIN1 = 36;
    // 튜토리얼 챕터7 컷신8 메세지2
    public const int TUTORIAL_STEP7_EXPLAIN2 = 37;
    // 튜토리얼 챕터8 컷신9 메세지1
    public const int TUTORIAL_STEP8_EXPLAIN1 = 38;
    // 튜토리얼 챕터8 컷신9 메세지2
    public const int TUTORIAL_STEP8_EXPLAIN2 = 39;
    // 튜토리얼 챕터8 컷신9 메세지3
    public const int TUTORIAL_STEP8_EXPLAIN3 = 40;
    // 튜토리얼 챕터9 컷신10 메세지1
    public const int TUTORIAL_STEP9_EXPLAIN1 = 41;
    // 튜토리얼 챕터9 컷신10 메세지2
    public const int TUTORIAL_STEP9_EXPLAIN2 = 42;
    // 튜토리얼 챕터9 컷신10 메세지3
    public const int TUTORIAL_STEP9_EXPLAIN3 = 43;
    // 튜토리얼 챕터9 컷신10 메세지4
    public const int TUTORIAL_STEP9_EXPLAIN4 = 44;
    // 튜토리얼 챕터9 컷신10 메세지5
    public const int TUTORIAL_STEP9_EXPLAIN5 = 45;
    // 튜토리얼 챕터9 컷신10 메세지6
    public const int TUTORIAL_STEP9_EXPLAIN6 = 46;
    // 튜토리얼 챕터9 컷신10 메세지7
    public const int TUTORIAL_STEP9_EXPLAIN7 = 47;
    // 튜토리얼 챕터10 컷신11 메세지1
    public const int TUTORIAL_STEP10_EXPLAIN1 = 48;
    // 튜토리얼 챕터10 컷신11 메세지2
    public const int TUTORIAL_STEP10_EXPLAIN2 = 49;


    // 재화 골드
    public const int CURRENCY_GOLD = 0;
    // 재화 영혼석
    public const int CURRENCY_SOUL = 1;
    // 재화 루비
    public const int CURRENCY_RUBY = 2;
    // 재화 철근
    public const int CURRENCY_IRON = 3;
    // 공통 확인 버튼
    public const int COMMON_OK = 4;
    // 공통 예 버튼
    public const int COMMON_YES = 5;
    // 공통 아니오 버튼
    public const int COMMON_NO = 6;
    // 공통 구매 버튼
    public const int COMMON_PURCHASE = 7;
    // 공통 판매 버튼
    public const int COMMON_SELL = 8;
    // 공통 획득 버튼
    public const int COMMON_GET = 9;
    // 공통 완료 버튼
    public const int COMMON_FINISH = 10;
    // 공통 전체완료 버튼
    public const int COMMON_ALLFINISH = 11;
    // 공통 완료 태그
    public const int COMMON_COMPLETE = 12;
    // 공통 잠금 태그
    public const int COMMON_LOCK = 13;
    // 공통 잠금해제 태그
    public const int COMMON_UNLOCK = 14;
    // 공통 로딩 태그
    public const int COMMON_LOADING = 15;
    // 공통 레벨
    public const int COMMON_STAT_LEVEL = 16;
    // 공통 증가
    public const int COMMON_STAT_PLUS = 17;
    // 공통 스탯증가
    public const int COMMON_INCREASEDSTATS = 18;
    // 공통 스탯증가 설명
    public const int COMMON_INCREASEDSTATS_EXPLAIN = 19;
    // 공통 스탯증가 설명 종류 유물
    public const int COMMON_INCREASEDSTATS_TYPE_RELICS = 20;
    // 공통 스탯증가 설명 종류 스킬
    public const int COMMON_INCREASEDSTATS_TYPE_SKILL = 21;
    // 공통 스탯증가 설명 스탯 전투력
    public const int COMMON_INCREASEDSTATS_STAT_ATK = 22;
    // 공통 스탯증가 설명 스탯 체력
    public const int COMMON_INCREASEDSTATS_STAT_HP = 23;
    // 공통 스탯증가 설명 스탯 마력
    public const int COMMON_INCREASEDSTATS_STAT_MAGIC = 24;
    // 공통 스탯증가 설명 스탯 경감
    public const int COMMON_INCREASEDSTATS_STAT_REDUCE = 25;
    // 공통 스탯증가 설명 스탯 치확
    public const int COMMON_INCREASEDSTATS_STAT_CRITICALRATE = 26;
    // 공통 스탯증가 설명 스탯 치피
    public const int COMMON_INCREASEDSTATS_STAT_CRITICALDAMAGE = 27;
    // 공통 스탯증가 설명 스탯 마충
    public const int COMMON_INCREASEDSTATS_STAT_MANACHARGE = 28;
    // 공통 스탯증가 설명 스탯 골드
    public const int COMMON_INCREASEDSTATS_STAT_GOLD = 29;
    // 공통 스탯증가 설명 스탯 영혼석
    public const int COMMON_INCREASEDSTATS_STAT_SOUL = 30;
    // 공통 스탯증가 설명 스탯 고정 경감
    public const int COMMON_INCREASEDSTATS_STATMAX_REDUCE = 31;
    // 공통 스탯증가 설명 스탯 고정 치확
    public const int COMMON_INCREASEDSTATS_STATMAX_CRITICALRATE = 32;
    // 공통 스탯증가 설명 스탯 고정 마충
    public const int COMMON_INCREASEDSTATS_STATMAX_MANACHARGE = 33;
    // 공통 레벨업
    public const int COMMON_LEVELUP = 34;
    // 공통 업그레이드
    public const int COMMON_UPGRADE = 35;
    // 공통 리셋
    public const int COMMON_RESET = 36;
    // 공통 리셋버튼 팝업 설명
    public const int COMMON_POPUP_RESET_EXPLAIN = 37;
    // 공통 남은시간
    public const int COMMON_REMAINTIME = 38;
    // 종족 악마
    public const int COMMON_TRIBE_DEMON = 39;
    // 종족 언데드
    public const int COMMON_TRIBE_UNDEAD = 40;
    // 종족 유령
    public const int COMMON_TRIBE_GHOST = 41;
    // 종족 야수
    public const int COMMON_TRIBE_BEAST = 42;
    // 성향 탱커
    public const int COMMON_CLASS_TANK = 43;
    // 성향 근딜
    public const int COMMON_CLASS_MELEEDPS = 44;
    // 성향 마법
    public const int COMMON_CLASS_MAGIC = 46;
    // 성향 원딜
    public const int COMMON_CLASS_RANGEDPS = 45;
    // 성향 버프
    public const int COMMON_CLASS_BUFF = 47;
    // 상태 스턴
    public const int COMMON_STATUS_STUN = 48;
    // 상태 슬로우
    public const int COMMON_STATUS_SLOW = 49;
    // 상태 실딜
    public const int COMMON_STATUS_SILENCE = 50;
    // 상태 눈가림
    public const int COMMON_STATUS_BLIND = 51;
    // 상태 도트뎀
    public const int COMMON_STATUS_TICK = 52;
    // 상태 혼란
    public const int COMMON_STATUS_CONFUSION = 53;
    // 상태 넉백
    public const int COMMON_STATUS_KNOCKBACK = 54;
    // 상태 도발
    public const int COMMON_STATUS_TAUNT = 55;
    // 상태 회복
    public const int COMMON_STATUS_HEAL = 56;
    // 공통 팝업 제목 보상
    public const int COMMON_POPUP_TITLE_REWARD = 57;
    // 컨텐츠 잠금 팝업
    public const int COMMON_POPUP_LOCKTUTO = 58;
    // 컨텐츠 잠금 환생 팝업
    public const int COMMON_POPUP_LOCKREVIVE = 59;
    // 공통 팝업 루비부족
    public const int COMMON_POPUP_LACK_RUBY = 60;
    // 공통 팝업 골드부족
    public const int COMMON_POPUP_LACK_GOLD = 61;
    // 공통 팝업 영혼석부족
    public const int COMMON_POPUP_LACK_SOUL = 62;
    // 공통 팝업 철근부족
    public const int COMMON_POPUP_LACK_IRON = 63;
    // 공통 팝업 캐릭터 장비팝업 타이틀
    public const int COMMON_POPUP_SELCET_CHA_TITLE = 64;
    // 공통 팝업 자동전투 제목
    public const int COMMON_POPUP_IDLE_TITLE = 65;
    // 공통 팝업 자동전투 설명
    public const int COMMON_POPUP_IDLE_EXPLAIN1 = 66;
    // 공통 팝업 시간
    public const int COMMON_POPUP_IDLE_TIME = 67;
    // 공통 팝업 골드전장
    public const int COMMON_POPUP_IDLE_GOLDBATTLE = 68;
    // 공통 팝업 금광
    public const int COMMON_POPUP_IDLE_GOLDMINE = 69;
    // 공통 팝업 스테이지
    public const int COMMON_POPUP_IDLE_STAGE = 70;
    // 공통 절전모드
    public const int COMMON_SCREENSAVER = 71;
    // 공통 열 증가
    public const int COMMON_SLOT_EXPLAIN = 72;
    // 공통 열 증가 확인
    public const int COMMON_POPUP_SLOT_ADDCHECK = 73;
    // 공통 리뷰
    public const int COMMON_POPUP_REVIEW = 74;
    // 공통 에러
    public const int COMMON_POPUP_ERROR_NETWORK = 75;
    // 기타오류
    public const int COMMON_POPUP_ERROR_ETC = 76;
    // 광고없음
    public const int COMMON_POPUP_ERROR_NOAD = 77;
    // 공통 경고
    public const int COMMON_POPUP_ERROR_WARNING = 78;
    // 공통 공지
    public const int COMMON_POPUP_NOTICE_TITLE = 79;
    // 공통 업데이트노트
    public const int COMMON_POPUP_NOTICE_UPDATE = 80;
    // 공통 보상공지
    public const int COMMON_POPUP_NOTICE_REWARDS = 81;
    // 공통 몬스터 팝업 열 증가
    public const int COMMON_POPUP_LACK_MONSTER_SLOT = 82;
    // 공통 몬스터 팝업 열 증가 최대 개수
    public const int COMMON_POPUP_MAX_MONSTER_SLOT = 83;
    // 공통 유물 팝업 열 증가
    public const int COMMON_POPUP_LACK_RELIC_SLOT = 84;
    // 공통 유물 팝업 열 증가 최대 개수
    public const int COMMON_POPUP_LACK_RELIC_SLOTMAX = 85;


    // 탑 메인 스테이지 태그
    public const int TOP_MAIN_STAGE = 86;
    // 탑 메인 서버 버튼
    public const int TOP_MAIN_SERVER = 87;
    // 탑 서버이동 팝업 타이틀
    public const int TOP_POPUP_MAIN_SERVER = 88;
    // 탑 서버이동 팝업 설명
    public const int TOP_POPUP_MAIN_MIMIC_EXPLAIN1 = 89;
    // 탑 서버이동 팝업 설명
    public const int TOP_POPUP_MAIN_MIMIC_EXPLAIN2 = 90;
    // 탑 내정보 팝업 타이틀
    public const int TOP_POPUP_MYINFO_TITLE = 91;
    // 탑 내정보 팝업 닉네임
    public const int TOP_POPUP_MYINFO_NICKNAME = 92;
    // 탑 내정보 팝업 아이디
    public const int TOP_POPUP_MYINFO_ID = 93;
    // 탑 내정보 팝업 현재 서버
    public const int TOP_POPUP_MYINFO_CURRENTSERVER = 94;
    // 탑 내정보 팝업 캐릭터 선택 버튼
    public const int TOP_POPUP_MYINFO_BUTTON_CHANGECHA = 95;
    // 탑 내정보 팝업 닉바꾸기 버튼
    public const int TOP_POPUP_MYINFO_BUTTON_CHANGENICK = 96;
    // 탑 내정보 팝업 플레이 정보
    public const int TOP_POPUP_MYINFO_PLAYINFO_TAG = 97;
    // 탑 내정보 팝업 환생 횟수
    public const int TOP_POPUP_MYINFO_PLAYINFO_REBORN = 98;
    // 탑 내정보 팝업 소울별 영혼석 배율
    public const int TOP_POPUP_MYINFO_PLAYINFO_SOUL = 99;
    // 탑 내정보 팝업 스테이지
    public const int TOP_POPUP_MYINFO_PLAYINFO_STAGE = 100;
    // 탑 내정보 팝업 캐릭터
    public const int TOP_POPUP_MYINFO_PLAYINFO_CHA = 101;
    // 탑 내정보 팝업 자동전투 정보
    public const int TOP_POPUP_MYINFO_IDLE_TAG = 102;
    // 탑 내정보 팝업 자동전투 속도
    public const int TOP_POPUP_MYINFO_IDLE_SPEED = 103;
    // 탑 내정보 팝업 자동전투 스테이지
    public const int TOP_POPUP_MYINFO_IDLE_STAGE = 104;
    // 탑 내정보 팝업 자동전투 골드
    public const int TOP_POPUP_MYINFO_IDLE_GOLD = 105;
    // 탑 내정보 팝업 도전과제 정보
    public const int TOP_POPUP_MYINFO_CONTENTS_TAG = 106;
    // 탑 내정보 팝업 도전과제 pvp랭킹
    public const int TOP_POPUP_MYINFO_CONTENTS_PVPRANK = 107;
    // 탑 내정보 팝업 도전과제 pvp전적
    public const int TOP_POPUP_MYINFO_CONTENTS_PVPRECORD = 108;
    // 탑 내정보 팝업 닉네임 확인 설명문
    public const int TOP_POPUP_MYINFO_CHECKNICK_EXPLAIN = 109;
    // 탑 설정 팝업 타이틀
    public const int TOP_POPUP_SET_TITLE = 110;
    // 탑 설정 팝업 내정보 버튼
    public const int TOP_POPUP_SET_BUTTON_MYINFO = 111;
    // 탑 설정 팝업 서버 버튼
    public const int TOP_POPUP_SET_BUTTON_SERVER = 112;
    // 탑 설정 팝업 리뷰 버튼
    public const int TOP_POPUP_SET_BUTTON_REVIEW = 113;
    // 탑 설정 팝업 CS 버튼
    public const int TOP_POPUP_SET_BUTTON_CS = 114;
    // 탑 설정 팝업 클라우드 저장 버튼
    public const int TOP_POPUP_SET_BUTTON_SAVE = 115;
    // 탑 설정 팝업 클라우드 로드 버튼
    public const int TOP_POPUP_SET_BUTTON_LOAD = 116;
    // 탑 설정 팝업 데이터 초기화 버튼
    public const int TOP_POPUP_SET_BUTTON_RECOVER = 117;
    // 탑 설정 팝업 언어 변경 버튼
    public const int TOP_POPUP_SET_BUTTON_LANGUAGE = 118;
    // 탑 설정 팝업 도움말 버튼
    public const int TOP_POPUP_SET_BUTTON_HELP = 119;
    // 탑 설정 팝업 해상도 버튼
    public const int TOP_POPUP_SET_BUTTON_SCREEN = 120;
    // 탑 설정 팝업 BGM 버튼
    public const int TOP_POPUP_SET_BUTTON_BGM = 121;
    // 탑 설정 팝업 SOUND 버튼
    public const int TOP_POPUP_SET_BUTTON_SOUND = 122;
    // 탑 설정 서버이동 팝업 타이틀
    public const int TOP_POPUP_SET_SERVER_TITLE = 123;
    // 탑 설정 서버이동 팝업 서버 태그
    public const int TOP_POPUP_SET_SERVER_TAG_SERVER = 124;
    // 탑 설정 서버이동 팝업 닉네임 태그
    public const int TOP_POPUP_SET_SERVER_TAG_NICK = 125;
    // 탑 설정 서버이동 팝업 상황 설명1
    public const int TOP_POPUP_SET_SERVER_SITUATION1 = 126;
    // 탑 설정 서버이동 팝업 상황 설명2
    public const int TOP_POPUP_SET_SERVER_SITUATION2 = 127;
    // 탑 설정 서버이동 팝업 변경 버튼
    public const int TOP_POPUP_SET_SERVER_BUTTON_CHANGE = 128;
    // 탑 설정 클라우드 저장 팝업 버튼명1
    public const int TOP_POPUP_SET_CLOUD_SAVE_BTN1 = 129;
    // 탑 설정 클라우드 저장 팝업 버튼명2
    public const int TOP_POPUP_SET_CLOUD_SAVE_BTN2 = 130;
    // 탑 설정 클라우드 저장 팝업 힙단 설명
    public const int TOP_POPUP_SET_CLOUD_SAVE_TOPEXPLAIN = 131;
    // 탑 설정 클라우드 저장 팝업 라벨 설명
    public const int TOP_POPUP_SET_CLOUD_SAVE_LABELEXPLAIN = 132;
    // 탑 설정 클라우드 저장 팝업 하단 설명
    public const int TOP_POPUP_SET_CLOUD_SAVE_EXPLAIN1 = 133;
    // 탑 설정 클라우드 저장 팝업 하단 설명
    public const int TOP_POPUP_SET_CLOUD_SAVE_EXPLAIN2 = 134;
    // 탑 설정 클라우드 저장 팝업 하단 설명
    public const int TOP_POPUP_SET_CLOUD_SAVE_EXPLAIN3 = 135;
    // 탑 설정 클라우드 저장 팝업 하단 설명
    public const int TOP_POPUP_SET_CLOUD_SAVE_EXPLAIN4 = 136;
    // 탑 설정 클라우드 저장 팝업 하단 설명
    public const int TOP_POPUP_SET_CLOUD_SAVE_EXPLAIN5 = 137;
    // 탑 설정 클라우드 로드 팝업 버튼명1
    public const int TOP_POPUP_SET_CLOUD_LOAD_BTN1 = 138;
    // 탑 설정 클라우드 로드 팝업 버튼명2
    public const int TOP_POPUP_SET_CLOUD_LOAD_BTN2 = 139;
    // 탑 설정 클라우드 로드 팝업 힙단 설명
    public const int TOP_POPUP_SET_CLOUD_LOAD_TOPEXPLAIN = 140;
    // 탑 설정 클라우드 로드 팝업 라벨 설명
    public const int TOP_POPUP_SET_CLOUD_LOAD_LABELEXPLAIN = 141;
    // 탑 설정 클라우드 로드 팝업 하단 설명
    public const int TOP_POPUP_SET_CLOUD_LOAD_EXPLAIN1 = 142;
    // 탑 설정 클라우드 로드 팝업 하단 설명
    public const int TOP_POPUP_SET_CLOUD_LOAD_EXPLAIN2 = 143;
    // 탑 설정 클라우드 로드 팝업 하단 설명
    public const int TOP_POPUP_SET_CLOUD_LOAD_EXPLAIN3 = 144;
    // 탑 설정 클라우드 로드 팝업 하단 설명
    public const int TOP_POPUP_SET_CLOUD_LOAD_EXPLAIN4 = 145;
    // 탑 설정 클라우드 로드 팝업 하단 설명
    public const int TOP_POPUP_SET_CLOUD_LOAD_EXPLAIN5 = 146;
    // 탑 설정 클라우드 로드 팝업 완료
    public const int TOP_POPUP_SET_CLOUD_LOAD_LABELSUCCESS = 147;
    // 탑 설정 클라우드 로드 팝업 실패
    public const int TOP_POPUP_SET_CLOUD_LOAD_LABELFAILED = 148;
    // 탑 도감 팝업 타이틀
    public const int TOP_POPUP_BOOK_TITLE = 149;
    // 탑 도감 팝업 캐릭터 도감 버튼
    public const int TOP_POPUP_BOOK_TABBUTTON_CHA = 150;
    // 탑 도감 팝업 유물 도감 버튼
    public const int TOP_POPUP_BOOK_TABBUTTON_RELICS = 151;
    // 탑 퀘스트 팝업 타이틀
    public const int TOP_POPUP_QUEST_TITLE = 152;
    // 탑 퀘스트 팝업 일일 퀘스트 버튼
    public const int TOP_POPUP_QUEST_TABBUTTON_DAILY = 153;
    // 탑 퀘스트 팝업 업적 버튼
    public const int TOP_POPUP_QUEST_TABBUTTON_ACHIEVEMENTS = 154;
    // 탑 우편함 팝업 타이틀
    public const int TOP_POPUP_MAILBOX_TITLE = 155;
    // 탑 우편함 팝업 30일 우편안내 설명
    public const int TOP_POPUP_MAILBOX_DESC = 156;
    // 탑 우편함 보상 팝업 타이틀
    public const int TOP_POPUP_MAILBOXREWARD_TITLE = 282;
    // 탑 우편함 보상 팝업 수령 버튼
    public const int TOP_POPUP_MAILBOXREWARD_BUTTON_DELETE = 283;
    // 탑 몬스터 종족 분배 설명
    public const int TOP_POPUP_BALANCE_TITLE = 157;
    // 탑 몬스터 종족 분배 분배도 설명
    public const int TOP_POPUP_BALANCE_EXPLAIN = 158;
    // 탑 몬스터 종족 분배 악마 설명
    public const int TOP_POPUP_BALANCE_EXPLAIN_DEMON = 159;
    // 탑 몬스터 종족 분배 언데드 설명
    public const int TOP_POPUP_BALANCE_EXPLAIN_UNDEAD = 160;
    // 탑 몬스터 종족 분배 유령 설명
    public const int TOP_POPUP_BALANCE_EXPLAIN_GHOST = 161;
    // 탑 몬스터 종족 분배 야수 설명
    public const int TOP_POPUP_BALANCE_EXPLAIN_BEAST = 162;
    // [탑] 환생주사위 팝업 타이틀
    public const int TOP_POPUP_DICE_TITLE = 163;
    // [탑] 환생주사위 팝업 티켓 개수
    public const int TOP_POPUP_DICE_TICKET = 164;
    // [탑] 환생주사위 팝업 할래요 버튼
    public const int TOP_POPUP_DICE_PLAY = 165;
    // [탑] 환생주사위 팝업 설명1
    public const int TOP_POPUP_DICE_EXPLAIN1 = 166;
    // [탑] 환생주사위 팝업 설명2
    public const int TOP_POPUP_DICE_EXPLAIN2 = 167;
    // [탑] 환생주사위 팝업 설명3
    public const int TOP_POPUP_DICE_EXPLAIN3 = 168;
    // [탑] 환생주사위 팝업 보상
    public const int TOP_POPUP_DICE_REWARD = 169;


    // 하단 버튼 설명 몬스터 축소
    public const int BOTTOM_HELP_MONSTER_UP = 170;
    // 하단 버튼 설명 몬스터 확대
    public const int BOTTOM_HELP_MONSTER_DOWN = 171;
    // 하단 버튼 설명 몬스터 모두레벨업
    public const int BOTTOM_HELP_MONSTER_ALLLEVELUP = 172;
    // 하단 버튼 설명 몬스터 모두진화
    public const int BOTTOM_HELP_MONSTER_ALLUPGRADE = 173;
    // 하단 버튼 설명 몬스터 정렬 티어순
    public const int BOTTOM_HELP_MONSTER_SORTTIER = 174;
    // 하단 버튼 설명 몬스터 정렬 진화
    public const int BOTTOM_HELP_MONSTER_SORTUPGRADE = 175;
    // 하단 버튼 설명 몬스터 정렬 탱커
    public const int BOTTOM_HELP_MONSTER_SORTTANK = 176;
    // 하단 버튼 설명 몬스터 정렬 근딜
    public const int BOTTOM_HELP_MONSTER_SORTMELEEDPS = 177;
    // 하단 버튼 설명 몬스터 정렬 원딜
    public const int BOTTOM_HELP_MONSTER_SORTRANGEDPS = 178;
    // 하단 버튼 설명 몬스터 정렬 마법
    public const int BOTTOM_HELP_MONSTER_SORTMAGIC = 179;
    // 하단 버튼 설명 몬스터 정렬 버프
    public const int BOTTOM_HELP_MONSTER_SORTBUFF = 180;
    // 하단 버튼 설명 몬스터 정렬 전투력
    public const int BOTTOM_HELP_MONSTER_SORTBATTLEPOWER = 288;
    // 하단 버튼 설명 몬스터 슬롯 추가
    public const int BOTTOM_HELP_MONSTER_SLOTADD = 181;
    // 하단 버튼 설명 금광 배치
    public const int BOTTOM_HELP_MINE_UP = 182;
    // 하단 버튼 설명 금광 배치해제
    public const int BOTTOM_HELP_MINE_DOWN = 183;
    // 하단 버튼 설명 금광 모두레벨업
    public const int BOTTOM_HELP_MINE_ALLLEVELUP = 184;
    // 하단 버튼 설명 금광 모두진화
    public const int BOTTOM_HELP_MINE_ALLUPGRADE = 185;
    // 하단 버튼 설명 금광 전체배치
    public const int BOTTOM_HELP_MINE_ARRANGEMENT = 186;
    // 하단 버튼 설명 금광 모두배치해제
    public const int BOTTOM_HELP_MINE_TERMINATION = 187;
    // 하단 버튼 설명 금광 슬롯 추가
    public const int BOTTOM_HELP_MINE_SLOTADD = 188;
    // 하단 버튼 설명 유물 탑재
    public const int BOTTOM_HELP_RELICS_UP = 189;
    // 하단 버튼 설명 유물 해제
    public const int BOTTOM_HELP_RELICS_DOWN = 190;
    // 하단 버튼 설명 유물 정렬 티어순
    public const int BOTTOM_HELP_RELICS_SORTTIER = 191;
    // 하단 버튼 설명 유물 정렬 유물옵션
    public const int BOTTOM_HELP_RELICS_SORTOPTION = 192;
    // 하단 버튼 설명 유물 슬롯 추가
    public const int BOTTOM_HELP_RELICS_SLOTADD = 193;


    // 탭 몬스터 메인 버튼 소환하다
    public const int TAB_MONSTER_MAIN_BUTTON_SUMMON = 194;
    // 탭 몬스터 소환 팝업
    public const int TAB_MONSTER_SUMMON_POPUP = 195;
    // 탭 몬스터 정보 스토리 태그
    public const int TAB_MONSTER_INFO_STORY = 196;
    // 탭 몬스터 정보 스킬 짯 태그
    public const int TAB_MONSTER_INFO_ACTIVE = 197;
    // 탭 몬스터 정보 스킬 상시 태그 1
    public const int TAB_MONSTER_INFO_PASSIVE1 = 198;
    // 탭 몬스터 정보 스킬 상시 태그 2
    public const int TAB_MONSTER_INFO_PASSIVE2 = 199;
    // 탭 몬스터 정보 판매팝업 확인
    public const int TAB_MONSTER_INFO_SELL_POPUP_CONFIRM = 200;
    // 탭 몬스터 정보 판매팝업 불가
    public const int TAB_MONSTER_INFO_SELL_POPUP_UNABLE = 201;
    // 탭 금광 번호표
    public const int TAB_MINE_MINENUMBER = 202;
    // 탭 금광 배치 카데고리 레벨제한 태그 
    public const int TAB_MINE_SLOT_EXPLAIN = 203;
    // 탭 금광 슬롯 추가 확인 팝업
    public const int TAB_MINE_POPUP_SLOT_ADDCHECK = 204;
    // 탭 유물 메인 버튼 탑승
    public const int TAB_RELICS_BUTTON_PURCHASE = 205;
    // 탭 유물 탑승 팝업
    public const int TAB_RELICS_PURCHASE_POPUP = 206;
    // 탭 유물 폐기 팝업
    public const int TAB_RELICS_SELL_POPUP = 207;
    // 탭 마을 메인 버튼 환생하다
    public const int TAB_TOWN_MAIN_BUTTON_REBORN = 208;
    // 탭 마을 메인 버튼 길드
    public const int TAB_TOWN_MAIN_BUTTON_GUILD = 209;
    // 탭 마을 메인 버튼 수련장
    public const int TAB_TOWN_MAIN_BUTTON_TRAINNING = 210;
    // 탭 마을 메인 버튼 마법사 오르브
    public const int TAB_TOWN_MAIN_BUTTON_MAGIC = 211;
    // 탭 마을 메인 버튼 대장간
    public const int TAB_TOWN_MAIN_BUTTON_SMITHY = 212;
    // 탭 마을 메인 버튼 던전
    public const int TAB_TOWN_MAIN_BUTTON_DUNGEON = 213;
    // 탭 마을 수련장 수련 진행 바 
    public const int TAB_TOWN_TRAINNING_BAR_EXPLAIN = 214;
    // 탭 마을 수련장 우상단 버튼 
    public const int TAB_TOWN_TRAINNING_BTN_COMPLETE = 215;
    // 탭 마을 수련완료 확인 팝업
    public const int TAB_TOWN_POPUP_TRAINING_COMPLET = 216;
    // 탭 마을 수련완료 루비 소비 팝업
    public const int TAB_TOWN_POPUP_TRAINING_COMPLET_RUBY = 217;
    // 탭 마을 전부수련완료 루비 소비 팝업
    public const int TAB_TOWN_POPUP_TRAINING_COMPLET_ALL_RUBY = 218;
    // 탭 마을 마법사 오브 스킬 개방 버튼
    public const int TAB_TOWN_SKILL_BUTTON_OPENSKILL = 219;
    // 탭 마을 마법사 오브 스킬 액티브 태그
    public const int TAB_TOWN_SKILL_TAG_ACTIVE = 220;
    // 탭 마을 마법사 오브 스킬 패시브 태그
    public const int TAB_TOWN_SKILL_TAG_PASSIVE = 221;
    // 탭 마을 마법사 오브 스킬 개방 확인 팝업
    public const int TAB_TOWN_POPUP_SKILL_OPENSKILL = 222;
    // 탭 마을 마법사 오브 스킬 레벨업 팝업
    public const int TAB_TOWN_POPUP_SKILL_LEVELUP = 223;
    // 탭 마을 대장간 검
    public const int TAB_TOWN_SMITHY_ITEMNAME_SWORD = 224;
    // 탭 마을 대장간 방패
    public const int TAB_TOWN_SMITHY_ITEMNAME_SHIELD = 225;
    // 탭 마을 대장간 지팡이
    public const int TAB_TOWN_SMITHY_ITEMNAME_WAND = 226;
    // 탭 마을 대장간 판매 버튼
    public const int TAB_TOWN_SMITHY_BUTTON_SELL = 227;
    // 탭 마을 대장간 제작 버튼
    public const int TAB_TOWN_SMITHY_BUTTON_MAKE = 228;
    // 탭 마을 대장간 강화 버튼
    public const int TAB_TOWN_SMITHY_BUTTON_UPGRADE = 229;
    // 탭 마을 대장간 제작 팝업 타이틀
    public const int TAB_TOWN_SMITHY_POPUP_MAKE_TITLE = 230;
    // 탭 마을 대장간 제작 팝업 소모 재료
    public const int TAB_TOWN_SMITHY_POPUP_MAKE_MATERIAL = 231;
    // 탭 마을 대장간 강화 팝업 타이틀
    public const int TAB_TOWN_SMITHY_POPUP_UPGRADE_TITLE = 232;
    // 탭 마을 대장간 강화 팝업 1회 강화
    public const int TAB_TOWN_SMITHY_POPUP_UPGRADE_BUTTON_1 = 233;
    // 탭 마을 대장간 강화 팝업 10회 강화
    public const int TAB_TOWN_SMITHY_POPUP_UPGRADE_BUTTON_10 = 234;
    // 탭 마을 대장간 제작완료 확인 팝업
    public const int TAB_TOWN_POPUP_SMITHY_MAKE_COMPLET = 235;
    // 탭 마을 대장간 판매 팝업
    public const int TAB_TOWN_POPUP_SMITHY_SELL = 236;
    // 탭 마을 대장간 강화 성공 팝업
    public const int TAB_TOWN_POPUP_SMITHY_UPGRADE_SUCCESS = 237;
    // 탭 마을 대장간 강화 실패 팝업
    public const int TAB_TOWN_POPUP_SMITHY_UPGRADE_FAIL = 238;
    // 탭 마을 대장간 강화 재료 부족 팝업
    public const int TAB_TOWN_POPUP_SMITHY_UPGRADE_NO_ITEM = 239;
    // 탭 마을 던전 준비 버튼
    public const int TAB_TOWN_DUN_BUTTON_START = 240;
    // 탭 마을 던전 도전 버튼
    public const int TAB_TOWN_DUN_BUTTON_CHALLENGE = 241;
    // 탭 마을 던전 완료 버튼
    public const int TAB_TOWN_DUN_BUTTON_COMPLETE = 242;
    // 탭 마을 던전 설명
    public const int TAB_TOWN_DUN_EXPLAIN = 243;
    // 탭 마을 던전 보상 팝업
    public const int TAB_TOWN_POPUP_DUN_EXPLAIN = 244;
    // 탭 마을 던전 보상 태그
    public const int TAB_TOWN_DUN_TAG_REWARD = 289;
    // 탭 마을 환생 설명
    public const int TAB_TOWN_REBORN_EXPLAIN = 245;
    // 탭 마을 환생 획득 영혼 설명
    public const int TAB_TOWN_REBORN_SOULABLE = 246;
    // 탭 마을 환생 용광로 x1 버튼 
    public const int TAB_TOWN_REBORN_BUTTON_X1 = 247;
    // 탭 마을 환생 용광로 일반 버튼
    public const int TAB_TOWN_REBORN_BUTTON_NORMAL = 248;
    // 탭 마을 환생 용광로 x1.5 버튼
    public const int TAB_TOWN_REBORN_BUTTON_X1dot5 = 249;
    // 탭 마을 환생 용광로 광고보기 버튼
    public const int TAB_TOWN_REBORN_BUTTON_AD = 250;
    // 탭 마을 환생 용광로x3 버튼
    public const int TAB_TOWN_REBORN_BUTTON_X3 = 251;
    // 탭 마을 환생 확인 팝업
    public const int TAB_TOWN_REBORN_POPUP_CONFIRM = 252;
    // 탭 마을 환생 결과 팝업 획득 영혼
    public const int TAB_TOWN_REBORN_POPUP_RESULT_SOULRESULT = 253;
    // 탭 마을 환생 결과 팝업 설명
    public const int TAB_TOWN_REBORN_POPUP_RESULT_EXPLAIN = 254;
    // 탭 상점 아이텝 구매 확인 팝업
    public const int TAB_SHOP_ITEM_POPUP_CHECK_PURCHASE = 255;
    // 탭 상점 아이템 구매 결과 팝업
    public const int TAB_SHOP_ITEM_POPUP_CHECK_OVERLAP = 256;
    // 탭 상점 루비 구매 성공 팝업
    public const int TAB_SHOP_RUBY_POPUP_RESULT = 257;
    // 탭 상점 정기구독 구매 성공 팝업
    public const int TAB_SHOP_PACKAGE_POPUP_RESULT = 258;
    // 탭 상점 정기구독 구매 실패 팝업 - 획득가능슬롯 부족 몬스터
    public const int TAB_SHOP_PACKAGE_POPUP_FAIL_SLOTMONSTER = 259;
    // 탭 상점  정기구독 구매 실패 팝업 - 획득가능슬롯 부족 유물
    public const int TAB_SHOP_PACKAGE_POPUP_FAIL_SLOTRELICS = 260;
    // 탭 상점 정기구독 구매 실패 팝업 - 몬스터 슬롯 부족 태그 1
    public const int TAB_SHOP_PACKAGE_POPUP_FAIL_SLOTMONSTER_TAG1 = 261;
    // 탭 상점 정기구독 구매 실패 팝업 - 몬스터 슬롯 부족 태그 2
    public const int TAB_SHOP_PACKAGE_POPUP_FAIL_SLOTMONSTER_TAG2 = 262;
    // 탭 상점 정기구독 구매 실패 팝업 - 유물 슬롯 부족 태그 1
    public const int TAB_SHOP_PACKAGE_POPUP_FAIL_SLOTRELICS_TAG1 = 263;
    // 탭 상점 정기구독 구매 실패 팝업 - 유물 슬롯 부족 태그 2
    public const int TAB_SHOP_PACKAGE_POPUP_FAIL_SLOTRELICS_TAG2 = 264;
    // 탭 상점 공용 광고 태그
    public const int SHOP_COMMON_TAG_AD = 265;
    // 빈 몬스터 슬롯
    public const int SLOT_EMPTY_MONSTER = 266;
    // 빈 유물 슬롯
    public const int SLOT_EMPTY_RELICS = 267;
    // 낭낭이 다음 옵션 획득하기
    public const int TAB_TOWN_SMITHY_TOPTAG = 268;
    // 탭 상점 정기구독 슬롯 몬스터 수정
    public const int SHOP_PACKAGE_POPUP_MONSTER = 269;
    // 탭 상점 정기구독 슬롯 유물 수정
    public const int SHOP_PACKAGE_POPUP_RELICS = 270;
    // 시크릿쿠폰 버튼
    public const int TOP_POPUP_SET_COUPON_BUTTON = 271;
    // 시크릿쿠폰 설명
    public const int TOP_POPUP_SET_COUPON_EXPLAIN1 = 272;
    // 시크릿쿠폰 설명
    public const int TOP_POPUP_SET_COUPON_EXPLAIN2 = 273;
    // 시크릿쿠폰 설명
    public const int TOP_POPUP_SET_COUPON_EXPLAIN3 = 274;
    // 시크릿쿠폰 설명
    public const int TOP_POPUP_SET_COUPON_EXPLAIN4 = 275;
    // 시크릿쿠폰 설명
    public const int TOP_POPUP_SET_COUPON_EXPLAIN5 = 276;
    // 시크릿쿠폰 성공여부
    public const int TOP_POPUP_SET_COUPON_SUCCESS = 277;
    // 시크릿쿠폰 성공여부
    public const int TOP_POPUP_SET_COUPON_FAILED = 278;
    // [탑] 내정보 팝업 업적 버튼
    public const int TOP_POPUP_SET_BUTTON_ACHIEVEMENTS = 279;
    // [탑] 내정보 팝업 리더보드 버튼
    public const int TOP_POPUP_SET_BUTTON_LEADERBOARD = 280;
    // [탑] 우편함 팝업 삭제 버튼
    public const int TOP_POPUP_MAILBOX_BUTTON_DELETEALL = 281;
    // 게임 옵션 버튼
    public const int TOP_POPUP_SET_GAMEOPTION_BUTTON = 284;
    // 게임 옵션 높은
    public const int TOP_POPUP_SET_GAMEOPTION_HIGH = 285;
    // 게임 옵션 중간
    public const int TOP_POPUP_SET_GAMEOPTION_NORMAL = 286;
    // 게임 옵션 낮은
    public const int TOP_POPUP_SET_GAMEOPTION_LOW = 287;

    // 판매 경고 label
    public const int TAB_TOWN_SMITHY_POPUP_SELL_WARNING = 290;

    // 마을 - 수련장 - 수련완료 - 모두켜기
    public const int TAB_TOWN_POPUP_EXPLORATION_COMPLET_ALL_RUBY = 292;
    // 마을 - 수련장 - 수련완료 - 잘 보고있어
    public const int TAB_TOWN_POPUP_EXPLORATION_COMPLET_RUBY = 291;
    // 상점 무료 버튼
    public const int COMMON_SHOP_BTN_FREE = 293;
    // 몬스터 진화 불가 설명
    public const int TAB_MONSTER_INFO_SELL_POPUP_UNABLE2 = 294;
    // 환생 불가 설명
    public const int TAB_TOWN_REBORN_IMPOSSIBLE = 295;
    // 공통 서버 공지
    public const int COMMON_POPUP_NOTICE_SERVER = 296;
    // 강화 버튼 
    public const int TAB_MONSTER_INFO_BTN_SMITHY = 297;
    // 장비탑승 팝업
    public const int TAB_RELICS_POPUP_GET = 298;
    // 닉네임 변경 팝업
    public const int COMMON_POPUP_CHANGENICKNAME = 299;
    // 금광 나무 쿨타임
    public const int TAB_MINE_TAG_COOLTIME = 300;
    // 금광 획득 골드
    public const int TAB_MINE_TAG_GETGOLD = 301;
    // 리셋 관련 세이브데이터 갱신 알림
    public const int COMMON_POPUP_NOTICE_RESET = 302;
    // 설정 푸시 버튼
    public const int TOP_POPUP_SET_BUTTON_PUSH = 303;
    // 푸시 on 버튼
    public const int TOP_POPUP_SET_POPUP_PUSH_ON = 304;
    // 푸시 off 버튼
    public const int TOP_POPUP_SET_POPUP_PUSH_OFF = 305;
    // 구글 경고
    public const int COMMON_POPUP_WARNING_GOOGLE = 306;
    // 애플 경고
    public const int COMMON_POPUP_WARNING_APPLE = 307;
    // 몬스터 정보 장비 타이틀
    public const int TAB_MONSTER_INFO_EQUIP_TITLE = 308;
    // 장비 관련 경고
    public const int COMMON_POPUP_WARNING_OVERLAP = 309;
    // 시간단위 분
    public const int TOP_POPUP_MYINFO_IDLE_TAG_MIN = 310;
    // 자동전투 골드량 태그
    public const int TOP_POPUP_MYINFO_IDLE_TAG_GOLD = 311;
    // 공통 팝업 게임을 종료하시겠습니까?
    public const int COMMON_POPUP_APPEXIT = 312;
    // 어뷰징 경고
    public const int COMMON_POPUP_WARNING_VIOLATION = 313;
    // 결제거부 경고
    public const int COMMON_POPUP_WARNING_REJECTPURCHASE = 314;
    // 시크릿쿠폰 중복 실패
    public const int TOP_POPUP_SET_COUPON_DUPLICATION_FAILED = 315;
    // 몬스터 판매 만료 상품
    public const int TAB_SHOP_ITEM_POPUP_CHECK_DENIAL = 316;
    // 만료기간 추가
    public const int TAB_SHOP_ITEM_POPUP_CHECK_ADDTIME = 317;
    // 던전 경험치 보상
    public const int BOTTOM_HELP_DUNGEON_EXP = 318;
    // 던전 재화 보상
    public const int BOTTOM_HELP_DUNGEON_GET = 319;
    // 업데이트노트 타이틀
    public const int NOTICE_POPUP_UPDATENOTE_TITLE = 320;
    // 공지 타이틀
    public const int NOTICE_POPUP_NOTICE_TITLE = 321;
    // 공지 닫기
    public const int NOTICE_POPUP_QUIT = 322;
    // 슈퍼 수련
    public const int TAB_TOWN_POPUP_SUPERTRAINING_TITLE = 323;
    // 슈퍼 수련
    public const int TAB_TOWN_POPUP_SUPERTRAINING_TAG = 324;
    // 슈퍼 수련
    public const int TAB_TOWN_POPUP_SUPERTRAINING_BTN = 325;

    // 스탯 팝업 고정 골드 영혼석
    public const int COMMON_INCREASEDSTATS_STATMAX_GOLDSOUL = 326;
    // 로그인 구글 버튼
    public const int AOS_LOGIN_BTN_GOOGLE = 327;
    // 로그인 게스트 버튼
    public const int COMMON_LOGIN_BTN_GUEST = 328;
    // 로그인 경고 팝업 타이틀
    public const int COMMON_LOGIN_POPUP_TITLE_WARNING = 329;
    // 로그인 경고 팝업 문구1
    public const int COMMON_LOGIN_POPUP_WARNING_STRING1 = 330;
    // 로그인 버튼
    public const int COMMON_LOGIN_BTN_LOGIN = 331;
    // 로그인 선택 태그
    public const int COMMON_LOGIN_TAG_SELECT = 332;
    // 로그인 경고 팝업 문구2
    public const int AOS_LOGIN_POPUP_WARNING_STRING2 = 333;
    // 로그인 경고 팝업 문구3
    public const int AOS_LOGIN_POPUP_WARNING_STRING3 = 334;
    // 인게임 로그인 팝업
    public const int COMMON_LOGIN_POPUP_INGAME = 335;
    // 로그아웃 버튼
    public const int COMMON_LOGIN_BTN_LOGOUT = 336;
    // 로그아웃 경고
    public const int COMMON_POPUP_WARNING_LOGOUT = 337;
    // 구글 로그인 실패 경고
    public const int COMMON_POPUP_WARNING_GOOGLE_LOGINFAIL = 338;
    // 애플 로그인 실패 경고
    public const int COMMON_POPUP_WARNING_APPLE_LOGINFAIL = 339;

    // [탑] 마을메인 보관함 버튼
    public const int TAB_TOWN_MAIN_BUTTON_STORAGE = 340;
    // [탑] 마을메인 제단 버튼
    public const int TAB_TOWN_MAIN_BUTTON_ALTAR = 341;
    // [탑] 마을메인 유적 버튼
    public const int TAB_TOWN_MAIN_BUTTON_RUIN = 342;
    // [탑] 보관함 팝업 상단 태그
    public const int TAB_TOWN_STORAGE_TOPTAG = 343;
    // [탑] 보관함 팝업 슬롯 확장 버튼
    public const int TAB_TOWN_STORAGE_LIST_ADD = 344;
    // [탑] 슈퍼수련장 버튼
    public const int TAB_TOWN_SUPERTRAINING_BTN_NORMAL = 345;
    // [탑] 슈퍼수련장 버튼 광고
    public const int TAB_TOWN_SUPERTRAINING_BTN_AD = 346;
    // [탑] 슈퍼수련장 버튼 태그
    public const int TAB_TOWN_SUPERTRAINING_BTNTAG_NORMAL = 347;
    // [탑] 슈퍼수련장 버튼 태그 광고
    public const int TAB_TOWN_SUPERTRAINING_BTNTAG_AD = 348;
    // [탑] 슈퍼수련장 수련결과 팝업
    public const int TAB_TOWN_SUPERTRAINING_POPUP_RESULT = 349;
    // [탑] 환생리폼 팝업
    public const int COMMON_POPUP_LOCKREVIVE2 = 350;
    // [탑] 환생리폼 팝업
    public const int COMMON_POPUP_LOCKREVIVE3 = 351;
    // [탑] 환생리폼 팝업
    public const int COMMON_POPUP_LOCKREVIVE4 = 352;
    // [탑] 환생리폼 잠금 안내
    public const int COMMON_LABEL_LOCKREVIVE2 = 353;
    // [탑] 환생리폼 잠금 안내
    public const int COMMON_LABEL_LOCKREVIVE3 = 354;
    // [탑] 환생리폼 잠금 안내
    public const int COMMON_LABEL_LOCKREVIVE4 = 355;
    // [탑] 대장간 태그
    public const int TAB_TOWN_SMITHY_TAG_DISCOUNT = 356;
    // [탑] 악마의 제단 스킬옵션
    public const int TAB_TOWN_ALTAR_TAG_EXPLAIN = 357;
    // [탑] 악마의 제단 스킬옵션
    public const int TAB_TOWN_ALTAR_POPUP_EXPLAIN = 358;
    // [탑] 악마의 제단 스킬옵션
    public const int TAB_TOWN_ALTAR_TAG_POINT = 359;
    // [탑] 악마의 제단 스킬옵션
    public const int TAB_TOWN_ALTAR_POPUP_TAG_RECOVERY = 360;
    // [탑] 악마의 제단 스킬옵션
    public const int TAB_TOWN_ALTAR_CONSUME_POPUP_CONFIRM = 361;
    // [탑] 대장간 태그
    public const int TAB_TOWN_SMITHY_UPGRADE_WARNING_COUNT = 362;
    // [탑] 보관함 팝업 탭
    public const int TAB_TOWN_STORAGE_BTN_TAB = 363;

    // [탑] 보관함 팝업 몬스터 출전 버튼
    public const int TAB_TOWN_STORAGE_BTN_COMEBACK = 364;


    // [탑] 마을메인 게임센터 버튼
    public const int TAB_TOWN_MAIN_BUTTON_GAMECENTER = 365;


    // [탑] 보관함 팝업 몬스터 이동 버튼
    public const int TAB_TOWN_STORAGE_BTN_MOVE = 366;
    // [탑] 몬스터 정보팝업 보관함 버튼이동 불가 팝업
    public const int TAB_MONSTER_INFO_STORAGE_POPUP_UNABLE = 367;
    // [탑] 메인 이벤트 버튼
    public const int COMMON_MAIN_BTN_EVENT = 368;
    // [탑] 주사위 태그
    public const int TAB_TOWN_DICE_TAG_AD = 369;
    // [탑] 아이템 팝업 워프
    public const int TAB_SHOP_ITEM_POPUP_WARP = 370;
    // [탑] 정기구독 팝업 태그
    public const int TAB_SHOP_SUBSCRIBE_TAG = 371;
    // [탑] 광고보너스 팝업 태그
    public const int COMMON_MAIN_POPUP_BOOTY = 372;
    // [탑] 개인정보 방침 문구 1
    public const int COMMON_MAIN_PRIVACY_AGREE01 = 373;
    // [탑] 개인정보 방침 문구 2
    public const int COMMON_MAIN_PRIVACY_AGREE02 = 374;
    // [탑] 커뮤니티 버튼
    public const int TOP_POPUP_SET_BUTTON_COMMUNITY = 375;
    // [탑] 보상기간만료 우편획득
    public const int COMMON_POPUP_REWARDS_TOMAILBOX = 376;
    // [탑] [유적] 설명
    public const int TAB_TOWN_RUIN_TAG_EXPLAIN = 377;







    // ENDCONTENTS

    // [CONTENTS] 컨텐츠 태그 일별
    public const int TAB_CONETENTS_COMMON_TAG_DAY = 0;


    // [CONTENTS] 컨텐츠 태그 리그
    public const int TAB_CONETENTS_COMMON_TAG_LEAGUE = 1;


    // [CONTENTS] 컨텐츠 태그 최고기록
    public const int TAB_CONETENTS_COMMON_TAG_HIGHRECORD = 2;


    // [CONTENTS] 컨텐츠 태그 웨이브
    public const int TAB_CONETENTS_COMMON_TAG_WAVE = 3;


    // [CONTENTS] 컨텐츠 태그 처치
    public const int TAB_CONETENTS_COMMON_TAG_KILL = 4;


    // [CONTENTS] 컨텐츠 태그 최고층수
    public const int TAB_CONETENTS_COMMON_TAG_STAGE = 5;


    // [CONTENTS] 컨텐츠, 내 정보 팝업 태그 최고층수
    public const int TAB_CONETENTS_COMMON_TAG_MAXSTAGE = 6;


    // [CONTENTS] 컨텐츠 - 버튼 순위표
    public const int TAB_CONETENTS_COMMON_BUTTON_RANK1 = 7;


    // [CONTENTS] 컨텐츠 - 버튼 참여하기
    public const int TAB_CONETENTS_COMMON_BUTTON_ENTRY1 = 8;


    // [CONTENTS] 컨텐츠 - 버튼 완료
    public const int TAB_CONETENTS_COMMON_BUTTON_CLEAR = 9;


    // [CONTENTS] 컨텐츠 - 토글 주변순위
    public const int TAB_CONETENTS_COMMON_RANK_TOGGLE_AROUND = 10;


    // [CONTENTS] 컨텐츠 - 토글 상위순위
    public const int TAB_CONETENTS_COMMON_RANK_TOGGLE_TOP = 11;


    // [CONTENTS] 컨텐츠 - 태그 순위
    public const int TAB_CONETENTS_COMMON_RANK_TAG_RANK = 12;


    // [CONTENTS] 컨텐츠 - 태그 전투력
    public const int TAB_CONETENTS_COMMON_RANK_TAG_BATTLEPOINT = 13;


    // [CONTENTS] 컨텐츠 - 잔여생명
    public const int TAB_CONETENTS_COMMON_TAG_CHALLENGECOUNT = 14;


    // [CONTENTS] 컨텐츠 - 진입실패 팝업
    public const int TAB_CONETENTS_COMMON_POPUP_CHALLENGEFAILED = 15;


    // [CONTENTS] 컨텐츠 내정보 - 리그전적
    public const int TAB_CONETENTS_COMMON_RANK_TAG_LEAGUERECORD = 16;
    // [CONTENTS] 컨텐츠 내정보 - 최근전적
    public const int TAB_CONETENTS_COMMON_RANK_TAG_RECENT = 17;
    // [CONTENTS] 컨텐츠 내정보 - 애칭
    public const int TAB_CONETENTS_COMMON_RANK_TAG_NICK = 18;
    // [CONTENTS] 컨텐츠 내정보 - 전적
    public const int TAB_CONETENTS_COMMON_RANK_TAG_RECORD = 19;


    // [CONTENTS] 진행 중 컨텐츠 - 버튼 파티변경
    public const int TAB_CONETENTS_COMMON_BUTTON_RANK2 = 20;


    // [CONTENTS] 진행 중 컨텐츠 - 버튼 포기하기
    public const int TAB_CONETENTS_COMMON_BUTTON_ENTRY2 = 21;


    // [CONTENTS] 진행 중 컨텐츠 - 버튼 계속하기
    public const int TAB_CONETENTS_COMMON_BUTTON_CHALLENGE = 22;


    // [CONTENTS] 진행 중 컨텐츠 - 스테이지탑
    public const int TAB_CONETENTS_TITLE_CLIMB = 23;


    // [CONTENTS] 진행 중 컨텐츠 - 데스매치
    public const int TAB_CONETENTS_TITLE_PVP = 24;


    // [CONTENTS] 진행 중 컨텐츠 - 몬스터 침공
    public const int TAB_CONETENTS_TITLE_ROUND = 25;


    // [CONTENTS] 진행 중 컨텐츠 - 저주의 광산
    public const int TAB_CONETENTS_TITLE_CURSE = 26;
    // [CONTENTS] 진행 중 컨텐츠 - 단테의 시련
    public const int TAB_CONETENTS_TITLE_DANTE = 27;


    // [CONTENTS] 도전과제 조건 스테이지
    public const int TAB_CONETENTS_CONDITION_CLIMB_EXPLAIN = 28;
    // [CONTENTS] 도전과제 조건 데스매치
    public const int TAB_CONETENTS_CONDITION_PVP_EXPLAIN = 29;
    // [CONTENTS] 도전과제 조건 침공
    public const int TAB_CONETENTS_CONDITION_ROUND_EXPLAIN = 30;
    // [CONTENTS] 도전과제 조건 광산
    public const int TAB_CONETENTS_CONDITION_CURSE_EXPLAIN = 31;
    // [CONTENTS] 도전과제 조건 단테
    public const int TAB_CONETENTS_CONDITION_DANTE_EXPLAIN = 32;


    // [CONTENTS] 도전과제 - 버튼 새로하기
    public const int TAB_CONETENTS_PVP_BUTTON_RESET = 33;


    // [CONTENTS] 도전과제 - 버튼 방법
    public const int TAB_CONETENTS_PVP_BUTTON_RULE = 34;


    // [CONTENTS] 도전과제 - 버튼 최근경기
    public const int TAB_CONETENTS_PVP_BUTTON_RECORD = 35;


    // [CONTENTS] 도전과제 - 버튼 명예의 전당
    public const int TAB_CONETENTS_PVP_BUTTON_HALLOFFAME = 36;


    // [CONTENTS] 도전과제 - 버튼 전체 랭킹
    public const int TAB_CONETENTS_PVP_BUTTON_RANK = 37;


    // [CONTENTS] 도전과제 - 배틀 승리 종료 라벨
    public const int TAB_CONETENTS_PVP_BATTLE_VICTORY = 38;


    // [CONTENTS] 도전과제 - 배틀 패배 종료 라벨
    public const int TAB_CONETENTS_PVP_BATTLE_DEFEAT = 39;


    // [CONTENTS] 도전과제 - 규칙 팝업 스테이지
    public const int TAB_CONETENTS_CLIMB_POPUP_RULE_TITLE = 40;
    // [CONTENTS] 도전과제 - 규칙 팝업 데스매치
    public const int TAB_CONETENTS_PVP_POPUP_RULE_TITLE = 41;
    // [CONTENTS] 도전과제 - 규칙 팝업 몬스터 침공
    public const int TAB_CONETENTS_ROUND_POPUP_RULE_TITLE = 42;
    // [CONTENTS] 도전과제 - 규칙 팝업 저주의 광산
    public const int TAB_CONETENTS_CURSE_POPUP_RULE_TITLE = 43;
    // [CONTENTS] 도전과제 - 규칙 팝업 단테의 시련
    public const int TAB_CONETENTS_DANTE_POPUP_RULE_TITLE = 44;


    // [CONTENTS] 도전과제 - 규칙 팝업 - 대결 규칙 태그 PVP
    public const int TAB_CONETENTS_PVP_POPUP_RULE_TAG_RULE = 45;


    // [CONTENTS] 도전과제 - 규칙 팝업 - 대결 규칙 설명 PVP
    public const int TAB_CONETENTS_PVP_POPUP_RULE_EXPLAIN_RULE = 46;
    // [CONTENTS] 도전과제 - 규칙 팝업 - 대결 규칙 설명 스테이지
    public const int TAB_CONETENTS_STAGE_POPUP_RULE_EXPLAIN_RULE = 73;
    // [CONTENTS] 도전과제 - 규칙 팝업 - 저주의 광산 도전항목
    public const int TAB_CONETENTS_CURSE_POPUP_RULE_EXPLAIN_RULE = 70;
    // [CONTENTS] 도전과제 - 규칙 팝업 - 단테의 시련 도전항목
    public const int TAB_CONETENTS_DANTE_POPUP_RULE_EXPLAIN_RULE = 90;


    // [CONTENTS] 도전과제 - 규칙 팝업 - 보상 태그 PVP
    public const int TAB_CONETENTS_PVP_POPUP_RULE_TAG_REWARD = 47;


    // [CONTENTS] 도전과제 - 규칙 팝업 - 보상 설명 PVP
    public const int TAB_CONETENTS_PVP_POPUP_RULE_EXPLAIN_REWARD = 48;


    // [CONTENTS] 도전과제 - 규칙 팝업 - 순위 보상 태그 PVP
    public const int TAB_CONETENTS_PVP_POPUP_RULE_TAG_RANK = 49;


    // [CONTENTS] 도전과제 - 규칙 팝업 - 일간 순위 보상 항목 PVP
    public const int TAB_CONETENTS_PVP_POPUP_RULE_TAG_DAILYREWARD = 50;


    // [CONTENTS] 도전과제 - 규칙 팝업 - 리그 순위 보상 항목 PVP
    public const int TAB_CONETENTS_PVP_POPUP_RULE_TAG_LEAGUEREWARD = 51;

    // [CONTENTS] 도전과제 - 규칙 팝업 - 리그 순위 보상 항목 PVP
    public const int TAB_CONETENTS_PVP_POPUP_RULE_EXPLAIN_LEAGUEREWARD = 96;


    // [CONTENTS] 도전과제 - 전적 팝업 - 타이틀 PVP
    public const int TAB_CONETENTS_PVP_POPUP_RECORD_TITLE = 52;


    // [CONTENTS] 도전과제 - 전적 팝업 - 전투일시, 전투상대 태그 PVP
    public const int TAB_CONETENTS_PVP_POPUP_RECORD_TAG_DATE = 53;


    // [CONTENTS] 도전과제 - 전적 팝업 - 전투일시, 전투상대 태그 PVP
    public const int TAB_CONETENTS_PVP_POPUP_RECORD_TAG_ENEMY = 54;


    // [CONTENTS] 도전과제 - 전적 팝업 - 진영 태그 PVP
    public const int TAB_CONETENTS_PVP_POPUP_RECORD_TAG_TYPE = 55;


    // [CONTENTS] 도전과제 - 전적 팝업 - 진영 라벨 공격 PVP
    public const int TAB_CONETENTS_PVP_POPUP_RECORD_TYPE_ATK = 56;


    // [CONTENTS] 도전과제 - 전적 팝업 - 진영 라벨 방어 팝업 - 진영 "방어" 라벨 PVP
    public const int TAB_CONETENTS_PVP_POPUP_RECORD_TYPE_DEF = 57;


    // [CONTENTS] 도전과제 - 전적 팝업 - 진영 라벨 승패 태그 PVP
    public const int TAB_CONETENTS_PVP_POPUP_RECORD_TAG_RESULT = 58;


    // [CONTENTS] 도전과제 - 전적 팝업 - 진영 라벨 승패 승리 PVP
    public const int TAB_CONETENTS_PVP_POPUP_RECORD_RESULT_WIN = 59;


    // [CONTENTS] 도전과제 - 전적 팝업 - 진영 라벨 승패 패배 PVP
    public const int TAB_CONETENTS_PVP_POPUP_RECORD_RESULT_LOSE = 60;


    // [CONTENTS] 도전과제 - 명예의 전당 - 타이틀 PVP
    public const int TAB_CONETENTS_PVP_POPUP_FAME_TITLE = 61;


    // [CONTENTS] 도전과제 - 명예의 전당 - 순위 태그 PVP
    public const int TAB_CONETENTS_PVP_POPUP_FAME_TAG_LEAGUE = 62;


    // [CONTENTS] 도전과제 - 명예의 전당 - 1등 이름 PVP
    public const int TAB_CONETENTS_PVP_POPUP_FAME_TAG_1 = 63;


    // [CONTENTS] 도전과제 - 명예의 전당 - 2등 이름 PVP
    public const int TAB_CONETENTS_PVP_POPUP_FAME_TAG_2 = 64;


    // [CONTENTS] 도전과제 - 버튼 파티변경
    public const int TAB_CONETENTS_ROUND_BUTTON_PARTYCHANGE = 65;
    // [CONTENTS] 도전과제 - 버튼 자동배치 
    public const int TAB_CONETENTS_ROUND_BUTTON_AUTOSET = 66;
    // [CONTENTS] 도전과제 - 쿨타임 부족 팝업 라벨
    public const int TAB_CONETENTS_ROUND_POPUP_EXPLAIN_LACK = 67;
    // [CONTENTS] 도전연구소 규칙 설명 라벨
    public const int TAB_CONETENTS_ROUND_POPUP_RULE_EXPLAIN_RULE = 68;

    // [CONTENTS] 도전연구소 몬스터 중복 경고
    public const int TAB_CONETENTS_ROUND_POPUP_MONSTEROVERLAP = 106;

    // [CONTENTS] 도전연구소 전투 종료 경고
    public const int TAB_CONETENTS_ROUND_POPUP_BATTLE_EXIT = 69;

    // [CONTENTS] 저주의 광산 결과 팝업 설명
    public const int TAB_CONETENTS_CURSE_POPUP_RESULT_EXPLAIN = 71;

    // [CONTENTS] 스테이지 탑 메인 설명
    public const int TAB_CONETENTS_STAGE_MAIN_EXPLAIN = 72;

    // [CONTENTS] 단테의 시련 - 층수 태그
    public const int TAB_CONETENTS_DANTE_MAIN_TAG_FLOORNUMBER = 74;
    // [CONTENTS] 단테의 시련 - 제한 태그
    public const int TAB_CONETENTS_DANTE_MAIN_TAG_LIMIT = 75;
    // [CONTENTS] 단테의 시련 - 제한 없음
    public const int TAB_CONETENTS_DANTE_MAIN_TAG_LIMIT_FREE = 76;
    // [CONTENTS] 단테의 시련 - 제한 악마
    public const int TAB_CONETENTS_DANTE_MAIN_TAG_LIMIT_DEMON = 77;
    // [CONTENTS] 단테의 시련 - 제한 언데드
    public const int TAB_CONETENTS_DANTE_MAIN_TAG_LIMIT_UNDEAD = 78;
    // [CONTENTS] 단테의 시련 - 제한 유령
    public const int TAB_CONETENTS_DANTE_MAIN_TAG_LIMIT_GHOST = 79;
    // [CONTENTS] 단테의 시련 - 제한 야수
    public const int TAB_CONETENTS_DANTE_MAIN_TAG_LIMIT_BEAST = 80;
    // [CONTENTS] 단테의 시련 - 제한 2성
    public const int TAB_CONETENTS_DANTE_MAIN_TAG_LIMIT_2STAR = 81;
    // [CONTENTS] 단테의 시련 - 제한 3성
    public const int TAB_CONETENTS_DANTE_MAIN_TAG_LIMIT_3STAR = 82;
    // [CONTENTS] 단테의 시련 - 제한 4성
    public const int TAB_CONETENTS_DANTE_MAIN_TAG_LIMIT_4STAR = 83;
    // [CONTENTS] 단테의 시련 - 제한 5성
    public const int TAB_CONETENTS_DANTE_MAIN_TAG_LIMIT_5STAR = 84;
    // [CONTENTS] 단테의 시련 - 제한 탱커
    public const int TAB_CONETENTS_DANTE_MAIN_TAG_LIMIT_TANK = 85;
    // [CONTENTS] 단테의 시련 - 제한 근딜
    public const int TAB_CONETENTS_DANTE_MAIN_TAG_LIMIT_MELEEDPS = 86;
    // [CONTENTS] 단테의 시련 - 제한 원딜
    public const int TAB_CONETENTS_DANTE_MAIN_TAG_LIMIT_RANGEDPS = 87;
    // [CONTENTS] 단테의 시련 - 제한 마법
    public const int TAB_CONETENTS_DANTE_MAIN_TAG_LIMIT_MAGIC = 88;
    // [CONTENTS] 단테의 시련 - 제한 버프
    public const int TAB_CONETENTS_DANTE_MAIN_TAG_LIMIT_BUFF = 89;
    // [CONTENTS] 단테의 시련 - 최고 층수 태그
    public const int TAB_CONETENTS_DANTE_MAIN_TAG_MAXFLOOR = 91;
    // [CONTENTS] 컨텐츠 승리
    public const int TAB_CONETENTS_COMMON_WIN = 92;
    // [CONTENTS] 컨텐츠 패배
    public const int TAB_CONETENTS_COMMON_LOSE = 93;
    // [CONTENTS] 데스매치 나가기 경고 팝업
    public const int TAB_CONETENTS_PVP_POPUP_WARNING_EXIT = 94;
    // [CONTENTS] 컨텐츠 갱신중 태그
    public const int TAB_CONETENTS_COMMON_TAG_RENEWING = 95;

    // [CONTENTS] 지도 탑승 안내 문구
    public const int TAB_CONETENTS_STAGE_TAG_EXPLAIN = 97;

    // [CONTENTS] 지도 탑승 버튼
    public const int TAB_CONETENTS_STAGE_BTN_START = 98;


    // [CONTENTS] 지도 진입 조건
    public const int TAB_CONETENTS_STAGE_TAG_NEED = 99;


    // [CONTENTS] 지도 진행중인 문구
    public const int TAB_CONETENTS_STAGE_TAG_GOING = 100;


    // [CONTENTS] 스테이지 시작 팝업 설명
    public const int TAB_CONETENTS_STAGE_POPUP_START = 101;


    // [CONTENTS] 단테의 시련 - 꼭대기 층수 문구
    public const int TAB_CONETENTS_STAGE_TAG_MAX = 102;


    // [CONTENTS] 단테의 시련 - 정보 버튼
    public const int TAB_CONETENTS_STAGE_BTN_INFO = 103;


    // [CONTENTS] 단테의 시련 - 계단 밟기 확인 팝업
    public const int TAB_CONETENTS_STAGE_POPUP_CHECK = 104;


    // [CONTENTS] 컨텐츠 칭호
    public const int TAB_CONETENTS_COMMON_TAG_PLEAGUE = 105;


    // [CONTENTS] 도전연구소 파티 태그 전방
    public const int TAB_CONETENTS_ROUND_PARTY_TAG_FRONT = 107;


    // [CONTENTS] 도전연구소 파티 태그 후방
    public const int TAB_CONETENTS_ROUND_PARTY_TAG_BACK = 108;

    // [CONTENTS] 도전연구소 몬스터 판매 경고
    public const int TAB_CONETENTS_ROUND_PARTY_SELL_WARNING = 109;

    // [CONTENTS] 단테의 시련 몬스터 도전 횟수
    public const int TAB_CONETENTS_DANTE_POPUP_RECORD_TAG_CHALLENGE = 110;


    // [CONTENTS] 단테의 시련 몬스터 도전 횟수 안내
    public const int TAB_CONETENTS_DANTE_POPUP_RECORD_TAG_CHALLENGE_CONTENT = 111;


    // HELP
    // [HELP] 탑 도움말 보조 던전
    public const int HELP_MESSAGE_DUNGEON = 0;

    // [HELP] 탑 도움말 도전의 탑
    public const int HELP_MESSAGE_CONTENTS = 1;


    // NOTIFICATION
    // [PUSH] 노멀
    public const int NOTIFICATION_NORMAL = 0;
    // [PUSH] 수련장
    public const int NOTIFICATION_TRAINING = 1;
    // [PUSH] 수련완료 돈벌이
    public const int NOTIFICATION_IDLESTAGEMAX = 2;
    // [PUSH] 대결종료 명예
    public const int NOTIFICATION_PVPMAX = 3;
    // [PUSH] 우편함 우편
    public const int NOTIFICATION_REWARD = 4;
    // [PUSH] 업데이트 업vs
    public const int NOTIFICATION_UPDATE = 5;
    // [PUSH] 돈벌이 제한시간 20시간도달 돈벌이
    public const int NOTIFICATION_IDLETIMEMAX = 6;






    // 캐릭터 데이터 정보 갯수
    public const int DEFINE_MONSTER_INFO_KEY_COUNT = 30;
    // 캐릭터 데이터 정보 키
    public static int[] DEFINE_MONSTER_INFO_KEY = new int[(int)LanguageData.DEFINE_MONSTER_INFO_KEY_COUNT];
    // 카데고리
    public const int CATEGORY = 0;
    // 획득 방법s
    public const int GET = 1;
    // 몬스터 종족s
    public const int CLASS = 2;
    // 몬스터 진영s
    public const int NATION = 3;
    // 공격 타입s
    public const int ATK_TYPE = 4;
    // 공격 사거리s
    public const int ATK_RANGE = 5;
    // 공격 딜레이s
    public const int ATK_SPEED = 6;
    // 기본 전투력s
    public const int STAT_ATK = 7;
    // 기본 체력s
    public const int STAT_HP = 8;
    // 기본 마력s
    public const int STAT_MAGIC = 9;
    // 치명타 확률s
    public const int CRITICAL_RATE = 10;
    // 치명타 피해비율s
    public const int CRITICAL_DAMAGE = 11;
    // 적 타격시 마력 충전량s
    public const int MANA_CHARGE_HIT = 12;
    // 피격시 건강 충전량s
    public const int MANA_CHRAGE_DAMAGED = 13;
    // 액티브 스킬 타입s
    public const int ASKILL_TYPE = 14;
    // 액티브 스킬 조건s
    public const int ASKILL_CONDITION = 15;
    // 액티브 스킬 범위s
    public const int ASKILL_RANGE = 16;
    // 액티브 스킬 효과s
    public const int ASKILL_AREA = 17;
    // 액티브 스킬 캐스팅 시간 s
    public const int ASKILL_CAST_TIME = 18;
    // 액티브 스킬 피해비율s
    public const int ASKILL_DAMAGE_PERCENT = 19;
    // 액티브 스킬 조건확률s
    public const int ASKILL_CONDITION_PERCENT = 20;
    // 액티브 스킬 조건시간 s
    public const int ASKILL_CONDITION_TIME = 21;
    // 패시브 스킬1 타입s
    public const int PSKILL1_TYPE = 22;
    // 패시브 스킬1 수치비율s
    public const int PSKILL1_PERCENT = 23;
    // 패시브 스킬2 타입s
    public const int PSKILL2_TYPE = 24;
    // 패시브 스킬2 조건s
    public const int PSKILL2_CONDITION = 25;
    // 패시브 스킬2 발동확률제한s
    public const int PSKILL2_LIMITPERCENT = 26;
    // 패시브 스킬2 수치비율s
    public const int PSKILL2_PERCENT = 27;
    // 패시브 스킬2 획득횟수s
    public const int PSKILL2_COUNT = 28;
    // 패시브 스킬2 지속시간s
    public const int PSKILL2_TIME = 29;





    /// <summary>
    /// Loads every string table for one language. langIndex must be a valid index into
    /// LanguageConst.LANG_CODE_NAME, whose entry names the folder under Resources/Langs. Each
    /// loader overwrites its own arrays in place. If one file is missing or too short, the tables
    /// loaded before it are in the new language and the rest keep their previous text.
    /// </summary>
    public static void LoadLanguageData(int langIndex)
    {
        string langsPath = LanguageConst.LANG_CODE_NAME[langIndex];

        LoadNormalgame(langsPath);
        LoadEndcontents(langsPath);
        LoadTutorial(langsPath);
        // LoadCharacterInfo, LoadRelicsInfo and the shop loaders fill placeholders from
        // Monster.DIC_HERO, Relic.DIC_RELIC and the Shop tables, so those must be filled before
        // this method runs.
        LoadCharacterInfo(langsPath);
        LoadCharacterList(langsPath);
        LoadBossList(langsPath);
        LoadMinionList(langsPath);
        LoadRelicsList(langsPath);
        LoadRelicsInfo(langsPath);
        LoadSkill(langsPath);
        LoadDungeon(langsPath);
        LoadQuest(langsPath);
        LoadAchive(langsPath);
        LoadHelp(langsPath);
        LoadHelpException(langsPath);
        LoadNation(langsPath);
        LoadShopItem(langsPath);
        LoadShopRuby(langsPath);
        LoadShopPackage(langsPath);
        LoadShopPeriod(langsPath);
        LoadRewards(langsPath);
        LoadCharacterDialog(langsPath);

        LoadPersonnalInfo(langsPath);
        LoadTermInfo(langsPath);
        LoadUpgradeNote(langsPath);
        LoadNoticeNote(langsPath);

        LoadNotification(langsPath);
    }

    private static void LoadCharacterDialog(string langs)
    { // 파일 위치
        string contents = string.Empty;        // @string_character_dialog

        contents = LoadTextFile("Langs/" + langs + "/string_character_dialog");
        // Trimming drops blank lines and spaces at both ends of the file. A leading empty line
        // then cannot push every entry down by one, and a trailing one is not read as an entry.
        contents = contents.Trim();
        // One line is one entry, in id order.
        string[] splitText = contents.Split('\n');

        // Only the first CHARACTER_DIALOG_COUNT_TOTAL lines are read. Extra lines are ignored, and
        // a shorter file throws IndexOutOfRangeException.
        for (int i = 0; i < LanguageData.CHARACTER_DIALOG_COUNT_TOTAL; ++i)
        {
            // '|' stands for a line break inside one entry, because a real newline would start the
            // next entry.
            LanguageData.CHARACTER_DIALOG_TEXT[i] = splitText[i].Replace('|', '\n');
        }

    }
    private static void LoadRewards(string langs)
    { // 파일 위치
        string contents = string.Empty;        // @string_rewards

        contents = LoadTextFile("Langs/" + langs + "/string_rewards");
        contents = contents.Trim();
        string[] splitText = contents.Split('\n');

        // Needs at least 32 lines; line i becomes REWARDS_TEXT[i].
        for (int i = 0; i < LanguageData.REWARDS_COUNT_TOTAL; ++i)
        {
            LanguageData.REWARDS_TEXT[i] = splitText[i].Replace('|', '\n');
        }
    }
    private static void LoadNormalgame(string langs)
    { // 파일 위치
        string contents = string.Empty;        // @string_normalgame

        contents = LoadTextFile("Langs/" + langs + "/string_normalgame");
        contents = contents.Trim();
        string[] splitText = contents.Split('\n');

        // Needs at least 378 lines, one per NORMALGAME_TEXT index.
        for (int i = 0; i < LanguageData.NORMALGAME_COUNT_TOTAL; ++i)
        {
            LanguageData.NORMALGAME_TEXT[i] = splitText[i].Replace('|', '\n');
        }

    }
    private static void LoadEndcontents(string langs)
    { // 파일 위치
        string contents = string.Empty;        // @string_endcontents

        contents = LoadTextFile("Langs/" + langs + "/string_endcontents");
        contents = contents.Trim();
        string[] splitText = contents.Split('\n');

        // Needs at least 112 lines, one per ENDCONTENTS_TEXT index, so the TAB_CONETENTS_* ids
        // must stay below 112.
        for (int i = 0; i < LanguageData.ENDCONTENTS_COUNT_TOTAL; ++i)
        {
            LanguageData.ENDCONTENTS_TEXT[i] = splitText[i].Replace('|', '\n');
        }

    }
    private static void LoadTutorial(string langs)
    { // 파일 위치
        string contents = string.Empty;        // @string_tutorial

        contents = LoadTextFile("Langs/" + langs + "/string_tutorial");
        contents = contents.Trim();
        string[] splitText = contents.Split('\n');

        // Needs at least 50 lines; the TUTORIAL_* ids 0 to 49 index this array.
        for (int i = 0; i < LanguageData.TUTORIAL_COUNT_TOTAL; ++i)
        {
            LanguageData.TUTORIAL_TEXT[i] = splitText[i].Replace('|', '\n');
        }

    }
    private static void LoadCharacterList(string langs)
    { // 파일 위치
        string contents = string.Empty;        // @string_character_list

        contents = LoadTextFile("Langs/" + langs + "/string_character_list");
        contents = contents.Trim();
        string[] splitText = contents.Split('\n');

        // One name per line for the 69 monster ids.
        for (int i = 0; i < LanguageData.MONSTER_COUNT_TOTAL; ++i)
        {
            LanguageData.MONSTER_HERO_NAME[i] = splitText[i].Replace('|', '\n');
        }

    }

    private static void LoadBossList(string langs)
    { // 파일 위치
        string contents = string.Empty;        // @string_boss_list

        contents = LoadTextFile("Langs/" + langs + "/string_boss_list");
        contents = contents.Trim();
        string[] splitText = contents.Split('\n');

        for (int i = 0; i < LanguageData.BOSS_COUNT_TOTAL; ++i)
        {
            LanguageData.MONSTER_BOSS_NAME[i] = splitText[i].Replace('|', '\n');
        }

    }

    private static void LoadMinionList(string langs)
    { // 파일 위치
        string contents = string.Empty;        // @string_minion_list

        contents = LoadTextFile("Langs/" + langs + "/string_minion_list");
        contents = contents.Trim();
        string[] splitText = contents.Split('\n');

        for (int i = 0; i < LanguageData.MINION_COUNT_TOTAL; ++i)
        {
            LanguageData.MONSTER_MINION_NAME[i] = splitText[i].Replace('|', '\n');
        }

    }


    private static void LoadRelicsList(string langs)
    { // 파일 위치
        string contents = string.Empty;        // @string_relics_list

        contents = LoadTextFile("Langs/" + langs + "/string_relics_list");
        contents = contents.Trim();
        string[] splitText = contents.Split('\n');

        for (int i = 0; i < LanguageData.RELICS_COUNT_TOTAL; ++i)
        {
            LanguageData.RELIC_NAME[i] = splitText[i].Replace('|', '\n');
        }

    }

    private static void LoadDungeon(string langs)
    { // 파일 위치
        string contents = string.Empty;        // @string_dungeon

        contents = LoadTextFile("Langs/" + langs + "/string_dungeon");
        contents = contents.Trim();
        string[] splitText = contents.Split('\n');

        for (int i = 0; i < LanguageData.DUNGEON_COUNT_TOTAL; ++i)
        {
            LanguageData.DUNGEON_NAME[i] = splitText[i].Replace('|', '\n');
        }

    }



    private static void LoadQuest(string langs)
    { // 파일 위치
        string contents = string.Empty;        // @string_quest

        contents = LoadTextFile("Langs/" + langs + "/string_quest");
        contents = contents.Trim();
        string[] splitText = contents.Split('\n');

        for (int i = 0; i < LanguageData.QUEST_COUNT_TOTAL; ++i)
        {
            LanguageData.QUEST_NAME[i] = splitText[(i * 2)].Replace('|', '\n');
            LanguageData.QUEST_EXP[i] = splitText[(i * 2) + 1].Replace('|', '\n');
        }

    }

    private static void LoadAchive(string langs)
    { // 파일 위치
        string contents = string.Empty;        // @string_achive

        contents = LoadTextFile("Langs/" + langs + "/string_achive");
        contents = contents.Trim();
        string[] splitText = contents.Split('\n');

        for (int i = 0; i < LanguageData.ACHIVE_COUNT_TOTAL; ++i)
        {
            // Two lines per achievement, name then description: 54 × 2 = 108 lines.
            LanguageData.ACHIVE_NAME[i] = splitText[(i * 2)].Replace('|', '\n');
            LanguageData.ACHIVE_EXP[i] = splitText[(i * 2) + 1].Replace('|', '\n');
        }

    }

    private static void LoadHelp(string langs)
    { // 파일 위치
        string contents = string.Empty;        // @string_help

        contents = LoadTextFile("Langs/" + langs + "/string_help");
        contents = contents.Trim();
        string[] splitText = contents.Split('\n');

        // Needs at least 31 lines, one per help message.
        for (int i = 0; i < LanguageData.HELP_COUNT_TOTAL; ++i)
        {
            LanguageData.HELP_MESSAGE[i] = splitText[i].Replace('|', '\n');
        }

    }

    private static void LoadHelpException(string langs)
    { // 파일 위치
        string contents = string.Empty;        // @string_help_exception

        contents = LoadTextFile("Langs/" + langs + "/string_help_exception");
        contents = contents.Trim();
        string[] splitText = contents.Split('\n');

        // Reads only the first two lines, matching HELP_MESSAGE_DUNGEON and HELP_MESSAGE_CONTENTS.
        for (int i = 0; i < LanguageData.HELP_EXCEPTION_COUNT_TOTAL; ++i)
        {
            LanguageData.HELP_EXCEPTION[i] = splitText[i].Replace('|', '\n');
        }

    }

    private static void LoadNation(string langs)
    { // 파일 위치
        string contents = string.Empty;        // @string_nation

        contents = LoadTextFile("Langs/" + langs + "/string_nation");
        contents = contents.Trim();
        string[] splitText = contents.Split('\n');

        // Needs at least 254 lines, one per nation.
        for (int i = 0; i < LanguageData.NATION_COUNT_TOTAL; ++i)
        {
            LanguageData.NATION_NAME[i] = splitText[i].Replace('|', '\n');
        }
    }

    private static void LoadPersonnalInfo(string langs)
    { // 파일 위치
        string contents = string.Empty;        // @string_personal_info

        contents = LoadTextFile("Langs/" + langs + "/string_personal_info");
        contents = contents.Trim();

        // The whole file is kept as one string. Its own newlines remain as line breaks, and each
        // '|' adds another.
        LanguageData.PERSONAL_INFO_TEXT = contents.Replace('|', '\n');
    }

    private static void LoadTermInfo(string langs)
    { // 파일 위치
        string contents = string.Empty;        // @string_term_info

        contents = LoadTextFile("Langs/" + langs + "/string_term_info");
        contents = contents.Trim();

        LanguageData.TERM_INFO_TEXT = contents.Replace('|', '\n');
    }

    private static void LoadUpgradeNote(string langs)
    { // 파일 위치
        string contents = string.Empty;        // @string_updatenote

        contents = LoadTextFile("Langs/" + langs + "/string_updatenote");
        contents = contents.Trim();

        LanguageData.UPGRADE_NOTE_TEXT = contents.Replace('|', '\n');
    }

    private static void LoadNoticeNote(string langs)
    { // 파일 위치
        string contents = string.Empty;        // @string_noticenote

        contents = LoadTextFile("Langs/" + langs + "/string_noticenote");
        contents = contents.Trim();

        LanguageData.NOTICE_NOTE_TEXT = contents.Replace('|', '\n');
    }


    private static void LoadRelicsInfo(string langs)
    { // 파일 위치
        string contents = string.Empty;        // @string_relics_info

        contents = LoadTextFile("Langs/" + langs + "/string_relics_info");
        contents = contents.Trim();
        string[] splitText = contents.Split('\n');

        // The bound is Relic.DIC_RELIC.Count, not RELICS_COUNT_TOTAL. The relic table may hold at
        // most 117 entries, the file needs at least Count lines, and every index below Count must
        // be present in DIC_RELIC.
        for (int i = 0; i < Relic.DIC_RELIC.Count; ++i)
        {
            LanguageData.RELIC_INFO[i] = splitText[i].Replace('|', '\n');
            // The stored text goes through RelicInfo_Replaced_String for relic i, then through '|'
            // conversion again.
            LanguageData.RELIC_INFO[i] = RelicInfo_Replaced_String(i, LanguageData.RELIC_INFO[i]).Replace('|', '\n');
        }
    }

    private static void LoadCharacterInfo(string langs)
    { // 파일 위치
        string contents = string.Empty;        // @string_character_info

        contents = LoadTextFile("Langs/" + langs + "/string_character_info");
        contents = contents.Trim();
        string[] splitText = contents.Split('\n');

        for (int i = 0; i < LanguageData.MONSTER_COUNT_TOTAL; ++i)
        {
            LanguageData.MONSTER_INFO_EXPLAIN[i] = splitText[(i * 7) + 0].Replace('|', '\n');

            LanguageData.MONSTER_SKILL_NAME_1[i] = splitText[(i * 7) + 1].Replace('|', '\n');
            LanguageData.MONSTER_SKILL_NAME_2[i] = splitText[(i * 7) + 3].Replace('|', '\n');
            LanguageData.MONSTER_SKILL_NAME_3[i] = splitText[(i * 7) + 5].Replace('|', '\n');

            LanguageData.MONSTER_SKILL_EXPLAIN_1[i] = splitText[(i * 7) + 2].Replace('|', '\n');
            LanguageData.MONSTER_SKILL_EXPLAIN_2[i] = splitText[(i * 7) + 4].Replace('|', '\n');
            LanguageData.MONSTER_SKILL_EXPLAIN_3[i] = splitText[(i * 7) + 6].Replace('|', '\n');

        }
        // Placeholders are filled in a second pass over the stored text. The extra Replace('|',
        // '\n') also converts any '|' that a substituted value brings in.
        for (int i = 0; i < LanguageData.MONSTER_COUNT_TOTAL; ++i)
        {
            LanguageData.MONSTER_INFO_EXPLAIN[i] = MonsterInfo_Replaced_String(i, LanguageData.MONSTER_INFO_EXPLAIN[i]).Replace('|', '\n');

            LanguageData.MONSTER_SKILL_NAME_1[i] = MonsterInfo_Replaced_String(i, LanguageData.MONSTER_SKILL_NAME_1[i]).Replace('|', '\n');
            LanguageData.MONSTER_SKILL_NAME_2[i] = MonsterInfo_Replaced_String(i, LanguageData.MONSTER_SKILL_NAME_2[i]).Replace('|', '\n');
            LanguageData.MONSTER_SKILL_NAME_3[i] = MonsterInfo_Replaced_String(i, LanguageData.MONSTER_SKILL_NAME_3[i]).Replace('|', '\n');

            LanguageData.MONSTER_SKILL_EXPLAIN_1[i] = MonsterInfo_Replaced_String(i, LanguageData.MONSTER_SKILL_EXPLAIN_1[i]).Replace('|', '\n');
            LanguageData.MONSTER_SKILL_EXPLAIN_2[i] = MonsterInfo_Replaced_String(i, LanguageData.MONSTER_SKILL_EXPLAIN_2[i]).Replace('|', '\n');
            LanguageData.MONSTER_SKILL_EXPLAIN_3[i] = MonsterInfo_Replaced_String(i, LanguageData.MONSTER_SKILL_EXPLAIN_3[i]).Replace('|', '\n');
        }
    }

    private static void LoadSkill(string langs)
    { // 파일 위치
        string contents = string.Empty;        // @string_skill

        contents = LoadTextFile("Langs/" + langs + "/string_skill");
        contents = contents.Trim();
        string[] splitText = contents.Split('\n');

        for (int i = 0; i < LanguageData.SKILL_COUNT_TOTAL; ++i)
        {
            // Two lines per skill. Only the name goes through SkillInfo_Replaced_String; the
            // description gets only the '|' conversion.
            LanguageData.SKILL_NAME[i] = splitText[(i * 2) + 0].Replace('|', '\n');
            LanguageData.SKILL_NAME[i] = SkillInfo_Replaced_String(i, LanguageData.SKILL_NAME[i]).Replace('|', '\n');
            LanguageData.SKILL_EXPLAIN[i] = splitText[(i * 2) + 1].Replace('|', '\n');
        }

    }

    private static void LoadShopItem(string langs)
    { // 파일 위치
        string contents = string.Empty;        // @string_shopitem

        contents = LoadTextFile("Langs/" + langs + "/string_shopitem");
        contents = contents.Trim();
        string[] splitText = contents.Split('\n');

        for (int i = 0; i < LanguageData.SHOP_ITEM_COUNT_TOTAL; ++i)
        {
            // Two lines per shop item. Both lines go through ShopItemInfo_Replaced_String, so
            // Shop.DIC_ITEM needs an entry for every i from 0 to 11.
            LanguageData.SHOP_ITEM_NAME[i] = splitText[(i * 2) + 0].Replace('|', '\n');
            LanguageData.SHOP_ITEM_NAME[i] = ShopItemInfo_Replaced_String(i, LanguageData.SHOP_ITEM_NAME[i]).Replace('|', '\n');
            LanguageData.SHOP_ITEM_EXP[i] = splitText[(i * 2) + 1].Replace('|', '\n');
            LanguageData.SHOP_ITEM_EXP[i] = ShopItemInfo_Replaced_String(i, LanguageData.SHOP_ITEM_EXP[i]).Replace('|', '\n');
        }
    }

    private static void LoadShopRuby(string langs)
    { // 파일 위치
        string contents = string.Empty;        // @string_shopruby

        contents = LoadTextFile("Langs/" + langs + "/string_shopruby");
        // This text is not trimmed, so a blank line at the start of the file shifts every ruby
        // entry by one line. Two lines per entry, name then description: 18 lines for 9 entries.
        string[] splitText = contents.Split('\n');

        for (int i = 0; i < LanguageData.SHOP_RUBY_COUNT_TOTAL; ++i)
        {
            LanguageData.SHOP_RUBY_NAME[i] = splitText[(i * 2) + 0].Replace('|', '\n');
            LanguageData.SHOP_RUBY_NAME[i] = ShopRubyInfo_Replaced_String(i, LanguageData.SHOP_RUBY_NAME[i]).Replace('|', '\n');
            LanguageData.SHOP_RUBY_EXP[i] = splitText[(i * 2) + 1].Replace('|', '\n');
            LanguageData.SHOP_RUBY_EXP[i] = ShopRubyInfo_Replaced_String(i, LanguageData.SHOP_RUBY_EXP[i]).Replace('|', '\n');
        }
    }

    private static void LoadShopPackage(string langs)
    { // 파일 위치
        string contents = string.Empty;        // @string_shoppackage

        contents = LoadTextFile("Langs/" + langs + "/string_shoppackage");
        // This text is not trimmed, so a blank line at the start of the file shifts every package
        // by one line.
        string[] splitText = contents.Split('\n');

        for (int i = 0; i < Shop.DIC_PACKAGE.Count; ++i)
        {
            LanguageData.SHOP_PACKAGE_NAME[i] = splitText[(i * 4) + 0].Replace('|', '\n');
            LanguageData.SHOP_PACKAGE_NAME[i] = ShopPackageInfo_Replaced_String(i, LanguageData.SHOP_PACKAGE_NAME[i]).Replace('|', '\n');
            LanguageData.SHOP_PACKAGE_TAG1[i] = splitText[(i * 4) + 1].Replace('|', '\n');
            LanguageData.SHOP_PACKAGE_TAG1[i] = ShopPackageInfo_Replaced_String(i, LanguageData.SHOP_PACKAGE_TAG1[i]).Replace('|', '\n');
            LanguageData.SHOP_PACKAGE_TAG2[i] = splitText[(i * 4) + 2].Replace('|', '\n');
            LanguageData.SHOP_PACKAGE_TAG2[i] = ShopPackageInfo_Replaced_String(i, LanguageData.SHOP_PACKAGE_TAG2[i]).Replace('|', '\n');
            LanguageData.SHOP_PACKAGE_TAG3[i] = splitText[(i * 4) + 3].Replace('|', '\n');
            LanguageData.SHOP_PACKAGE_TAG3[i] = ShopPackageInfo_Replaced_String(i, LanguageData.SHOP_PACKAGE_TAG3[i]).Replace('|', '\n');
            LanguageData.SHOP_PACKAGE_TAG3[i] = LanguageData.SHOP_PACKAGE_TAG3[i].Replace('|', '\n');
        }
    }

    private static void LoadShopPeriod(string langs)
    { // 파일 위치
        string contents = string.Empty;        // @string_shopperiod

        contents = LoadTextFile("Langs/" + langs + "/string_shopperiod");
        contents = contents.Trim();
        string[] splitText = contents.Split('\n');

        // The bound is Shop.DIC_PERIOD.Count, which must not exceed the 6 slots of the period
        // arrays. Two lines per entry, name then description.
        for (int i = 0; i < Shop.DIC_PERIOD.Count; ++i)
        {
            LanguageData.SHOP_PERIOD_NAME[i] = splitText[(i * 2) + 0].Replace('|', '\n');
            LanguageData.SHOP_PERIOD_NAME[i] = ShopPeriodInfo_Replaced_String(i, LanguageData.SHOP_PERIOD_NAME[i]).Replace('|', '\n');

            LanguageData.SHOP_PERIOD_EXP[i] = splitText[(i * 2) + 1].Replace('|', '\n');
            LanguageData.SHOP_PERIOD_EXP[i] = ShopPeriodInfo_Replaced_String(i, LanguageData.SHOP_PERIOD_EXP[i]).Replace('|', '\n');
        }
    }

    private static void LoadNotification(string langs)
    { // 파일 위치
        string contents = string.Empty;        // @string_push_notificaiton

        contents = LoadTextFile("Langs/" + langs + "/string_push_notificaiton");
        contents = contents.Trim();
        string[] splitText = contents.Split('\n');

        for (int i = 0; i < LanguageData.NOTIFICATION_COUNT_TOTAL; ++i)
        {
            // Two lines per notification, title then body: 14 lines for the 7 NOTIFICATION_* ids.
            LanguageData.NOTIFICATION_TITLE_TEXT[i] = splitText[(i * 2) + 0].Replace('|', '\n');
            LanguageData.NOTIFICATION_EXP_TEXT[i] = splitText[(i * 2) + 1].Replace('|', '\n');
        }

    }
    // 파일을 스트링으로 읽어오는 함수
    private static string LoadTextFile(string fileName)
    {
        // Returns the whole text asset with its lines joined by single '\n'. A file saved with
        // "\r\n" endings therefore comes back with no '\r', so the callers' Split('\n') gives
        // clean entries. Example: "A\r\nB\r\n" becomes "A\nB".
        string Source = string.Empty;
        string strLine = string.Empty;
        StringReader stringReader = null;

        // The path is relative to a Resources folder and has no extension. Resources.Load returns
        // null for a missing asset, and reading .text on null throws NullReferenceException, which
        // stops LoadLanguageData at that file.
        TextAsset textAsset = Resources.Load(fileName, typeof(TextAsset)) as TextAsset;
        stringReader = new StringReader(textAsset.text);
        if (stringReader == null)
            return strLine;

        strLine = stringReader.ReadLine();
        while (strLine != null)
        {
            Source = Source + strLine;
            strLine = stringReader.ReadLine();
            // The separator is added only when another line follows, so the result never ends in
            // '\n'.
            if (strLine != null)
            {
                Source = Source + "\n";
            }
        }

        return Source;
    }

    /// <summary>
    /// Swaps each skill token found in the text for this monster's value from
    /// Monster.DIC_HERO[monster_id], so monster_id must have an entry there. Tokens are matched
    /// anywhere in the string, even inside longer words, and a token with no match stays as
    /// written.
    /// </summary>
    public static string MonsterInfo_Replaced_String(int monster_id, string in_string)
    {

        if (in_string.Contains("askill_type"))
            in_string = in_string.Replace("askill_type", Monster.DIC_HERO[monster_id].BASE_ASKILL_TYPE.ToString());
        // "askill_condition_time" and "askill_condition_percent" must be replaced before
        // "askill_condition" below, because that shorter token is a prefix of both. If the shorter
        // one went first, "askill_condition_time" would become the condition value followed by
        // "_time".
        if (in_string.Contains("askill_condition_time"))
            in_string = in_string.Replace("askill_condition_time", Monster.DIC_HERO[monster_id].BASE_ASKILL_CONDITION_TIME.ToString());
        if (in_string.Contains("askill_condition_percent"))
            in_string = in_string.Replace("askill_condition_percent", Monster.DIC_HERO[monster_id].BASE_ASKILL_CONDITION_PERCENT.ToString());
        if (in_string.Contains("askill_condition"))
            in_string = in_string.Replace("askill_condition", Monster.DIC_HERO[monster_id].BASE_ASKILL_CONDITION.ToString());
        if (in_string.Contains("askill_cast_time"))
            in_string = in_string.Replace("askill_cast_time", Monster.DIC_HERO[monster_id].BASE_ASKILL_CAST_TIME.ToString());
        if (in_string.Contains("askill_damage_percent"))
            in_string = in_string.Replace("askill_damage_percent", Monster.DIC_HERO[monster_id].BASE_ASKILL_DAMAGE_PERCENT.ToString());
        if (in_string.Contains("askill_range"))
            in_string = in_string.Replace("askill_range", Monster.DIC_HERO[monster_id].BASE_ASKILL_RANGE.ToString());
        if (in_string.Contains("askill_area"))
            in_string = in_string.Replace("askill_area", Monster.DIC_HERO[monster_id].BASE_ASKILL_AREA.ToString());


        if (in_string.Contains("pskill1_type"))
            in_string = in_string.Replace("pskill1_type", Monster.DIC_HERO[monster_id].BASE_PSKILL1_TYPE.ToString());
        if (in_string.Contains("pskill1_percent"))
            in_string = in_string.Replace("pskill1_percent", Monster.DIC_HERO[monster_id].BASE_PSKILL1_PERCENT.ToString());

        if (in_string.Contains("pskill2_type"))
            in_string = in_string.Replace("pskill2_type", Monster.DIC_HERO[monster_id].BASE_PSKILL2_TYPE.ToString());
        if (in_string.Contains("pskill2_condition"))
            in_string = in_string.Replace("pskill2_condition", Monster.DIC_HERO[monster_id].BASE_PSKILL2_CONDITION.ToString());
        if (in_string.Contains("pskill2_limitpercent"))
            in_string = in_string.Replace("pskill2_limitpercent", Monster.DIC_HERO[monster_id].BASE_PSKILL2_LIMITPERCENT.ToString());
        if (in_string.Contains("pskill2_percent"))
            in_string = in_string.Replace("pskill2_percent", Monster.DIC_HERO[monster_id].BASE_PSKILL2_PERCENT.ToString());
        if (in_string.Contains("pskill2_count"))
            in_string = in_string.Replace("pskill2_count", Monster.DIC_HERO[monster_id].BASE_PSKILL2_COUNT.ToString());
        if (in_string.Contains("pskill2_time"))
            in_string = in_string.Replace("pskill2_time", Monster.DIC_HERO[monster_id].BASE_PSKILL2_TIME.ToString());

        return in_string;
    }

    public static string RelicInfo_Replaced_String(int relicsIndex, string in_string)
    {
        // Fills only the placeholders for the two stats chosen by RELICS_STAT_UP_1 and
        // RELICS_STAT_UP_2, using codes 1 to 9. Tokens for other stats stay in the text as
        // written, and a code outside 1 to 9 fills nothing.
        switch (Relic.DIC_RELIC[relicsIndex].RELICS_STAT_UP_1)
        {
            case 1:
                in_string = in_string.Replace("relics_atk", Relic.DIC_RELIC[relicsIndex].RELICS_ATK.ToString());
                break;
            case 2:
                in_string = in_string.Replace("relics_hp", Relic.DIC_RELIC[relicsIndex].RELICS_HP.ToString());
                break;
            case 3:
                in_string = in_string.Replace("relics_magic", Relic.DIC_RELIC[relicsIndex].RELICS_MAGIC.ToString());
                break;
            case 4:
                in_string = in_string.Replace("relics_gold", Relic.DIC_RELIC[relicsIndex].RELICS_GOLD.ToString());
                break;
            case 5:
                in_string = in_string.Replace("relics_soul", Relic.DIC_RELIC[relicsIndex].RELICS_SOUL.ToString());
                break;
            case 6:
                in_string = in_string.Replace("relics_critical_rate", Relic.DIC_RELIC[relicsIndex].RELICS_CRITICAL_RATE.ToString());
                break;
            case 7:
                in_string = in_string.Replace("relics_critical_damage", Relic.DIC_RELIC[relicsIndex].RELICS_CRITICAL_DAMAGE.ToString());
                break;
            case 8:
                in_string = in_string.Replace("relics_reduce_damage", Relic.DIC_RELIC[relicsIndex].RELICS_REDUCE_DAMAGE.ToString());
                break;
            case 9:
                in_string = in_string.Replace("relics_manacharge", Relic.DIC_RELIC[relicsIndex].RELICS_MANACHARGE.ToString());
                break;
        }
        // If this code equals RELICS_STAT_UP_1, the token was already replaced above and this
        // switch changes nothing.
        switch (Relic.DIC_RELIC[relicsIndex].RELICS_STAT_UP_2)
        {
            case 1:
                in_string = in_string.Replace("relics_atk", Relic.DIC_RELIC[relicsIndex].RELICS_ATK.ToString());
                break;
            case 2:
                in_string = in_string.Replace("relics_hp", Relic.DIC_RELIC[relicsIndex].RELICS_HP.ToString());
                break;
            case 3:
                in_string = in_string.Replace("relics_magic", Relic.DIC_RELIC[relicsIndex].RELICS_MAGIC.ToString());
                break;
            case 4:
                in_string = in_string.Replace("relics_gold", Relic.DIC_RELIC[relicsIndex].RELICS_GOLD.ToString());
                break;
            case 5:
                in_string = in_string.Replace("relics_soul", Relic.DIC_RELIC[relicsIndex].RELICS_SOUL.ToString());
                break;
            case 6:
                in_string = in_string.Replace("relics_critical_rate", Relic.DIC_RELIC[relicsIndex].RELICS_CRITICAL_RATE.ToString());
                break;
            case 7:
                in_string = in_string.Replace("relics_critical_damage", Relic.DIC_RELIC[relicsIndex].RELICS_CRITICAL_DAMAGE.ToString());
                break;
            case 8:
                in_string = in_string.Replace("relics_reduce_damage", Relic.DIC_RELIC[relicsIndex].RELICS_REDUCE_DAMAGE.ToString());
                break;
            case 9:
                in_string = in_string.Replace("relics_manacharge", Relic.DIC_RELIC[relicsIndex].RELICS_MANACHARGE.ToString());
                break;
        }

        return in_string;

    }

    public static string SkillInfo_Replaced_String(int skill_id, string in_string)
    {
        string retString = string.Empty;
        float skill_level = 2.0f;


        // The token always becomes 1.0f.ToString(), which is "1"; skill_id has no effect on the
        // result.
        if (in_string.Contains("index_level"))
        {
            skill_level = 1.0f;
            in_string = in_string.Replace("index_level", skill_level.ToString());
        }


        retString = in_string;

        return retString;
    }

    public static string ShopItemInfo_Replaced_String(int shopitem_id, string in_string)
    {
        int number_temp = 0;

        if (in_string.Contains("reward_amount"))
        {
            number_temp = Shop.DIC_ITEM[shopitem_id].GetRewardAmount();
            in_string = in_string.Replace("reward_amount", number_temp.ToString());
        }

        // "multiply", "duration" and "cooltime" are plain words. They are replaced wherever they
        // occur in the text, not only where they are meant as placeholders.
        if (in_string.Contains("multiply"))
        {
            number_temp = Shop.DIC_ITEM[shopitem_id].GetMultiply();
            in_string = in_string.Replace("multiply", number_temp.ToString());
        }

        if (in_string.Contains("duration"))
        {
            number_temp = Shop.DIC_ITEM[shopitem_id].GetDuration();
            in_string = in_string.Replace("duration", number_temp.ToString());
        }

        if (in_string.Contains("cooltime"))
        {
            number_temp = Shop.DIC_ITEM[shopitem_id].GetCooltime();
            in_string = in_string.Replace("cooltime", number_temp.ToString());
        }

        if (in_string.Contains("buy_type"))
        {
            number_temp = Shop.DIC_ITEM[shopitem_id].GetBuyType();
            in_string = in_string.Replace("buy_type", number_temp.ToString());
        }

        if (in_string.Contains("buy_price"))
        {
            number_temp = Shop.DIC_ITEM[shopitem_id].GetBuyPrice();
            in_string = in_string.Replace("buy_price", number_temp.ToString());
        }

        return in_string;

    }

    public static string ShopRubyInfo_Replaced_String(int shopruby_id, string in_string)
    {
        int number_temp = 0;

        // Values come from Shop.DIC_RUBY[shopruby_id], which must exist for each of the 9 ruby
        // entries.
        if (in_string.Contains("benefit_ruby"))
        {
            number_temp = Shop.DIC_RUBY[shopruby_id].GetBenefitRuby();
            in_string = in_string.Replace("benefit_ruby", number_temp.ToString());
        }

        if (in_string.Contains("cooltime"))
        {
            number_temp = Shop.DIC_RUBY[shopruby_id].GetCooltime();
            in_string = in_string.Replace("cooltime", number_temp.ToString());
        }

        if (in_string.Contains("ruby_count"))
        {
            number_temp = Shop.DIC_RUBY[shopruby_id].GetRubyCount();
            in_string = in_string.Replace("ruby_count", number_temp.ToString());
        }

        if (in_string.Contains("buy_type"))
        {
            number_temp = Shop.DIC_RUBY[shopruby_id].GetBuyType();
            in_string = in_string.Replace("buy_type", number_temp.ToString());
        }

        return in_string;

    }

    public static string ShopPackageInfo_Replaced_String(int shoppackage_id, string in_string)
    {
        int number_temp = 0;

        // Values come from Shop.DIC_PACKAGE[shoppackage_id].
        if (in_string.Contains("monsterslot_count"))
        {
            number_temp = Shop.DIC_PACKAGE[shoppackage_id].GetMonsterslotCount();
            in_string = in_string.Replace("monsterslot_count", number_temp.ToString());
        }

        if (in_string.Contains("relicsslot_count"))
        {
            number_temp = Shop.DIC_PACKAGE[shoppackage_id].GetRelicsslotCount();
            in_string = in_string.Replace("relicsslot_count", number_temp.ToString());
        }

        if (in_string.Contains("monster_tier"))
        {
            number_temp = Shop.DIC_PACKAGE[shoppackage_id].GetMonsterTier();
            in_string = in_string.Replace("monster_tier", number_temp.ToString());
        }

        if (in_string.Contains("relics_tier"))
        {
            number_temp = Shop.DIC_PACKAGE[shoppackage_id].GetRelicsTier();
            in_string = in_string.Replace("relics_tier", number_temp.ToString());

        }

        if (in_string.Contains("monster_count"))
        {
            number_temp = Shop.DIC_PACKAGE[shoppackage_id].GetMonsterCount();
            in_string = in_string.Replace("monster_count", number_temp.ToString());
        }

        if (in_string.Contains("relics_count"))
        {
            number_temp = Shop.DIC_PACKAGE[shoppackage_id].GetRelicsCount();
            in_string = in_string.Replace("relics_count", number_temp.ToString());
        }


        return in_string;

    }

    public static string ShopPeriodInfo_Replaced_String(int shoperiod_id, string in_string)
    {

        int number_temp = 0;

        // Values come from Shop.DIC_PERIOD[shoperiod_id].
        if (in_string.Contains("ruby_count"))
        {
            number_temp = Shop.DIC_PERIOD[shoperiod_id].GetRubyCount();
            in_string = in_string.Replace("ruby_count", number_temp.ToString());
        }

        if (in_string.Contains("multiply"))
        {
            number_temp = Shop.DIC_PERIOD[shoperiod_id].GetMultiply();
            in_string = in_string.Replace("multiply", number_temp.ToString());
        }

        // "step" is matched anywhere, so any word in a period text that contains those four
        // letters also gets them replaced by the number.
        if (in_string.Contains("step"))
        {
            number_temp = Shop.DIC_PERIOD[shoperiod_id].GetStep();
            in_string = in_string.Replace("step", number_temp.ToString());
        }

        if (in_string.Contains("ironbar_count"))
        {
            number_temp = Shop.DIC_PERIOD[shoperiod_id].GetIronbarCount();
            in_string = in_string.Replace("ironbar_count", number_temp.ToString());
        }

        return in_string;
    }




}
