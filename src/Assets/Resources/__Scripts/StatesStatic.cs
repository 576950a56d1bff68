/*
 * Game-wide tuning values: animation and movement speeds, UI colors, and fixed constants for
 * resources, server item types, modes, stats, mining, dungeons and monster placement. StatesSpeed
 * holds shared mutable speed state. UpdateSpeed rewrites it from a speed grade, and every reader
 * sees the new values only after that call. The other two classes only store values and run no
 * logic.
 */
using UnityEngine;

public static class StatesSpeed
{
	// 기준 스피드가 변경되면 밑에 값들도 변경되어야 하므로 반드시 변경해주자.
	public static Vector3 POPUP_OPEN = new Vector3(10f, 10f);
	public static Vector3 POPUP_CLOSE = new Vector3(10f, 10f);
	public static Vector3 RESOURCE_EFFECT = new Vector3(5f, 5f); // 드랍 코인 몇초동안 날라갈지
	public static float HIDE_LV_UP = 1.5f;
	public const float ATTACK_BASE_DELEY_SPEED = 1f;
	public const float ATTACK_BASE_DELEY_SPEED_OFFSET = 0.2f; // 랜덤 지연 값
	public static float BASE_DELEY_RANDOM_OFFSET = 0.1f;
	/// <summary>
	/// Root multiplier for the derived speeds. The initializers below read it in textual order, so
	/// at startup BASE_SPINE_ANI_SPEED is 1.2, BASE_MONSTER_MOVE is 0.6 and
	/// ATTACKED_SPINE_ANI_SPEED is 2.4.
	/// </summary>
	public static float BASE_WEIGHTED_SPEED = 1f;
	public static float BASE_SPINE_ANI_SPEED = 1.2f * BASE_WEIGHTED_SPEED; 
	public static float BASE_MONSTER_MOVE = 0.5f * BASE_SPINE_ANI_SPEED;
	public static float ATTACKED_SPINE_ANI_SPEED = BASE_SPINE_ANI_SPEED * 2f;
	public static float BULLET_STRAIGHT_ANI_SPEED = 5f * BASE_WEIGHTED_SPEED;
	public static float BULLET_LERP_ANI_SPEED = 30f * BASE_WEIGHTED_SPEED;
	/// <summary>
	/// Divides instead of multiplies, so this value shrinks as the weighted speed grows: at startup
	/// it is 0.5, and at weighted 4 it is 0.125.
	/// </summary>
	public static float BULLET_SLERP_ANI_SPEED = 0.5f / BASE_WEIGHTED_SPEED;
	public static Vector3 BASE_TEXT_EXP_MOVE = new Vector3 (-1f, 0f, 0f);

	/// <summary>
	/// Recomputes the speed fields from a grade. Popup, resource-effect and level-up hide values
	/// are left unchanged.
	/// </summary>
	public static void UpdateSpeed(int tempSpeedGrade)
	{
		// A grade of -1 means "use the current buff grade" rather than an explicit one.
		if (tempSpeedGrade == -1) {

			tempSpeedGrade = StatesBuff.SPEED_GRADE;

		}

		// Only 150, 250 and 500 change the result. Any other grade, including 100, gives monster
		// move 0.8 and weighted speed 1.4.
		switch (tempSpeedGrade) {
		case 100:
			BASE_MONSTER_MOVE = 0.8f;
			BASE_WEIGHTED_SPEED = 1.4f;
			break;
		case 150:
			BASE_MONSTER_MOVE = 2f;
			BASE_WEIGHTED_SPEED = 2f;
			break;
		case 250:
			BASE_MONSTER_MOVE = 4f;
			BASE_WEIGHTED_SPEED = 3f;
			break;
		case 500:
			BASE_MONSTER_MOVE = 8f;
			BASE_WEIGHTED_SPEED = 4f;
			break;
		default:
			BASE_MONSTER_MOVE = 0.8f;
			BASE_WEIGHTED_SPEED = 1.4f;
			break;
		}

		// After this call the spine speed equals the weighted speed without the 1.2 startup
		// factor, and BASE_MONSTER_MOVE comes from the table above instead of from the spine
		// speed. Example for grade 250: weighted 3, spine 3, attacked 6, straight 15, lerp 90,
		// slerp about 0.167, delay offset about 0.033.
		BASE_SPINE_ANI_SPEED = BASE_WEIGHTED_SPEED;
		ATTACKED_SPINE_ANI_SPEED = BASE_SPINE_ANI_SPEED * 2f;
		BULLET_STRAIGHT_ANI_SPEED = 5f * BASE_WEIGHTED_SPEED;
		BULLET_LERP_ANI_SPEED = 30f * BASE_WEIGHTED_SPEED;
		BULLET_SLERP_ANI_SPEED = 0.5f / BASE_WEIGHTED_SPEED;
		BASE_DELEY_RANDOM_OFFSET = 0.1f / BASE_WEIGHTED_SPEED;
	}

}

public static class StatesColor
{
	public static Color32 WHITE = new Color32(255, 255, 255, 255);
	public static Color32 SKILL_INACTIVE = new Color32 (124, 124, 124, 255);

	public static Color32 TEXT_GREEN = new Color32(0, 174, 13, 255);
	public static Color32 TEXT_RED = new Color32(255, 0, 0, 255);
	public static Color32 TEXT_PINK = new Color32(218, 13, 203, 255);

	/// <summary>
	/// Damage color codes are plain ints selecting a text color, not Color32 values.
	/// </summary>
	public const int DAMAGE_WHITE = 0;
	public const int DAMAGE_YELLOW = 1;
	public const int DAMAGE_RED = 2;
	
}

public static class StatesConst
{
	public const bool IS_UPDATE = true;
	public const string ID_FOR_DEBUG = "tester001";

	public const bool IS_LOAD_LOCAL_FOR_DEBUG = false;
	public const bool IS_LOAD_LOCAL_FOR_RECORD 		= false;

	// 공통
	public const string VERSION_ORI = "V100";
	public const int VERSION = 393;
	public const int NOTICE_VERSION = 5;

	/// <summary>
	/// TRUE and FALSE are 1 and 2, so a stored 0 matches neither.
	/// </summary>
	public const int TRUE 	= 1;
	public const int FALSE 	= 2;
	public const string URL = "";	//업데이트 설치 링크

	public const string UNDEFINE = "UNDEFINE";
	public const string UNKNOWN = "unknown";

	// 리소스 인덱스 (소스폴더 ResourceImage 순서와 동일해야함)
	public const int GOLD 			= 0;
	/// <summary>
	/// These indices address the same slots as the RESOURCE names below: 0 gold, 1 "gem", 2 soul, 3
	/// iron. Indices 4 to 6 have no entry there.
	/// </summary>
	public const int RUBY 			= 1;
	public const int SOUL			= 2;
	public const int IRON 			= 3;
	public const int RELICS			= 4;
	public const int MONSTER		= 5;
	public const int DICE_TICKET	= 6;

	// 상품권 서버 사용 형식
	public const string SERVER_USE_TYPE_1_REBIRTH = "rebirth"; // 패배시 부활
	public const string SERVER_USE_TYPE_1_BUFF_SPEED = "buff_speed";
	public const string SERVER_USE_TYPE_1_BUFF_ITEM = "buff_item";
	public const string SERVER_USE_TYPE_1_GOLD	= "buff_gold";
	public const string SERVER_USE_TYPE_1_COOLTIME = "buff_cooltime"; 
	public const string SERVER_USE_TYPE_1_RUBY 	= "ruby_item";
	public const string SERVER_USE_TYPE_1_TELEPORT = "teleport";
	public const string SERVER_USE_TYPE_1_DICE_TICKET = "dice";
	public const string SERVER_USE_TYPE_1_BUFF_SPEED_TERM = "buff_speed_term";		// 스피드업 기간제
	public const string SERVER_USE_TYPE_1_BUFF_ITEM_TERM = "buff_item_term";		// 아이템확률업 기간제
	public const string SERVER_USE_TYPE_1_BUFF_WARP_TERM = "buff_warp_term";		// 워프기간제
	public const string SERVER_USE_TYPE_1_BUFF_SOUL_TERM = "buff_soul_term";		// 영혼획득량업 기간제
	public const string SERVER_USE_TYPE_1_BUFF_TRINITY_TERM = "buff_trinity_term";	// 트리니티 기간제
	public const string SERVER_USE_TYPE_1_DAILY	= "term_ruby_iron_1000";
	/// <summary>
	/// The TYPE_2 strings name how an item is paid for or obtained, separately from the TYPE_1
	/// strings that name what it is.
	/// </summary>
	public const string SERVER_USE_TYPE_2_ADS = "ads";
	public const string SERVER_USE_TYPE_2_NORMAL = "normal";
	public const string SERVER_USE_TYPE_2_RUBY = "ruby";
	public const string SERVER_USE_TYPE_2_CASH = "cash";
	// 서버 지정 형식
	public const string SERVER_GET_TYPE_1_SECRET = "secret"; 				// 소환석
	public const string SERVER_GET_TYPE_1_QUEST_DAILY = "quest_daily"; 		// 일일퀘스트 보상 (중복 없음)
	public const string SERVER_GET_TYPE_1_QUEST_ACHIEVEMENT = "quest_achievement";// 업적 보상 (중복 획득가능)
	public const string SERVER_GET_TYPE_1_MIMIC = "mimic";					// 미믹
	/// <summary>
	/// Same string as SERVER_USE_TYPE_1_DICE_TICKET, so the value alone does not tell use and get
	/// apart.
	/// </summary>
	public const string SERVER_GET_TYPE_1_DICE	= "dice";

	// 리스트 타입
	public const int LIST_TYPE_NONE		= -1;
	public const int LIST_TYPE_BATTLE	= 0;
	public const int LIST_TYPE_GARAGE	= 1;

	// 종료 모드
	public const int MODE_STAGE 		= 0;
	public const int MODE_DUNGEON 		= 1;
	public const int MODE_END_PVP 		= 2;
	public const int MODE_END_DANTE		= 3;
	public const int MODE_END_STAGE		= 4;
	public const int MODE_END_ROUND		= 5;
	public const int MODE_END_CURSE		= 6;
	/// <summary>
	/// 99 sits apart from the consecutive 0 to 6 range.
	/// </summary>
	public const int MODE_SCENARIO		= 99;

	// 그래픽 옵션
	public const int QUALITY_LOW = 0;
	public const int QUALITY_MEDIUM = 1;
	public const int QUALITY_HIGH = 2;

	public enum STAT {

		NONE = 0,
		ATK = 1,
		HP = 2,
		MAGIC = 3,

		GOLD = 4,
		SOUL = 5,

		CRITICAL_RATE = 6,
		CRITICAL_DAMAGE = 7,

		REDUCE_DAMAGE = 8,
		MANACHARGE = 9,

		/// <summary>
		/// MAX is one past the last real stat, usable as a count or loop bound.
		/// </summary>
		MAX = 10,

	}

	// 데미지
	public const int REBIRTH_TYPE_BASE = 0;
	/// <summary>
	/// Rebirth type 0, 1 and 2 line up with REBIRTH_MULTIPLY_BASE, _ADS and _RUBY below: 1.0x, 1.5x
	/// and 3.0x.
	/// </summary>
	public const int REBIRTH_TYPE_ADS = 1;
	public const int REBIRTH_TYPE_RUBY = 2;

	public const float REBIRTH_MULTIPLY_BASE = 1.0f;
	public const float REBIRTH_MULTIPLY_ADS = 1.5f;
	public const float REBIRTH_MULTIPLY_RUBY = 3.0f;

	public const int REBIRTH_MULTIPLY_RUBY_PRICE = 800;

	// 기본 값
	public static string[] RESOURCE = {"gold","gem","soul","iron"};

	public const int INDEX_UNKNOWN = 0;

	public const ulong DEFAULT_RUBY 					= 500;
	public const ulong DEFAULT_GOLD						= 5000;
	public const ulong DEFAULT_SOUL 					= 0;
	public const ulong DEFAULT_IRON 					= 10;
	public const ulong DEFAULT_DICE_TICKET				= 3;

	public const int DEFAULT_MONST_LIST_COUNT			= 6;
	public const int DEFAULT_RELIC_LIST_COUNT			= 3;

	public const int DEFAULT_MINE_LIST_COUNT			= 2;
	public const int DEFAULT_TRAINING_LIST_COUNT		= 2;

	public const int DEFAULT_MONSTER_REFRESH_TIME		= 3600; // 갱신 시간 (초)
	public const int DEFAULT_RELIC_REFRESH_TIME			= 3600; // 갱신 시간 (초)
	public const int DEFAULT_PVP_REFRESH_TIME			= 3600; // 갱신 시간 (초)

	// 미믹
	public const int MIMIC_APPEAR_PROB					= 10; // 미믹 등장 확률 (결과의 약 10% 정도)
	/// <summary>
	/// Gold, ruby and dice ticket rates sum to 100. MIMIC_RATE_ADS is outside that total.
	/// </summary>
	public const int MIMIC_RATE_GOLD					= 47;
	public const int MIMIC_RATE_RUBY					= 47; // 합쳐서 94% 47+47 = 94
	public const int MIMIC_RATE_DICE_TICKET				= 6; // 6% 94+6 = 100
	public const int MIMIC_RATE_ADS						= 30;

	// 부활
	public const int REBIRTH_MIN_STAGE					= 51; // 부활 가능 최소 스테이지

	// 터치 시 얻는 비율
	public const int SOUL_BUTTON = 1;
	public const int GOLD_BUTTON = 2;

	// 레벨업 선택
	public const int LV_UP_1 = 1;
	public const int LV_UP_10 = 10;
	public const int LV_UP_100 = 100;
	public const int LV_UP_1000 = 1000;
	public const int LV_UP_10000 = 10000;
	public const int LV_UP_MAX = 99999;

	// 몬스터
	public const int MONSTER_HERO_INDEX_OFFSET			= 0;
	/// <summary>
	/// Offsets split monster indices into ranges: heroes from 0, minions from 1000, bosses from
	/// 2000.
	/// </summary>
	public const int MONSTER_MINION_INDEX_OFFSET		= 1000;
	public const int MONSTER_BOSS_INDEX_OFFSET			= 2000;

	public const int MONSTER_MAX_GOLD_LEVEL 			= 100000;
	public const int MONSTER_MAX_SOUL_LEVEL 			= 100000;

	public const int MINE_MAX_GOLD_LEVEL 				= 10000;
	public const int MINE_MAX_SOUL_LEVEL 				= 10000;

	public const int MONSTER_MAX_GRADE					= 6; 	// 몬스터 최대 진화 단계

	// 몬스터 분류
	public const int MONSTER_TYPE_HERO					= 1; 	// 영웅
	public const int MONSTER_TYPE_BOSS					= 2; 	// 보스
	public const int MONSTER_TYPE_MINION				= 3; 	// 일반

	// 슬롯
	public const int MONSTER_SLOT_BATTLE				= 0;
	public const int MONSTER_SLOT_GARAGE				= 1;

	// 레벨업
	public const int ADD_MONSTER_ENABLE					= 0;
	public const int ADD_MONSTER_MAX_SLOT				= 1;
	public const int ADD_MONSTER_OVER_COUNT				= 2;

	public const int ADD_RELIC_ENABLE					= 0;
	public const int ADD_RELIC_MAX_SLOT					= 1;
	public const int ADD_RELIC_OVER_COUNT				= 2;

	// 닉네임 변경 기본 가격
	public const int RE_RU_CHANG_NICK					= 3000;

	// 스타트모드 공격자
	public static Vector2 MONSTER_OFFSET_MIN_USER_POS	= new Vector2(-3f, 1.63f);
	public static Vector2 MONSTER_OFFSET_MAX_USER_POS	= new Vector2(-1.1f, 2.73f);

	public static Vector2 MONSTER_OFFSET_MIN_ENEMY_POS	= new Vector2(0.5f, 1.63f);
	public static Vector2 MONSTER_OFFSET_MAX_ENEMY_POS	= new Vector2(1.5f, 2.73f);

	// 종료데이터 UI
	public static Vector3 POS_TEXT_START_EXP			= new Vector3(835f, 0, 0);
	public static Vector3 POS_TEXT_BASE_EXP				= new Vector3(235f, 0, 0);

	// 스탯 상한
	public const int MAX_STAT_CRITICAL_RATE				= 60;
	public const int MAX_STAT_REDUCE_DAMAGE				= 50;
	public const int MAX_STAT_MANACHARGE				= 60;
	public const int MAX_STAT_GOLD						= 2500;
	public const int MAX_STAT_SOUL						= 2500;

	// 장비
	public const int MAX_EQUIPMENT_COUNT				= 1000;

	// 채광
	public const int MINE_BASE_COOL_TIME				= 26;

	/// <summary>
	/// Three positions per mine layout, paired by index with the MINE_SPINE_FLIP arrays of the same
	/// layout. Keep lengths equal when editing.
	/// </summary>
	public static Vector3[] MINE_SPINE_POS_1			= new Vector3[]{
		new Vector3(-56.8f, -40f, 0),
		new Vector3(-8.2f, -10.1f, 0),
		new Vector3(60.5f, -45.4f, 0)
	};

	public static Vector3[] MINE_SPINE_POS_2			= new Vector3[]{
		new Vector3(-75.3f, -40, 0),
		new Vector3(-29.4f, -8.3f, 0),
		new Vector3(57.8f, -12.4f, 0)
	};

	public static bool[] MINE_SPINE_FLIP_1			= new bool[]{
		false,
		true,
		false
	};

	public static bool[] MINE_SPINE_FLIP_2			= new bool[]{
		true,
		true,
		true
	};

	// 던전
	public const int DUNGEON_BASE_COOL_TIME				= 30 * 60; // 30분

	// 장비 제작 재료 갯수
	public const int EQUIPMENT_MATERIAL_COUNT			= 5;

	// 몬스터 딜레이
	public const float MONSTER_CREATE_DELEY_SINGLE		= 0.2f; 	// 몬스터 등장시 딜레이 (싱글)
	/// <summary>
	/// The team delay is twice the single one.
	/// </summary>
	public const float MONSTER_CREATE_DELEY_TEAM		= 0.4f; 	// 몬스터 등장시 딜레이 (팀)

	public const float MONSTER_RANGE_OFFSET				= 2.465f; 	// 몬스터 거리 오프셋
	public const float MONSTER_RANGE_KNOCKBACK_MAX		= 0.40567952f; 	// 넉백 거리 오프셋
	/// <summary>
	/// Exactly one third of the max knockback: 0.40567952 / 3 = 0.1352265.
	/// </summary>
	public const float MONSTER_RANGE_KNOCKBACK_ONE_THIRD= 0.1352265f; 	// 넉백 거리 오프셋
	/// <summary>
	/// Exactly one quarter of the max knockback: 0.40567952 / 4 = 0.10141988.
	/// </summary>
	public const float MONSTER_RANGE_KNOCKBACK_BASE		= 0.10141988f; 	// 넉백 거리 오프셋

	// 튜토리얼
	public const int TUTORIAL_MAX_STEP_NORMAL			= 38;
	public const int TUTORIAL_MAX_STEP_SPECIAL			= 2;
}
