/*
 * Runs the battle scene for each play mode that StatesCurrent.MAIN_PLAY_MODE selects: the normal
 * stage climb (0), dungeon (1), PVP (2), Dante (3), round (5), cursed mine (6) and the tutorial
 * (99). InitStage fills the battle-data lists USER_MONSTER and WAVE_MONSTER and their spawn
 * positions, and StartStage then starts coroutines that turn those entries into scene objects kept
 * in PlayerMonsters and EnemyMonsters. Deaths reported through SetDeadMonster advance waves and
 * end the battle in StageClear or StageFail. Those either rebuild the scene through CoStageChange
 * or pass the result to popups and server calls. Mode switches go through CoWaitDoneStageLoad and
 * CoGameModeChange, and a watchdog coroutine restarts or ends a battle once no damage has been
 * shown for about 13 seconds. Other components ask for targets, counts and per-monster stats
 * through the public Find*, Get* and Show* methods.
 */
using Facebook.Unity;
using Firebase.Messaging;
using GPresto.Protector.Variables;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Derives from Singleton, so there is one manager per scene, and every spawn, death report and
/// target query of a battle goes through this one instance and its shared lists.
/// </summary>
public class Manager_StagePlay : Singleton<Manager_StagePlay> {
    public interface IGoldUp { 
        void UpdateGoldButton();
    }
    public MainCam mainCam;
    public GameObject PlayView;

    /// <summary>
    /// Parallel arrays indexed by background number: entry i of each BG_* array belongs to
    /// BackGroundBase[i]. LoadBackground loops up to BackGroundBase.Length over BG_BeforeFar and
    /// BG_AfterFar, so those arrays need at least as many entries as BackGroundBase.
    /// </summary>
    public GameObject[] BackGroundBase;
    public Transform[] BG_Fix;
    public Transform[] BG_BeforeNormal;
    public Transform[] BG_CurrentNormal;
    public Transform[] BG_AfterNormal;
    public Transform[] BG_BeforeFar;
    public Transform[] BG_CurrentFar;
    public Transform[] BG_AfterFar;

    public GameObject UI_Menu_TopStageNormal;
    public GameObject UI_Menu_TopStageDungeon;
    public GameObject UI_Menu_TopStageContentPvp;
    public GameObject UI_Menu_TopStageCursed;
    public GameObject UI_Menu_LeftSide;
    public GameObject UI_Menu_Booty;
    public GameObject UI_Skill_MiddleTopSkillBar;
    public GameObject UI_TextExp_MonsterCountExp;
    public GameObject MiddleTopStatBar;
    public GameObject MiddleTopDungeonTitle;
    public GameObject MiddleTopContentPvpTitle;
    public GameObject MiddleTopContentCursedTitle;
    public GameObject MiddleBottom;
    public GameObject MiddleBottomMonsterList;

    public GameObject BtClosePvp;
    public GameObject BtCloseDungeon;
    public GameObject BtCloseCursed;

    public BattleMonsterCount PlayerMonsterCount;
    public BattleMonsterCount EnemyMonsterCount;
    public GameObject DoorOpen;
    public GameObject DoorClose;

    public DungeonProgressUI ScripDungeonProgressUI;
    public PVPProgressUI ScripPVPProgressUI;

    /// <summary>
    /// Skill prefabs. PrefSkillBullet is reached only through PrefSkillIndex, and AddMonster and
    /// AddDoll use PrefSkillCast[1] as the summon effect for the isDraugr case.
    /// </summary>
    public GameObject[] PrefSkillBullet;
    public GameObject[] PrefSkillCast;
    public GameObject[] PrefSkillEffect;
    public GameObject[] PrefPassive2Effect;
    /// <summary>
    /// Maps a skill dictionary index to a slot in PrefSkillBullet; filled by InitPrefSkillIndex, so
    /// GetSkillIndex throws for any index not added there.
    /// </summary>
    Dictionary<int, int> PrefSkillIndex;

    /// <summary>
    /// Prefab tables that AppearHero picks from after GetOffsetIndex folds a dictionary index into
    /// an array slot; the sizes come from the Monster dictionary limits, so an offset at or past
    /// them throws.
    /// </summary>
    public GameObject[] PrefMonster = new GameObject[Monster.DIC_HERO_MAX];
    public GameObject[] PrefMonsterBoss = new GameObject[Monster.DIC_BOSS_MAX];
    public GameObject[] PrefMonsterMinion = new GameObject[Monster.DIC_MINION_MAX];
    public GameObject PrefMimic;
    /// <summary>
    /// Holds the mimic spawned by StartStage so that the next successful roll destroys the old one
    /// before creating a new one; at most one exists at a time.
    /// </summary>
    GameObject CurrentMimic;

    public GameObject Effect_Transformation;
    public GameObject Effect_Miss;
    public GameObject Effect_Coin;
    public GameObject Effect_Dead;
    public GameObject Effect_Dead_Boss;
    public GameObject Effect_Critical;
    public GameObject Effect_Heal;
    public GameObject Effect_HealMana;
    public GameObject Effect_CreatePlayer;
    public GameObject Effect_CreateEnemy;
    public GameObject Effect_Hit;
    public GameObject Effect_Comment;
    public GameObject Effect_DeadSoul;
    public GameObject Effect_SimpleBomb;

    public GameObject Digit_DrawWhite;
    public GameObject Digit_DrawYellow;
    public GameObject Digit_DrawRed;

    public GameObject HerosPlayer;
    public GameObject HerosEnemy;
    public GameObject BgStageChange;

    public StageStart StageStartUI;

    /// <summary>
    /// Handles of the two spawn coroutines. They are kept so StartStage, ResetStage and
    /// CancelStageLoad can stop an unfinished spawn before a new stage starts adding to the same
    /// lists.
    /// </summary>
    Coroutine CoAppendPlayerMonsters = null;
    Coroutine CoAppendEnemyMonsters = null;

    /// <summary>
    /// Handle of the watchdog coroutine; StartStage stops the old one before starting another, so
    /// only one counts down at a time.
    /// </summary>
    Coroutine CoPlayExceptionCheck = null;


    /// <summary>
    /// True from StartStage until StageClear, StageFail or StageWarp. CoExceptionCheck only counts
    /// down while it is set, and CoAppearEnemyHero only arms the wave timer when it is set.
    /// </summary>
    bool IS_GAME_PLAY = false;
    /// <summary>
    /// Start value of the watchdog in seconds. CoExceptionCheck subtracts one per real second and
    /// gives up when the value drops below zero, so 13 seconds without a ShowDamage call trigger
    /// ResetGameStageForException.
    /// </summary>
    const int MAX_EXCEPTION_TIME = 12;
    int CURRENT_EXCEPTION_TIME = MAX_EXCEPTION_TIME;

    /// <summary>
    /// Target for the player side: the living enemy object furthest to the left, recomputed every
    /// frame by FindTarget; null when no enemy is alive.
    /// </summary>
    [HideInInspector]
    public GameObject PlayerTarget = null;
    /// <summary>
    /// Target for the enemy side: the living player object furthest to the right; FindTarget also
    /// points the camera at it.
    /// </summary>
    [HideInInspector]
    public GameObject EnemyTarget = null;
    [HideInInspector]
    public Transform PlayerTargetTrans = null;
    /// <summary>
    /// Index into EnemyMonsters of PlayerTarget; it keeps its last value when no target is found,
    /// so read it only while PlayerTarget is not null.
    /// </summary>
    [HideInInspector]
    public int PlayerTargetIndex = 0;
    [HideInInspector]
    public Transform EnemyTargetTrans = null;
    /// <summary>
    /// Index into PlayerMonsters of EnemyTarget, with the same stale-value rule as
    /// PlayerTargetIndex.
    /// </summary>
    [HideInInspector]
    public int EnemyTargetIndex = 0;

    /// <summary>
    /// Scene objects of the player side, appended in spawn order. The battleIndex and list-index
    /// arguments of the heal methods and the indices returned by the FindTargetList* methods refer
    /// to positions in this list or in EnemyMonsters.
    /// </summary>
    [HideInInspector]
    public List<GameObject> PlayerMonsters = new List<GameObject>();
    [HideInInspector]
    public List<GameObject> EnemyMonsters = new List<GameObject>();
    /// <summary>
    /// Doll objects made by AddDoll. They are finished along with the main lists in ClearPlayerList
    /// and ClearEnemyList, but no targeting, healing or counting method scans them.
    /// </summary>
    [HideInInspector]
    public List<GameObject> PlayerMonstersDummy = new List<GameObject>();
    [HideInInspector]
    public List<GameObject> EnemyMonstersDummy = new List<GameObject>();
    /// <summary>
    /// Latch set once StageClear, StageFail or StageWarp starts. SetDeadMonster checks it so later
    /// deaths in the same battle do not end the stage twice or call more waves; InitStage clears
    /// it.
    /// </summary>
    bool IsStageClearAsync = false;
    /// <summary>
    /// True once InitStage has finished loading. CancelStageLoad clears it while a mode change is
    /// pending, and SetDeadMonster, ShowBattleModeListUpdate and the Get*ByWaveIndx getters do
    /// nothing while it is false.
    /// </summary>
    bool DoneStageLoad = false;
    /// <summary>
    /// False while CoGameModeChange runs; every mode-start method drops its request unless this is
    /// true. Start sets it, so the first switch is accepted.
    /// </summary>
    bool DoneModeChange = false;
    /// <summary>
    /// Seconds after a wave starts before CallNextWave forces the next one; -1 disables the timer,
    /// as LoadPvpInfo does.
    /// </summary>
    float NextWaveTime = 0.0f;
    /// <summary>
    /// Counts captured at load time. The spawn coroutines loop only up to these, so clones added
    /// later by AddMonster are not spawned again. The cursed mine raises WAVE_MONSTER_COUNT each
    /// wave so the new entries get spawned.
    /// </summary>
    int USER_MONSTER_COUNT = 0;
    int WAVE_MONSTER_COUNT = 0;
    /// <summary>
    /// CurrenPVPInfoIndex picks the opponent in the PVP or round user list. CurrentStagenInfoIndex
    /// indexes STAGE_INFO, DUNGEON_INFO or DANTE_INFO depending on the mode and also serves as the
    /// dungeon background number.
    /// </summary>
    int CurrenPVPInfoIndex = 0;
    int CurrentStagenInfoIndex = 0;
    /// <summary>
    /// -1 until the first normal stage. It is kept between stages, so the normal-mode background
    /// only changes on stages that are multiples of five.
    /// </summary>
    int BackgroundIndex = -1;
    /// <summary>
    /// False while CoAppearEnemyHero is still spawning, true after it has walked all wave entries.
    /// </summary>
    bool IsDonWaveMonster = false;

    /// <summary>
    /// Sums of max HP used as denominators for the PVP HP bars; ShowBattleModeListUpdate skips the
    /// bar while a sum is zero.
    /// </summary>
    ulong TOTAL_PLAYER_MAX_HP = 0;
    ulong TOTAL_ENEMY_MAX_HP = 0;

    /// <summary>
    /// One flag per wave number, set when that wave's spawn starts. CallNextWave checks the next
    /// wave's flag, so a wave is spawned once even when both the timer and a wave clear ask for it.
    /// With 1000 entries, CallNextWave stops advancing at wave 999.
    /// </summary>
    bool[] WaveCall = new bool[1000];
    /// <summary>
    /// Battle data for both sides. Entry i of USER_MONSTER pairs with UserMonsterPos[i], and entry
    /// i of WAVE_MONSTER with WaveMonsterPos[i]. The *_DUMMY lists hold doll data from AddDoll,
    /// kept apart so that the death and wave checks ignore dolls.
    /// </summary>
    List<MonsterBattle> USER_MONSTER = new List<MonsterBattle>();
    List<MonsterBattle> WAVE_MONSTER = new List<MonsterBattle>();
    List<MonsterBattle> USER_MONSTER_DUMMY = new List<MonsterBattle>();
    List<MonsterBattle> WAVE_MONSTER_DUMMY = new List<MonsterBattle>();
    /// <summary>
    /// Spawn positions: pos is where the monster appears, index is its battle-list index, and order
    /// is the render sorting order derived from pos.y.
    /// </summary>
    List<MonsterPos> UserMonsterPos = new List<MonsterPos>();
    List<MonsterPos> WaveMonsterPos = new List<MonsterPos>();

    /// <summary>
    /// Pool sizes used in Start: 30 objects for most effects and digit draws, 10 for dead-soul
    /// effects.
    /// </summary>
    const int POOL_COUNT_NORMAL = 30;
    const int POOL_COUNT_DEAD_SOUL = 10;
    /// <summary>
    /// Fixed BackGroundBase entries for the PVP/round/tutorial, cursed mine and Dante modes;
    /// LoadBackground keeps the last three entries out of the random pick for normal stages.
    /// </summary>
    const int BG_PVP = 8;
    const int BG_CURSE = 9;
    const int BG_DANTE = 10;

    /// <summary>
    /// Kills in the current cursed-mine run; reset when the mode starts and sent to the server by
    /// StageFail.
    /// </summary>
    ulong KILL_COUNT = 0;

    /// <summary>
    /// Three speech-bubble objects reused by ShowComment; a fourth bubble request while all three
    /// are showing is dropped.
    /// </summary>
    GameObject[] CommentObj = new GameObject[3];

    /// <summary>
    /// Mail payload rebuilt by UpdateServerMessage before each Dante monster or relic reward is
    /// sent.
    /// </summary>
    ServerMessage MessageForMonsAndRelics = new ServerMessage();

    // Use this for initialization
    void Start() {
        // Pools are created once for the scene's lifetime; every Show* method that draws from them
        // checks for a null item before using it.
        SingletonForSimplePool<PoolBulletBase>.Instance.InitCreate();
        SingletonForSimplePool<PoolDigitDrawRed>.Instance.Create(Digit_DrawRed, POOL_COUNT_NORMAL);
        SingletonForSimplePool<PoolDigitDrawWhite>.Instance.Create(Digit_DrawWhite, POOL_COUNT_NORMAL);
        SingletonForSimplePool<PoolDigitDrawYellow>.Instance.Create(Digit_DrawYellow, POOL_COUNT_NORMAL);
        SingletonForSimplePool<PoolEffectCreateEnemy>.Instance.Create(Effect_CreateEnemy, POOL_COUNT_NORMAL);
        SingletonForSimplePool<PoolEffectCreatePlayer>.Instance.Create(Effect_CreatePlayer, POOL_COUNT_NORMAL);
        SingletonForSimplePool<PoolEffectCritical>.Instance.Create(Effect_Critical, POOL_COUNT_NORMAL);
        SingletonForSimplePool<PoolEffectDead>.Instance.Create(Effect_Dead, POOL_COUNT_NORMAL);
        SingletonForSimplePool<PoolEffectHeal>.Instance.Create(Effect_Heal, POOL_COUNT_NORMAL);
        SingletonForSimplePool<PoolEffectHealMana>.Instance.Create(Effect_HealMana, POOL_COUNT_NORMAL);
        SingletonForSimplePool<PoolEffectHit>.Instance.Create(Effect_Hit, POOL_COUNT_NORMAL);
        SingletonForSimplePool<PoolEffectCoin>.Instance.Create(Effect_Coin, POOL_COUNT_NORMAL);
        SingletonForSimplePool<PoolEffectDeadSoul>.Instance.Create(Effect_DeadSoul, POOL_COUNT_DEAD_SOUL);
        SingletonForSimplePool<PoolEffectSimpleBomb>.Instance.Create(Effect_SimpleBomb, POOL_COUNT_NORMAL);

        // Must run before any call to GetSkillIndex, which indexes this dictionary directly.
        InitPrefSkillIndex();

        // The bubbles are parented under the menu UI object and start hidden; ShowComment
        // activates them one at a time.
        for (int i = 0; i < CommentObj.Length; i++)
        {
            CommentObj[i] = Instantiate(Effect_Comment, transform.position, Quaternion.identity, Manager_Menu.Instance.UI_GameObject.transform);
            CommentObj[i].SetActive(false);
        }
        // Lets the first mode-start request through; CoGameModeChange clears and sets this flag
        // around each switch.
        DoneModeChange = true;
    }

    private void Update()
    {
        // Refreshing targets every frame keeps PlayerTarget, EnemyTarget and the camera target
        // current for monsters that read them during their own updates.
        FindTarget();
    }

    /// <summary>
    /// Creates a new dictionary on each call, so calling it again does not fail on duplicate keys.
    /// Slots 0 to 24 are assigned in order, so PrefSkillBullet needs at least 25 entries.
    /// </summary>
    private void InitPrefSkillIndex() {
        PrefSkillIndex = new Dictionary<int, int>();
        PrefSkillIndex.Clear();
        PrefSkillIndex.Add(0, 0);           //아이스퀸 4성 스킬
        PrefSkillIndex.Add(4, 1);           //외뿔 1성 스킬
        PrefSkillIndex.Add(5, 2);           //외뿔 2성 스킬
        PrefSkillIndex.Add(7, 3);           //라이오니스 1성 스킬
        PrefSkillIndex.Add(8, 4);           //라이오니스 2성 스킬
        PrefSkillIndex.Add(9, 5);           //라이오니스 3성 스킬
        PrefSkillIndex.Add(10, 6);          //라이오니스 4성 스킬
        PrefSkillIndex.Add(13, 7);          //망자 2성 스킬
        PrefSkillIndex.Add(14, 8);          //망자 3성 스킬
        PrefSkillIndex.Add(15, 9);          //망자 4성 스킬
        PrefSkillIndex.Add(19, 10);         //호우 4성 스킬
        PrefSkillIndex.Add(22, 11);         //탤컨 3성 스킬
        PrefSkillIndex.Add(23, 12);         //탤컨 4성 스킬
        PrefSkillIndex.Add(25, 13);         //바오 2성 스킬
        PrefSkillIndex.Add(33, 14);         //길리어드 1성 스킬
        PrefSkillIndex.Add(34, 15);         //길리어드 2성 스킬
        PrefSkillIndex.Add(37, 16);         //미지호권 2성 스킬
        PrefSkillIndex.Add(38, 17);         //미지호권 3성 스킬
        PrefSkillIndex.Add(39, 18);         //미지호권 4성 스킬
        PrefSkillIndex.Add(42, 19);         //음양오행퇴마랑 4성 스킬
        PrefSkillIndex.Add(68, 20);         //벨라변신 5성 스킬
        PrefSkillIndex.Add(2000, 21);       //아미나 몬스터커스텀 스킬
        PrefSkillIndex.Add(2001, 22);       //제볼비 몬스터커스텀 스킬
        PrefSkillIndex.Add(2003, 23);       //심해괴어 몬스터커스텀 스킬
        PrefSkillIndex.Add(2004, 24);       //시그뮨트 몬스터커스텀 스킬
    }


    /// <summary>
    /// Writes wave bookkeeping to the error log: the counts of battle entries and scene objects for
    /// both sides, then the indices of living battle entries with their dictionary indices and of
    /// active scene objects. tempDebugCount records which loop was running, so the catch block logs
    /// how far the dump got along with the loop counters.
    /// </summary>
    private void InvokeForDebug()
    {
        string temp_enemy_dicindex = string.Empty;
        string temp_player_dicindex = string.Empty;
        string temp_enemy_battle_index = string.Empty;
        string temp_palyer_battle_index = string.Empty;
        string temp_enemy_index = string.Empty;
        string temp_player_index = string.Empty;

        int max_enemy_count_1 = 0;
        int max_enemy_count_2 = 0;

        int tempDebugCount = 0;
        try
        {
            tempDebugCount = 1;
            Manager_Menu.Instance.SetErrorLog("["+StatesCurrent.MAIN_STAGE+"]::[" + StatesCurrent.STAGE_WAVE + "]["+IsStageClearAsync+"]" +
                " B1["+WAVE_MONSTER_COUNT + "] B2[" + WAVE_MONSTER.Count + "] GO[" + EnemyMonsters.Count + "]" +
                "B1[" + USER_MONSTER_COUNT + "] B2[" + USER_MONSTER.Count + "] GO[" + PlayerMonsters.Count + "]");
            tempDebugCount = 2;
            for (int i = 0; i < WAVE_MONSTER.Count; i++)
            {
                if (!WAVE_MONSTER[i].GetDeadState())
                {
                    temp_enemy_battle_index += i + ":";
                    temp_enemy_dicindex += WAVE_MONSTER[i].GetMonsterDicIndex() + ":";
                }
                max_enemy_count_1++;
            }

            tempDebugCount = 3;
            for (int i = 0; i < EnemyMonsters.Count; i++)
            {
                if (EnemyMonsters[i] != null && EnemyMonsters[i].activeInHierarchy)
                {
                    temp_enemy_index += i + ":";
                }
                max_enemy_count_2++;
            }

            tempDebugCount = 4;
            for (int i = 0; i < USER_MONSTER.Count; i++)
            {
                if (!USER_MONSTER[i].GetDeadState())
                {
                    temp_palyer_battle_index += i + ":";
                    temp_player_dicindex += USER_MONSTER[i].GetMonsterDicIndex() + ":";
                }
                max_enemy_count_1++;
            }

            tempDebugCount = 3;
            for (int i = 0; i < PlayerMonsters.Count; i++)
            {
                if (PlayerMonsters[i] != null && PlayerMonsters[i].activeInHierarchy)
                {
                    temp_player_index += i + ":";
                }
                max_enemy_count_2++;

            }
            Manager_Menu.Instance.SetErrorLog("EG[" + temp_enemy_index + "]EB["+ temp_enemy_battle_index + "]ED["+ temp_enemy_dicindex + "]");
            Manager_Menu.Instance.SetErrorLog("PG[" + temp_player_index + "]PB[" + temp_palyer_battle_index + "]PD[" + temp_player_dicindex + "]");
            tempDebugCount = 5;
        }
        catch (System.Exception e)
        {
            Manager_Menu.Instance.SetErrorLog("InvokeForDebug try catch ML["+ tempDebugCount + "]SL1["+ max_enemy_count_1 + "]SL2[" + max_enemy_count_2 + "]");
            Manager_Menu.Instance.SetErrorLog("InvokeForDebug try catch Exception[" + e + "]");
        }
    }

    /// <summary>
    /// Loads data and UI for the current mode without spawning anything; StartStage has to follow.
    /// It resets the wave state, loads the player side and the background, then runs one mode
    /// branch that switches UI panels and fills WAVE_MONSTER. Finally it marks the load done, which
    /// turns on death handling.
    /// </summary>
    public void InitStage()
    {
        // While the game is stopped nothing is loaded and DoneStageLoad keeps its old value.
        if (StatesCurrent.GetGameStopState())
            return;

        InitMainCam();

        // Clearing the latch and all wave flags lets the new stage spawn wave 1 and lets its waves
        // be called again.
        IsStageClearAsync = false;
        for (int i = 0; i < WaveCall.Length; i++) {
            WaveCall[i] = false;
        }

        // The player side and background come before the mode branch. The dungeon background reads
        // CurrentStagenInfoIndex, which DungeonChallengeStart sets before the switch.
        LoadUserMonster();
        LoadBackground();
        switch (StatesCurrent.MAIN_PLAY_MODE)
        {
            // Normal stage: stage banner, booty and stat UI on, battle list off, then stage
            // enemies, the soul preview and the booty count.
            case 0:
                StageStartUI.ShowStage((int)StatesCurrent.MAIN_STAGE, Skill.TELEPORT_COUNT);
                Manager_Menu.Instance.SetTextExp(true);
                UI_TextExp_MonsterCountExp.SetActive(false);
                UI_Menu_TopStageNormal.SetActive(true);
                UI_Menu_TopStageDungeon.SetActive(false);
                UI_Menu_TopStageContentPvp.SetActive(false);
                UI_Menu_TopStageCursed.SetActive(false);
                UI_Menu_LeftSide.SetActive(true);
                UI_Menu_Booty.SetActive(true);
                MiddleTopStatBar.SetActive(true);
                UI_Skill_MiddleTopSkillBar.SetActive(true);
                MiddleTopDungeonTitle.SetActive(false);
                MiddleTopContentPvpTitle.SetActive(false);
                MiddleTopContentCursedTitle.SetActive(false);
                MiddleBottom.SetActive(true);
                MiddleBottomMonsterList.SetActive(false);
                // LoadNormalStageInfo sets CurrentStagenInfoIndex, which UpdateObtainSoul reads
                // next, so these two calls must stay in this order.
                LoadNormalStageInfo();
                UpdateObtainSoul();
                Booty.SendBootyCount();
                break;
            // Dungeon: dungeon top bar and monster list on. The title uses CurrentStagenInfoIndex
            // as set by DungeonChallengeStart.
            case 1:
                Manager_Menu.Instance.SetTextExp(false);
                UI_TextExp_MonsterCountExp.SetActive(false);
                BtCloseDungeon.SetActive(true);
                UI_Menu_TopStageNormal.SetActive(false);
                UI_Menu_TopStageDungeon.SetActive(true);
                UI_Menu_TopStageContentPvp.SetActive(false);
                UI_Menu_TopStageCursed.SetActive(false);
                UI_Menu_LeftSide.SetActive(false);
                UI_Menu_Booty.SetActive(false);
                MiddleTopStatBar.SetActive(false);
                UI_Skill_MiddleTopSkillBar.SetActive(true);
                MiddleTopDungeonTitle.SetActive(true);
                MiddleTopContentPvpTitle.SetActive(false);
                MiddleTopContentCursedTitle.SetActive(false);
                MiddleBottom.SetActive(false);
                MiddleBottomMonsterList.SetActive(true);
                ScripDungeonProgressUI.UI_UpdateProgress();
                MiddleBottomMonsterList.GetComponent<Middle_Bottom_MonaterList_GameObject>().InitObject();
                MiddleBottomMonsterList.GetComponent<Middle_Bottom_MonaterList_GameObject>().UI_UpdateDungeonTitle(CurrentStagenInfoIndex);
                LoadDungeonStageInfo();
                // Battle modes set the timer scale to 100; CoGameModeChange sets it to -1 when
                // play returns to mode 0.
                Singleton<TimerManager>.Instance.SetTimeScale(100);
                break;
            // PVP: the monster-count text and PVP title are on and the skill bar is off; enemies
            // come from the chosen opponent's list.
            case 2:
                Manager_Menu.Instance.SetTextExp(false);
                UI_TextExp_MonsterCountExp.SetActive(true);
                BtClosePvp.SetActive(true);
                UI_Menu_TopStageNormal.SetActive(false);
                UI_Menu_TopStageDungeon.SetActive(false);
                UI_Menu_TopStageContentPvp.SetActive(true);
                UI_Menu_TopStageCursed.SetActive(false);
                UI_Menu_LeftSide.SetActive(false);
                UI_Menu_Booty.SetActive(false);
                MiddleTopStatBar.SetActive(false);
                UI_Skill_MiddleTopSkillBar.SetActive(false);
                MiddleTopDungeonTitle.SetActive(false);
                MiddleTopContentPvpTitle.SetActive(true);
                MiddleTopContentCursedTitle.SetActive(false);
                MiddleBottom.SetActive(false);
                MiddleBottomMonsterList.SetActive(true);
                MiddleBottomMonsterList.GetComponent<Middle_Bottom_MonaterList_GameObject>().InitObject();
                LoadPvpInfo();
                Singleton<TimerManager>.Instance.SetTimeScale(100);
                break;
            // Tutorial: LoadUserMonster returned early for mode 99, so both sides are filled here
            // with fixed monsters and no UI panels are switched.
            case 99:
                LoadTutorialUserMonster();
                LoadTutorialEnemyMonster();
                break;
            // Cursed mine: the loader runs first with isInit so KILL_COUNT is already zero when
            // UI_SetCurrentRecord shows it below.
            case 6:
                LoadCursedMineInfo(isInit:true);
                Manager_Menu.Instance.SetTextExp(false);
                UI_TextExp_MonsterCountExp.SetActive(false);
                BtCloseCursed.SetActive(true);
                UI_Menu_TopStageNormal.SetActive(false);
                UI_Menu_TopStageDungeon.SetActive(false);
                UI_Menu_TopStageContentPvp.SetActive(false);
                UI_Menu_TopStageCursed.SetActive(true);
                UI_Menu_LeftSide.SetActive(false);
                UI_Menu_Booty.SetActive(false);
                MiddleTopStatBar.SetActive(false);
                UI_Skill_MiddleTopSkillBar.SetActive(true);
                MiddleTopDungeonTitle.SetActive(false);
                MiddleTopContentPvpTitle.SetActive(false);
                MiddleTopContentCursedTitle.SetActive(true);
                MiddleBottom.SetActive(false);
                MiddleBottomMonsterList.SetActive(true);
                MiddleBottomMonsterList.GetComponent<Middle_Bottom_MonaterList_GameObject>().InitObject();
                MiddleBottomMonsterList.GetComponent<Middle_Bottom_MonaterList_GameObject>().UI_UpdateCursedTitle(StatesCurrent.STAGE_WAVE);
                UI_Menu_TopStageCursed.GetComponent<Top_Cursed_GameObject>().UI_SetTopRecord(StatesCurrent.TOP_CURSED_KILL_COUNT);
                UI_Menu_TopStageCursed.GetComponent<Top_Cursed_GameObject>().UI_SetCurrentRecord(KILL_COUNT);
                Singleton<TimerManager>.Instance.SetTimeScale(100);
                Manager_Menu.Instance.SendMassageCursed();
                break;
            // Round: the same UI as PVP, with enemies from the round user list, plus a round
            // message.
            case 5:
                Manager_Menu.Instance.SetTextExp(false);
                UI_TextExp_MonsterCountExp.SetActive(true);
                BtClosePvp.SetActive(true);
                UI_Menu_TopStageNormal.SetActive(false);
                UI_Menu_TopStageDungeon.SetActive(false);
                UI_Menu_TopStageContentPvp.SetActive(true);
                UI_Menu_TopStageCursed.SetActive(false);
                UI_Menu_LeftSide.SetActive(false);
                UI_Menu_Booty.SetActive(false);
                MiddleTopStatBar.SetActive(false);
                UI_Skill_MiddleTopSkillBar.SetActive(false);
                MiddleTopDungeonTitle.SetActive(false);
                MiddleTopContentPvpTitle.SetActive(true);
                MiddleTopContentCursedTitle.SetActive(false);
                MiddleBottom.SetActive(false);
                MiddleBottomMonsterList.SetActive(true);
                MiddleBottomMonsterList.GetComponent<Middle_Bottom_MonaterList_GameObject>().InitObject();
                LoadPvpInfo();
                Singleton<TimerManager>.Instance.SetTimeScale(100);

                Manager_Menu.Instance.SendMassageRound();
                break;
            // Dante: laid out like the dungeon. The title shows CurrentStagenInfoIndex + 1, so
            // index 0 shows as 1.
            case 3:
                Manager_Menu.Instance.SetTextExp(false);
                UI_TextExp_MonsterCountExp.SetActive(false);
                BtCloseDungeon.SetActive(true);
                UI_Menu_TopStageNormal.SetActive(false);
                UI_Menu_TopStageDungeon.SetActive(true);
                UI_Menu_TopStageContentPvp.SetActive(false);
                UI_Menu_TopStageCursed.SetActive(false);
                UI_Menu_LeftSide.SetActive(false);
                UI_Menu_Booty.SetActive(false);
                MiddleTopStatBar.SetActive(false);
                UI_Skill_MiddleTopSkillBar.SetActive(true);
                MiddleTopDungeonTitle.SetActive(true);
                MiddleTopContentPvpTitle.SetActive(false);
                MiddleTopContentCursedTitle.SetActive(false);
                MiddleBottom.SetActive(false);
                MiddleBottomMonsterList.SetActive(true);
                ScripDungeonProgressUI.UI_UpdateProgress();
                MiddleBottomMonsterList.GetComponent<Middle_Bottom_MonaterList_GameObject>().InitObject();
                MiddleBottomMonsterList.GetComponent<Middle_Bottom_MonaterList_GameObject>().UI_UpdateDanteTitle(CurrentStagenInfoIndex+1);
                LoadDanteInfo();
                Singleton<TimerManager>.Instance.SetTimeScale(100);
                break;
        }
        // From here on SetDeadMonster and the getters act. During tutorial steps 3 to 36 the
        // tutorial overlay is restored after the load.
        DoneStageLoad = true;
        if(!StatesCurrent.IsTutorialAllComplete() && StatesCurrent.GetTutorialStep() > 2 && StatesCurrent.GetTutorialStep() < 37)
        {
            Manager_Menu.Instance.LoadTutorialState();
        }
    }

    /// <summary>
    /// Starts the battle loaded by InitStage. It stops leftover spawns, clears every monster's
    /// battle-start flag and starts the two spawn coroutines. In mode 0 it may place a mimic, and
    /// it restarts the no-damage watchdog. Unless the game is stopped it must follow InitStage,
    /// since it spawns whatever is in the lists.
    /// </summary>
    public void StartStage()
    {
        if (StatesCurrent.GetGameStopState())
            return;

        SoundManager.Instance.BgmPlayStartStage(StatesCurrent.MAIN_PLAY_MODE);
        // A spawn still running from the previous stage would keep adding objects to the freshly
        // cleared lists, so it is stopped first.
        if (CoAppendPlayerMonsters != null)
        {
            StopCoroutine(CoAppendPlayerMonsters);
            CoAppendPlayerMonsters = null;
        }
        if (CoAppendEnemyMonsters != null)
        {
            StopCoroutine(CoAppendEnemyMonsters);
            CoAppendEnemyMonsters = null;
        }

        // Must be set before CoAppearEnemyHero starts: that coroutine runs right away up to its
        // first yield and arms the wave timer only while this flag is true.
        IS_GAME_PLAY = true;
        // CoAppearEnemyHero skips entries whose battle-start flag is set, so without this reset a
        // rebuilt stage would spawn no enemies.
        for (int i = 0; i < WAVE_MONSTER.Count; i++) {
            WAVE_MONSTER[i].ResetBattleStart();
        }
        for (int i = 0; i < USER_MONSTER.Count; i++)
        {
            USER_MONSTER[i].ResetBattleStart();
        }
        CoAppendPlayerMonsters = StartCoroutine(CoAppearUserHero());
        CoAppendEnemyMonsters = StartCoroutine(CoAppearEnemyHero());
        Singleton<DummyServerDataForDebug>.Instance.SaveStage();

        // Random.Range(0, 100) yields 0 to 99, so values 0 to 9 spawn a mimic: a 10 in 100 chance
        // per normal stage, at a fixed spot under PlayView.
        if (StatesCurrent.MAIN_PLAY_MODE == 0)
        {
            if (Random.Range(0, 100) < 10)
            {
                if (CurrentMimic)
                {
                    Destroy(CurrentMimic);
                    CurrentMimic = null;
                }
                CurrentMimic = Instantiate(PrefMimic, new Vector3(1.5f, 3f, 0), Quaternion.identity, PlayView.transform);
            }
        }
        // The watchdog is restarted at the full 12 seconds, so time left over from the previous
        // battle does not count.
        if (CoPlayExceptionCheck != null)
        {
            StopCoroutine(CoPlayExceptionCheck);
            CoPlayExceptionCheck = null;
        }
        ResetExceptionTime();
        CoPlayExceptionCheck = StartCoroutine(CoExceptionCheck());

        Manager_Menu.Instance.UI_UpdateShopStageWarp();
    }

    /// <summary>
    /// The full rebuild sequence of CoStageChange without the fade; the watchdog uses it to restart
    /// a stuck normal stage.
    /// </summary>
    public void LoadStage()
    {
        ResetStage();
        InitMainCam();
        Manager_Menu.Instance.UpdateMenuTop();
        InitStage();
        StartStage();
    }

    /// <summary>
    /// Removes scene objects, spawns and timers only; the battle lists, counters and flags keep
    /// their values until the next InitStage.
    /// </summary>
    public void StopStage()
    {
        ResetStage();
    }

    private void DebugLoad()
    {
    }

    /// <summary>
    /// Turns on one background and hands its layers to the camera. Normal stages pick randomly
    /// among all but the last three entries, the dungeon uses CurrentStagenInfoIndex, and the other
    /// modes use the fixed BG_PVP, BG_CURSE and BG_DANTE entries. The far before/after layers stay
    /// on only for backgrounds 0, 4 and 5.
    /// </summary>
    void LoadBackground()
    {
        // With 11 backgrounds, maxBg is 8, and Random.Range(0, 8) picks 0 to 7, leaving 8, 9 and
        // 10 to the fixed-background modes.
        int maxBg = BackGroundBase.Length - 3;

        for (int i=0;i< BackGroundBase.Length; i++) {
            BackGroundBase[i].SetActive(false);
        }
        switch (StatesCurrent.MAIN_PLAY_MODE) {
            case 0:
                if (BackgroundIndex == -1) {
                    BackgroundIndex = 0;
                }
                // A new background is rolled only on stages that are multiples of five. A roll
                // equal to the current one moves to the next index, wrapping at maxBg: with maxBg
                // 8 and current 7, a roll of 7 becomes 8 and wraps to 0, so the background always
                // changes.
                if((int)StatesCurrent.MAIN_STAGE % 5 == 0) {
                    int temp = Random.Range(0, maxBg);
                    if(temp == BackgroundIndex) {
                        temp++;
                        if(temp >= maxBg) {
                            temp = 0;
                        }
                    }
                    BackgroundIndex = temp;
                }
                BackGroundBase[BackgroundIndex].SetActive(true);
                mainCam.SetBgTarget(BG_BeforeNormal[BackgroundIndex], BG_BeforeFar[BackgroundIndex], BG_CurrentNormal[BackgroundIndex], BG_CurrentFar[BackgroundIndex], BG_AfterNormal[BackgroundIndex], BG_AfterFar[BackgroundIndex]);
                mainCam.SetBgTargetFix(BG_Fix[BackgroundIndex].transform);
                // All far layers are turned off first so layers left on by an earlier background
                // do not show. Only backgrounds 0, 4 and 5 turn theirs back on.
                for (int i = 0; i < BackGroundBase.Length; i++) {
                    BG_BeforeFar[i].gameObject.SetActive(false);
                    BG_AfterFar[i].gameObject.SetActive(false);
                }
                if (BackgroundIndex == 0 || BackgroundIndex == 4 || BackgroundIndex == 5) {
                    BG_BeforeFar[BackgroundIndex].gameObject.SetActive(true);
                    BG_AfterFar[BackgroundIndex].gameObject.SetActive(true);
                }
                break;

            // The dungeon index doubles as a background index, so a dungeon index at or past
            // BackGroundBase.Length throws here.
            case 1:
                int dungeonBgIndex = CurrentStagenInfoIndex;
                BackGroundBase[dungeonBgIndex].SetActive(true);
                mainCam.SetBgTarget(BG_BeforeNormal[dungeonBgIndex], BG_BeforeFar[dungeonBgIndex], BG_CurrentNormal[dungeonBgIndex], BG_CurrentFar[dungeonBgIndex], BG_AfterNormal[dungeonBgIndex], BG_AfterFar[dungeonBgIndex]);
                mainCam.SetBgTargetFix(BG_Fix[dungeonBgIndex].transform);
                for (int i = 0; i < BackGroundBase.Length; i++) {
                    BG_BeforeFar[i].gameObject.SetActive(false);
                    BG_AfterFar[i].gameObject.SetActive(false);
                }
                if (dungeonBgIndex == 0 || dungeonBgIndex == 4 || dungeonBgIndex == 5) {
                    BG_BeforeFar[dungeonBgIndex].gameObject.SetActive(true);
                    BG_AfterFar[dungeonBgIndex].gameObject.SetActive(true);
                }

                break;

            // Fixed-background modes give the camera their CurrentFar layer as the fixed target
            // instead of a BG_Fix entry, and show no far before/after layers.
            case 2:
                BackGroundBase[BG_PVP].SetActive(true);
                mainCam.SetBgTarget(BG_BeforeNormal[BG_PVP], BG_BeforeFar[BG_PVP], BG_CurrentNormal[BG_PVP], BG_CurrentFar[BG_PVP], BG_AfterNormal[BG_PVP], BG_AfterFar[BG_PVP]);
                mainCam.SetBgTargetFix(BG_CurrentFar[BG_PVP]);
                for (int i = 0; i < BackGroundBase.Length; i++) {
                    BG_BeforeFar[i].gameObject.SetActive(false);
                    BG_AfterFar[i].gameObject.SetActive(false);
                }
                break;

            case 6:
                BackGroundBase[BG_CURSE].SetActive(true);
                mainCam.SetBgTarget(BG_BeforeNormal[BG_CURSE], BG_BeforeFar[BG_CURSE], BG_CurrentNormal[BG_CURSE], BG_CurrentFar[BG_CURSE], BG_AfterNormal[BG_CURSE], BG_AfterFar[BG_CURSE]);
                mainCam.SetBgTargetFix(BG_CurrentFar[BG_CURSE]);
                for (int i = 0; i < BackGroundBase.Length; i++) {
                    BG_BeforeFar[i].gameObject.SetActive(false);
                    BG_AfterFar[i].gameObject.SetActive(false);
                }
                break;

            case 5:
                BackGroundBase[BG_PVP].SetActive(true);
                mainCam.SetBgTarget(BG_BeforeNormal[BG_PVP], BG_BeforeFar[BG_PVP], BG_CurrentNormal[BG_PVP], BG_CurrentFar[BG_PVP], BG_AfterNormal[BG_PVP], BG_AfterFar[BG_PVP]);
                mainCam.SetBgTargetFix(BG_CurrentFar[BG_PVP]);
                for (int i = 0; i < BackGroundBase.Length; i++) {
                    BG_BeforeFar[i].gameObject.SetActive(false);
                    BG_AfterFar[i].gameObject.SetActive(false);
                }
                break;
            case 3:
                BackGroundBase[BG_DANTE].SetActive(true);
                mainCam.SetBgTarget(BG_BeforeNormal[BG_DANTE], BG_BeforeFar[BG_DANTE], BG_CurrentNormal[BG_DANTE], BG_CurrentFar[BG_DANTE], BG_AfterNormal[BG_DANTE], BG_AfterFar[BG_DANTE]);
                mainCam.SetBgTargetFix(BG_CurrentFar[BG_DANTE]);
                for (int i = 0; i < BackGroundBase.Length; i++) {
                    BG_BeforeFar[i].gameObject.SetActive(false);
                    BG_AfterFar[i].gameObject.SetActive(false);
                }
                break;
            case 99:
                BackGroundBase[BG_PVP].SetActive(true);
                mainCam.SetBgTarget(BG_BeforeNormal[BG_PVP], BG_BeforeFar[BG_PVP], BG_CurrentNormal[BG_PVP], BG_CurrentFar[BG_PVP], BG_AfterNormal[BG_PVP], BG_AfterFar[BG_PVP]);
                mainCam.SetBgTargetFix(BG_CurrentFar[BG_PVP]);
                for (int i = 0; i < BackGroundBase.Length; i++) {
                    BG_BeforeFar[i].gameObject.SetActive(false);
                    BG_AfterFar[i].gameObject.SetActive(false);
                }
                break;
        }
    }

    /// <summary>
    /// Builds the player side's battle data and spawn positions for every mode except the tutorial.
    /// It resets the shared gold bonus and the total max HP, creates one battle entry per owned or
    /// round monster with its equipment, and adds the gold passive of qualifying heroes. It then
    /// assigns sorting orders by height and sets the PVP alive counters.
    /// </summary>
    void LoadUserMonster()
    {
        if (StatesCurrent.MAIN_PLAY_MODE == 99)
            return;
        USER_MONSTER.Clear();
        int hero_Idx;
        int USER_GOLD_LV = 1;
        bool useGold = false;
        // GET_GOLD_PLAYER is rebuilt from scratch each load; without this reset the hero bonus
        // below would pile up across stages.
        Monster.GET_GOLD_PLAYER = 0;
        TOTAL_PLAYER_MAX_HP = 0;
        switch (StatesCurrent.MAIN_PLAY_MODE)
        {
            case 0:
                useGold = true;
                break;
            case 1:
                useGold = false;
                break;
            case 2:
                useGold = false;
                break;
            case 6:
                useGold = false;
                break;
            case 5:
                useGold = false;
                break;
        }

        // Round mode takes each round slot's current pick from its own list, ignores gold levels,
        // and uses that pick's soul level, grade and equipment.
        if(StatesCurrent.MAIN_PLAY_MODE == 5)
        {
            USER_GOLD_LV = 1;
            for (int i = 0; i < StatesCurrent.ROUND_LIST.Length; i++)
            {
                hero_Idx = StatesCurrent.ROUND_LIST[i].DicIndex;
                int currentIndex = StatesCurrent.ROUND_LIST[i].GetListIndex();
                var ROUND_USER_LIST = StatesCurrent.ROUND_LIST[i].GetCurrentList();
                USER_MONSTER.Add(Monster.DIC_HERO[hero_Idx].
                    CreateToBattle(1, i, i, USER_GOLD_LV, (int)ROUND_USER_LIST[currentIndex].CURRENT_SOUL_LV, ROUND_USER_LIST[currentIndex].GetMonsterGrade(), true));

                USER_MONSTER[i].SetEquipment(ROUND_USER_LIST[currentIndex].GetEquipmentIndex(0), ROUND_USER_LIST[currentIndex].GetEquipmentIndex(1), ROUND_USER_LIST[currentIndex].GetEquipmentIndex(2), ROUND_USER_LIST[currentIndex].GetEquipmentIndex(3), ROUND_USER_LIST[currentIndex].GetEquipmentIndex(4));
                USER_MONSTER[i].ApplyAllStatState(useGold);

                // A monster with dictionary index 30 above grade 4 adds its BASE_PSKILL2_PERCENT
                // to the gold bonus; SetDeadMonster folds that bonus into every enemy's gold drop.
                if (hero_Idx == 30 && ROUND_USER_LIST[currentIndex].GetMonsterGrade() > 4)
                {
                    Monster.GET_GOLD_PLAYER += Monster.DIC_HERO[hero_Idx].BASE_PSKILL2_PERCENT;
                }
                TOTAL_PLAYER_MAX_HP += USER_MONSTER[i].GetMaxHp();
            }
        } else
        {
            for (int i = 0; i < StatesCurrent.MONSTER_LIST.Count; i++)
            {
                hero_Idx = StatesCurrent.MONSTER_LIST[i].GetMonsterDicIndex();
                // Only mode 0 uses each monster's own gold level and applies gold-based stats;
                // other modes create every monster at gold level 1.
                if (useGold)
                    USER_GOLD_LV = (int)StatesCurrent.MONSTER_LIST[i].CURRENT_GOLD_LV;

                USER_MONSTER.Add(Monster.DIC_HERO[hero_Idx].
                    CreateToBattle(1, i, i, USER_GOLD_LV, (int)StatesCurrent.MONSTER_LIST[i].CURRENT_SOUL_LV, StatesCurrent.MONSTER_LIST[i].GetMonsterGrade(), true));

                USER_MONSTER[i].SetEquipment(StatesCurrent.MONSTER_LIST[i].GetEquipmentIndex(0), StatesCurrent.MONSTER_LIST[i].GetEquipmentIndex(1), StatesCurrent.MONSTER_LIST[i].GetEquipmentIndex(2), StatesCurrent.MONSTER_LIST[i].GetEquipmentIndex(3), StatesCurrent.MONSTER_LIST[i].GetEquipmentIndex(4));
                USER_MONSTER[i].ApplyAllStatState(useGold);

                if (hero_Idx == 30 && StatesCurrent.MONSTER_LIST[i].GetMonsterGrade() > 4)
                {
                    Monster.GET_GOLD_PLAYER += Monster.DIC_HERO[hero_Idx].BASE_PSKILL2_PERCENT;
                }
                TOTAL_PLAYER_MAX_HP += USER_MONSTER[i].GetMaxHp();
            }
        }
        // Each monster gets a random spot inside the user spawn box. Sorting by y from high to low
        // and numbering gives higher monsters lower orders, so monsters lower on screen draw in
        // front. Example: y values 1.0, -0.5 and 0.3 for indices 0, 1 and 2 get orders 0, 2 and 1.
        UserMonsterPos.Clear();
        for (int i = 0; i < USER_MONSTER.Count; i++) {
            MonsterPos tempPos = new MonsterPos();
            tempPos.pos = new Vector3(Random.Range(StatesConst.MONSTER_OFFSET_MIN_USER_POS.x, StatesConst.MONSTER_OFFSET_MAX_USER_POS.x), Random.Range(StatesConst.MONSTER_OFFSET_MIN_USER_POS.y, StatesConst.MONSTER_OFFSET_MAX_USER_POS.y), 0);
            tempPos.index = i;
            UserMonsterPos.Add(tempPos);
        }
        UserMonsterPos.Sort((MonsterPos A, MonsterPos B) => {
            if(A.pos.y < B.pos.y) {
                return 1;
            }else if (A.pos.y > B.pos.y) {
                return -1;
            }
            return 0;
        });
        for(int i = 0; i < UserMonsterPos.Count; i++) {
            UserMonsterPos[i].order = i;
        }
        // After the orders are assigned the list is re-sorted by index. For the user side the
        // comparator puts higher indices first, the reverse of the enemy sorts.
        UserMonsterPos.Sort((MonsterPos A, MonsterPos B) => {
            if (A.index < B.index) {
                return 1;
            } else if (A.index > B.index) {
                return -1;
            }
            return 0;
        });
        // CoAppearUserHero spawns exactly this many entries; clones added later by AddMonster
        // raise USER_MONSTER.Count but not this count.
        USER_MONSTER_COUNT = USER_MONSTER.Count;
        // Only PVP and round show per-side monster counters; both start at the full team size.
        if (StatesCurrent.MAIN_PLAY_MODE == 2 || StatesCurrent.MAIN_PLAY_MODE == 5)
        {
            PlayerMonsterCount.SetTotalMonsterCount(USER_MONSTER_COUNT);
            PlayerMonsterCount.SetAliveMonsterCount(USER_MONSTER_COUNT);
        }
    }

    /// <summary>
    /// Builds up to three waves of random enemies for the current stage, plus a boss on every 50th
    /// stage. Stat rates come from the stage table, scaled by the boss rate on boss stages, and the
    /// enemy upgrade level grows per stage above 20000. Positions are assigned at the end.
    /// </summary>
    void LoadNormalStageInfo()
    {
        CurrentStagenInfoIndex = Stage.GetStageInfoIndex((int)StatesCurrent.MAIN_STAGE);

        StatesCurrent.STAGE_WAVE = 1;

        // Each wave gets this long before CallNextWave is forced by the timer, even if enemies of
        // the current wave are still alive.
        NextWaveTime = Stage.STAGE_INFO[CurrentStagenInfoIndex].WAVE_TIME;
        int hero_Grade = 0;
        int hero_Idx = 0;
        int hero_Count = 0;
        int hero_pool_count = 0;

        // Wave that receives the boss: 3 by default, lowered to the last non-empty wave when a
        // wave count is zero.
        int WaveOffset = 3;

        int Mon_Upgrade = Stage.STAGE_INFO[CurrentStagenInfoIndex].ENEMY_UPGRADE;

        float BossRate = 1.0f;

        WAVE_MONSTER.Clear();

        // Enemy-side stat state in Relic, Skill and DevilAltar is reset before any enemy below
        // runs ApplyAllStatState.
        Relic.ResetEnemyStatAll();
        Skill.ResetEnemyStatAll();
        DevilAltar.ResetEnemyStatAll();

        // On every 50th stage the boss rate multiplies the rates of all enemies, not just the
        // boss.
        if ((int)StatesCurrent.MAIN_STAGE % 50 == 0)
        {
            BossRate = Stage.STAGE_INFO[CurrentStagenInfoIndex].BALANCE_BOSS_RATE;
        }
        // Above stage 20000 the upgrade grows by ENEMY_UPGRADE_STEP per stage from the table row's
        // start. Example: STAGE_MIN 20001, stage 20005, base 100, step 2 gives 100 + 2 × (20005 −
        // 20000) = 110.
        if((int)StatesCurrent.MAIN_STAGE > 20000) {
            Mon_Upgrade = Stage.STAGE_INFO[CurrentStagenInfoIndex].ENEMY_UPGRADE + Stage.STAGE_INFO[CurrentStagenInfoIndex].ENEMY_UPGRADE_STEP * ((int)StatesCurrent.MAIN_STAGE - (Stage.STAGE_INFO[CurrentStagenInfoIndex].STAGE_MIN - 1));
        }

        // Each rate is base × boss × per-stat factor. Example: base 2.0, boss 1.5 and attack
        // factor 1.2 give an attack rate of 3.6.
        float AtkRate = Stage.STAGE_INFO[CurrentStagenInfoIndex].BALANCE_BASE_RATE * BossRate * Stage.STAGE_INFO[CurrentStagenInfoIndex].BALANCE_ATK_RATE;
        float HpRate = Stage.STAGE_INFO[CurrentStagenInfoIndex].BALANCE_BASE_RATE * BossRate * Stage.STAGE_INFO[CurrentStagenInfoIndex].BALANCE_HP_RATE;
        float SpeRate = Stage.STAGE_INFO[CurrentStagenInfoIndex].BALANCE_BASE_RATE * BossRate * Stage.STAGE_INFO[CurrentStagenInfoIndex].BALANCE_MAGIC_RATE;
        for (int i = 1; i < 4; i++)
        {
            if (i == 1)
            {
                hero_pool_count = Stage.STAGE_INFO[CurrentStagenInfoIndex].ENEMY_COUNT_WAVE1;
            }
            if (i == 2)
            {
                hero_pool_count = Stage.STAGE_INFO[CurrentStagenInfoIndex].ENEMY_COUNT_WAVE2;
            }
            if (i == 3)
            {
                hero_pool_count = Stage.STAGE_INFO[CurrentStagenInfoIndex].ENEMY_COUNT_WAVE3;
            }
            // An empty wave ends the loop, so a later wave is not read. If wave 3 is empty,
            // WaveOffset becomes 2 and the boss joins wave 2.
            if(hero_pool_count == 0)
            {
                WaveOffset = i-1;
                break;
            }
            for (int j = 0; j < hero_pool_count; j++)
            {
                // The roll is 0 to 99 and the stage table turns it into a grade. Grade 0 means a
                // random minion that is then created at grade 1; any other grade draws a random
                // hero at that grade.
                hero_Grade = Stage.GetGradeByRate(CurrentStagenInfoIndex, Random.Range(0, 100));
                if (hero_Grade == 0)
                {
                    hero_Idx = Monster.GetRandomIndexDicMinion();
                    hero_Grade = 1;
                }
                else
                    hero_Idx = Monster.GetRandomIndexDicHero();
                WAVE_MONSTER.Add(Monster.DIC_HERO[hero_Idx].CreateToBattle(i, hero_Count, hero_Count, (int)StatesCurrent.MAIN_STAGE, Mon_Upgrade, hero_Grade, false));
                WAVE_MONSTER[hero_Count].SetBalanceRateForEnemy(AtkRate, HpRate, SpeRate);
                WAVE_MONSTER[hero_Count].ApplyAllStatState(true);
                hero_Count++;
            }
        }
        // The boss is created at grade 1 and appended after all wave enemies, so its list index is
        // hero_Count.
        if ((int)StatesCurrent.MAIN_STAGE % 50 == 0) {
            WAVE_MONSTER.Add(Monster.DIC_HERO[Monster.GetRandomIndexDicBoss()].
            CreateToBattle(WaveOffset, hero_Count, hero_Count, (int)StatesCurrent.MAIN_STAGE, Mon_Upgrade, 1, false));
            WAVE_MONSTER[hero_Count].SetBalanceRateForEnemy(AtkRate, HpRate, SpeRate);
            WAVE_MONSTER[hero_Count].ApplyAllStatState(true);
        }
        // Positions need the finished list because each entry's wave number sets its x offset.
        LoadEnemyPos();
        WAVE_MONSTER_COUNT = WAVE_MONSTER.Count;
    }

    /// <summary>
    /// Builds four dungeon waves of random enemies at the table's level and upgrade, followed by
    /// the table's fixed boss in wave 4. It resets both wave counters to 1 and leaves the enemy
    /// rates at their defaults.
    /// </summary>
    void LoadDungeonStageInfo()
    {
        StatesCurrent.DUNGEON_WAVE = 1;
        StatesCurrent.STAGE_WAVE = 1;
        NextWaveTime = Dungeon.DUNGEON_INFO[CurrentStagenInfoIndex].WAVE_TIME;
        int hero_Grade = 0;
        int hero_Idx = 0;
        int hero_Count = 0;
        int hero_pool_count = 0;

        WAVE_MONSTER.Clear();

        Relic.ResetEnemyStatAll();
        Skill.ResetEnemyStatAll();
        DevilAltar.ResetEnemyStatAll();

        // Unlike the normal stage, a zero count here only skips that wave; the loop goes on, and
        // the boss is always tagged wave 4.
        for (int i = 1; i < 5; i++)
        {
            if (i == 1)
            {
                hero_pool_count = Dungeon.DUNGEON_INFO[CurrentStagenInfoIndex].ENEMY_COUNT_W1;
            }
            if (i == 2)
            {
                hero_pool_count = Dungeon.DUNGEON_INFO[CurrentStagenInfoIndex].ENEMY_COUNT_W2;
            }
            if (i == 3)
            {
                hero_pool_count = Dungeon.DUNGEON_INFO[CurrentStagenInfoIndex].ENEMY_COUNT_W3;
            }
            if (i == 4)
            {
                hero_pool_count = Dungeon.DUNGEON_INFO[CurrentStagenInfoIndex].ENEMY_COUNT_W4;
            }
            for (int j = 0; j < hero_pool_count; j++)
            {
                hero_Grade = Dungeon.GetGradeByRate(CurrentStagenInfoIndex, Random.Range(0, 100));
                if (hero_Grade == 0)
                {
                    hero_Idx = Monster.GetRandomIndexDicMinion();
                    hero_Grade = 1;
                }
                else
                    hero_Idx = Monster.GetRandomIndexDicHero();
                WAVE_MONSTER.Add(Monster.DIC_HERO[hero_Idx].CreateToBattle(i, hero_Count, hero_Count, Dungeon.DUNGEON_INFO[CurrentStagenInfoIndex].ENEMY_LV, Dungeon.DUNGEON_INFO[CurrentStagenInfoIndex].ENEMY_UPGRADE, hero_Grade, false));
                WAVE_MONSTER[hero_Count].ApplyAllStatState(true);
                hero_Count++;
            }
        }
        // ENEMY_BOSSKEY is used directly as the dictionary index, and the boss is created at grade
        // 1.
        WAVE_MONSTER.Add(Monster.DIC_HERO[Dungeon.DUNGEON_INFO[CurrentStagenInfoIndex].ENEMY_BOSSKEY].
            CreateToBattle(4, hero_Count, hero_Count, Dungeon.DUNGEON_INFO[CurrentStagenInfoIndex].ENEMY_LV, Dungeon.DUNGEON_INFO[CurrentStagenInfoIndex].ENEMY_UPGRADE, 1, false));
        WAVE_MONSTER[hero_Count].ApplyAllStatState(true);
        LoadEnemyPos();
        WAVE_MONSTER_COUNT = WAVE_MONSTER.Count;
    }

    /// <summary>
    /// With isInit it resets the kill count, wave counters, enemy lists and stat state. Every call
    /// then appends one wave of enemies for StatesCurrent.STAGE_WAVE, with their positions, to the
    /// existing lists. CallNextWave calls it again for each later wave, so the lists grow for the
    /// whole run.
    /// </summary>
    void LoadCursedMineInfo(bool isInit = false)
    {
        if (isInit)
        {
            KILL_COUNT = 0;

            StatesCurrent.DUNGEON_WAVE = 1;
            StatesCurrent.STAGE_WAVE = 1;
            NextWaveTime = EndContent.CURSED_MINE_INFO[0].WAVE_TIME;

            WAVE_MONSTER.Clear();

            WaveMonsterPos.Clear();

            Relic.ResetEnemyStatAll();
            Skill.ResetEnemyStatAll();
            DevilAltar.ResetEnemyStatAll();

            WAVE_MONSTER_COUNT = WAVE_MONSTER.Count;
        }

        int hero_Grade = 0;
        int hero_Idx = 0;
        int hero_pool_count = 0;

        // Wave n uses table row n − 1 until the table runs out.
        int infoIndex = StatesCurrent.STAGE_WAVE - 1;        

        float AtkRate = 1.0f;
        float HpRate = 1.0f;
        float SpeRate = 1.0f;

        // Past the last row, the last row is reused and all rates grow by 1.2 per extra wave.
        // Example: 10 rows and wave 12 give offset 2, rate 1.2² = 1.44, row 9.
        if (StatesCurrent.STAGE_WAVE > EndContent.CURSED_MINE_INFO.Count)
        {
            int OffsetIndex = StatesCurrent.STAGE_WAVE - EndContent.CURSED_MINE_INFO.Count;
            float rateAll = Mathf.Pow(1.2f, (float)OffsetIndex);
            infoIndex = EndContent.CURSED_MINE_INFO.Count - 1;
            
            AtkRate = rateAll;
            HpRate = rateAll;
            SpeRate = rateAll;
        }

        hero_pool_count = EndContent.CURSED_MINE_INFO[infoIndex].ENEMY_COUNT_WAVE;
        for (int j = 0; j < hero_pool_count; j++)
        {
            hero_Grade = EndContent.GetGradeByRateCursedMine(infoIndex, Random.Range(0, 100));
            if (hero_Grade == 0)
            {
                hero_Idx = Monster.GetRandomIndexDicMinion();
                hero_Grade = 1;
            }
            else
                hero_Idx = Monster.GetRandomIndexDicHero();
            // The list count is passed as the battle index, so indices keep rising across waves
            // and stay unique within a run.
            WAVE_MONSTER.Add(Monster.DIC_HERO[hero_Idx].CreateToBattle(StatesCurrent.STAGE_WAVE, WAVE_MONSTER.Count, WAVE_MONSTER.Count, 1, EndContent.CURSED_MINE_INFO[infoIndex].ENEMY_UPGRADE, hero_Grade, false));
            WAVE_MONSTER[WAVE_MONSTER.Count - 1].SetBalanceRateForEnemy(AtkRate, HpRate, SpeRate);
            WAVE_MONSTER[WAVE_MONSTER.Count - 1].ApplyAllStatState(true);
            MonsterPos tempPos = new MonsterPos();
            // The x offset grows by 2 per wave number, so later waves start further right.
            tempPos.pos = new Vector3(Random.Range(StatesConst.MONSTER_OFFSET_MIN_ENEMY_POS.x, StatesConst.MONSTER_OFFSET_MAX_ENEMY_POS.x) + (WAVE_MONSTER[j].GetWaveNum()*2f), Random.Range(StatesConst.MONSTER_OFFSET_MIN_ENEMY_POS.y, StatesConst.MONSTER_OFFSET_MAX_ENEMY_POS.y), 0);

            tempPos.index = WAVE_MONSTER.Count - 1;
            WaveMonsterPos.Add(tempPos);
        }


        // Raising the count lets CoAppearEnemyHero, started by CallNextWave, loop over the entries
        // just added.
        WAVE_MONSTER_COUNT = WAVE_MONSTER.Count;
        // Every call sorts all positions again, earlier waves included, and renumbers their orders
        // by height.
        WaveMonsterPos.Sort((MonsterPos A, MonsterPos B) =>
        {
            if (A.pos.y < B.pos.y)
            {
                return 1;
            }
            else if (A.pos.y > B.pos.y)
            {
                return -1;
            }
            return 0;
        });
        for (int i = 0; i < WaveMonsterPos.Count; i++)
        {
            // Orders wrap every 500 entries to keep them in a bounded range: entry 501 in height
            // order gets order 1.
            WaveMonsterPos[i].order = (i % 500);
        }
        // Sorting back by ascending index puts WaveMonsterPos[i] next to WAVE_MONSTER[i] again.
        WaveMonsterPos.Sort((MonsterPos A, MonsterPos B) =>
        {
            if (A.index > B.index)
            {
                return 1;
            }
            else if (A.index < B.index)
            {
                return -1;
            }
            return 0;
        });
    }

    /// <summary>
    /// Builds four Dante waves of random enemies at level 1, with the table's normal soul level,
    /// and a fixed boss in wave 4. The boss gets the boss soul level and REINFORCE_LEVEL as its
    /// grade.
    /// </summary>
    void LoadDanteInfo()
    {
        StatesCurrent.DUNGEON_WAVE = 1;
        StatesCurrent.STAGE_WAVE = 1;
        NextWaveTime = EndContent.DANTE_INFO[CurrentStagenInfoIndex].WAVE_TIME;
        int hero_Grade = 0;
        int hero_Idx = 0;
        int hero_Count = 0;
        int hero_pool_count = 0;

        WAVE_MONSTER.Clear();

        Relic.ResetEnemyStatAll();
        Skill.ResetEnemyStatAll();
        DevilAltar.ResetEnemyStatAll();

        for (int i = 1; i < 5; i++)
        {
            if (i == 1)
            {
                hero_pool_count = EndContent.DANTE_INFO[CurrentStagenInfoIndex].ENEMY_COUNT_W1;
            }
            if (i == 2)
            {
                hero_pool_count = EndContent.DANTE_INFO[CurrentStagenInfoIndex].ENEMY_COUNT_W2;
            }
            if (i == 3)
            {
                hero_pool_count = EndContent.DANTE_INFO[CurrentStagenInfoIndex].ENEMY_COUNT_W3;
            }
            if (i == 4)
            {
                hero_pool_count = EndContent.DANTE_INFO[CurrentStagenInfoIndex].ENEMY_COUNT_W4;
            }
            for (int j = 0; j < hero_pool_count; j++)
            {
                hero_Grade = EndContent.GetGradeByRateDante(CurrentStagenInfoIndex, Random.Range(0, 100));
                if (hero_Grade == 0)
                {
                    hero_Idx = Monster.GetRandomIndexDicMinion();
                    hero_Grade = 1;
                }
                else
                    hero_Idx = Monster.GetRandomIndexDicHero();
                WAVE_MONSTER.Add(Monster.DIC_HERO[hero_Idx].CreateToBattle(i, hero_Count, hero_Count, 1, EndContent.DANTE_INFO[CurrentStagenInfoIndex].ENEMY_NORMAL_SOUL_LV, hero_Grade, false));
                WAVE_MONSTER[hero_Count].ApplyAllStatState(true);
                hero_Count++;
            }
        }
        WAVE_MONSTER.Add(Monster.DIC_HERO[EndContent.DANTE_INFO[CurrentStagenInfoIndex].ENEMY_BOSSKEY].
            CreateToBattle(4, hero_Count, hero_Count, 1, EndContent.DANTE_INFO[CurrentStagenInfoIndex].ENEMY_BOSS_SOUL_LV, EndContent.DANTE_INFO[CurrentStagenInfoIndex].REINFORCE_LEVEL, false));
        WAVE_MONSTER[hero_Count].ApplyAllStatState(true);
        LoadEnemyPos();
        WAVE_MONSTER_COUNT = WAVE_MONSTER.Count;
    }

    /// <summary>
    /// Loads the chosen opponent's team as a single enemy wave with their soul levels, grades and
    /// equipment. It disables the wave timer, sums the enemy max HP for the HP bar and places the
    /// team with the PVP placement.
    /// </summary>
    void LoadPvpInfo()
    {
        // -1 is the value CoAppearEnemyHero checks to skip arming the wave timer, so only deaths
        // end a PVP battle.
        NextWaveTime = -1f;            
        StatesCurrent.DUNGEON_WAVE = 1;
        StatesCurrent.STAGE_WAVE = 1;

        TOTAL_ENEMY_MAX_HP = 0;

        WAVE_MONSTER.Clear();

        List<BattleUser> TargetList;

        // Round mode reads ROUND_USER_LIST; PVP and any other mode read PVP_USER_LIST.
        // CurrenPVPInfoIndex must be in range for the chosen list.
        switch (StatesCurrent.MAIN_PLAY_MODE)
        {
            case 2: TargetList = EndContent.PVP_USER_LIST; break;
            case 5: TargetList = EndContent.ROUND_USER_LIST; break;
            default: TargetList = EndContent.PVP_USER_LIST; break;
        }
        // Every opponent monster is created in wave 1 at level 1 and gets
        // ApplyAllStatState(false), like the player's non-gold modes.
        for (int i = 0; i < TargetList[CurrenPVPInfoIndex].MONSTER_LIST.Count; i++) {
            WAVE_MONSTER.Add(Monster.DIC_HERO[TargetList[CurrenPVPInfoIndex].MONSTER_LIST[i].GetMonsterDicIndex()].
            CreateToBattle(1, i, i, 1, (int)TargetList[CurrenPVPInfoIndex].MONSTER_LIST[i].CURRENT_SOUL_LV, TargetList[CurrenPVPInfoIndex].MONSTER_LIST[i].GetMonsterGrade(), false));
            WAVE_MONSTER[i].SetEquipment(TargetList[CurrenPVPInfoIndex].MONSTER_LIST[i].GetEquipmentIndex(0), TargetList[CurrenPVPInfoIndex].MONSTER_LIST[i].GetEquipmentIndex(1), TargetList[CurrenPVPInfoIndex].MONSTER_LIST[i].GetEquipmentIndex(2), TargetList[CurrenPVPInfoIndex].MONSTER_LIST[i].GetEquipmentIndex(3), TargetList[CurrenPVPInfoIndex].MONSTER_LIST[i].GetEquipmentIndex(4));
            WAVE_MONSTER[i].ApplyAllStatState(false);
            TOTAL_ENEMY_MAX_HP += WAVE_MONSTER[i].GetMaxHp();
        }
        LoadPvpEnemyPos();
        WAVE_MONSTER_COUNT = WAVE_MONSTER.Count;
        EnemyMonsterCount.SetTotalMonsterCount(WAVE_MONSTER_COUNT);
        EnemyMonsterCount.SetAliveMonsterCount(WAVE_MONSTER_COUNT);
    }

    /// <summary>
    /// Assigns spawn positions and sorting orders to every WAVE_MONSTER entry. Each x is random
    /// within the enemy spawn range and pushed right by the monster's wave number.
    /// </summary>
    void LoadEnemyPos() {
        WaveMonsterPos.Clear();
        for (int i = 0; i < WAVE_MONSTER.Count; i++) {
            MonsterPos tempPos = new MonsterPos();
            // Type-2 monsters stand at fixed y 2 and shift 3 units per wave; others get a random y
            // and shift 2 units per wave. Example: a wave-3 non-type-2 monster lands 6 units right
            // of its random x.
            if (CommonUtil.GetMonsterType(WAVE_MONSTER[i].GetMonsterDicIndex()) == 2)
            {
                tempPos.pos = new Vector3(Random.Range(StatesConst.MONSTER_OFFSET_MIN_ENEMY_POS.x, StatesConst.MONSTER_OFFSET_MAX_ENEMY_POS.x) + (WAVE_MONSTER[i].GetWaveNum() * 3f), 2, 0);
            }
            else {
                tempPos.pos = new Vector3(Random.Range(StatesConst.MONSTER_OFFSET_MIN_ENEMY_POS.x, StatesConst.MONSTER_OFFSET_MAX_ENEMY_POS.x) + (WAVE_MONSTER[i].GetWaveNum() * 2f), Random.Range(StatesConst.MONSTER_OFFSET_MIN_ENEMY_POS.y, StatesConst.MONSTER_OFFSET_MAX_ENEMY_POS.y), 0);
            }
            tempPos.index = i;
            WaveMonsterPos.Add(tempPos);
        }
        // The same height-to-order numbering as the user side. The ascending re-sort by index puts
        // WaveMonsterPos[i] next to WAVE_MONSTER[i], which CoAppearEnemyHero relies on.
        WaveMonsterPos.Sort((MonsterPos A, MonsterPos B) => {
            if (A.pos.y < B.pos.y) {
                return 1;
            } else if (A.pos.y > B.pos.y) {
                return -1;
            }
            return 0;
        });
        for (int i = 0; i < WaveMonsterPos.Count; i++) {
            WaveMonsterPos[i].order = i;
        }
        WaveMonsterPos.Sort((MonsterPos A, MonsterPos B) => {
            if (A.index > B.index) {
                return 1;
            } else if (A.index < B.index) {
                return -1;
            }
            return 0;
        });
    }


    /// <summary>
    /// PVP placement: the whole random x range is moved 3 units right and no wave offset is added,
    /// since every opponent is in wave 1.
    /// </summary>
    void LoadPvpEnemyPos() {
        WaveMonsterPos.Clear();

        for (int i = 0; i < WAVE_MONSTER.Count; i++) {

            MonsterPos tempPos = new MonsterPos();
            tempPos.pos = new Vector3(Random.Range(StatesConst.MONSTER_OFFSET_MIN_ENEMY_POS.x + 3, StatesConst.MONSTER_OFFSET_MAX_ENEMY_POS.x + 3), Random.Range(StatesConst.MONSTER_OFFSET_MIN_ENEMY_POS.y, StatesConst.MONSTER_OFFSET_MAX_ENEMY_POS.y), 0);
            tempPos.index = i;
            WaveMonsterPos.Add(tempPos);
        }

        WaveMonsterPos.Sort((MonsterPos A, MonsterPos B) => {
            if (A.pos.y < B.pos.y) {
                return 1;
            } else if (A.pos.y > B.pos.y) {
                return -1;
            }
            return 0;
        });
        for (int i = 0; i < WaveMonsterPos.Count; i++) {
            WaveMonsterPos[i].order = i;
        }
        WaveMonsterPos.Sort((MonsterPos A, MonsterPos B) => {
            if (A.index > B.index) {
                return 1;
            } else if (A.index < B.index) {
                return -1;
            }
            return 0;
        });
    }

    /// <summary>
    /// Calls FinishObject on each object still present before emptying the list. Unity's overloaded
    /// bool test skips entries whose objects were already destroyed.
    /// </summary>
    void ClearPlayerList()
    {
        for (int i = 0; i < PlayerMonsters.Count; i++)
        {
            if (PlayerMonsters[i])
            {
                PlayerMonsters[i].GetComponent<CharacterBase>().FinishObject();
            }
        }
        PlayerMonsters.Clear();
        for (int i = 0; i < PlayerMonstersDummy.Count; i++)
        {
            if (PlayerMonstersDummy[i])
            {
                PlayerMonstersDummy[i].GetComponent<CharacterBase>().FinishObject();
            }
        }
        PlayerMonstersDummy.Clear();
    }

    void ClearEnemyList()
    {
        for (int i = 0; i < EnemyMonsters.Count; i++)
        {
            if (EnemyMonsters[i])
            {
                EnemyMonsters[i].GetComponent<CharacterBase>().FinishObject();
            }
        }
        EnemyMonsters.Clear();
        for (int i = 0; i < EnemyMonstersDummy.Count; i++)
        {
            if (EnemyMonstersDummy[i])
            {
                EnemyMonstersDummy[i].GetComponent<CharacterBase>().FinishObject();
            }
        }
        EnemyMonstersDummy.Clear();
    }

    /// <summary>
    /// Tears down the running battle but leaves the data lists alone. It cancels timers and spawns,
    /// finishes all monster and doll objects, hides speech bubbles and clears pooled bullets.
    /// DoneStageLoad is not changed.
    /// </summary>
    void ResetStage()
    {
        // CancelInvoke() with no argument cancels every pending Invoke on this component: the
        // CallNextWave timer and the three bubble-hide timers.
        CancelInvoke();
        if (CoAppendPlayerMonsters != null)
        {
            StopCoroutine(CoAppendPlayerMonsters);
            CoAppendPlayerMonsters = null;
        }

        if (CoAppendEnemyMonsters != null)
        {
            StopCoroutine(CoAppendEnemyMonsters);
            CoAppendEnemyMonsters = null;
        }
        ClearPlayerList();
        ClearEnemyList();
        HideAllComment();
        SingletonForSimplePool<PoolBulletBase>.Instance.ClearItem();
    }

    /// <summary>
    /// Runs right before a mode switch. Clearing DoneStageLoad makes SetDeadMonster ignore deaths
    /// while the old battle is torn down. Only the wave timer is cancelled here; ResetStage later
    /// cancels the rest.
    /// </summary>
    void CancelStageLoad()
    {
        DoneStageLoad = false;
        if (CoAppendPlayerMonsters != null)
        {
            StopCoroutine(CoAppendPlayerMonsters);
            CoAppendPlayerMonsters = null;
        }

        if (CoAppendEnemyMonsters != null)
        {
            StopCoroutine(CoAppendEnemyMonsters);
            CoAppendEnemyMonsters = null;
        }
        CancelInvoke("CallNextWave");
    }

    /// <summary>
    /// Computes the soul preview for a rebirth at the current stage: the base reborn soul, raised
    /// by the soul buff grade, then by the Relic plus Skill soul percent. That percent is capped at
    /// 2500. Example: base 1000 and a 150 percent bonus give 1000 + 1000 × 1.5 = 2500.
    /// </summary>
    public void UpdateObtainSoul()
    {
        ulong soul_obtainable = Formula.GetSoulReborn((int)StatesCurrent.MAIN_STAGE, Stage.STAGE_INFO[CurrentStagenInfoIndex].REBORN_BONUS);
        if (StatesBuff.ENABLE_SOUL && StatesBuff.SOUL_GRADE != 0) {
            soul_obtainable += (ulong)(soul_obtainable * (ulong)(StatesBuff.SOUL_GRADE / 100));
        }
        soul_obtainable += (ulong)(soul_obtainable * 0f);
        // Above 2500 percent the multiplier is fixed at 25, the same as 2500 / 100, so larger
        // bonuses add nothing more.
        if (2500 < Relic.GET_SOUL_PLAYER + Skill.GET_SOUL_PLAYER) {
            StatesCurrent.OBTAINABLE_SOUL = (GPULong)(soul_obtainable + (ulong)(soul_obtainable * (25f)));
        } else {
            StatesCurrent.OBTAINABLE_SOUL = (GPULong)(soul_obtainable + (ulong)(soul_obtainable * ((Relic.GET_SOUL_PLAYER + Skill.GET_SOUL_PLAYER) / 100f)));
        }
    }
    
    /// <summary>
    /// Throws KeyNotFoundException for a skill index missing from InitPrefSkillIndex.
    /// </summary>
    public GameObject GetSkillIndex(int dicIndex)
    {
        return PrefSkillBullet[PrefSkillIndex[dicIndex]];
    }

    /// <summary>
    /// Handles one death report from a monster object. It updates the mode's kill records, marks
    /// the battle entry dead and pays mode-0 gold. It then checks whether the player's side is
    /// gone, whether the current enemy wave or the whole stage is cleared, and finally finishes the
    /// object. index is the battle-list index of the dead monster.
    /// </summary>
    public void SetDeadMonster(int index, bool isUser, bool needUpdateKillCount, CharacterBase mon)
    {
        // Reports that arrive during a mode switch or before the first load are dropped whole, the
        // object is not finished either.
        if (!DoneStageLoad)
            return;

        if (mon != null)
        {
            // Cursed mine: each enemy kill counts when needUpdateKillCount is set, and the best
            // record is raised as soon as the run passes it.
            if (StatesCurrent.MAIN_PLAY_MODE == 6 && !isUser)
            {
                if (needUpdateKillCount)
                {
                    KILL_COUNT++;
                    if (StatesCurrent.TOP_CURSED_KILL_COUNT < KILL_COUNT)
                    {
                        StatesCurrent.TOP_CURSED_KILL_COUNT = KILL_COUNT;
                    }
                    UI_Menu_TopStageCursed.GetComponent<Top_Cursed_GameObject>().UI_SetCurrentRecord(KILL_COUNT);
                    Achievments.IncreaseAchieveKillCursed(mon.GetMonsterKind(), 1);
                }
            }else if(StatesCurrent.MAIN_PLAY_MODE == 0 && !isUser) {
                if (needUpdateKillCount) {
                    Achievments.IncreaseAchieveKillNormal((mon.GetMonsterType() == 2), mon.GetMonsterKind(), 1);
                    Booty.IncressKillCount(1);
                    Manager_Menu.Instance.UpdateBooty();
                }
            }
            // Marks the component's own battle data dead as well as the list entry below, so a
            // clone added by AddMonster counts as dead even when index is out of range.
            mon.monster.SetDeadState(true);
        }

        


        // Player side: isWin stays true only if no user entry is left alive, and then the battle
        // is lost.
        if (isUser)
        {
            bool isWin = true;
            int aliveCont = 0;
            // The index guard skips marking for indices past the list, as with dolls, which get an
            // index but no entry.
            if (index < USER_MONSTER.Count)
            {
                USER_MONSTER[index].SetDeadState(true);
            }
            for (int i = 0; i < USER_MONSTER.Count; i++)
            {
                if (!USER_MONSTER[i].GetDeadState())
                {
                    if (i < USER_MONSTER.Count) {
                        isWin = false;
                        aliveCont++;
                    }
                }
            }

            if (StatesCurrent.MAIN_PLAY_MODE == 2 || StatesCurrent.MAIN_PLAY_MODE == 5)
            {
                PlayerMonsterCount.SetAliveMonsterCount(aliveCont);
            }

            // The latch makes only the last death end the stage. StageFail(true) takes the
            // 2-second-delay path in the modes that have one.
            if (isWin && !IsStageClearAsync)
            {
                IsStageClearAsync = true;
                StageFail(true);
            }
        }
        else
        {
            bool isStageWin = true;
            bool isWaveClear = true;
            // Normal stage gold: drop gold × (1 + bonus percent / 100). Example: drop 100 with 10
            // from heroes, 50 from relics and 40 from skills gives 100 + 100 × 1.0 = 200. Once
            // relics plus skills exceed 2500 percent, 2500 is used in their place.
            if (StatesCurrent.MAIN_PLAY_MODE == 0)
            {
                SoundManager.Instance.FxGainGold();
                ulong income = (ulong)Formula.GetMonsterDropGold((int)StatesCurrent.MAIN_STAGE);
                if (2500 < Relic.GET_GOLD_PLAYER + Skill.GET_GOLD_PLAYER)
                {
                    income += (ulong)(income * ((Monster.GET_GOLD_PLAYER + 2500) / 100f));
                }
                else
                {
                    income += (ulong)(income * ((Monster.GET_GOLD_PLAYER + Relic.GET_GOLD_PLAYER + Skill.GET_GOLD_PLAYER) / 100f));
                }
                if(mon != null)
                    ShowCoin(new Vector2(mon.gameObject.transform.position.x, mon.gameObject.transform.position.y), income);
            }
            // Enemy side: isStageWin stays true only if every enemy is dead, and isWaveClear only
            // if no living enemy belongs to the current wave.
            if (index < WAVE_MONSTER.Count)
            {
                WAVE_MONSTER[index].SetDeadState(true);
            }
            // The loop breaks at the first living enemy of the current wave, so at that point
            // isStageWin is already false. A living enemy of a later wave clears isStageWin but
            // leaves isWaveClear true, which calls the next wave early.
            for (int i = 0; i < WAVE_MONSTER.Count; i++)
            {
                if (!WAVE_MONSTER[i].GetDeadState())
                {
                    if (i < WAVE_MONSTER.Count)
                    {
                        isStageWin = false;
                        if(WAVE_MONSTER[i].GetWaveNum() == StatesCurrent.STAGE_WAVE) {
                            isWaveClear = false;
                            break;
                        }
                    }

                }
            }

            // PVP and round recount the living enemies for the counter on every death.
            if (StatesCurrent.MAIN_PLAY_MODE == 2 || StatesCurrent.MAIN_PLAY_MODE == 5)
            {
                int aliveCont = 0;
                for (int i = 0; i < WAVE_MONSTER.Count; i++)
                {
                    if (!WAVE_MONSTER[i].GetDeadState())
                    {
                        if (i < WAVE_MONSTER.Count)
                        {
                            aliveCont++;
                        }
                    }
                }
                EnemyMonsterCount.SetAliveMonsterCount(aliveCont);
            }

            // On a wave clear the cursed mine always calls the next wave. Other modes clear the
            // stage when nothing is left alive and otherwise call the next wave. The latch blocks
            // both after the stage has ended.
            if (isWaveClear) {
                if (StatesCurrent.MAIN_PLAY_MODE == 6) {
                    if (!IsStageClearAsync) {
                        CallNextWave();
                    }
                }else if (isStageWin && !IsStageClearAsync) {
                    IsStageClearAsync = true;
                    StageClear();
                }
                else if (!IsStageClearAsync)
                {
                    CallNextWave();
                }
            }
            
        }
        // The object is finished only after all bookkeeping, so the code above can still read its
        // monster data and position.
        if (mon != null)
        {
            mon.FinishObject();
        }
    }

    
	/// <summary>
	/// Adds a clone of an existing monster at pos and spawns it right away. The clone gets the next
	/// index in its side's battle list, and a matching position entry is appended. Its sorting
	/// order is taken from the source monster's battle-wave slot, or from the last slot if that
	/// index is past the end. Dead or null sources are ignored.
	/// </summary>
	public void AddMonster(MonsterBattle monster, Vector3 pos, bool isDraugr, float duration = -1f)
	{
        if (monster == null)
            return;

        if (monster.GetDeadState())
            return;

        int order;
        if (monster.GetIsPlayer())
        {
            // The clone's index is the current count, so USER_MONSTER[dummyIndex] below is the
            // clone just added.
            int dummyIndex = USER_MONSTER.Count;
            USER_MONSTER.Add(monster.Clone(dummyIndex, dummyIndex));
            MonsterPos tempPos = new MonsterPos();
            tempPos.pos = pos;
            tempPos.index = dummyIndex;
            UserMonsterPos.Add(tempPos);
            // Reading the order from an existing slot gives the clone the same draw depth as that
            // slot. Example: GetBattleWaveIndex 3 with five entries uses UserMonsterPos[3].order.
            if (UserMonsterPos.Count > monster.GetBattleWaveIndex()) {
                order = UserMonsterPos[monster.GetBattleWaveIndex()].order;
            } else {
                order = UserMonsterPos[UserMonsterPos.Count - 1].order;
            }
            // The isDraugr case shows PrefSkillCast[1] 0.6 above pos with the borrowed order
            // instead of the pooled summon effect.
            if (isDraugr)
                Instantiate(PrefSkillCast[1], new Vector3(pos.x, pos.y + 0.6f, pos.z), Quaternion.identity).GetComponent<SpriteRenderer>().sortingOrder = order;
            else
                ShowCreate(pos, order, monster.GetIsPlayer());
            PlayerMonsters.Add(AppearHero(pos, order, USER_MONSTER[dummyIndex], duration));
        }
        else
        {
            int dummyIndex = WAVE_MONSTER.Count;
            WAVE_MONSTER.Add(monster.Clone(dummyIndex, dummyIndex));
            MonsterPos tempPos = new MonsterPos();
            tempPos.pos = pos;
            tempPos.index = dummyIndex;
            WaveMonsterPos.Add(tempPos);
            if (WaveMonsterPos.Count > monster.GetBattleWaveIndex()) {
                order = WaveMonsterPos[monster.GetBattleWaveIndex()].order;
            } else {
                order = WaveMonsterPos[WaveMonsterPos.Count - 1].order;
            }
            if (isDraugr)
                Instantiate(PrefSkillCast[1], new Vector3(pos.x, pos.y + 0.6f, pos.z), Quaternion.identity).GetComponent<SpriteRenderer>().sortingOrder = order;
            else
                ShowCreate(pos, order, monster.GetIsPlayer());
            EnemyMonsters.Add(AppearHero(pos, order, WAVE_MONSTER[dummyIndex], duration));
        }

    }

    /// <summary>
    /// Spawns a doll object from skillObject at pos for the monster's side. The doll's data goes
    /// only into the *_DUMMY lists, so wave-clear and loss checks never count it, while its object
    /// is finished with the main lists.
    /// </summary>
    public void AddDoll(MonsterBattle monster, Vector3 pos, GameObject skillObject)
    {
        if (monster == null)
            return;

        if (monster.GetDeadState())
            return;

        GameObject magicObject;        
        MonsterBattle dummyHero;
        int order;
        if (monster.GetIsPlayer())
        {
            int dummyIndex = USER_MONSTER.Count;
            // The doll gets the next main-list index as its battle index but is not added to
            // USER_MONSTER; SetDeadMonster's index guard skips an index past the list's end.
            dummyHero = monster.MakeDoll(dummyIndex, dummyIndex);
            USER_MONSTER_DUMMY.Add(dummyHero);

            if (UserMonsterPos.Count > monster.GetBattleWaveIndex()) {
                order = UserMonsterPos[monster.GetBattleWaveIndex()].order;
            } else {
                order = UserMonsterPos[UserMonsterPos.Count - 1].order;
            }
            magicObject = Instantiate(skillObject, pos, Quaternion.identity, HerosPlayer.transform);
        }
        else
        {
            int dummyIndex = WAVE_MONSTER.Count;
            dummyHero = monster.MakeDoll(dummyIndex, dummyIndex);
            WAVE_MONSTER_DUMMY.Add(dummyHero);
            if (WaveMonsterPos.Count > monster.GetBattleWaveIndex()) {
                order = WaveMonsterPos[monster.GetBattleWaveIndex()].order;
            } else {
                order = WaveMonsterPos[WaveMonsterPos.Count - 1].order;
            }
            magicObject = Instantiate(skillObject, pos, Quaternion.identity, HerosEnemy.transform);
        }
        // Set up the same way AppearHero sets up a monster, apart from the parent given by
        // skillObject.
        magicObject.GetComponent<CharacterBase>().InitState(2, false, StatesSpeed.BASE_SPINE_ANI_SPEED, dummyHero, -1);
        magicObject.GetComponent<CharacterBase>().AniStart();
        magicObject.GetComponent<CharacterBase>()._Spine.GetComponent<MeshRenderer>().sortingOrder = order;
        magicObject.GetComponent<CharacterBase>().SetSubSortingOrder();
        if (monster.GetIsPlayer())
        {
            PlayerMonstersDummy.Add(magicObject);
        }
        else
        {
            EnemyMonstersDummy.Add(magicObject);
        }
    }

    /// <summary>
    /// Spawns the player's loaded monsters one by one: summon effect, a short delay, then the
    /// monster object, with pauses between monsters. The delays are divided by BASE_WEIGHTED_SPEED
    /// so higher speed settings spawn faster. Objects are appended to PlayerMonsters in list order.
    /// </summary>
    IEnumerator CoAppearUserHero()
    {
        int i = 0;

        // Leftover player objects are finished first so PlayerMonsters starts empty and its
        // indices line up with this spawn order.
        ClearPlayerList();
        while (i < USER_MONSTER_COUNT)
        {
            ShowCreate(UserMonsterPos[i].pos, UserMonsterPos[i].order, USER_MONSTER[i].GetIsPlayer());
            // The summon effect plays for 0.1 s before the monster appears; at speed 2 the wait is
            // 0.05 s.
            yield return new WaitForSeconds(0.1f / StatesSpeed.BASE_WEIGHTED_SPEED);
            PlayerMonsters.Add(AppearHero(UserMonsterPos[i].pos, UserMonsterPos[i].order, USER_MONSTER[i]));
            // Battle modes with the bottom monster list mark each spawned slot there.
            if(StatesCurrent.MAIN_PLAY_MODE == 1 || StatesCurrent.MAIN_PLAY_MODE == 2 || StatesCurrent.MAIN_PLAY_MODE == 6 || StatesCurrent.MAIN_PLAY_MODE == 5 || StatesCurrent.MAIN_PLAY_MODE == 3)
            {
                MiddleBottomMonsterList.GetComponent<Middle_Bottom_MonaterList_GameObject>().SetPlayerList(i,true,false);
            }
            // PVP and round wait 0.1 s between monsters; other modes wait 0.2 s and add 0.4 s
            // after monsters 6, 12 and so on. At speed 1 the seventh monster appears about 0.6 s
            // after the sixth plus 0.4 s.
            if (StatesCurrent.MAIN_PLAY_MODE == 2 || StatesCurrent.MAIN_PLAY_MODE == 5)
            {
                yield return new WaitForSeconds(0.1f / StatesSpeed.BASE_WEIGHTED_SPEED);
            }
            else
            {
                yield return new WaitForSeconds(0.2f / StatesSpeed.BASE_WEIGHTED_SPEED);
                if (i != 0 && i % 6 == 0) {
                    yield return new WaitForSeconds(0.4f / StatesSpeed.BASE_WEIGHTED_SPEED);
                }
            }
            i++;
        }
    }

    /// <summary>
    /// Spawns every enemy whose wave number is at or below the current wave and that has not
    /// started yet, then marks the wave as spawned. It also rearms the timer so CallNextWave fires
    /// NextWaveTime seconds after this wave begins. StartStage starts it for wave 1 and
    /// CallNextWave for later waves.
    /// </summary>
    IEnumerator CoAppearEnemyHero()
    {
        IsDonWaveMonster = false;        
        int i = 0;
        int realAddCount = 0;
        // Marking the wave here, before any yield, stops CallNextWave from starting a second spawn
        // of the same wave.
        WaveCall[StatesCurrent.STAGE_WAVE] = true;
        // CancelInvoke before Invoke keeps a single pending wave timer; PVP's -1 skips the timer
        // entirely.
        if (NextWaveTime != -1f && IS_GAME_PLAY)
        {
            CancelInvoke("CallNextWave");
            Invoke("CallNextWave", NextWaveTime);
        }
        float temp = 0f;
        bool rand = false;
        while (i < WAVE_MONSTER_COUNT)
        {
            // The battle-start flag marks entries already spawned, so only new ones appear when a
            // later wave starts.
            if (WAVE_MONSTER[i].GetWaveNum() <= StatesCurrent.STAGE_WAVE && !WAVE_MONSTER[i].GetBattleStart())
            {
                WAVE_MONSTER[i].SetBattleStart();
                if(StatesCurrent.MAIN_PLAY_MODE == 2 || StatesCurrent.MAIN_PLAY_MODE == 5)
                {
                    //pvp
                }
                else
                {
                    // Outside PVP, enemies spawn ahead of the camera, alternating between a random
                    // 4–7 units ahead and 4 + temp units ahead, where temp grows 0.5 per spawn.
                    // Example: the first spawns at +4, the second at a random offset, the third at
                    // +5.
                    if (rand) {
                        WaveMonsterPos[i].pos = new Vector3(mainCam.transform.position.x + UnityEngine.Random.Range(4f, 7f), WaveMonsterPos[i].pos.y, WaveMonsterPos[i].pos.z);
                    } else {
                        WaveMonsterPos[i].pos = new Vector3(mainCam.transform.position.x + 4f + temp, WaveMonsterPos[i].pos.y, WaveMonsterPos[i].pos.z);
                    }
                    rand = !rand;
                }

                ShowCreate(WaveMonsterPos[i].pos, WaveMonsterPos[i].order, WAVE_MONSTER[i].GetIsPlayer());
                // PVP and round pause 0.1 s before and after each opponent appears; other modes
                // wait one frame per enemy.
                if (StatesCurrent.MAIN_PLAY_MODE == 2 || StatesCurrent.MAIN_PLAY_MODE == 5) {
                    yield return new WaitForSeconds(0.1f / StatesSpeed.BASE_WEIGHTED_SPEED);
                }


                EnemyMonsters.Add(AppearHero(WaveMonsterPos[i].pos, WaveMonsterPos[i].order, WAVE_MONSTER[i]));
                if (StatesCurrent.MAIN_PLAY_MODE == 1 || StatesCurrent.MAIN_PLAY_MODE == 2 || StatesCurrent.MAIN_PLAY_MODE == 6 || StatesCurrent.MAIN_PLAY_MODE == 5 || StatesCurrent.MAIN_PLAY_MODE == 3)
                {
                    MiddleBottomMonsterList.GetComponent<Middle_Bottom_MonaterList_GameObject>().SetEnemyList(i, true, false);
                }

                if (StatesCurrent.MAIN_PLAY_MODE == 2 || StatesCurrent.MAIN_PLAY_MODE == 5) {
                    yield return new WaitForSeconds(0.1f / StatesSpeed.BASE_WEIGHTED_SPEED);
                }else {
                    yield return null;
                }
                

                realAddCount++;
                temp += 0.5f;
            }
            i++;
        }
        IsDonWaveMonster = true;
    }

    /// <summary>
    /// Fades a full-screen sprite in over 25 steps of 0.02 s, rebuilds the whole stage while the
    /// screen is covered, then fades it out the same way. The sprite is moved to the camera's x
    /// before each fade, since the rebuild moves the camera.
    /// </summary>
    IEnumerator CoStageChange()
    {
        BgStageChange.transform.position = new Vector3(mainCam.transform.position.x, BgStageChange.transform.position.y, BgStageChange.transform.position.z);
        BgStageChange.GetComponent<SpriteRenderer>().color = new Color32((byte)255, (byte)255, (byte)255, (byte)0);
        // 25 steps of 10 alpha raise the alpha from 0 to 250 out of 255 in about 0.5 s of scaled
        // time.
        Color32 offsetColor = new Color32((byte)0, (byte)0, (byte)0, (byte)10);
        BgStageChange.SetActive(true);
        for (int i = 0; i < 25; i++)
        {
            BgStageChange.GetComponent<SpriteRenderer>().color += offsetColor;
            yield return new WaitForSeconds(0.02f);
        }
        // The same sequence as LoadStage: ResetStage clears the old objects before InitStage
        // refills the lists and StartStage spawns them.
        ResetStage();
        InitMainCam();
        BgStageChange.transform.position = new Vector3(mainCam.transform.position.x, BgStageChange.transform.position.y, BgStageChange.transform.position.z);
        Manager_Menu.Instance.UpdateMenuTop();
        InitStage();
        StartStage();
        for (int i = 0; i < 25; i++)
        {
            BgStageChange.GetComponent<SpriteRenderer>().color -= offsetColor;
            yield return new WaitForSeconds(0.02f);
        }
        BgStageChange.SetActive(false);
    }

    /// <summary>
    /// Switches modes behind the door animation. It blocks further mode requests, waits for the
    /// door to close, rebuilds the stage for the new mode, opens the door and starts the battle. It
    /// then refreshes the menu of the mode that was left.
    /// </summary>
    IEnumerator CoGameModeChange(int beforeMode, bool isTutorial = false)
    {
        // Cleared for the whole switch so a second mode-start request is dropped instead of
        // starting a parallel rebuild.
        DoneModeChange = false;
        Door.Instance.DoorClose();
        while (!Door.Instance.IsAniDone())
            yield return null;

        ResetStage();
        InitMainCam();
        Manager_Menu.Instance.UpdateMenuTop();
        Manager_Menu.Instance.UpdateMenuBottom();
        InitStage();
        // Only ChangeNormalMode's tutorial-victory path sets isTutorial; it turns the tutorial off
        // and loads the special tutorial step before the door opens.
        if (isTutorial)
        {
            StatesCurrent.SetTutorialEnable(false);
            Manager_Menu.Instance.tutorialManager.LoadTutorialSpecial();
        }
        Door.Instance.DoorOpen();
        while (!Door.Instance.IsAniDone())
            yield return null;

        // Returning to the normal stage gives the timer the -1 scale; battle modes set 100 in
        // InitStage.
        if (StatesCurrent.MAIN_PLAY_MODE == 0)
        {
            Singleton<TimerManager>.Instance.SetTimeScale(-1);
        }
        StartStage();
        // beforeMode is the mode being left, so its menu is refreshed with the result of the
        // battle that just ended.
        switch (beforeMode)
        {
            case 2:
                StatesCurrent.SetTutorialEnable(false);
                Manager_Menu.Instance.PVP_UpdateUserList();
                break;
            case 6:
                StatesCurrent.SetTutorialEnable(false);
                Manager_Menu.Instance.Cursed_UpdateUserList();
                break;
            case 1:
                Manager_Menu.Instance.Dungeon_UpdateUI();
                break;
            case 5:
                StatesCurrent.SetTutorialEnable(false);
                Manager_Menu.Instance.Round_UpdateUserList();
                break;
            case 3:
                StatesCurrent.SetTutorialEnable(false);
                Manager_Menu.Instance.Dante_UpdateUI();
                break;
        }
        DoneModeChange = true;
    }

    /// <summary>
    /// Waits until DoneStageLoad is set or 2 seconds of scaled time pass, whichever comes first. It
    /// then calls onComplete(true) in both cases, so callers go ahead even when the load has not
    /// finished.
    /// </summary>
    IEnumerator CoWaitDoneStageLoad(System.Action<bool> onComplete)
    {
        float maxTime = 2f;
        float currentTime = 0;
        while (!DoneStageLoad) {
            currentTime += Time.deltaTime;
            if(maxTime < currentTime) {
                break;
            }
            yield return null;
        }
        onComplete(true);
    }

    /// <summary>
    /// Watchdog: each real second of play takes one off CURRENT_EXCEPTION_TIME, and ShowDamage
    /// refills it. When the value drops below zero the loop ends and the stage is reset or ended.
    /// While IS_GAME_PLAY is false the loop keeps waiting without counting.
    /// </summary>
    IEnumerator CoExceptionCheck()
    {
        while(true)
        {
            if (IS_GAME_PLAY)
            {
                CURRENT_EXCEPTION_TIME--;
                if (CURRENT_EXCEPTION_TIME < 0)
                {
                    break;
                }
            }
            // WaitForSecondsRealtime ignores Time.timeScale, so game speed changes do not stretch
            // or shrink the timeout.
            yield return new WaitForSecondsRealtime(1.0f);
        }
        ResetGameStageForException();
    }

    void ResetExceptionTime()
    {
        CURRENT_EXCEPTION_TIME = MAX_EXCEPTION_TIME;
    }

    /// <summary>
    /// Ends a battle that has stalled. A normal stage reloads, dungeon and round count as losses,
    /// and PVP is decided by comparing how many monsters each side still has alive. The tutorial
    /// does nothing. Dante and the cursed mine reach only the log lines.
    /// </summary>
    void ResetGameStageForException()
    {
        string debugMessage = "Exception::";
        string debugMessageUser = "Exception::User::";
        string debugMessageEnemy = "Exception::Enemy::";
        switch (StatesCurrent.MAIN_PLAY_MODE)
        {
            case 0:
                debugMessage = debugMessage + "MODE_STAGE";
                LoadStage();
                break;
            case 1:
                debugMessage = debugMessage + "MODE_DUNGEON";
                StageFail(false);
                break;
            // PVP counts living battle entries, live and destroyed objects for both sides only to
            // build the log line; the battle result depends only on the battle-entry counts.
            case 2:
                debugMessage = debugMessage + "MODE_END_PVP";
                int targetUserAliveCount = 0;
                int targetWaveAliveCount = 0;

                int targetUserAliveCount_Gameobject = 0;
                int targetWaveAliveCount_Gameobject = 0;

                int targetUserAliveCount_Gameobject_Dead = 0;
                int targetWaveAliveCount_Gameobject_Dead = 0;

                for (int i = 0; i < USER_MONSTER.Count; i++)
                {
                    if (!USER_MONSTER[i].GetDeadState())
                    {
                        if (i < USER_MONSTER.Count)
                        {
                            targetUserAliveCount++;
                            debugMessageUser = debugMessageUser + USER_MONSTER[i].GetMonsterDicIndex() + "|";
                        }

                    }
                }
                for (int i = 0; i < WAVE_MONSTER.Count; i++)
                {
                    if (!WAVE_MONSTER[i].GetDeadState())
                    {
                        if (i < WAVE_MONSTER.Count)
                        {
                            targetWaveAliveCount++;
                            debugMessageEnemy = debugMessageEnemy + WAVE_MONSTER[i].GetMonsterDicIndex()+"[";
                            debugMessageEnemy = debugMessageEnemy + WAVE_MONSTER[i].GetCurrentHp() + "/"+ WAVE_MONSTER[i].GetMaxHp()+ "]|";
                        }

                    }
                }
                for (int i = 0; i < PlayerMonsters.Count; i++)
                {
                    if (PlayerMonsters[i])
                    {
                        if (PlayerMonsters[i].activeInHierarchy)
                        {
                            targetUserAliveCount_Gameobject++;
                        }
                    }else {
                        targetUserAliveCount_Gameobject_Dead++;
                    }
                }
                for (int i = 0; i < EnemyMonsters.Count; i++)
                {
                    if (EnemyMonsters[i])
                    {
                        if (EnemyMonsters[i].activeInHierarchy)
                        {
                            targetWaveAliveCount_Gameobject++;
                        }
                    }else
                    {
                        targetWaveAliveCount_Gameobject_Dead++;
                    }
                }
                debugMessage = debugMessage + "["+ targetUserAliveCount + "/" +USER_MONSTER.Count + "/"+ PlayerMonsters.Count + "/" + targetUserAliveCount_Gameobject + "/" + targetUserAliveCount_Gameobject_Dead + "]";
                debugMessage = debugMessage + "["+ targetWaveAliveCount + "/" +WAVE_MONSTER.Count + "/"+ EnemyMonsters.Count + "/" + targetWaveAliveCount_Gameobject + "/" + targetWaveAliveCount_Gameobject_Dead + "]";
                // The player needs strictly more living monsters: 3 against 2 wins, and a 2
                // against 2 tie is a loss.
                if (targetUserAliveCount > targetWaveAliveCount)
                {
                    StageClear();
                }
                else
                {
                    StageFail(needWait:false);
                }
                break;
            case 99:
                break;
            case 5:
                debugMessage = debugMessage + "MODE_END_ROUND";
                StageFail(needWait:false);
                break;
        }
        Debug.Log(debugMessage);
        Debug.Log(debugMessageUser);
        Debug.Log(debugMessageEnemy);
    }

    /// <summary>
    /// Starts the next wave if it has not been spawned yet, then refreshes the mode's wave UI. It
    /// is reached from the wave timer and from SetDeadMonster on a wave clear, and WaveCall keeps a
    /// wave from spawning twice when both fire.
    /// </summary>
    void CallNextWave()
    {
        // Guard for the flag array: with 1000 flags the wave number stops at 999.
        if (WaveCall.Length <= StatesCurrent.STAGE_WAVE + 1) {
            return;
        }
        // Both counters move together. The cursed mine generates the new wave's enemies before the
        // spawn coroutine starts, so the coroutine finds them.
        if (!WaveCall[StatesCurrent.STAGE_WAVE + 1])
        {
            StatesCurrent.STAGE_WAVE += 1;
            StatesCurrent.DUNGEON_WAVE += 1;
            if (StatesCurrent.MAIN_PLAY_MODE == 6)
            {
                LoadCursedMineInfo(isInit:false);
            }
            CoAppendEnemyMonsters = StartCoroutine(CoAppearEnemyHero());
        }

        // The UI is refreshed even when no new wave started.
        switch (StatesCurrent.MAIN_PLAY_MODE)
        {
            case 0:
                break;
            case 1:
                ScripDungeonProgressUI.UI_UpdateProgress();
                break;
            case 6:
                MiddleBottomMonsterList.GetComponent<Middle_Bottom_MonaterList_GameObject>().UI_UpdateCursedTitle(StatesCurrent.STAGE_WAVE);
                break;
            case 3:
                ScripDungeonProgressUI.UI_UpdateProgress();
                break;

        }
    }

    /// <summary>
    /// Folds a dictionary index into a prefab array slot by removing its thousands block: 2003
    /// gives 3, 1002 gives 2, and 25 stays 25. Indices of 3000 and above drop only 2000.
    /// </summary>
    int GetOffsetIndex(int targetIndex)
    {
        int offsetIndex;
        if (targetIndex >= 2000)
        {
            offsetIndex = targetIndex - 2000;
        }
        else if (targetIndex >= 1000)
        {
            offsetIndex = targetIndex - 1000;
        }
        else
        {
            offsetIndex = targetIndex;
        }
        return offsetIndex;
    }

    /// <summary>
    /// Instantiates the prefab for a battle entry and starts it. Player monsters always use
    /// PrefMonster. Enemies use the minion, boss or hero table by monster type. The object is
    /// initialised with the battle entry, drawn at the given order, and parented to the side's
    /// container. Enemies of later waves start with part of their mana filled.
    /// </summary>
    GameObject AppearHero(Vector3 pos, int order, MonsterBattle mon, float duration = -1f) {
        int offsetIndex = GetOffsetIndex(mon.GetMonsterDicIndex());
        int monType = CommonUtil.GetMonsterType(mon.GetMonsterDicIndex());
        GameObject HeroContainer;
        if (mon.GetIsPlayer())
        {
            HeroContainer = Instantiate(PrefMonster[offsetIndex], pos, Quaternion.identity, HerosPlayer.transform);
        }
        else
        {
            if (monType == 3)
            {
                HeroContainer = Instantiate(PrefMonsterMinion[offsetIndex], pos, Quaternion.identity, HerosEnemy.transform);
            }
            else if(monType == 2)
            {
                HeroContainer = Instantiate(PrefMonsterBoss[offsetIndex], pos, Quaternion.identity, HerosEnemy.transform);  
            }
            else
            {
                HeroContainer = Instantiate(PrefMonster[offsetIndex], pos, Quaternion.identity, HerosEnemy.transform);
            }
        }
        HeroContainer.GetComponent<CharacterBase>().InitState(2, false, StatesSpeed.BASE_SPINE_ANI_SPEED, mon, duration);
        HeroContainer.GetComponent<CharacterBase>().AniStart();
        HeroContainer.GetComponent<CharacterBase>()._Spine.GetComponent<MeshRenderer>().sortingOrder = order;
        HeroContainer.GetComponent<CharacterBase>().SetSubSortingOrder();

        // In normal and dungeon modes enemies from wave 2 on start at 50 percent of max mana. In
        // Dante mode waves 2, 3 and 4 start at 70, 85 and 99 percent.
        if (!mon.GetIsPlayer())
        {
            if (StatesCurrent.MAIN_PLAY_MODE == 0 || StatesCurrent.MAIN_PLAY_MODE == 1)
            {
                if (mon.GetWaveNum() >= 2) {
                    HeroContainer.GetComponent<CharacterBase>().HealedManaRateByMax(50);
                }
            }
            else if(StatesCurrent.MAIN_PLAY_MODE == 3)
            {
                if (mon.GetWaveNum() == 2) {
                    HeroContainer.GetComponent<CharacterBase>().HealedManaRateByMax(70);
                } else if (mon.GetWaveNum() == 3) {
                    HeroContainer.GetComponent<CharacterBase>().HealedManaRateByMax(85);
                } else if (mon.GetWaveNum() == 4) {
                    HeroContainer.GetComponent<CharacterBase>().HealedManaRateByMax(99);
                }
            }
        }
        return HeroContainer;
    }

    /// <summary>
    /// Sends the climb back to stage 1 and rebuilds it with the fade.
    /// </summary>
    public void StageResetForRebirth()
    {
        StatesCurrent.SetMainStage(1, true);
        StartCoroutine(CoStageChange());        
        Manager_Menu.Instance.UI_UpdateShopStageWarp();
    }

    /// <summary>
    /// Sets the stage directly and rebuilds it with the fade; IS_GAME_PLAY and the clear latch are
    /// left as they are, unlike in StageWarp.
    /// </summary>
    public void StageChange(int targetStage)
    {
        StatesCurrent.SetMainStage(targetStage, true);
        StartCoroutine(CoStageChange());
        Manager_Menu.Instance.UI_UpdateShopStageWarp();
    }

    /// <summary>
    /// Queues a switch to dungeon stageIndex. The request is dropped while another switch runs.
    /// Otherwise, after waiting up to 2 s for the current load, it cancels the old battle's events,
    /// stores the dungeon index and runs CoGameModeChange.
    /// </summary>
    public void DungeonChallengeStart(int stageIndex)
    {
        HideAllComment();
        SingletonForSimplePool<PoolEffectCoin>.Instance.ClearItem();
        // When this is false nothing happens beyond hiding bubbles and clearing coins; callers get
        // no failure signal.
        if (DoneModeChange) {
            StartCoroutine(CoWaitDoneStageLoad((bool coComplete) => {
                if (coComplete) {
                    int beforeMode = StatesCurrent.MAIN_PLAY_MODE;
                    // CancelStageLoad runs before the new index is stored, so deaths from the old
                    // battle are ignored from this point on.
                    CancelStageLoad();
                    CurrentStagenInfoIndex = stageIndex;
                    StatesCurrent.DUNGEON_WAVE = 1;
                    StatesCurrent.MAIN_PLAY_MODE = 1;
                    StartCoroutine(CoGameModeChange(beforeMode));
                }
            }));
        }
    }

    /// <summary>
    /// Queues a switch to PVP against opponent pvpIndex, following the dungeon pattern. Quest and
    /// achievement counters rise when the switch is accepted. The HP bars are reset even when the
    /// request is dropped.
    /// </summary>
    public void PVPStart(int pvpIndex)
    {
        HideAllComment();
        SingletonForSimplePool<PoolEffectCoin>.Instance.ClearItem();
        ScripPVPProgressUI.InitHp();
        if (DoneModeChange) {
            StartCoroutine(CoWaitDoneStageLoad((bool coComplete) => {
                if (coComplete) {
                    int beforeMode = StatesCurrent.MAIN_PLAY_MODE;
                    CancelStageLoad();
                    Quest.IncreasePVP(1);
                    Achievments.IncreaseAchieveNormal(44, 1);
                    CurrenPVPInfoIndex = pvpIndex;
                    StatesCurrent.MAIN_PLAY_MODE = 2;
                    StartCoroutine(CoGameModeChange(beforeMode));
                }
            }));
        }
    }

    /// <summary>
    /// Queues a switch to the cursed mine, following the dungeon pattern; no index is needed
    /// because waves are generated without end.
    /// </summary>
    public void CursedMineStart()
    {
        HideAllComment();
        SingletonForSimplePool<PoolEffectCoin>.Instance.ClearItem();
        if (DoneModeChange) {
            StartCoroutine(CoWaitDoneStageLoad((bool coComplete) => {
                if (coComplete) {
                    int beforeMode = StatesCurrent.MAIN_PLAY_MODE;
                    CancelStageLoad();
                    Quest.IncreaseCursed(1);
                    Achievments.IncreaseAchieveNormal(39, 1);
                    StatesCurrent.DUNGEON_WAVE = 1;
                    StatesCurrent.MAIN_PLAY_MODE = 6;
                    StartCoroutine(CoGameModeChange(beforeMode));
                }
            }));
        }
    }

    /// <summary>
    /// Queues a switch to the round mode against opponent pvpIndex of the round list, following the
    /// PVP pattern.
    /// </summary>
    public void RoundStart(int pvpIndex)
    {
        HideAllComment();
        SingletonForSimplePool<PoolEffectCoin>.Instance.ClearItem();
        ScripPVPProgressUI.InitHp();
        if (DoneModeChange) {
            StartCoroutine(CoWaitDoneStageLoad((bool coComplete) => {
                if (coComplete) {
                    int beforeMode = StatesCurrent.MAIN_PLAY_MODE;
                    CancelStageLoad();
                    Quest.IncreaseRound(1);
                    Achievments.IncreaseAchieveNormal(52, 1);
                    CurrenPVPInfoIndex = pvpIndex;
                    StatesCurrent.MAIN_PLAY_MODE = 5;
                    StartCoroutine(CoGameModeChange(beforeMode));
                }
            }));
        }
    }
    /// <summary>
    /// Queues a switch to Dante stage stageIndex, following the dungeon pattern.
    /// </summary>
    public void DanteStart(int stageIndex)
    {
        HideAllComment();
        SingletonForSimplePool<PoolEffectCoin>.Instance.ClearItem();
        if (DoneModeChange) {
            StartCoroutine(CoWaitDoneStageLoad((bool coComplete) => {
                if (coComplete) {
                    int beforeMode = StatesCurrent.MAIN_PLAY_MODE;
                    CancelStageLoad();
                    CurrentStagenInfoIndex = stageIndex;
                    StatesCurrent.DUNGEON_WAVE = 1;
                    StatesCurrent.MAIN_PLAY_MODE = 3;
                    StartCoroutine(CoGameModeChange(beforeMode));
                }
            }));
        }
    }

    /// <summary>
    /// Returns to the normal stage after another mode. Leaving dungeon 0 while the tutorial is
    /// unfinished counts as the tutorial dungeon: a victory there runs the special tutorial step
    /// during the switch, a defeat does not.
    /// </summary>
    public void ChangeNormalMode(bool isVictory)
    {
        HideAllComment();
        SingletonForSimplePool<PoolEffectCoin>.Instance.ClearItem();
        if (DoneModeChange) {
            StartCoroutine(CoWaitDoneStageLoad((bool coComplete) => {
                if (coComplete) {
                    bool isTutorial = false;
                    int beforeMode = StatesCurrent.MAIN_PLAY_MODE;
                    if (!StatesCurrent.IsTutorialAllComplete())
                    {
                        if (StatesCurrent.MAIN_PLAY_MODE == 1 && CurrentStagenInfoIndex == 0)
                        {
                            isTutorial = true;
                        }
                    }
                    CancelStageLoad();
                    if (isTutorial)
                    {
                        if (isVictory)
                        {
                            StatesCurrent.MAIN_PLAY_MODE = 0;
                            StartCoroutine(CoGameModeChange(beforeMode, true));
                        }
                        else
                        {
                            StatesCurrent.MAIN_PLAY_MODE = 0;
                            StartCoroutine(CoGameModeChange(beforeMode));
                        }
                    }
                    else
                    {
                        StatesCurrent.MAIN_PLAY_MODE = 0;
                        StartCoroutine(CoGameModeChange(beforeMode));
                    }
                }
            }));
        }
    }

    /// <summary>
    /// Passes the current speed setting to every living, active monster object on both sides; doll
    /// objects are not included.
    /// </summary>
    public void SetSpineTimeScale()
    {
        for (int i = 0; i < PlayerMonsters.Count; i++)
        {
            if (PlayerMonsters[i] && PlayerMonsters[i].activeInHierarchy)
            {
                if (!PlayerMonsters[i].GetComponent<CharacterBase>().GetDeadState())
                {
                    PlayerMonsters[i].GetComponent<CharacterBase>().SetSpineTimeScale();
                }
            }
        }
        for (int i = 0; i < EnemyMonsters.Count; i++)
        {
            if (EnemyMonsters[i] && EnemyMonsters[i].activeInHierarchy)
            {
                if (!EnemyMonsters[i].GetComponent<CharacterBase>().GetDeadState())
                {
                    EnemyMonsters[i].GetComponent<CharacterBase>().SetSpineTimeScale();
                }
            }
        }
    }

    /// <summary>
    /// Pauses or resumes the animation of every living, active monster object on both sides.
    /// </summary>
    public void SetSpineTimeScale(bool pause)
    {
        for (int i = 0; i < PlayerMonsters.Count; i++) {
            if (PlayerMonsters[i] && PlayerMonsters[i].activeInHierarchy)
            {
                if (!PlayerMonsters[i].GetComponent<CharacterBase>().GetDeadState())
                {
                    PlayerMonsters[i].GetComponent<CharacterBase>().SetSpinePause(pause);
                }
            }
        }
        for (int i = 0; i < EnemyMonsters.Count; i++)
        {
            if (EnemyMonsters[i] && EnemyMonsters[i].activeInHierarchy)
            {
                if (!EnemyMonsters[i].GetComponent<CharacterBase>().GetDeadState())
                {
                    EnemyMonsters[i].GetComponent<CharacterBase>().SetSpinePause(pause);
                }
            }
        }
    }

    /// <summary>
    /// Giving up ends the battle at once as a loss, without the 2-second delay in the modes that
    /// have one.
    /// </summary>
    public void ClickGiveUpBattle()
    {
        StageFail(needWait:false);
    }

    /// <summary>
    /// Jumps the climb to targetStage. Play stops and the clear latch is set first, so deaths
    /// during the fade cannot trigger a clear or another wave. Then the stage event is sent, the
    /// stage is set and the stage quest is counted before the fade rebuild.
    /// </summary>
    public void StageWarp(int targetStage)
    {
        IS_GAME_PLAY = false;
        IsStageClearAsync = true;
        HideAllComment();
        SingletonForSimplePool<PoolEffectCoin>.Instance.ClearItem();
        Singleton<AppsflyerManager>.Instance.S_StageUserEvent(StatesCurrent.MAIN_STAGE.ToString("D6"), "1");
        StatesCurrent.SetMainStage(targetStage, true);
        Manager_Menu.Instance.UI_UpdateStageClimbingMaxStage();
        Quest.IncreaseStage(1);
        StartCoroutine(CoStageChange());
    }

    /// <summary>
    /// Handles a won battle. The normal stage advances one stage, or up to three with a warp, and
    /// rebuilds with the fade. The other modes wait 2 s, report the result where needed and open
    /// the victory popup. Play and the latch are set first so no further deaths act on this battle.
    /// </summary>
    void StageClear()
    {
        IS_GAME_PLAY = false;
        IsStageClearAsync = true;
        HideAllComment();
        SingletonForSimplePool<PoolEffectCoin>.Instance.ClearItem();
        switch (StatesCurrent.MAIN_PLAY_MODE)
        {
            case 0:
                // Warps never move past a multiple of 50. Example: stage 47 can reach 50 by the +3
                // buff warp, stage 48 only by the +2 skill warp, and stage 49 always moves +1. The
                // buff warp is tried first, and the skill warp only if it did not happen.
                int warpOffsetStage = 1;
                Skill.TELEPORT_COUNT = 0;
                if ((((int)StatesCurrent.MAIN_STAGE + warpOffsetStage) % 50) != 0)
                {
                    if (StatesBuff.ENABLE_WARP && (((int)StatesCurrent.MAIN_STAGE + 2) % 50) != 0 && Random.Range(0, 100) < StatesBuff.WARP_PROB)
                    {
                        warpOffsetStage = 3;
                        Skill.TELEPORT_COUNT = 2;
                    }
                    if (Skill.TELEPORT_COUNT == 0 && Random.Range(0, 100) < Skill.TELEPORT_PLAYER)
                    {
                        warpOffsetStage = 2;
                        Skill.TELEPORT_COUNT = 1;
                    }
                }
                Singleton<AppsflyerManager>.Instance.S_StageUserEvent(StatesCurrent.MAIN_STAGE.ToString("D6"), "1");
                
                
                // The best stage reached, and with it the achievement and leaderboard reports,
                // changes only when the new stage is beyond it; replaying lower stages just moves
                // the current stage.
                if (StatesCurrent.GetMaxArrivalStage() < ((int)StatesCurrent.MAIN_STAGE + warpOffsetStage))
                {
                    StatesCurrent.SetMaxArrivalStage((int)StatesCurrent.MAIN_STAGE + warpOffsetStage);
                    StatesCurrent.SetMainStage((int)StatesCurrent.MAIN_STAGE + warpOffsetStage, true);
                    Singleton<GpgsManager>.Instance.AchievementsStage(StatesCurrent.MAX_ARRIVAL_STAGE);
                    Singleton<GpgsManager>.Instance.LeaderHighestStage(StatesCurrent.MAX_ARRIVAL_STAGE);
                }
                else
                {
                    StatesCurrent.SetMainStage((int)StatesCurrent.MAIN_STAGE + warpOffsetStage, true);
                }
                Manager_Menu.Instance.UI_UpdateStageClimbingMaxStage();
                Quest.IncreaseStage(1);
                Achievments.UpdateStage();
                StartCoroutine(CoStageChange());
                break;
            case 1:
                BtCloseDungeon.SetActive(false);
                // Dungeon victory: after 2 s the clear ruby is credited, the dungeon entry is
                // marked cleared and the victory popup shows that ruby amount.
                StartCoroutine(CoSimpleWait(2.0f, (bool isDone) => {
                    SoundManager.Instance.BgmVictory();
                    StatesResources.IncomeRuby((ulong)Dungeon.DUNGEON_INFO[CurrentStagenInfoIndex].CLEAR_RUBY);
                    StatesCurrent.DUNGEON_LIST[CurrentStagenInfoIndex].DungeonClear();
                    Singleton<Manager_Popup>.Instance.PopVictory.GetComponent<PopupVictory>().SetValue(Dungeon.DUNGEON_INFO[CurrentStagenInfoIndex].CLEAR_RUBY);
                    Singleton<Manager_Popup>.Instance.PopupOpen((int)  Popup_List.VICTORY_SOLO);
                }));
                break;
            // PVP victory: the server gets the new ruby total as a string and the opponents not
            // fought. The win count, ruby credit and popup come only in the callback, after the
            // server call returns.
            case 2:
                BtClosePvp.SetActive(false);
                StartCoroutine(CoSimpleWait(2.0f, (bool isDone) => {
                    SoundManager.Instance.BgmVictory();
                    ulong retRuby = (ulong)EndContent.CONTENT_INFO[(int)Content_Kind.PVP].GetRuby();                    
                    string except_player_gamecode1 = "0";
                    string except_player_gamecode2 = "0";
                    string except_rank_1 = "0";
                    string except_rank_2 = "0";
                    GetPvpExecpt(out except_player_gamecode1, out except_player_gamecode2, out except_rank_1, out except_rank_2);
                    // The string carries the total after the reward, retRuby + RUBY, while the
                    // local credit of retRuby happens later in the callback.
                    StartCoroutine(CoResultPvp(EndContent.PVP_USER_LIST[EndContent.CURRENT_PVP_USER_INDEX].PLAYER_GAMECODE, "Hero", (retRuby + StatesResources.RUBY).ToString(), except_player_gamecode1, except_player_gamecode2, except_rank_1, except_rank_2
                        , new System.Action<bool>((bool OnComplete) => { 
                            StatesCurrent.PVP_ACCUMULATE_WIN_COUNT++;
                            Singleton<GpgsManager>.Instance.AchievementsPvp(StatesCurrent.PVP_ACCUMULATE_WIN_COUNT + StatesCurrent.PVP_ACCUMULATE_LOSE_COUNT);
                            StatesResources.IncomeRuby(retRuby);
                            Singleton<Manager_Popup>.Instance.PopVictory.GetComponent<PopupVictory>().SetValue((int)retRuby);
                            Singleton<Manager_Popup>.Instance.PopupOpen((int)Popup_List.VICTORY_SOLO);
                            Manager_Menu.Instance.SendMassagePvp();
                            Achievments.IncreaseAchieveNormal(45, 1);
                        })));            
                }));
                break;
            case 5:
                BtClosePvp.SetActive(false);
                StartCoroutine(CoSimpleWait(2.0f, (bool isDone) => {
                    SoundManager.Instance.BgmVictory();
                    ulong retRuby = (ulong)EndContent.CONTENT_INFO[(int)Content_Kind.PVP].GetRuby();
                    string except_player_gamecode1 = "0";
                    string except_player_gamecode2 = "0";
                    string except_rank_1 = "0";
                    string except_rank_2 = "0";
                    GetPvpExecpt(out except_player_gamecode1, out except_player_gamecode2, out except_rank_1, out except_rank_2);
                    StartCoroutine(CoResultRound(EndContent.ROUND_USER_LIST[EndContent.CURRENT_ROUND_USER_INDEX].PLAYER_GAMECODE, "Hero", (retRuby + StatesResources.RUBY).ToString(), except_player_gamecode1, except_player_gamecode2, except_rank_1, except_rank_2
                        , new System.Action<bool>((bool OnComplete) => {
                            StatesCurrent.ROUND_ACCUMULATE_WIN_COUNT++;
                            StatesResources.IncomeRuby(retRuby);
                            Singleton<Manager_Popup>.Instance.PopVictory.GetComponent<PopupVictory>().SetValue((int)retRuby);
                            Singleton<Manager_Popup>.Instance.PopupOpen((int)Popup_List.VICTORY_SOLO);
                            Achievments.IncreaseAchieveNormal(53, 1);
                        })));
                }));
                break;
            // Dante victory: the reward row for the current Dante stage decides what to save.
            // Resource rewards are sent as new totals; the other fields stay "-1".
            case 3:
                BtCloseDungeon.SetActive(false);
                StartCoroutine(CoSimpleWait(2.0f, (bool isDone) => {
                    int reward_type = EndContent.DANTE_INFO[EndContent.CURRENT_DANTE_STAGE_INDEX].REWARD_TYPE;
                    ulong reward_value = (ulong)EndContent.DANTE_INFO[EndContent.CURRENT_DANTE_STAGE_INDEX].REWARD_VALUE;
                    int reward_monster_tier = EndContent.DANTE_INFO[EndContent.CURRENT_DANTE_STAGE_INDEX].REWARD_MONSTER_STAR;
                    string save_gold_value = "-1";
                    string save_gem_value = "-1";
                    string save_soul_value = "-1";
                    string save_iron_value = "-1";
                    string dice_ticket_count = "-1";
                    // Types 0, 1, 2, 3 and 6 send the new total of gold, ruby, soul, iron or dice
                    // tickets. Example: 500 gold owned plus a 200 reward sends "700". Types 4 and
                    // 5 send no resource field and are mailed after the server reply.
                    switch (reward_type)
                    {
                        case 0: save_gold_value = (StatesResources.GOLD + reward_value).ToString(); break;
                        case 1: save_gem_value = (StatesResources.RUBY + reward_value).ToString(); break;
                        case 2: save_soul_value = (StatesResources.SOUL + reward_value).ToString(); break;
                        case 3: save_iron_value = (StatesResources.IRON + reward_value).ToString(); break;
                        case 6: dice_ticket_count = (StatesResources.DICE_TICKET + reward_value).ToString(); break;
                    }
                    StartCoroutine(CoResultDante
                        ("win", EndContent.CURRENT_DANTE_STAGE_INDEX.ToString(), save_gold_value, save_gem_value, save_soul_value, save_iron_value, dice_ticket_count
                        , new System.Action<bool>((bool OnComplete) => {
                            // The Dante stage index moves forward only after the server call
                            // returns, so a repeated win cannot pay the same stage twice.
                            EndContent.CURRENT_DANTE_STAGE_INDEX++;
                            switch (reward_type)
                            {
                                case 0: StatesResources.IncomeGold(reward_value); break;
                                case 1: StatesResources.IncomeRuby(reward_value); break;
                                case 2: StatesResources.IncomeSoul(reward_value); break;
                                case 3: StatesResources.IncomeIron(reward_value); break;
                                case 6: StatesResources.IncomeDiceTicket(reward_value); break;
                            }
                            // Monster (5) and relic (4) rewards go out as mail built by
                            // UpdateServerMessage, and the mail icon is raised only when sending
                            // succeeds.
                            if(reward_type == 5 || reward_type == 4)
                            {
                                UpdateServerMessage(reward_type, (int)reward_value, reward_monster_tier);
                                int mailCode = 0;
                                if (reward_type == 5)
                                {
                                    mailCode = Mailbox.DANTE_MONSTER;
                                }
                                else
                                {
                                    mailCode = Mailbox.DANTE_RELICS;
                                }
                                Singleton<ServerManager>.Instance.Start_Co_API_MSG_SEND(mailCode.ToString(), MessageForMonsAndRelics, string.Empty,
                                    new System.Action<bool>((bool done) =>
                                    {
                                        if (done)
                                        {
                                            StatesCurrent.NEW_ICON_MAIL = true;
                                            Manager_Menu.Instance.UpdateNewMailbox();
                                        }
                                    }));
                            }
                            

                            Singleton<Manager_Popup>.Instance.PopVictory.GetComponent<PopupVictory>().SetValue((int)reward_value, reward_type, reward_monster_tier);
                            Singleton<Manager_Popup>.Instance.PopupOpen((int)Popup_List.VICTORY_SOLO);
                            Achievments.IncreaseAchieveNormal(53, 1);
                        })));
                    SoundManager.Instance.BgmVictory();
                }));
                break;
        }
    }

    /// <summary>
    /// Handles a lost battle, or the end of a cursed-mine run. needWait picks between a 2-second
    /// delay and an immediate result where both paths exist. Play stops and the latch is set first,
    /// like in StageClear.
    /// </summary>
    void StageFail(bool needWait = true)
    {
        IS_GAME_PLAY = false;
        IsStageClearAsync = true;
        HideAllComment();
        SingletonForSimplePool<PoolEffectCoin>.Instance.ClearItem();
        switch (StatesCurrent.MAIN_PLAY_MODE)
        {
            case 0:
                // A loss on the normal stage steps back one stage, never below 1, and clears the
                // warp state before the fade rebuild.
                if ((int)StatesCurrent.MAIN_STAGE > 1)
                {
                    StatesCurrent.SetMainStage((int)StatesCurrent.MAIN_STAGE - 1, true);
                }
                Skill.TELEPORT_COUNT = 0;
                StartCoroutine(CoStageChange());
                break;
            case 1:
                BtCloseDungeon.SetActive(false);
                StartCoroutine(CoSimpleWait(2.0f, (bool isDone) => {
                    SoundManager.Instance.BgmDefeat();
                    Singleton<Manager_Popup>.Instance.PopupOpen((int)Popup_List.DEFEAT_SOLO);
                }));
                break;
            case 2:
                BtClosePvp.SetActive(false);
                // The delayed and immediate PVP paths send the same result. Only the immediate
                // path also reports the total battle count to the achievement service.
                if (needWait)
                {
                    StartCoroutine(CoSimpleWait(2.0f, (bool isDone) => {
                        SoundManager.Instance.BgmDefeat();
                        string except_player_gamecode1 = "0";
                        string except_player_gamecode2 = "0";
                        string except_rank_1 = "0";
                        string except_rank_2 = "0";
                        GetPvpExecpt(out except_player_gamecode1, out except_player_gamecode2, out except_rank_1, out except_rank_2);
                        StartCoroutine(CoResultPvp(EndContent.PVP_USER_LIST[EndContent.CURRENT_PVP_USER_INDEX].PLAYER_GAMECODE, "Enemy", "-1", except_player_gamecode1, except_player_gamecode2, except_rank_1, except_rank_2
                        , new System.Action<bool>((bool OnComplete) => {
                            StatesCurrent.PVP_ACCUMULATE_LOSE_COUNT++;
                            Singleton<Manager_Popup>.Instance.PopupOpen((int)Popup_List.DEFEAT_SOLO);
                        })));
                    }));
                }
                else
                {
                    SoundManager.Instance.BgmDefeat();
                    string except_player_gamecode1 = "0";
                    string except_player_gamecode2 = "0";
                    string except_rank_1 = "0";
                    string except_rank_2 = "0";
                    GetPvpExecpt(out except_player_gamecode1, out except_player_gamecode2, out except_rank_1, out except_rank_2);
                    StartCoroutine(CoResultPvp(EndContent.PVP_USER_LIST[EndContent.CURRENT_PVP_USER_INDEX].PLAYER_GAMECODE, "Enemy", "-1", except_player_gamecode1, except_player_gamecode2, except_rank_1, except_rank_2
                    , new System.Action<bool>((bool OnComplete) => {
                        StatesCurrent.PVP_ACCUMULATE_LOSE_COUNT++;
                        Singleton<GpgsManager>.Instance.AchievementsPvp(StatesCurrent.PVP_ACCUMULATE_WIN_COUNT + StatesCurrent.PVP_ACCUMULATE_LOSE_COUNT);
                        Singleton<Manager_Popup>.Instance.PopupOpen((int)Popup_List.DEFEAT_SOLO);
                    })));
                }
                break;
            case 5:
                BtClosePvp.SetActive(false);
                if (needWait)
                {
                    StartCoroutine(CoSimpleWait(2.0f, (bool isDone) => {
                        SoundManager.Instance.BgmDefeat();
                        string except_player_gamecode1 = "0";
                        string except_player_gamecode2 = "0";
                        string except_rank_1 = "0";
                        string except_rank_2 = "0";
                        GetPvpExecpt(out except_player_gamecode1, out except_player_gamecode2, out except_rank_1, out except_rank_2);
                        StartCoroutine(CoResultRound(EndContent.ROUND_USER_LIST[EndContent.CURRENT_ROUND_USER_INDEX].PLAYER_GAMECODE, "Enemy", "-1", except_player_gamecode1, except_player_gamecode2, except_rank_1, except_rank_2
                        , new System.Action<bool>((bool OnComplete) => {
                            Singleton<Manager_Popup>.Instance.PopupOpen((int)Popup_List.DEFEAT_SOLO);
                        })));
                    }));
                }
                else
                {
                    SoundManager.Instance.BgmDefeat();
                    string except_player_gamecode1 = "0";
                    string except_player_gamecode2 = "0";
                    string except_rank_1 = "0";
                    string except_rank_2 = "0";
                    GetPvpExecpt(out except_player_gamecode1, out except_player_gamecode2, out except_rank_1, out except_rank_2);
                    StartCoroutine(CoResultRound(EndContent.ROUND_USER_LIST[EndContent.CURRENT_ROUND_USER_INDEX].PLAYER_GAMECODE, "Enemy", "-1", except_player_gamecode1, except_player_gamecode2, except_rank_1, except_rank_2
                    , new System.Action<bool>((bool OnComplete) => {
                        Singleton<Manager_Popup>.Instance.PopupOpen((int)Popup_List.DEFEAT_SOLO);
                    })));
                }
                break;
            // The cursed mine has no defeat: the run's kills and the best record are reported,
            // then the finish popup shows the kill count with victory music.
            case 6:
                BtCloseCursed.SetActive(false);
                Achievments.SendStateToServer();
                if (needWait) {
                    StartCoroutine(CoSimpleWait(2.0f, (bool isDone) => {
                        SoundManager.Instance.BgmVictory();
                        StartCoroutine(CoResultCursed(KILL_COUNT.ToString(), StatesCurrent.TOP_CURSED_KILL_COUNT.ToString()
                            , new System.Action<bool>((bool OnComplete) => {
                                Singleton<Manager_Popup>.Instance.PopCurseFinish.GetComponent<PopupCurseFinish>().SetValue(KILL_COUNT);
                                Singleton<Manager_Popup>.Instance.PopupOpen((int)Popup_List.CURSED_FINISH);
                            })));
                    }));
                } else {
                    SoundManager.Instance.BgmVictory();
                    StartCoroutine(CoResultCursed(KILL_COUNT.ToString(), StatesCurrent.TOP_CURSED_KILL_COUNT.ToString()
                            , new System.Action<bool>((bool OnComplete) => {
                                Singleton<Manager_Popup>.Instance.PopCurseFinish.GetComponent<PopupCurseFinish>().SetValue(KILL_COUNT);
                                Singleton<Manager_Popup>.Instance.PopupOpen((int)Popup_List.CURSED_FINISH);
                            })));
                }
                break;
            case 3:
                BtCloseDungeon.SetActive(false);
                StartCoroutine(CoSimpleWait(2.0f, (bool isDone) => {
                    StartCoroutine(CoResultDante
                        ("lose", EndContent.CURRENT_DANTE_STAGE_INDEX.ToString(), "-1", "-1", "-1", "-1", "-1"
                        , new System.Action<bool>((bool OnComplete) => {
                            SoundManager.Instance.BgmDefeat();
                            Singleton<Manager_Popup>.Instance.PopupOpen((int)Popup_List.DEFEAT_SOLO);
                        })));
                    
                }));
                break;
            // Losing the tutorial battle skips the rest of the tutorial after one second.
            case 99:
                StartCoroutine(CoSimpleWait(1f, (bool isDone) => {
                    Manager_Menu.Instance.tutorialManager.ClickTutorialSkip();
                }));
                break;
        }
    }

    /// <summary>
    /// Returns the game codes and ranks of the two list entries other than the current opponent, so
    /// the server knows the players that were not fought. Example: opponent 1 in a list of three
    /// reports entries 0 and 2. With only two entries the second pair stays "0", and opponents
    /// beyond index 2 report nothing.
    /// </summary>
    void GetPvpExecpt(out string except_player_gamecode1, out string except_player_gamecode2, out string except_rank_1, out string except_rank_2)
    {
        List<BattleUser> TargetList;
        int Index;
        switch (StatesCurrent.MAIN_PLAY_MODE)
        {
            case 2:
                TargetList = EndContent.PVP_USER_LIST;
                Index = EndContent.CURRENT_PVP_USER_INDEX;
                break;
            case 5:
                TargetList = EndContent.ROUND_USER_LIST;
                Index = EndContent.CURRENT_ROUND_USER_INDEX;
                break;
            default:
                TargetList = EndContent.PVP_USER_LIST;
                Index = EndContent.CURRENT_PVP_USER_INDEX;
                break;
        }
        except_player_gamecode1 = "0";
        except_player_gamecode2 = "0";
        except_rank_1 = "0";
        except_rank_2 = "0";
        if (Index == 0)
        {
            if (TargetList.Count > 2)
            {
                except_player_gamecode1 = TargetList[1].PLAYER_GAMECODE;
                except_player_gamecode2 = TargetList[2].PLAYER_GAMECODE;
                except_rank_1 = TargetList[1].GetRankingNum().ToString();
                except_rank_2 = TargetList[2].GetRankingNum().ToString();
            }
            else if (TargetList.Count > 1)
            {
                except_player_gamecode1 = TargetList[1].PLAYER_GAMECODE;
                except_rank_1 = TargetList[1].GetRankingNum().ToString();
            }
        }
        else if (Index == 1)
        {
            if (TargetList.Count > 2)
            {
                except_player_gamecode1 = TargetList[0].PLAYER_GAMECODE;
                except_player_gamecode2 = TargetList[2].PLAYER_GAMECODE;
                except_rank_1 = TargetList[0].GetRankingNum().ToString();
                except_rank_2 = TargetList[2].GetRankingNum().ToString();
            }
            else if (TargetList.Count > 1)
            {
                except_player_gamecode1 = TargetList[0].PLAYER_GAMECODE;
                except_rank_1 = TargetList[0].GetRankingNum().ToString();
            }
        }
        else if (Index == 2)
        {
            if (TargetList.Count > 2)
            {
                except_player_gamecode1 = TargetList[0].PLAYER_GAMECODE;
                except_player_gamecode2 = TargetList[1].PLAYER_GAMECODE;
                except_rank_1 = TargetList[0].GetRankingNum().ToString();
                except_rank_2 = TargetList[1].GetRankingNum().ToString();
            }
            else if (TargetList.Count > 1)
            {
                except_player_gamecode1 = TargetList[0].PLAYER_GAMECODE;
                except_rank_1 = TargetList[0].GetRankingNum().ToString();
            }
        }
    }    

    /// <summary>
    /// Clears the target fields and camera targets and puts the camera at x = -3. Spawn offsets and
    /// ShowCreate's sound range are measured from the camera's x.
    /// </summary>
    void InitMainCam()
    {
        PlayerTarget = null;
        EnemyTarget = null;
        mainCam.SetTarget(null);
        mainCam.SetBgTarget(null, null, null, null, null, null);
        mainCam.SetBgTargetFix(null);
        mainCam.transform.position = new Vector3(-3.0f, mainCam.transform.position.y, mainCam.transform.position.z);
    }    

    void SendMessageGoldUp()
    {
    }
    /// <summary>
    /// Picks targets for both sides from living, active objects. PlayerTarget is the enemy with the
    /// smallest x and EnemyTarget the player monster with the largest x. Because the comparisons
    /// use &lt;= and &gt;=, a tie goes to the later index. The camera follows EnemyTarget.
    /// </summary>
    void FindTarget()
    {
        bool isFirst = true;
        PlayerTarget = null;
        PlayerTargetTrans = null;
        for (int i = 0; i < EnemyMonsters.Count; i++)
        {
            if (EnemyMonsters[i] && EnemyMonsters[i].activeInHierarchy)
            {
                if (!EnemyMonsters[i].GetComponent<CharacterBase>().GetDeadState())
                {
                    if (isFirst)
                    {
                        PlayerTarget = EnemyMonsters[i];
                        PlayerTargetIndex = i;
                        isFirst = false;
                    }
                    // The first living entry seeds the comparison, so with one living enemy it
                    // becomes the target without being compared.
                    if (EnemyMonsters[i].transform.position.x <= PlayerTarget.transform.position.x && EnemyMonsters[i].activeInHierarchy)
                    {
                        if (PlayerTarget != EnemyMonsters[i])
                        {
                            PlayerTarget = EnemyMonsters[i];
                            PlayerTargetIndex = i;
                        }
                    }
                }
            }
        }

        if (PlayerTarget != null)
        {
            PlayerTargetTrans = PlayerTarget.transform;
        }

        isFirst = true;
        EnemyTarget = null;
        EnemyTargetTrans = null;
        for (int i = 0; i < PlayerMonsters.Count; i++)
        {
            if (PlayerMonsters[i] && PlayerMonsters[i].activeInHierarchy)
            {
                if (!PlayerMonsters[i].GetComponent<CharacterBase>().GetDeadState())
                {
                    if (isFirst)
                    {
                        EnemyTarget = PlayerMonsters[i];
                        EnemyTargetIndex = i;
                        isFirst = false;
                    }
                    if (PlayerMonsters[i].transform.position.x >= EnemyTarget.transform.position.x && PlayerMonsters[i].activeInHierarchy)
                    {
                        if (EnemyTarget != PlayerMonsters[i])
                        {
                            EnemyTarget = PlayerMonsters[i];
                            EnemyTargetIndex = i;
                        }
                    }
                }
            }
        }

        if (EnemyTarget != null)
        {
            EnemyTargetTrans = EnemyTarget.transform;
            mainCam.SetTarget(EnemyTargetTrans);
        }
    }

    /// <summary>
    /// Counts battle entries, dead ones and clones included, not living objects.
    /// </summary>
    public int GetMonsterCount(bool isPlayer)
    {
        if (isPlayer)
            return USER_MONSTER.Count;
        else
            return WAVE_MONSTER.Count;
    }

    /// <summary>
    /// Picks an ally for a confused monster on the side given by isPlayer, leaving confusionTrans
    /// out. The player side picks its rightmost living monster, the enemy side its leftmost. When
    /// no other ally is alive it returns this manager's transform, never null.
    /// </summary>
    public Transform FindTargetConfusion(bool isPlayer, Transform confusionTrans)
    {
        Transform Target = null;

        if (isPlayer)
        {
            for (int i = 0; i < PlayerMonsters.Count; i++)
            {
                if (PlayerMonsters[i] && PlayerMonsters[i].activeInHierarchy)
                {
                    if (!PlayerMonsters[i].GetComponent<CharacterBase>().GetDeadState() && PlayerMonsters[i].transform != confusionTrans)
                    {
                        if (Target == null)
                        {
                            Target = PlayerMonsters[i].transform;
                        }
                        else
                        {
                            if (PlayerMonsters[i].transform.position.x >= Target.position.x)
                            {
                                if (Target != PlayerMonsters[i].transform)
                                {
                                    Target = PlayerMonsters[i].transform;
                                }
                            }
                        }
                    }
                }
            }
            if (Target == null)
            {
                Target = this.transform;
            }
        }
        else
        {
            for (int i = 0; i < EnemyMonsters.Count; i++)
            {
                if (EnemyMonsters[i] && EnemyMonsters[i].activeInHierarchy)
                {
                    if (!EnemyMonsters[i].GetComponent<CharacterBase>().GetDeadState() && EnemyMonsters[i].transform != confusionTrans)
                    {
                        if (Target == null)
                        {
                            Target = EnemyMonsters[i].transform;
                        }
                        else
                        {
                            if (EnemyMonsters[i].transform.position.x <= Target.position.x)
                            {
                                if (Target != EnemyMonsters[i].transform)
                                {
                                    Target = EnemyMonsters[i].transform;
                                }
                            }
                        }
                    }
                }
            }
            if (Target == null)
            {
                Target = this.transform;
            }
        }

        return Target;
    }

    /// <summary>
    /// Picks the nearest living opponent within 2.5 units of trans. exceptionTrans is always a
    /// candidate but with 10 added to its distance, so it is chosen only when nothing else is in
    /// range. Example: others at 3.0 and 2.0 and the excepted one at 0.5 (10.5) give the 2.0 one.
    /// Returns null when no candidate is found.
    /// </summary>
    public Transform FindTargetException(bool isPlayer, Transform trans, Transform exceptionTrans)
    {
        Transform Target = null;
        List<int> EnemyIndex = new List<int>();
        EnemyIndex.Clear();

        Dictionary<int, float> tempMonList = new Dictionary<int, float>();

        if (isPlayer)
        {
            for (int i = 0; i < EnemyMonsters.Count; i++)
            {
                if (EnemyMonsters[i] && EnemyMonsters[i].activeInHierarchy)
                {
                    if (!EnemyMonsters[i].GetComponent<CharacterBase>().GetDeadState())
                    {
                        if (EnemyMonsters[i].transform == exceptionTrans)
                        {
                            tempMonList.Add(i, Vector2.Distance(trans.position, EnemyMonsters[i].transform.position) + 10f);
                        }
                        else
                        {
                            if (Vector2.Distance(trans.position, EnemyMonsters[i].transform.position) < 2.5f)
                            {
                                tempMonList.Add(i, Vector2.Distance(trans.position, EnemyMonsters[i].transform.position));
                            }
                        }
                    }
                }
            }
        }
        else
        {
            for (int i = 0; i < PlayerMonsters.Count; i++)
            {
                if (PlayerMonsters[i] && PlayerMonsters[i].activeInHierarchy)
                {
                    if (!PlayerMonsters[i].GetComponent<CharacterBase>().GetDeadState())
                    {
                        if (PlayerMonsters[i].transform == exceptionTrans)
                        {
                            tempMonList.Add(i, Vector2.Distance(trans.position, PlayerMonsters[i].transform.position) + 10f);
                        }
                        else
                        {
                            if (Vector2.Distance(trans.position, PlayerMonsters[i].transform.position) < 2.5f)
                            {
                                tempMonList.Add(i, Vector2.Distance(trans.position, PlayerMonsters[i].transform.position));
                            }
                        }
                    }
                }
            }
        }

        var targetList = tempMonList.OrderBy(kv => kv.Value).ToList();

        if (targetList.Count > 0)
        {
            if (isPlayer)
            {
                Target = EnemyMonsters[targetList[0].Key].transform;
            }
            else
            {
                Target = PlayerMonsters[targetList[0].Key].transform;
            }
        }
        return Target;
    }

    /// <summary>
    /// Picks the nearest living opponent, preferring monsters whose dictionary attack range is
    /// above zero: the others get 10 added to their distance. Example: a zero-range monster at 1
    /// scores 11, so a ranged one at 8 wins.
    /// </summary>
    public Transform FindTargetCloseRange(bool isPlayer, Transform trans)
    {
        Transform Target = null;
        List<int> EnemyIndex = new List<int>();
        EnemyIndex.Clear();

        Dictionary<int, float> tempMonList = new Dictionary<int, float>();

        if (isPlayer)
        {
            for (int i = 0; i < EnemyMonsters.Count; i++)
            {
                if (EnemyMonsters[i] && EnemyMonsters[i].activeInHierarchy)
                {
                    if (!EnemyMonsters[i].GetComponent<CharacterBase>().GetDeadState())
                    {
                        if (Monster.DIC_HERO[EnemyMonsters[i].GetComponent<CharacterBase>().monster.GetMonsterDicIndex()].BASE_ATK_RANGE > 0f)
                        {
                            tempMonList.Add(i, Vector2.Distance(trans.position, EnemyMonsters[i].transform.position));
                        }
                        else
                        {
                            tempMonList.Add(i, Vector2.Distance(trans.position, EnemyMonsters[i].transform.position) + 10f);
                        }
                    }
                }
            }
        }
        else
        {
            for (int i = 0; i < PlayerMonsters.Count; i++)
            {
                if (PlayerMonsters[i] && PlayerMonsters[i].activeInHierarchy)
                {
                    if (!PlayerMonsters[i].GetComponent<CharacterBase>().GetDeadState())
                    {
                        if (Monster.DIC_HERO[PlayerMonsters[i].GetComponent<CharacterBase>().monster.GetMonsterDicIndex()].BASE_ATK_RANGE > 0f)
                        {
                            tempMonList.Add(i, Vector2.Distance(trans.position, PlayerMonsters[i].transform.position));
                        }
                        else
                        {
                            tempMonList.Add(i, Vector2.Distance(trans.position, PlayerMonsters[i].transform.position) + 10f);
                        }
                    }
                }
            }
        }

        var targetList = tempMonList.OrderBy(kv => kv.Value).ToList();

        if (targetList.Count > 0)
        {
            if (isPlayer)
            {
                Target = EnemyMonsters[targetList[0].Key].transform;
            }
            else
            {
                Target = PlayerMonsters[targetList[0].Key].transform;
            }
        }
        return Target;
    }
    /// <summary>
    /// Picks the living opponent with the lowest current HP; OrderBy keeps equal values in list
    /// order, so ties go to the lower index. Returns null when none is alive.
    /// </summary>
    public Transform FindTargetLowestHp(bool isPlayer)
    {
        Transform Target = null;
        List<int> EnemyIndex = new List<int>();
        EnemyIndex.Clear();

        Dictionary<int, ulong> tempMonList = new Dictionary<int, ulong>();

        if (isPlayer)
        {
            for (int i = 0; i < EnemyMonsters.Count; i++)
            {
                if (EnemyMonsters[i] && EnemyMonsters[i].activeInHierarchy)
                {
                    if (!EnemyMonsters[i].GetComponent<CharacterBase>().GetDeadState())
                    {
                        tempMonList.Add(i, EnemyMonsters[i].GetComponent<CharacterBase>().monster.GetCurrentHp());
                    }
                }
            }
        }
        else
        {
            for (int i = 0; i < PlayerMonsters.Count; i++)
            {
                if (PlayerMonsters[i] && PlayerMonsters[i].activeInHierarchy)
                {
                    if (!PlayerMonsters[i].GetComponent<CharacterBase>().GetDeadState())
                    {
                        tempMonList.Add(i, PlayerMonsters[i].GetComponent<CharacterBase>().monster.GetCurrentHp());
                    }
                }
            }
        }

        var targetList = tempMonList.OrderBy(kv => kv.Value).ToList();

        if (targetList.Count > 0)
        {
            if (isPlayer)
            {
                Target = EnemyMonsters[targetList[0].Key].transform;
            }
            else
            {
                Target = PlayerMonsters[targetList[0].Key].transform;
            }
        }
            return Target;
    }

    /// <summary>
    /// Tries one random index of the opponent list. If that entry is missing, inactive or dead, it
    /// falls back to the first living opponent. Random.Range(0, 0) returns 0, and the Count &gt; 0
    /// check keeps an empty list from being indexed.
    /// </summary>
    public Transform FindTargetListByRandom(bool isPlayer)
    {
        Transform Target = null;

        int tempIndex = 0;
        if (isPlayer)
        {

            tempIndex = Random.Range(0, EnemyMonsters.Count);

            if (EnemyMonsters.Count > 0 && EnemyMonsters[tempIndex] && EnemyMonsters[tempIndex].activeInHierarchy && !EnemyMonsters[tempIndex].GetComponent<CharacterBase>().GetDeadState())
            {
                Target = EnemyMonsters[tempIndex].transform;
            }
            else
            {
                for (int i = 0; i < EnemyMonsters.Count; i++)
                {
                    if (EnemyMonsters[i] && EnemyMonsters[i].activeInHierarchy)
                    {
                        if (!EnemyMonsters[i].GetComponent<CharacterBase>().GetDeadState())
                        {
                            Target = EnemyMonsters[i].transform;
                            break;
                        }
                    }
                }
            }
        }
        else
        {
            tempIndex = Random.Range(0, PlayerMonsters.Count);

            if (PlayerMonsters.Count > 0 && PlayerMonsters[tempIndex] && PlayerMonsters[tempIndex].activeInHierarchy && !PlayerMonsters[tempIndex].GetComponent<CharacterBase>().GetDeadState())
            {
                Target = PlayerMonsters[tempIndex].transform;
            }
            else
            {
                for (int i = 0; i < PlayerMonsters.Count; i++)
                {
                    if (PlayerMonsters[i] && PlayerMonsters[i].activeInHierarchy)
                    {
                        if (!PlayerMonsters[i].GetComponent<CharacterBase>().GetDeadState())
                        {
                            Target = PlayerMonsters[i].transform;
                            break;
                        }
                    }
                }
            }
        }
        return Target;
    }

    /// <summary>
    /// Returns up to count distinct random indices of living opponents, drawn without replacement.
    /// With allowDuplicates the result is filled up to count by repeating random picks from itself.
    /// Example: two living enemies and count 4 give two distinct indices, then two repeats. Nothing
    /// is alive: empty list.
    /// </summary>
    public List<int> FindTargetListByRandom(bool isPlayer, Transform trans, int count, bool allowDuplicates)
    {
        List<int> Target = new List<int>();
        List<int> AliveTargetIndexes = new List<int>();
        Target.Clear();
        AliveTargetIndexes.Clear();

        int tempIndex = 0;
        if (isPlayer)
        {
            for (int i = 0; i < EnemyMonsters.Count; i++)
            {
                if (EnemyMonsters[i] && EnemyMonsters[i].activeInHierarchy)
                {
                    if (!EnemyMonsters[i].GetComponent<CharacterBase>().GetDeadState())
                    {
                        AliveTargetIndexes.Add(i);
                    }
                }
            }
        }
        else
        {
            for (int i = 0; i < PlayerMonsters.Count; i++)
            {
                if (PlayerMonsters[i] && PlayerMonsters[i].activeInHierarchy)
                {
                    if (!PlayerMonsters[i].GetComponent<CharacterBase>().GetDeadState())
                    {
                        AliveTargetIndexes.Add(i);
                    }
                }
            }
        }
        if(AliveTargetIndexes.Count > 0) {
            for (int i = 0; i < count; i++) {
                tempIndex = Random.Range(0, AliveTargetIndexes.Count);
                Target.Add(AliveTargetIndexes[tempIndex]);
                AliveTargetIndexes.RemoveAt(tempIndex);
                if(AliveTargetIndexes.Count < 1) {
                    break;
                }
            }
        }
        // Padding draws from the list as it grows, so an index that was already repeated can be
        // repeated again.
        if (allowDuplicates && Target.Count > 0)
        {
            while (Target.Count < count)
            {  
                    Target.Add(Target[Random.Range(0, Target.Count)]);
                if (Target.Count >= count)
                    break;
            }
        }

        return Target;
    }

    /// <summary>
    /// Returns the indices of up to count living opponents, nearest to trans first.
    /// </summary>
    public List<int> FindTargetListByClose(bool isPlayer, Transform trans, int count)
    {
        List<int> Target = new List<int>();
        Target.Clear();

        Dictionary<int, float> tempMonList = new Dictionary<int, float>();

        if (isPlayer)
        {
            for (int i = 0; i < EnemyMonsters.Count; i++)
            {
                if (EnemyMonsters[i] && EnemyMonsters[i].activeInHierarchy)
                {
                    if (!EnemyMonsters[i].GetComponent<CharacterBase>().GetDeadState())
                    {
                        tempMonList.Add(i, Vector2.Distance(trans.position, EnemyMonsters[i].transform.position));
                    }
                }
            }
        }
        else
        {
            for (int i = 0; i < PlayerMonsters.Count; i++)
            {
                if (PlayerMonsters[i] && PlayerMonsters[i].activeInHierarchy)
                {
                    if (!PlayerMonsters[i].GetComponent<CharacterBase>().GetDeadState())
                    {
                        tempMonList.Add(i, Vector2.Distance(trans.position, PlayerMonsters[i].transform.position));
                    }
                }
            }
        }

        var targetList = tempMonList.OrderBy(kv => kv.Value).ToList();

        for (int i = 0; i < targetList.Count; i++)
        {
            if (i == count)
            {
                break;
            }
            Target.Add(targetList[i].Key);
        }
        return Target;
    }

    /// <summary>
    /// Returns the indices of up to count living opponents, highest attack first; the trans
    /// argument is not read.
    /// </summary>
    public List<int> FindTargetListByHighAttack(bool isPlayer, Transform trans, int count)
    {
        List<int> Target = new List<int>();
        Target.Clear();

        Dictionary<int, ulong> tempMonList = new Dictionary<int, ulong>();

        if (isPlayer)
        {
            for (int i = 0; i < EnemyMonsters.Count; i++)
            {
                if (EnemyMonsters[i] && EnemyMonsters[i].activeInHierarchy)
                {
                    if (!EnemyMonsters[i].GetComponent<CharacterBase>().GetDeadState())
                    {
                        tempMonList.Add(i, EnemyMonsters[i].GetComponent<CharacterBase>().monster.GetStatAtkStage());
                    }
                }
            }
        }
        else
        {
            for (int i = 0; i < PlayerMonsters.Count; i++)
            {
                if (PlayerMonsters[i] && PlayerMonsters[i].activeInHierarchy)
                {
                    if (!PlayerMonsters[i].GetComponent<CharacterBase>().GetDeadState())
                    {
                        tempMonList.Add(i, PlayerMonsters[i].GetComponent<CharacterBase>().monster.GetStatAtkStage());
                    }
                }
            }
        }

        var targetList = tempMonList.OrderByDescending(kv => kv.Value).ToList();

        for (int i = 0; i < targetList.Count; i++)
        {
            if (i == count)
            {
                break;
            }
            Target.Add(targetList[i].Key);
        }

        return Target;
    }

    /// <summary>
    /// Returns up to count random living opponents, drawn first from those with a dictionary attack
    /// range above zero. If there are too few, monsters with range exactly zero fill the rest,
    /// again at random. The trans argument is not read.
    /// </summary>
    public List<int> FindTargetListByRandomRange(bool isPlayer, Transform trans, int count)
    {
        List<int> Target = new List<int>();
        List<int> AliveTargetIndexes = new List<int>();

        Target.Clear();
        AliveTargetIndexes.Clear();

        int tempIndex = 0;
        if (isPlayer)
        {
            for (int i = 0; i < EnemyMonsters.Count; i++)
            {
                if (EnemyMonsters[i] && EnemyMonsters[i].activeInHierarchy)
                {
                    if (!EnemyMonsters[i].GetComponent<CharacterBase>().GetDeadState() && Monster.DIC_HERO[EnemyMonsters[i].GetComponent<CharacterBase>().monster.GetMonsterDicIndex()].BASE_ATK_RANGE > 0f)
                    {
                        AliveTargetIndexes.Add(i);
                    }
                }
            }
        }
        else
        {
            for (int i = 0; i < PlayerMonsters.Count; i++)
            {
                if (PlayerMonsters[i] && PlayerMonsters[i].activeInHierarchy)
                {
                    if (!PlayerMonsters[i].GetComponent<CharacterBase>().GetDeadState() && Monster.DIC_HERO[PlayerMonsters[i].GetComponent<CharacterBase>().monster.GetMonsterDicIndex()].BASE_ATK_RANGE > 0f)
                    {
                        AliveTargetIndexes.Add(i);
                    }
                }
            }
        }
        for (int i = 0; i < count; i++)
        {
            if (Target.Count < count && AliveTargetIndexes.Count > 0)
            {
                tempIndex = Random.Range(0, AliveTargetIndexes.Count);
                Target.Add(AliveTargetIndexes[tempIndex]);
                AliveTargetIndexes.RemoveAt(tempIndex);
            }else
            {
                break;
            }
        }

        // Only the shortfall is filled from the zero-range group, so ranged monsters always come
        // first in the result.
        if (Target.Count < count)
        {
            if (isPlayer)
            {
                for (int i = 0; i < EnemyMonsters.Count; i++)
                {
                    if (EnemyMonsters[i] && EnemyMonsters[i].activeInHierarchy)
                    {
                        if (!EnemyMonsters[i].GetComponent<CharacterBase>().GetDeadState() && Monster.DIC_HERO[EnemyMonsters[i].GetComponent<CharacterBase>().monster.GetMonsterDicIndex()].BASE_ATK_RANGE == 0f)
                        {
                            AliveTargetIndexes.Add(i);
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < PlayerMonsters.Count; i++)
                {
                    if (PlayerMonsters[i] && PlayerMonsters[i].activeInHierarchy)
                    {
                        if (!PlayerMonsters[i].GetComponent<CharacterBase>().GetDeadState() && Monster.DIC_HERO[PlayerMonsters[i].GetComponent<CharacterBase>().monster.GetMonsterDicIndex()].BASE_ATK_RANGE == 0f)
                        {
                            AliveTargetIndexes.Add(i);
                        }
                    }
                }
            }
            for (int i = 0; i < count; i++)
            {
                if (Target.Count < count && AliveTargetIndexes.Count > 0)
                {
                    tempIndex = Random.Range(0, AliveTargetIndexes.Count);
                    Target.Add(AliveTargetIndexes[tempIndex]);
                    AliveTargetIndexes.RemoveAt(tempIndex);
                }
                else
                {
                    break;
                }
            }
        }

        return Target;
    }

    /// <summary>
    /// Applies the taunt condition for duation seconds to every living, active opponent strictly
    /// closer than range to trans.
    /// </summary>
    public void TauntTargetRange(bool isPlayer, Transform trans, Attack attack, float range, float duation)
    {

        if (isPlayer)
        {
            for (int i = 0; i < EnemyMonsters.Count; i++)
            {
                if (EnemyMonsters[i] && EnemyMonsters[i].activeInHierarchy)
                {
                    if (!EnemyMonsters[i].GetComponent<CharacterBase>().GetDeadState() && Vector2.Distance(trans.position, EnemyMonsters[i].transform.position) < range)
                    {
                        EnemyMonsters[i].GetComponent<CharacterBase>().AttackedSimpleCondition((int)Condition.CONDITION_TAUNT, duation, attack);
                    }
                }
            }
        }
        else
        {
            for (int i = 0; i < PlayerMonsters.Count; i++)
            {
                if (PlayerMonsters[i] && PlayerMonsters[i].activeInHierarchy)
                {
                    if (!PlayerMonsters[i].GetComponent<CharacterBase>().GetDeadState() && Vector2.Distance(trans.position, PlayerMonsters[i].transform.position) < range)
                    {
                        PlayerMonsters[i].GetComponent<CharacterBase>().AttackedSimpleCondition((int)Condition.CONDITION_TAUNT, duation, attack);
                    }
                }
            }
        }
    }

    /// <summary>
    /// PlayerTargetIndex indexes EnemyMonsters and EnemyTargetIndex indexes PlayerMonsters, each as
    /// last set by FindTarget.
    /// </summary>
    public int GetTargetIndex(bool isPlayer)
    {
        if (isPlayer)
        {
            return PlayerTargetIndex;
        }
        else
        {
            return EnemyTargetIndex;
        }
    }

    /// <summary>
    /// Counts objects that still exist and are not dead; unlike the targeting methods it also
    /// counts inactive objects.
    /// </summary>
    public int GetAliveMonsterCount(bool isPlayer)
    {
        int AliveMonsterCount = 0;
        if (isPlayer)
        {
            for (int i = 0; i < PlayerMonsters.Count; i++)
            {
                if (PlayerMonsters[i])
                {
                    if (!PlayerMonsters[i].GetComponent<CharacterBase>().GetDeadState())
                    {
                        AliveMonsterCount++;
                    }
                }
            }
        }
        else
        {
            for(int i = 0; i < EnemyMonsters.Count; i++)
            {
                if (EnemyMonsters[i])
                {
                    if (!EnemyMonsters[i].GetComponent<CharacterBase>().GetDeadState())
                    {
                        AliveMonsterCount++;
                    }
                }
            }
        }

        return AliveMonsterCount;
    }

    
    /// <summary>
    /// Shows a pooled coin carrying the gold amount. If the pool gives no object the gold is
    /// credited at once, so a kill pays even without the effect.
    /// </summary>
    public void ShowCoin(Vector2 pos, ulong income)
    {
        GameObject temp = SingletonForSimplePool<PoolEffectCoin>.Instance.NewItem();

        if (temp)
        {
            temp.transform.position = pos;
            temp.GetComponent<EffectCoin>().SetInit(income);
        }
        else
        {
            StatesResources.IncomeGold(income);
        }
    }

    /// <summary>
    /// Plays the pooled summon effect 0.6 above the spawn point, one order above the monster so it
    /// draws in front. The animator runs at the speed setting. The summon sound plays only when x
    /// is within 4 units either side of the camera.
    /// </summary>
    public void ShowCreate(Vector3 position, int order, bool isPlayer)
    {
        float camViewXMin = mainCam.transform.position.x - (4f);
        float camViewXMax = mainCam.transform.position.x + (4f);
        if (isPlayer)
        {
            if (position.x > camViewXMin && position.x < camViewXMax) {
                SoundManager.Instance.BattleSummon();
            }
            GameObject go = SingletonForSimplePool<PoolEffectCreatePlayer>.Instance.NewItem();
            if (go)
            {
                go.transform.position = new Vector3(position.x, position.y + 0.6f, position.z);
                go.GetComponent<SpriteRenderer>().sortingOrder = order + 1;
                go.GetComponent<Animator>().speed = StatesSpeed.BASE_WEIGHTED_SPEED;
            }
        }
        else
        {
            if (position.x > camViewXMin && position.x < camViewXMax) {
                SoundManager.Instance.BattleSummonEnemy();
            }
            GameObject go = SingletonForSimplePool<PoolEffectCreateEnemy>.Instance.NewItem();
            if (go)
            {
                go.transform.position = new Vector3(position.x, position.y + 0.6f, position.z);
                go.GetComponent<SpriteRenderer>().sortingOrder = order + 1;
                go.GetComponent<Animator>().speed = StatesSpeed.BASE_WEIGHTED_SPEED;
            }
        }
    }
    
    /// <summary>
    /// Besides showing the number, every damage display refills the watchdog, so a battle counts as
    /// stalled only when no damage is shown at all. color_type 0, 1 and 2 pick white, yellow and
    /// red; any other value shows nothing.
    /// </summary>
    public void ShowDamage(ulong damage, Vector2 position, int color_type)
    {
        ResetExceptionTime();
        GameObject go = null;
        switch (color_type)
        {
            case 0: go = SingletonForSimplePool<PoolDigitDrawWhite>.Instance.NewItem(); break;
            case 1: go = SingletonForSimplePool<PoolDigitDrawYellow>.Instance.NewItem(); break;
            case 2: go = SingletonForSimplePool<PoolDigitDrawRed>.Instance.NewItem(); break;
        }
        if (go)
        {
            go.transform.position = position;
            go.GetComponent<DigitDraw>().ShowDigitDraw(damage);
        }
    }

    /// <summary>
    /// Every death shows the soul effect 0.2 above the position. Bosses get a newly instantiated
    /// effect, others a pooled one.
    /// </summary>
    public void ShowDeadEffect(Vector2 position, bool isBoss)
    {
        ShowDeadSoulEffect(new Vector2(position.x, position.y + 0.2f));

        if (isBoss)
        {
            Instantiate(Effect_Dead_Boss, position, Quaternion.identity);
        }
        else
        {
            GameObject go = SingletonForSimplePool<PoolEffectDead>.Instance.NewItem();
            if (go)
            {
                go.transform.position = position;
            }
        }
    }

    public void ShowDeadSoulEffect(Vector2 position)
    {
        GameObject go = SingletonForSimplePool<PoolEffectDeadSoul>.Instance.NewItem();
        if (go)
        {
            go.transform.position = position;
        }
    }

    /// <summary>
    /// The critical mark is raised by half its sprite height so it sits above the hit point.
    /// </summary>
    public void ShowCritical(Vector2 pos)
    {
        GameObject go = SingletonForSimplePool<PoolEffectCritical>.Instance.NewItem();
        if (go)
        {
            go.transform.position = new Vector2(pos.x, pos.y + go.GetComponent<SpriteRenderer>().bounds.size.y / 2);
            go.GetComponent<Effect_Critical>().ShowCritical();
        }
    }

    public void ShowMiss(Vector2 pos)
    {
        Instantiate(Effect_Miss, pos, Quaternion.identity).GetComponent<EffectMiss>().ShowMiss();
    }
    
    public void ShowTransformation(Vector2 pos, int order)
    {
        Instantiate(Effect_Transformation, new Vector3(pos.x, pos.y + 0.6f, 0), Quaternion.identity).GetComponent<SpriteRenderer>().sortingOrder = order + 1;
    }

    public void ShowHit(Vector2 pos, int order)
    {
    }

    /// <summary>
    /// battleIndex is a PlayerMonsters or EnemyMonsters index and must be in range. Dead or
    /// inactive targets get neither the effect nor the heal.
    /// </summary>
    public void ShowHealSinglePoint(int battleIndex, bool isPlayer, ulong healPoint)
    {
        if (isPlayer)
        {
            if (PlayerMonsters[battleIndex] && PlayerMonsters[battleIndex].activeInHierarchy)
            {
                if (!PlayerMonsters[battleIndex].GetComponent<CharacterBase>().GetDeadState())
                {
                    GameObject go = SingletonForSimplePool<PoolEffectHeal>.Instance.NewItem();
                    if (go)
                    {
                        go.transform.position = PlayerMonsters[battleIndex].transform.position + new Vector3(0, 0.6f, 0);
                        go.GetComponent<SpriteRenderer>().sortingOrder = PlayerMonsters[battleIndex].GetComponent<CharacterBase>()._Spine.GetComponent<MeshRenderer>().sortingOrder + 1;
                    }
                    PlayerMonsters[battleIndex].GetComponent<CharacterBase>().HealedHpPoint(healPoint);
                }
            }
        }
        else
        {
            if (EnemyMonsters[battleIndex] && EnemyMonsters[battleIndex].activeInHierarchy)
            {
                if (!EnemyMonsters[battleIndex].GetComponent<CharacterBase>().GetDeadState())
                {
                    GameObject go = SingletonForSimplePool<PoolEffectHeal>.Instance.NewItem();
                    if (go)
                    {
                        go.transform.position = EnemyMonsters[battleIndex].transform.position + new Vector3(0, 0.6f, 0);
                        go.GetComponent<SpriteRenderer>().sortingOrder = EnemyMonsters[battleIndex].GetComponent<CharacterBase>()._Spine.GetComponent<MeshRenderer>().sortingOrder + 1;
                    }
                    EnemyMonsters[battleIndex].GetComponent<CharacterBase>().HealedHpPoint(healPoint);
                }
            }
        }
    }

    /// <summary>
    /// Heals every living, active member of the side. The caster at skillUseIndex is healed too but
    /// gets no heal effect.
    /// </summary>
    public void ShowHealAllPoint(int skillUseIndex, bool isPlayer, ulong healPoint)
    {
        if (isPlayer)
        {
            for (int i = 0; i < PlayerMonsters.Count; i++)
            {
                if (PlayerMonsters[i] && PlayerMonsters[i].activeInHierarchy)
                {
                    if (!PlayerMonsters[i].GetComponent<CharacterBase>().GetDeadState())
                    {
                        if (skillUseIndex != i)
                        {
                            GameObject go = SingletonForSimplePool<PoolEffectHeal>.Instance.NewItem();
                            if (go)
                            {
                                go.transform.position = new Vector3(PlayerMonsters[i].transform.position.x, PlayerMonsters[i].transform.position.y + 0.6f, PlayerMonsters[i].transform.position.z);
                                go.GetComponent<SpriteRenderer>().sortingOrder = PlayerMonsters[i].GetComponent<CharacterBase>()._Spine.GetComponent<MeshRenderer>().sortingOrder + 1;
                            }
                        }
                        PlayerMonsters[i].GetComponent<CharacterBase>().HealedHpPoint(healPoint);
                    }
                }
            }
        }
        else
        {
            for (int i = 0; i < EnemyMonsters.Count; i++)
            {
                if (EnemyMonsters[i] && EnemyMonsters[i].activeInHierarchy)
                {
                    if (!EnemyMonsters[i].GetComponent<CharacterBase>().GetDeadState())
                    {
                        if (skillUseIndex != i)
                        {
                            GameObject go = SingletonForSimplePool<PoolEffectHeal>.Instance.NewItem();
                            if (go)
                            {
                                go.transform.position = new Vector3(EnemyMonsters[i].transform.position.x, EnemyMonsters[i].transform.position.y + 0.6f, EnemyMonsters[i].transform.position.z);
                                go.GetComponent<SpriteRenderer>().sortingOrder = EnemyMonsters[i].GetComponent<CharacterBase>()._Spine.GetComponent<MeshRenderer>().sortingOrder + 1;
                            }
                        }
                        EnemyMonsters[i].GetComponent<CharacterBase>().HealedHpPoint(healPoint);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same selection as ShowHealAllPoint, but heals each monster by a rate through
    /// HealedHpRateByCurrent instead of a fixed amount.
    /// </summary>
    public void ShowHealAllRate(int skillUseIndex, bool isPlayer, int healrate)
    {
        if (isPlayer)
        {
            for (int i = 0; i < PlayerMonsters.Count; i++)
            {
                if (PlayerMonsters[i] && PlayerMonsters[i].activeInHierarchy)
                {
                    if (!PlayerMonsters[i].GetComponent<CharacterBase>().GetDeadState())
                    {
                        if (skillUseIndex != i)
                        {
                            GameObject go = SingletonForSimplePool<PoolEffectHeal>.Instance.NewItem();
                            if (go)
                            {
                                go.transform.position = new Vector3(PlayerMonsters[i].transform.position.x, PlayerMonsters[i].transform.position.y + 0.6f, PlayerMonsters[i].transform.position.z);
                                go.GetComponent<SpriteRenderer>().sortingOrder = PlayerMonsters[i].GetComponent<CharacterBase>()._Spine.GetComponent<MeshRenderer>().sortingOrder + 1;
                            }
                        }
                        PlayerMonsters[i].GetComponent<CharacterBase>().HealedHpRateByCurrent(healrate);
                    }
                }
            }
        }
        else
        {
            for (int i = 0; i < EnemyMonsters.Count; i++)
            {
                if (EnemyMonsters[i] && EnemyMonsters[i].activeInHierarchy)
                {
                    if (!EnemyMonsters[i].GetComponent<CharacterBase>().GetDeadState())
                    {
                        if (skillUseIndex != i)
                        {
                            GameObject go = SingletonForSimplePool<PoolEffectHeal>.Instance.NewItem();
                            if (go)
                            {
                                go.transform.position = new Vector3(EnemyMonsters[i].transform.position.x, EnemyMonsters[i].transform.position.y + 0.6f, EnemyMonsters[i].transform.position.z);
                                go.GetComponent<SpriteRenderer>().sortingOrder = EnemyMonsters[i].GetComponent<CharacterBase>()._Spine.GetComponent<MeshRenderer>().sortingOrder + 1;
                            }
                        }
                        EnemyMonsters[i].GetComponent<CharacterBase>().HealedHpRateByCurrent(healrate);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Fills the mana of up to count random living allies, excluding the caster and monsters with
    /// exceptionDicIndex, each picked at most once. Example: three candidates and count 5 refill
    /// all three.
    /// </summary>
    public void HealedManaMaxRandom(int count, bool isPlayer, int skillUseIndex, int exceptionDicIndex)
    {
        List<int> Target = new List<int>();

        if (isPlayer)
        {
            for (int i = 0; i < PlayerMonsters.Count; i++)
            {
                if (PlayerMonsters[i] && PlayerMonsters[i].activeInHierarchy)
                {
                    if (!PlayerMonsters[i].GetComponent<CharacterBase>().GetDeadState() && skillUseIndex != i && PlayerMonsters[i].GetComponent<CharacterBase>().monster.GetMonsterDicIndex() != exceptionDicIndex)
                    {
                        Target.Add(i);
                    }
                }
            }
        }
        else
        {
            for (int i = 0; i < EnemyMonsters.Count; i++)
            {
                if (EnemyMonsters[i] && EnemyMonsters[i].activeInHierarchy)
                {
                    if (!EnemyMonsters[i].GetComponent<CharacterBase>().GetDeadState() && skillUseIndex != i && EnemyMonsters[i].GetComponent<CharacterBase>().monster.GetMonsterDicIndex() != exceptionDicIndex)
                    {
                        Target.Add(i);
                    }
                }
            }
        }

        int tempIndex;
        int tempValue;
        int currentCount = 0;


        if (isPlayer)
        {
            while (Target.Count > 0 && currentCount < count)
            {
                tempIndex = Random.Range(0, Target.Count);
                tempValue = Target[tempIndex];
                GameObject go = SingletonForSimplePool<PoolEffectHealMana>.Instance.NewItem();
                if (go)
                {
                    go.transform.position = new Vector3(PlayerMonsters[tempValue].transform.position.x, PlayerMonsters[tempValue].transform.position.y + 0.6f, PlayerMonsters[tempValue].transform.position.z);
                    go.GetComponent<SpriteRenderer>().sortingOrder = PlayerMonsters[tempValue].GetComponent<CharacterBase>()._Spine.GetComponent<MeshRenderer>().sortingOrder + 1;
                }
                PlayerMonsters[tempValue].GetComponent<CharacterBase>().HealedManaRateByMax(100);
                Target.RemoveAt(tempIndex);
                currentCount++;
            }
        }
        else
        {
            while (Target.Count > 0 && currentCount < count)
            {
                tempIndex = Random.Range(0, Target.Count);
                tempValue = Target[tempIndex];
                GameObject go = SingletonForSimplePool<PoolEffectHealMana>.Instance.NewItem();
                if (go)
                {
                    go.transform.position = new Vector3(EnemyMonsters[tempValue].transform.position.x, EnemyMonsters[tempValue].transform.position.y + 0.6f, EnemyMonsters[tempValue].transform.position.z);
                    go.GetComponent<SpriteRenderer>().sortingOrder = EnemyMonsters[tempValue].GetComponent<CharacterBase>()._Spine.GetComponent<MeshRenderer>().sortingOrder + 1;
                }
                EnemyMonsters[tempValue].GetComponent<CharacterBase>().HealedManaRateByMax(100);
                Target.RemoveAt(tempIndex);
                currentCount++;
            }
        }

    }
    /// <summary>
    /// The pooled bomb is raised a quarter of its sprite height and drawn one order above the given
    /// order.
    /// </summary>
    public void ShowSimpleBomb(Vector2 pos, int order)
    {
        GameObject go = SingletonForSimplePool<PoolEffectSimpleBomb>.Instance.NewItem();
        if (go)
        {
            go.GetComponent<SpriteRenderer>().sortingOrder = order + 1;
            go.transform.position = new Vector2(pos.x, pos.y + go.GetComponent<SpriteRenderer>().bounds.size.y / 4);
        }
    }

    /// <summary>
    /// Uses the first hidden bubble slot and schedules its hide after 2 seconds divided by the
    /// speed setting. With all three bubbles showing, the request is dropped. Each slot has its own
    /// hide method so Invoke and CancelInvoke can address it by name.
    /// </summary>
    public void ShowComment(GameObject target, int dicIndex)
    {
        for (int i = 0; i < CommentObj.Length; i++)
        {
            if (!CommentObj[i].activeInHierarchy)
            {
                CommentObj[i].GetComponent<HeroMent>().SetTarget(target, dicIndex);
                CommentObj[i].SetActive(true);
                if (i == 0)
                {
                    Invoke("InvokeHideComment_0", 2f / StatesSpeed.BASE_WEIGHTED_SPEED);
                }
                if (i == 1)
                {
                    Invoke("InvokeHideComment_1", 2f / StatesSpeed.BASE_WEIGHTED_SPEED);
                }
                if (i == 2)
                {
                    Invoke("InvokeHideComment_2", 2f / StatesSpeed.BASE_WEIGHTED_SPEED);
                }
                break;
            }
        }
    }

    /// <summary>
    /// Hides the first bubble attached to target at once and cancels that slot's timer, so a later
    /// ShowComment on the same slot is not hidden early by the old timer.
    /// </summary>
    public void HideComment(GameObject target)
    {
        for (int i = 0; i < CommentObj.Length; i++)
        {
            if (CommentObj[i].activeInHierarchy)
            {
                if (CommentObj[i].GetComponent<HeroMent>().GetBaseTarget() == target)
                {
                    if (i == 0)
                    {
                        InvokeHideComment_0();
                        CancelInvoke("InvokeHideComment_0");
                    }
                    else if (i == 1)
                    {
                        InvokeHideComment_1();
                        CancelInvoke("InvokeHideComment_1");
                    }
                    else if (i == 2)
                    {
                        InvokeHideComment_2();
                        CancelInvoke("InvokeHideComment_2");
                    }
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Applies the condition to every living, active monster of the side opposite isPlayer.
    /// </summary>
    public void SetConditionAll(int conditionType, float conditionDuration, Attack shootObj, bool isPlayer)
    {
        if (isPlayer)
        {
            for (int i = 0; i < EnemyMonsters.Count; i++)
            {
                if (EnemyMonsters[i] && EnemyMonsters[i].activeInHierarchy)
                {
                    if (!EnemyMonsters[i].GetComponent<CharacterBase>().GetDeadState())
                    {
                        EnemyMonsters[i].GetComponent<CharacterBase>().AttackedSimpleCondition(conditionType, conditionDuration, shootObj);
                    }
                }
            }
        }
        else
        {
            for (int i = 0; i < PlayerMonsters.Count; i++)
            {
                if (PlayerMonsters[i] && PlayerMonsters[i].activeInHierarchy)
                {
                    if (!PlayerMonsters[i].GetComponent<CharacterBase>().GetDeadState())
                    {
                        PlayerMonsters[i].GetComponent<CharacterBase>().AttackedSimpleCondition(conditionType, conditionDuration, shootObj);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Reached by name through Invoke from ShowComment, and directly from HideComment and
    /// HideAllComment.
    /// </summary>
    void InvokeHideComment_0()
    {
        if (CommentObj[0] != null)
        {
            CommentObj[0].SetActive(false);
        }
    }

    void InvokeHideComment_1()
    {
        if (CommentObj[1] != null)
        {
            CommentObj[1].SetActive(false);
        }
    }
        
    void InvokeHideComment_2()
    {
        if (CommentObj[2] != null)
        {
            CommentObj[2].SetActive(false);
        }
    }

    /// <summary>
    /// Hides all three bubbles and cancels their pending timers, so no old timer hides a bubble
    /// shown after the next stage starts.
    /// </summary>
    void HideAllComment()
    {
        InvokeHideComment_0();
        InvokeHideComment_1();
        InvokeHideComment_2();

        CancelInvoke("InvokeHideComment_0");
        CancelInvoke("InvokeHideComment_1");
        CancelInvoke("InvokeHideComment_2");
    }

    /// <summary>
    /// Fills the player side with six fixed monsters at soul level 500 and grade 5, then assigns
    /// positions and orders as LoadUserMonster does. It ignores the player's own monsters and
    /// equipment.
    /// </summary>
    void LoadTutorialUserMonster()
    {
        int USER_GOLD_LV = 1;
        int USER_SOUL_LV = 500;
        USER_MONSTER.Clear();

        USER_MONSTER.Add(Monster.DIC_HERO[1].
            CreateToBattle(1, 0, 0, USER_GOLD_LV, USER_SOUL_LV, 5, true));
        USER_MONSTER.Add(Monster.DIC_HERO[25].
            CreateToBattle(1, 1, 1, USER_GOLD_LV, USER_SOUL_LV, 5, true));
        USER_MONSTER.Add(Monster.DIC_HERO[21].
            CreateToBattle(1, 2, 2, USER_GOLD_LV, USER_SOUL_LV, 5, true));
        USER_MONSTER.Add(Monster.DIC_HERO[14].
            CreateToBattle(1, 3, 3, USER_GOLD_LV, USER_SOUL_LV, 5, true));
        USER_MONSTER.Add(Monster.DIC_HERO[0].
            CreateToBattle(1, 4, 4, USER_GOLD_LV, USER_SOUL_LV, 5, true));
        USER_MONSTER.Add(Monster.DIC_HERO[2].
            CreateToBattle(1, 5, 5, USER_GOLD_LV, USER_SOUL_LV, 5, true));

        for (int i = 0; i < USER_MONSTER.Count; i++)
        {
            USER_MONSTER[i].ApplyAllStatState(true);
        }
        UserMonsterPos.Clear();
        for (int i= 0; i < USER_MONSTER.Count; i++)
        {
            MonsterPos tempPos = new MonsterPos();
            tempPos.pos = new Vector3(Random.Range(StatesConst.MONSTER_OFFSET_MIN_USER_POS.x, StatesConst.MONSTER_OFFSET_MAX_USER_POS.x), Random.Range(StatesConst.MONSTER_OFFSET_MIN_USER_POS.y, StatesConst.MONSTER_OFFSET_MAX_USER_POS.y), 0);
            tempPos.index = i;
            UserMonsterPos.Add(tempPos);
        }
        UserMonsterPos.Sort((MonsterPos A, MonsterPos B) => {
            if (A.pos.y < B.pos.y)
            {
                return 1;
            }
            else if (A.pos.y > B.pos.y)
            {
                return -1;
            }
            return 0;
        });
        for (int i = 0; i < UserMonsterPos.Count; i++)
        {
            UserMonsterPos[i].order = i;
        }
        UserMonsterPos.Sort((MonsterPos A, MonsterPos B) => {
            if (A.index < B.index)
            {
                return 1;
            }
            else if (A.index > B.index)
            {
                return -1;
            }
            return 0;
        });
        USER_MONSTER_COUNT = USER_MONSTER.Count;
    }

    /// <summary>
    /// Fills three fixed tutorial waves of two monsters each, plus one more monster in wave 3 with
    /// a higher soul level and a much larger HP rate. The wave timer is 7 seconds.
    /// </summary>
    void LoadTutorialEnemyMonster()
    {
        int USER_GOLD_LV = 1;
        int USER_SOUL_LV = 50;

        StatesCurrent.STAGE_WAVE = 1;

        NextWaveTime = 7;

        WAVE_MONSTER.Clear();

        WAVE_MONSTER.Add(Monster.DIC_HERO[1002].
            CreateToBattle(1, 0, 0, USER_GOLD_LV, USER_SOUL_LV, 1, false));
        WAVE_MONSTER.Add(Monster.DIC_HERO[1003].
            CreateToBattle(1, 1, 1, USER_GOLD_LV, USER_SOUL_LV, 1, false));
        WAVE_MONSTER.Add(Monster.DIC_HERO[1002].
            CreateToBattle(2, 2, 2, USER_GOLD_LV, USER_SOUL_LV, 1, false));
        WAVE_MONSTER.Add(Monster.DIC_HERO[1003].
            CreateToBattle(2, 3, 3, USER_GOLD_LV, USER_SOUL_LV, 1, false));
        WAVE_MONSTER.Add(Monster.DIC_HERO[1002].
            CreateToBattle(3, 4, 4, USER_GOLD_LV, USER_SOUL_LV, 1, false));
        WAVE_MONSTER.Add(Monster.DIC_HERO[1003].
            CreateToBattle(3, 5, 5, USER_GOLD_LV, USER_SOUL_LV, 1, false));
        WAVE_MONSTER.Add(Monster.DIC_HERO[2002].
            CreateToBattle(3, 6, 6, USER_GOLD_LV, 780, 1, false));

        WAVE_MONSTER[6].SetBalanceRateForEnemy(1f, 10000f, 1f);

        for (int i = 0; i < WAVE_MONSTER.Count; i++)
        {
            WAVE_MONSTER[i].ApplyAllStatState(true);
        }
        LoadEnemyPos();
        WAVE_MONSTER_COUNT = WAVE_MONSTER.Count;
    }

    /// <summary>
    /// An alternate background loader for modes 0 and 1. It excludes only the last entry from the
    /// random pick and hides only entries below maxBg. The fixed layer is BG_Fix[0] for background
    /// 0, BG_Fix[1] for 4, and none otherwise.
    /// </summary>
    void LoadTutorialBackground()
    {

        int maxBg = BackGroundBase.Length-1;

        switch (StatesCurrent.MAIN_PLAY_MODE) {
            case 0:
                if (BackgroundIndex == -1) {
                    BackgroundIndex = 0;
                }
                if ((int)StatesCurrent.MAIN_STAGE % 5 == 0) {
                    int temp = Random.Range(0, maxBg);
                    if (temp == BackgroundIndex) {
                        temp++;
                        if (temp >= maxBg) {
                            temp = 0;
                        }
                    }
                    BackgroundIndex = temp;
                }
                for (int i = 0; i < maxBg; i++) {
                    BackGroundBase[i].SetActive(false);
                }
                BackGroundBase[BackgroundIndex].SetActive(true);
                mainCam.SetBgTarget(BG_BeforeNormal[BackgroundIndex], BG_BeforeFar[BackgroundIndex], BG_CurrentNormal[BackgroundIndex], BG_CurrentFar[BackgroundIndex], BG_AfterNormal[BackgroundIndex], BG_AfterFar[BackgroundIndex]);
                if (BackgroundIndex == 0) {
                    mainCam.SetBgTargetFix(BG_Fix[0].transform);
                } else if (BackgroundIndex == 4) {
                    mainCam.SetBgTargetFix(BG_Fix[1].transform);
                } else {
                    mainCam.SetBgTargetFix(null);
                }
                break;

            case 1:
                int dungeonBgIndex = CurrentStagenInfoIndex;
                for (int i = 0; i < maxBg; i++) {
                    BackGroundBase[i].SetActive(false);
                }
                BackGroundBase[dungeonBgIndex].SetActive(true);
                mainCam.SetBgTarget(BG_BeforeNormal[dungeonBgIndex], BG_BeforeFar[dungeonBgIndex], BG_CurrentNormal[dungeonBgIndex], BG_CurrentFar[dungeonBgIndex], BG_AfterNormal[dungeonBgIndex], BG_AfterFar[dungeonBgIndex]);
                if (dungeonBgIndex == 0) {
                    mainCam.SetBgTargetFix(BG_Fix[0].transform);
                } else if (dungeonBgIndex == 4) {
                    mainCam.SetBgTargetFix(BG_Fix[1].transform);
                } else {
                    mainCam.SetBgTargetFix(null);
                }
                break;

        }
    }

    /// <summary>
    /// Updates one slot of the bottom monster list after a monster changes. In PVP and round it
    /// also resets the player HP bar to the sum of current HP over the total max HP. Example: 300
    /// left of 1200 gives 0.25. The enemy bar is updated whenever its total is non-zero, which only
    /// LoadPvpInfo sets.
    /// </summary>
    public void ShowBattleModeListUpdate(int listIndex, bool isPlayer, bool isDead)
    {
        if (!DoneStageLoad || StatesCurrent.MAIN_PLAY_MODE == 99)
            return;

        if (isPlayer)
        {
            MiddleBottomMonsterList.GetComponent<Middle_Bottom_MonaterList_GameObject>().SetPlayerList(listIndex, false, isDead);
            if (StatesCurrent.MAIN_PLAY_MODE == 2 || StatesCurrent.MAIN_PLAY_MODE == 5)
            {
                if(TOTAL_PLAYER_MAX_HP != 0)
                {
                    ulong all_hp = 0;
                    for (int i = 0; i < USER_MONSTER.Count; i++)
                    {
                        all_hp += USER_MONSTER[i].GetCurrentHp();
                    }
                    ScripPVPProgressUI.SetPlayerHpValue((float)all_hp / TOTAL_PLAYER_MAX_HP);
                }
            }
        }
        else
        {
            MiddleBottomMonsterList.GetComponent<Middle_Bottom_MonaterList_GameObject>().SetEnemyList(listIndex, false, isDead);
            if (TOTAL_ENEMY_MAX_HP != 0)
            {
                ulong all_hp = 0;
                for (int i = 0; i < WAVE_MONSTER.Count; i++)
                {
                    all_hp += WAVE_MONSTER[i].GetCurrentHp();
                }
                ScripPVPProgressUI.SetEnemyHpValue((float)all_hp / TOTAL_ENEMY_MAX_HP);
            }
        }
    }

    /// <summary>
    /// Returns 0 before a load finishes; after that, index must be a valid USER_MONSTER index or
    /// the list throws. The getters below follow the same rule, using WAVE_MONSTER for the enemy
    /// versions.
    /// </summary>
    public ulong GetUserCurrentHpByWaveIndx(int index)
    {
        if (!DoneStageLoad)
            return 0;

        return USER_MONSTER[index].GetCurrentHp();
    }

    public ulong GetUserMaxHpByWaveIndx(int index)
    {
        if (!DoneStageLoad)
            return 0;

        return USER_MONSTER[index].GetMaxHp();
    }

    public int GetUserCurrentMpByWaveIndx(int index)
    {
        if (!DoneStageLoad)
            return 0;

        return USER_MONSTER[index].GetCurrentMana();
    }

    public int GetUserMaxMpByWaveIndx(int index)
    {
        if (!DoneStageLoad)
            return 0;

        return USER_MONSTER[index].GetMaxMana();
    }

    public int GetUserSoulLvByWaveIndx(int index)
    {
        if (!DoneStageLoad)
            return 0;

        return USER_MONSTER[index].GetSoulLv();
    }

    public int GetUserDicIndexByWaveIndx(int index)
    {
        if (!DoneStageLoad)
            return 0;

        return USER_MONSTER[index].GetMonsterDicIndex();
    }

    public int GetUserGradeByWaveIndx(int index)
    {
        if (!DoneStageLoad)
            return 0;

        return USER_MONSTER[index].GetMonsterGrade();
    }

    public ulong GetEnemyCurrentHpByWaveIndx(int index)
    {
        if (!DoneStageLoad)
            return 0;

        return WAVE_MONSTER[index].GetCurrentHp();
    }

    public ulong GetEnemyMaxHpByWaveIndx(int index)
    {
        if (!DoneStageLoad)
            return 0;

        return WAVE_MONSTER[index].GetMaxHp();
    }

    public int GetEnemyCurrentMpByWaveIndx(int index)
    {
        if (!DoneStageLoad)
            return 0;

        return WAVE_MONSTER[index].GetCurrentMana();
    }

    public int GetEnemyMaxMpByWaveIndx(int index)
    {
        if (!DoneStageLoad)
            return 0;

        return WAVE_MONSTER[index].GetMaxMana();
    }

    public int GetEnemySoulLvByWaveIndx(int index)
    {
        if (!DoneStageLoad)
            return 0;

        return WAVE_MONSTER[index].GetSoulLv();
    }

    public int GetEnemyDicIndexByWaveIndx(int index)
    {
        if (!DoneStageLoad)
            return 0;

        return WAVE_MONSTER[index].GetMonsterDicIndex();
    }

    public int GetEnemyGradeByWaveIndx(int index)
    {
        if (!DoneStageLoad)
            return 0;

        return WAVE_MONSTER[index].GetMonsterGrade();
    }

    public bool GetDoneStageLoad()
    {
        return DoneStageLoad;
    }

    public void ClearAllObjectPool()
    {
    }

    /// <summary>
    /// Rebuilds the mail payload for one Dante reward. Type 5 sends one monster with the given tier
    /// and the relic fields empty. Type 4, and any other type, sends one relic at tier 1 with the
    /// monster fields empty. Counts and tiers are sent as strings.
    /// </summary>
    void UpdateServerMessage(int type, int dicIndex, int tier)
    {
        MessageForMonsAndRelics.Reset();
        int rewardMonCount;
        int rewardMonTier;
        string rewardMonId;
        int rewardRelCount;
        int rewardRelTier;
        string rewardRelId;
        switch (type)
        {
            
            case 4:
                rewardRelCount = 1;
                rewardRelTier = 1;
                rewardRelId = dicIndex.ToString();

                rewardMonCount = 0;
                rewardMonTier = 1;
                rewardMonId = string.Empty;

                break;
            case 5:
                rewardRelCount = 0;
                rewardRelTier = 1;
                rewardRelId = string.Empty;

                rewardMonCount = 1;
                rewardMonTier = tier;
                rewardMonId = dicIndex.ToString();

                break;
            default:
                rewardRelCount = 1;
                rewardRelTier = 1;
                rewardRelId = dicIndex.ToString();

                rewardMonCount = 0;
                rewardMonTier = 1;
                rewardMonId = string.Empty;

                break;
        }
        MessageForMonsAndRelics.reward_monster_count = rewardMonCount.ToString(); //획득 한 몬스터 수 0 1
        MessageForMonsAndRelics.reward_monster_tier = rewardMonTier.ToString(); //획득한 몬스터 성급 1 2 3 4
        MessageForMonsAndRelics.reward_relics_count = rewardRelCount.ToString(); //획득한 유물 갯수 0 1
        MessageForMonsAndRelics.reward_relics_tier = rewardRelTier.ToString(); //획득한 유물 성급 1 2 3 4 
        MessageForMonsAndRelics.reward_monster_id = rewardMonId; // 획득한 몬스터 dicindex 0 toString
        MessageForMonsAndRelics.reward_relics_id = rewardRelId; //획득한 유물 dicindex 0 toString
    }

    /// <summary>
    /// Shows the loading overlay, sends the PVP result and waits frame by frame until the server
    /// callback clears loadingAPI. It then hides the overlay and passes the callback's result on.
    /// The round, cursed and Dante versions below work the same way with their own server calls.
    /// </summary>
    IEnumerator CoResultPvp(string m_player_gamecode, string winner, string retRuby, string except_player_gamecode1, string except_player_gamecode2, string except_rank_1, string except_rank_2, System.Action<bool> OnComplete)
    {
        Manager_Menu.Instance.Loading.SetActive(true);
        bool loadingAPI = true;
        bool retValue = false;
        Singleton<ServerManager>.Instance.Start_Co_API_DEVILDOM_BATTLE_RESULT(m_player_gamecode, winner, "-1", retRuby, "-1", "-1", EndContent.CURRENT_PVP_USER_INDEX.ToString()
            , except_player_gamecode1, except_player_gamecode2, except_rank_1, except_rank_2
            , new System.Action<bool>((bool isDone) => { loadingAPI = false; retValue = isDone; }));
        while (loadingAPI)
            yield return null;

        Manager_Menu.Instance.Loading.SetActive(false);
        OnComplete(retValue);
    }
    IEnumerator CoResultRound(string m_player_gamecode, string winner, string retRuby, string except_player_gamecode1, string except_player_gamecode2, string except_rank_1, string except_rank_2, System.Action<bool> OnComplete)
    {
        Manager_Menu.Instance.Loading.SetActive(true);
        bool loadingAPI = true;
        bool retValue = false;
        Singleton<ServerManager>.Instance.Start_Co_API_ROUND_BATTLE_RESULT(m_player_gamecode, winner, "-1", retRuby, "-1", "-1", EndContent.CURRENT_ROUND_USER_INDEX.ToString()
            , except_player_gamecode1, except_player_gamecode2, except_rank_1, except_rank_2
            , new System.Action<bool>((bool isDone) => { loadingAPI = false; retValue = isDone; }));
        while (loadingAPI)
            yield return null;

        Manager_Menu.Instance.Loading.SetActive(false);
        OnComplete(retValue);
    }
    IEnumerator CoResultCursed(string current_kill, string max_kill, System.Action<bool> OnComplete)
    {
        Manager_Menu.Instance.Loading.SetActive(true);
        bool loadingAPI = true;
        bool retValue = false;
        Singleton<ServerManager>.Instance.Start_Co_API_DAY_KILL_LOG(current_kill, max_kill
            , new System.Action<bool>((bool isDone) => { loadingAPI = false; retValue = isDone; }));
        while (loadingAPI)
            yield return null;

        Manager_Menu.Instance.Loading.SetActive(false);
        OnComplete(retValue);
    }
    /// <summary>
    /// The Dante version also refreshes the Dante user info inside the server callback, before the
    /// caller's OnComplete runs.
    /// </summary>
    IEnumerator CoResultDante(string dante_try_result, string dante_current_stair, string save_gold_value, string save_gem_value, string save_soul_value, string save_iron_value, string dice_ticket_count, System.Action<bool> OnComplete)
    {
        Manager_Menu.Instance.Loading.SetActive(true);
        bool loadingAPI = true;
        bool retValue = false;
        Singleton<ServerManager>.Instance.Start_Co_API_DANTE_TRY_RESULT(dante_try_result, dante_current_stair, save_gold_value, save_gem_value, save_soul_value, save_iron_value, dice_ticket_count
            , new System.Action<bool>((bool isDone) => {
                loadingAPI = false;
                retValue = isDone;
                Manager_Menu.Instance.Dante_UpdateUserInfo();
            }));
        while (loadingAPI)
            yield return null;

        Manager_Menu.Instance.Loading.SetActive(false);
        OnComplete(retValue);
    }

    /// <summary>
    /// Waits in scaled time, so a higher Time.timeScale shortens the 2-second result delays used by
    /// StageClear and StageFail.
    /// </summary>
    IEnumerator CoSimpleWait(float deley, System.Action<bool> isDone)
    {
        yield return new WaitForSeconds(deley);
        isDone(true);
    }

}
