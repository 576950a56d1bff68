/*
 * Holds one combatant's battle state (identity, equipment slots, final stats, HP and mana) and
 * derives its stats from static tables and from global relic, skill, altar and buff values. A
 * caller runs Init first, then SetEquipment, which turns equipped item server indices into item
 * percentages, optionally SetBalanceRateForEnemy, and then ApplyAllStatState. ApplyAllStatState
 * runs the stat stages in a fixed order, refills HP and resets mana. Each stage reads the attack,
 * HP and magic values left by the previous stage and records a snapshot of them. During a fight
 * the HP and mana methods change the current values, while Clone and MakeDoll rebuild a copy
 * through the same sequence and then adjust its type, HP and death state.
 */
using GPresto.Protector.Variables;
using UnityEngine;
/// <summary>
/// 맵 싸움에 쓰이는 몬스터 클래스
/// </summary>
public class MonsterBattle
{
    /// <summary>
    /// Only SetBattleStart and ResetBattleStart change it, Init resets it to false, and within this
    /// class only GetBattleStart reads it.
    /// </summary>
    private bool BATTLE_START = false;   // 전투 시작 여부

    #region 몬스터가 가지고 있어야 하는 필수 변수들

    /// <summary>
    /// Chosen in Init from IS_PLAYER: one tag for the user's side and another for the enemy side.
    /// </summary>
    private string TAG;                 // 몬스터 태그
    private int WAVE_NUM;               // 몬스터 웨이브
    private int BATTLE_INDEX;           // 서버에서 온 파티 리스트 인덱스
    private int LIST_INDEX;             // 내가 부르는 몬스터 인덱스
    /// <summary>
    /// Key into Monster.DIC_HERO for every base stat, critical, mana charge, skill percent and cast
    /// time lookup, and also the value that selects the passive2 effect.
    /// </summary>
    private int DIC_INDEX;              // 몬스터 타입
    private int STEP;                   // 몬스터 스텝
    /// <summary>
    /// Assigned from plain ints in Init and returned as ints by the getters, relying on the stored
    /// type's implicit conversions in both directions.
    /// </summary>
    private GPInt GOLD_LEVEL;           // 골드 레벨
    private GPInt SOUL_LEVEL;           // 소울 레벨
    private bool IS_DEAD;               // 살았는지 죽었는지
    private bool IS_PLAYER;      

    /// <summary>
    /// Five equipment slots holding equipment server indices, where -1 marks an empty slot; Init
    /// refills all five with -1 before SetEquipment writes them.
    /// </summary>
    private int[] CURRENT_ITEMS = new int[5] { -1, -1, -1, -1, -1 };        // 몬스터가 착용한 아이템 현황
    /// <summary>
    /// Init sets it from the monster type, Clone always forces it to true and MakeDoll to false,
    /// and SetIsEnableEat can change it later.
    /// </summary>
    private bool IS_ENABLE_EAT;         // 영혼 흡수 가능 여부

    #endregion

    #region 몬스터 상태 변수들

    public int __MonsterKind;
    public int __MonsterClass;

    /// <summary>
    /// Init always sets 0; only Clone and MakeDoll assign the other codes, which GetIsIllusion,
    /// GetIsTauntDoll and GetIsDivision test.
    /// </summary>
    private int TYPE;                   // 0 정상 캐릭터, 1 몬스터 분신, 2 인형, 3 분열된 캐릭터
    private int GRADE;                  // 몬스터 성급
    private Transform TARGET_TRANS;     // 몬스터 타겟 트랜스폼
    /// <summary>
    /// Set to the final HP_STAGE by ApplyAllStatState and raised afterwards only by the two
    /// SetPassive2_UpdateMaxAndCurrentHp methods.
    /// </summary>
    private ulong MAX_HP;               // 높은 값 이상으로 넘어가지 않는다
    private ulong CURRENT_HP;           // 현재 Hp 반드시 MAX_HP에서 넘지 않도록 설정해야한다
    /// <summary>
    /// ApplyAllStatState fixes this at 90 each time it runs.
    /// </summary>
    private int MAX_MANA;               // 높은 값 이상으로 넘어가지 않는다
    private int CURRENT_MANA;           // 현재 Mana 반드시 MAX_MANA에서 넘지 않도록 설정해야한다

    private bool AttackState;
    private bool IsSkill;

    public int SimpleAttackType;
    public int ConditionType;
    public int Accuracy;
    public float ConditionDuration;
    public int ConditionPercent;

    public CharacterBase AtkCharacterBase;
    public Transform BaseTrans;

    #endregion

    #region 몬스터 스탯 변수들 (아이템, 영혼, 스킬, 유물, 상태, 밸런스)

    // 유물 및 장비에서 누적되는 변수
    private int ATK_ITEM;
    /// <summary>
    /// The item totals are whole-number percentages summed by UpdateStatByEquipment and turned into
    /// stat bonuses in SetRelicAndSkillStat.
    /// </summary>
    private int HP_ITEM;
    private int MAGIC_ITEM;

    // 패시브1 스킬이 누적 되는 변수
    private int PASSIVE1_CRITICAL_UP;
    /// <summary>
    /// Each passive1 field holds the table percent for the single passive type the monster has;
    /// Init zeroes all of them and SetPassive1SkillStat writes at most one.
    /// </summary>
    private int PASSIVE1_SPECIALIST_PROXIMITY;
    private int PASSIVE1_SPECIALIST_RANGED;
    private int PASSIVE1_DEFENSE_PROXIMITY;
    private int PASSIVE1_DEFENSE_RANGED;
    private int PASSIVE1_ATTACK_SPEED_UP;
    private int PASSIVE1_SKILL_DEFENSE;
    private int PASSIVE1_SKILL_CONCENTRATION;

    // 패시브2 스킬이 누적 되는 변수
    private int PASSIVE2_REDUCE_DAMAGE_SHIELD;
    private int PASSIVE2_SPECIALIST_RANGED;
    public int CriticalRate;
    public float Passive1_SpecialistProximity;
    public float Passive1_SpecialistRanged;
    public float Passive1_SkillConcentration;
    public float Passive1_CriticalMagnify;
    public float BaseCriticalMagnify;
    /// <summary>
    /// Passive2 values are filled by SetPassive2SkillStat according to the monster's dictionary
    /// index, except the damage shield, which only SetPassive2_ReduceDamageShield writes.
    /// </summary>
    private int PASSIVE2_SPECIALIST_HP;
    private int PASSIVE2_DEFENSE_RANGED;
    private int PASSIVE2_EVASION_RATE;
    private int PASSIVE2_SKILL_CONCENTRATION;
    private int PASSIVE2_INCRESS_ASKILL_CAST_TIME;
    private bool PASSIVE2_IMMUNE_CONDITIONS_EXCEPT_TICK;

    // 최종 스텟
    private GPULong ATK_STAGE;
    /// <summary>
    /// Each step of ApplyAllStatState rewrites these; once it finishes they hold the final values
    /// that the stage getters and skill damage getters use.
    /// </summary>
    private GPULong HP_STAGE;
    private GPULong MAGIC_STAGE;
    /// <summary>
    /// Critical rate, critical damage and damage reduction are whole-number percentages set in
    /// SetRelicAndSkillStat, where the rate is capped at 60 and the reduction at 50.
    /// </summary>
    private int CRITICAL_RATE_STAGE;
    private int CRITICAL_DAMAGE_STAGE;
    private int REDUCE_DAMAGE_STAGE;
    /// <summary>
    /// Mana gained per hit dealt and per hit taken: the table base raised by the capped relic and
    /// skill percentage.
    /// </summary>
    private float MANA_CHARGE_HIT_STAGE;
    private float MANA_CHARGE_DAMAGED_STAGE;
    private int ACCURACY_STAGE;

    // 데미지 처리(일반공격, 액티브 스킬) 패널티 (정수형 퍼센트 값) = 유물 / 100하면 배율값 나옴.
    private ulong DAMAGE_NORMAL_COMMON;
    private ulong DAMAGE_NORMAL_PROXIMITY;
    private ulong DAMAGE_NORMAL_RANGED;
    private ulong DAMAGE_ACTIVE_COMMON;
    private ulong DAMAGE_ACTIVE_PROXIMITY;
    private ulong DAMAGE_ACTIVE_RANGED;

    private ulong DAMAGE_PASSIVE_1_COMMON;
    private ulong DAMAGE_PASSIVE_1_PROXIMITY;
    private ulong DAMAGE_PASSIVE_1_RANGED;
    private ulong DAMAGE_PASSIVE_2_COMMON;
    private ulong DAMAGE_PASSIVE_2_PROXIMITY;
    private ulong DAMAGE_PASSIVE_2_RANGED;

    // 데미지 처리(일반공격, 액티브 스킬) 크리티컬 데미지 발생 횟수 심화 (정수형 퍼센트 값)
    private ulong CRI_DAMAGE_NORMAL_COMMON;
    private ulong CRI_DAMAGE_NORMAL_PROXIMITY;
    private ulong CRI_DAMAGE_NORMAL_RANGED;
    private ulong CRI_DAMAGE_ACTIVE_COMMON;
    private ulong CRI_DAMAGE_ACTIVE_PROXIMITY;
    private ulong CRI_DAMAGE_ACTIVE_RANGED;

    private ulong CRI_DAMAGE_PASSIVE_1_COMMON;
    private ulong CRI_DAMAGE_PASSIVE_1_PROXIMITY;
    private ulong CRI_DAMAGE_PASSIVE_1_RANGED;
    private ulong CRI_DAMAGE_PASSIVE_2_COMMON;
    private ulong CRI_DAMAGE_PASSIVE_2_PROXIMITY;
    private ulong CRI_DAMAGE_PASSIVE_2_RANGED;


    // 공격, 수비 타입별 받는 데미지(정수형 퍼센트 * -1 값) = 유물 / 100하면 최종 비율값 나옴.
    private int REDUCE_NORMAL_DAMAGE_RATE;
    private int REDUCE_ACTIVE_DAMAGE_RATE;
    private int REDUCE_PASSIVE_1_DAMAGE_RATE;
    private int REDUCE_PASSIVE_2_DAMAGE_RATE;


    // 방어구 관통 타입 분류
    private int NORMAL_PENETRATION_TYPE;
    private int ACTIVE_PENETRATION_TYPE;
    private int PASSIVE_1_PENETRATION_TYPE;
    private int PASSIVE_2_PENETRATION_TYPE;

    // 단계별 스탯 기록
    private ulong tempAtk0;
    /// <summary>
    /// Stage snapshots of attack, magic and HP: 0 after the base formula, 1 after relics and
    /// skills, 2 after passive1, 3 after balance and 4 after buffs; passive2 gets no snapshot
    /// because it does not change these three stats.
    /// </summary>
    private ulong tempMagic0;
    private ulong tempHp0;
    private ulong tempAtk1;
    private ulong tempMagic1;
    private ulong tempHp1;
    private ulong tempAtk2;
    private ulong tempMagic2;
    private ulong tempHp2;
    private ulong tempAtk3;
    private ulong tempMagic3;
    private ulong tempHp3;
    private ulong tempAtk4;
    private ulong tempMagic4;
    private ulong tempHp4;


    // 밸런스 조정
    private float _ATK_BALANCE = 1;
    /// <summary>
    /// Multipliers for the enemy side; they stay at 1 unless SetBalanceRateForEnemy sets them, and
    /// SetBalanceStat ignores them for player monsters.
    /// </summary>
    private float _HP_BALANCE = 1;
    private float _MAGIC_BALANCE = 1;

    #endregion

    #region 몬스터 생성이나, 활성화, 비활성화

    /// <summary>
    /// DB에서 받아온 몬스터 사용을 할 수 있도록 몬스터를 초기화 한다.
    /// </summary>
    public void Init(int waveNum, int dicIndex, int battleIndex, int listIndex, int goldLv, int soulLv, int grade, bool isPlayer)
    {
        // 기본 밸런스 조정 초기화
        _ATK_BALANCE = 1;
        // Reset here, so SetBalanceRateForEnemy must be called after Init or its rates are lost.
        _HP_BALANCE = 1;
        _MAGIC_BALANCE = 1;

        // 몬스터 스킬 패시브1 초기화
        PASSIVE1_CRITICAL_UP = 0;
        // Zeroed because SetPassive1SkillStat writes only the one field that matches the monster's
        // passive type and leaves the rest untouched.
        PASSIVE1_SPECIALIST_PROXIMITY = 0;
        PASSIVE1_SPECIALIST_RANGED = 0;
        PASSIVE1_DEFENSE_PROXIMITY = 0;
        PASSIVE1_DEFENSE_RANGED = 0;
        PASSIVE1_ATTACK_SPEED_UP = 0;
        PASSIVE1_SKILL_DEFENSE = 0;
        PASSIVE1_SKILL_CONCENTRATION = 0;

        // default start
        BATTLE_START = false;

        // Empties every slot; SetEquipment fills them afterwards.
        for (int i = 0; i < CURRENT_ITEMS.Length; i++)
        {
            CURRENT_ITEMS[i] = -1;
        }

        WAVE_NUM = waveNum;
        DIC_INDEX = dicIndex;
        BATTLE_INDEX = battleIndex;
        LIST_INDEX = listIndex;
        IS_PLAYER = isPlayer;

        if (IS_PLAYER)
        {
            TAG = "STAGE_USER_HERO";
        }
        else
        {
            TAG = "STAGE_ENEMY_HERO";
        }

        GOLD_LEVEL = goldLv;
        SOUL_LEVEL = soulLv;
        GRADE = grade;

        TYPE = 0;      // 기본적으로 일반 캐릭터

        // 몬스터 종류 마다 영혼 흡수 가능 여부 판단
        if (CommonUtil.GetMonsterType(DIC_INDEX) == 2 || DIC_INDEX == 30)
        {
            // Monsters whose CommonUtil type is 2, as well as dictionary index 30, cannot have
            // their soul absorbed; every other monster can.
            IS_ENABLE_EAT = false;
        }
        else
        {
            IS_ENABLE_EAT = true;
        }
    }

    /// <summary>
    /// Overwrites all five slots and immediately recomputes the item totals, so Init must already
    /// have set IS_PLAYER, which picks the equipment list to search. The stage stats change only
    /// when ApplyAllStatState runs afterwards.
    /// </summary>
    public void SetEquipment(int equipmentIndex1, int equipmentIndex2, int equipmentIndex3, int equipmentIndex4, int equipmentIndex5)
    {
        CURRENT_ITEMS[0] = equipmentIndex1;
        CURRENT_ITEMS[1] = equipmentIndex2;
        CURRENT_ITEMS[2] = equipmentIndex3;
        CURRENT_ITEMS[3] = equipmentIndex4;
        CURRENT_ITEMS[4] = equipmentIndex5;

        UpdateStatByEquipment();
    }

    /// <summary>
    /// Only stores the multipliers; they take effect in SetBalanceStat during the next
    /// ApplyAllStatState, and only when the monster is not a player.
    /// </summary>
    public void SetBalanceRateForEnemy(float atkRate, float hpRate, float magicRate)
    {
        _ATK_BALANCE = atkRate;
        _HP_BALANCE = hpRate;
        _MAGIC_BALANCE = magicRate;
    }

    /// <summary>
    /// The order matters: relic and skill percentages apply to the base value, passive1 applies to
    /// that result, balance scales everything before it, and buffs come last. Example for an enemy:
    /// base attack 1000 with a relic and skill total of 25 gives 1250, a passive1 attack bonus of
    /// 10 gives 1375, and a balance of 0.8 gives 1100. Every run refills HP, empties mana and
    /// clears the dead flag.
    /// </summary>
    public void ApplyAllStatState(bool isApplyBuff = true)
    {
        SetBaseStat();                      // 몬스터 기본 스탯 설정
        SetRelicAndSkillStat();             // 몬스터 유물, 스킬 스탯 적용
        SetPassive1SkillStat();             // 몬스터 패시브1 스킬 스탯 적용
        SetPassive2SkillStat();             // 몬스터 패시브2 스킬 스탯 적용
        SetBalanceStat();                   // 몬스터 밸런스 스탯 적용

        if (isApplyBuff)
        {
            SetBuffStat();                  // 몬스터 상태이상(버프) 스탯 값 적용
        }

        //최대 Hp 계산, 현재 Hp 계산
        MAX_HP = HP_STAGE;
        CURRENT_HP = HP_STAGE;

        // Mana always restarts empty with a cap of 90.
        MAX_MANA = 90;
        CURRENT_MANA = 0;

        // Dead State Set
        IS_DEAD = false;
    }

    public void SetBattleStart()
    {
        BATTLE_START = true;
    }

    public void ResetBattleStart()
    {
        BATTLE_START = false;
    }

    public bool GetBattleStart()
    {
        return BATTLE_START;
    }

    #endregion

    #region 각 스텟 별 Set

    /// <summary>
    /// Grades below 5 share one set of formulas and grades 5, 6 and 7 each have their own; any
    /// grade of 8 or more falls back to the grade 5 formulas. Every branch passes in the grade,
    /// both levels and the table base value for the monster's dictionary index.
    /// </summary>
    private void SetBaseStat()
    {
        if (GRADE < 5)
        {
            ATK_STAGE = Formula.GetNormalStatAtk(GRADE, GOLD_LEVEL, SOUL_LEVEL, Monster.DIC_HERO[DIC_INDEX].BASE_STAT_ATK);
            HP_STAGE = Formula.GetNormalStatHp(GRADE, GOLD_LEVEL, SOUL_LEVEL, Monster.DIC_HERO[DIC_INDEX].BASE_STAT_HP);
            MAGIC_STAGE = Formula.GetNormalStatMagic(GRADE, GOLD_LEVEL, SOUL_LEVEL, Monster.DIC_HERO[DIC_INDEX].BASE_STAT_MAGIC);
        }
        else
        {
            switch (GRADE)
            {
                case 5: ATK_STAGE = Formula.Get5StatAtk(GRADE, GOLD_LEVEL, SOUL_LEVEL, Monster.DIC_HERO[DIC_INDEX].BASE_STAT_ATK);
                        HP_STAGE = Formula.Get5StatHp(GRADE, GOLD_LEVEL, SOUL_LEVEL, Monster.DIC_HERO[DIC_INDEX].BASE_STAT_HP);
                        MAGIC_STAGE = Formula.Get5StatMagic(GRADE, GOLD_LEVEL, SOUL_LEVEL, Monster.DIC_HERO[DIC_INDEX].BASE_STAT_MAGIC);
                        break;

                case 6: ATK_STAGE = Formula.Get6StatAtk(GRADE, GOLD_LEVEL, SOUL_LEVEL, Monster.DIC_HERO[DIC_INDEX].BASE_STAT_ATK);
                        HP_STAGE = Formula.Get6StatHp(GRADE, GOLD_LEVEL, SOUL_LEVEL, Monster.DIC_HERO[DIC_INDEX].BASE_STAT_HP);
                        MAGIC_STAGE = Formula.Get6StatMagic(GRADE, GOLD_LEVEL, SOUL_LEVEL, Monster.DIC_HERO[DIC_INDEX].BASE_STAT_MAGIC);
                        break;

                case 7: ATK_STAGE = Formula.Get7StatAtk(GRADE, GOLD_LEVEL, SOUL_LEVEL, Monster.DIC_HERO[DIC_INDEX].BASE_STAT_ATK);
                        HP_STAGE = Formula.Get7StatHp(GRADE, GOLD_LEVEL, SOUL_LEVEL, Monster.DIC_HERO[DIC_INDEX].BASE_STAT_HP);
                        MAGIC_STAGE = Formula.Get7StatMagic(GRADE, GOLD_LEVEL, SOUL_LEVEL, Monster.DIC_HERO[DIC_INDEX].BASE_STAT_MAGIC);
                        break;

                default: ATK_STAGE = Formula.Get5StatAtk(GRADE, GOLD_LEVEL, SOUL_LEVEL, Monster.DIC_HERO[DIC_INDEX].BASE_STAT_ATK);
                        HP_STAGE = Formula.Get5StatHp(GRADE, GOLD_LEVEL, SOUL_LEVEL, Monster.DIC_HERO[DIC_INDEX].BASE_STAT_HP);
                        MAGIC_STAGE = Formula.Get5StatMagic(GRADE, GOLD_LEVEL, SOUL_LEVEL, Monster.DIC_HERO[DIC_INDEX].BASE_STAT_MAGIC);
                        break;
            }
        }

        // Snapshot 0: the stats before any bonus.
        tempAtk0 = ATK_STAGE;
        tempMagic0 = MAGIC_STAGE;
        tempHp0 = HP_STAGE;
    }

    /// <summary>
    /// Scales an enemy's stats by the balance multipliers, and the ulong cast truncates any
    /// fraction; player stats pass through unchanged. Example: HP 5000 with a rate of 1.2 becomes
    /// 6000.
    /// </summary>
    private void SetBalanceStat()
    {
        if (!IS_PLAYER)
        {
            ATK_STAGE = (ulong)(_ATK_BALANCE * ATK_STAGE);
            HP_STAGE = (ulong)(_HP_BALANCE * HP_STAGE);
            MAGIC_STAGE = (ulong)(_MAGIC_BALANCE * MAGIC_STAGE);
        }

        tempAtk3 = ATK_STAGE;
        tempMagic3 = MAGIC_STAGE;
        tempHp3 = HP_STAGE;
    }
    
    /// <summary>
    /// Adds percentage bonuses from equipment, relics, skills and altar points to attack, HP and
    /// magic. It also sets the critical, damage reduction, mana charge and accuracy values, reading
    /// either the player or the enemy set of globals depending on IS_PLAYER.
    /// </summary>
    private void SetRelicAndSkillStat()
    {
        // 초기화 
        ulong atkRelicSkillAdd = 0;  
        ulong hpRelicSkillAdd = 0;
        ulong magicRelicSkillAdd = 0;
        int criticalRateAdd = 0;
        int criticalDamagaeAdd = 0;
        int reduceDamageAdd = 0;
        int manaChargeHitAdd = 0;
        int manaChargeDamagedAdd = 0;

        ACCURACY_STAGE = 0;

        // 전처리
        if (IS_PLAYER)
        {
            atkRelicSkillAdd =    (ulong)(ATK_ITEM + Relic.ATK_PLAYER + Skill.ATK_PLAYER + Formula.GetDemonPower(DevilAltar.DEMON_POINT_PLAYER));
            hpRelicSkillAdd =     (ulong)(HP_ITEM + Relic.HP_PLAYER + Skill.HP_PLAYER + Formula.GetUndeadPower(DevilAltar.UNDEAD_POINT_PLAYER));
            magicRelicSkillAdd =  (ulong)(MAGIC_ITEM + Relic.MAGIC_PLAYER + Skill.MAGIC_PLAYER + Formula.GetGhostPower(DevilAltar.GHOST_POINT_PLAYER));
            criticalRateAdd = Monster.DIC_HERO[DIC_INDEX].BASE_CRITICAL_RATE + Relic.CRITICAL_RATE_PLAYER + Skill.CRITICAL_RATE_PLAYER;
            criticalDamagaeAdd = Monster.DIC_HERO[DIC_INDEX].BASE_CRITICAL_DAMAGE + Relic.CRITICAL_DAMAGE_PLAYER + Skill.CRITICAL_DAMAGE_PLAYER + Formula.GetBeastPower(DevilAltar.BEAST_POINT_PLAYER);
            reduceDamageAdd = Relic.REDUCE_DAMAGE_PLAYER + Skill.REDUCE_DAMAGE_PLAYER;
            manaChargeHitAdd = Relic.MANACHARGE_PLAYER + Skill.MANACHARGE_PLAYER;
            manaChargeDamagedAdd = Relic.MANACHARGE_PLAYER + Skill.MANACHARGE_PLAYER;

            ACCURACY_STAGE = Skill.ACCURACY_PLAYER;
        }
        else
        {
            atkRelicSkillAdd =    (ulong)(ATK_ITEM + Relic.ATK_ENEMY + Skill.ATK_ENEMY + Formula.GetDemonPower(DevilAltar.DEMON_POINT_ENEMY));
            hpRelicSkillAdd =     (ulong)(HP_ITEM + Relic.HP_ENEMY + Skill.HP_ENEMY + Formula.GetUndeadPower(DevilAltar.UNDEAD_POINT_ENEMY));
            magicRelicSkillAdd =  (ulong)(MAGIC_ITEM + Relic.MAGIC_ENEMY + Skill.MAGIC_ENEMY + Formula.GetGhostPower(DevilAltar.GHOST_POINT_ENEMY));
            criticalRateAdd = Monster.DIC_HERO[DIC_INDEX].BASE_CRITICAL_RATE + Relic.CRITICAL_RATE_ENEMY + Skill.CRITICAL_RATE_ENEMY;
            criticalDamagaeAdd = Monster.DIC_HERO[DIC_INDEX].BASE_CRITICAL_DAMAGE + Relic.CRITICAL_DAMAGE_ENEMY + Skill.CRITICAL_DAMAGE_ENEMY + Formula.GetBeastPower(DevilAltar.BEAST_POINT_ENEMY);
            reduceDamageAdd = Relic.REDUCE_DAMAGE_ENEMY + Skill.REDUCE_DAMAGE_ENEMY;
            manaChargeHitAdd = Relic.MANACHARGE_ENEMY + Skill.MANACHARGE_ENEMY;
            manaChargeDamagedAdd = Relic.MANACHARGE_ENEMY + Skill.MANACHARGE_ENEMY;

            ACCURACY_STAGE = Skill.ACCURACY_ENEMY;
        }

        // Turns the summed percentage into an absolute bonus on the current stage value. Example:
        // attack 1000 with a total of 25 gives 1000 * 0.25 = 250, which is added further down; a
        // zero total skips the multiplication and adds nothing.
        if (atkRelicSkillAdd != 0)
        {
            atkRelicSkillAdd = (ulong)((float)ATK_STAGE * ((float)atkRelicSkillAdd / 100));
        }

        if (hpRelicSkillAdd != 0)
        {
            hpRelicSkillAdd = (ulong)((float)HP_STAGE * ((float)hpRelicSkillAdd / 100));
        }

        if (magicRelicSkillAdd != 0)
        {
            magicRelicSkillAdd = (ulong)((float)MAGIC_STAGE * ((float)magicRelicSkillAdd / 100));
        }

        // max값 설정
        if (criticalRateAdd > 60) criticalRateAdd = 60;
        // Together with the critical rate cap of 60, these are upper limits only: reduction stops
        // at 50 and both mana charge bonuses at 60, while critical damage has no cap and no lower
        // bound is applied.
        if (reduceDamageAdd > 50) reduceDamageAdd = 50;
        if (manaChargeHitAdd > 60) manaChargeHitAdd = 60;
        if (manaChargeDamagedAdd > 60) manaChargeDamagedAdd = 60;

        // 계산 및 설정
        ATK_STAGE =  ATK_STAGE + atkRelicSkillAdd;
        HP_STAGE = HP_STAGE + hpRelicSkillAdd;
        MAGIC_STAGE = MAGIC_STAGE + magicRelicSkillAdd;
        CRITICAL_RATE_STAGE = criticalRateAdd;
        CRITICAL_DAMAGE_STAGE = criticalDamagaeAdd;
        REDUCE_DAMAGE_STAGE = reduceDamageAdd;
        // Table base plus a percentage of itself. Example: base 10 with a bonus of 30 gives 10 +
        // 10 * 0.3 = 13, and at the 60 cap the highest result is 16.
        MANA_CHARGE_HIT_STAGE = Monster.DIC_HERO[DIC_INDEX].BASE_MANA_CHARGE_HIT + ((Monster.DIC_HERO[DIC_INDEX].BASE_MANA_CHARGE_HIT) * (manaChargeHitAdd / 100f));
        MANA_CHARGE_DAMAGED_STAGE = Monster.DIC_HERO[DIC_INDEX].BASE_MANA_CHARGE_DAMAGED + Monster.DIC_HERO[DIC_INDEX].BASE_MANA_CHARGE_DAMAGED * (manaChargeDamagedAdd / 100f);

        // Snapshot 1: after equipment, relic, skill and altar bonuses.
        tempAtk1 = ATK_STAGE;
        tempMagic1 = MAGIC_STAGE;
        tempHp1 = HP_STAGE;
    }

    /// <summary>
    /// Only monsters above grade 2 get passive1. Types 0 to 2 raise attack, HP or magic in place by
    /// the table percent of the current value, types 3 to 10 store that percent in the matching
    /// field for other code to read, and any other type does nothing.
    /// </summary>
    private void SetPassive1SkillStat()
    {
        if (GRADE > 2)
        {
            float percent = Monster.DIC_HERO[DIC_INDEX].BASE_PSKILL1_PERCENT;

            switch (Monster.DIC_HERO[DIC_INDEX].BASE_PSKILL1_TYPE)
            {
                // 몬스터 Atk
                case 0:
                    // Example: attack 1250 with percent 10 becomes 1250 + 125 = 1375.
                    ATK_STAGE = ATK_STAGE + (ulong)(ATK_STAGE * (percent / 100.0f));
                    break;
                    
                // 몬스터 Hp
                case 1:
                    HP_STAGE = HP_STAGE + (ulong)(HP_STAGE * (percent / 100.0f));
                    break;

                // 몬스터 Magic
                case 2:
                    MAGIC_STAGE = MAGIC_STAGE + (ulong)(MAGIC_STAGE * (percent / 100.0f));
                    break;

                // 크리티컬 데미지 증가
                case 3:
                    // Reads the same table entry as percent, through GetMonsterDicIndex, but keeps
                    // it as an integer.
                    PASSIVE1_CRITICAL_UP = Monster.DIC_HERO[GetMonsterDicIndex()].BASE_PSKILL1_PERCENT;
                    break;

                // 근접전투 특기화
                case 4:
                    PASSIVE1_SPECIALIST_PROXIMITY = Monster.DIC_HERO[GetMonsterDicIndex()].BASE_PSKILL1_PERCENT;
                    break;

                // 원거리전투 특기화
                case 5:
                    PASSIVE1_SPECIALIST_RANGED = Monster.DIC_HERO[GetMonsterDicIndex()].BASE_PSKILL1_PERCENT;
                    break;

                // 근접공격 방어도
                case 6:
                    PASSIVE1_DEFENSE_PROXIMITY = Monster.DIC_HERO[GetMonsterDicIndex()].BASE_PSKILL1_PERCENT;
                    break;

                // 원거리공격 방어도
                case 7:
                    PASSIVE1_DEFENSE_RANGED = Monster.DIC_HERO[GetMonsterDicIndex()].BASE_PSKILL1_PERCENT;
                    break;

                // 공격 속도
                case 8:
                    PASSIVE1_ATTACK_SPEED_UP = Monster.DIC_HERO[GetMonsterDicIndex()].BASE_PSKILL1_PERCENT;
                    break;

                // 스킬 방어도
                case 9:
                    PASSIVE1_SKILL_DEFENSE = Monster.DIC_HERO[GetMonsterDicIndex()].BASE_PSKILL1_PERCENT;
                    break;

                // 스킬 집중도
                case 10:
                    PASSIVE1_SKILL_CONCENTRATION = Monster.DIC_HERO[GetMonsterDicIndex()].BASE_PSKILL1_PERCENT;
                    break;
            }
        }

        // Snapshot 2: after passive1.
        tempAtk2 = ATK_STAGE;
        tempMagic2 = MAGIC_STAGE;
        tempHp2 = HP_STAGE;
    }

    /// <summary>
    /// Only monsters above grade 4 get passive2. The effect is chosen by the monster's dictionary
    /// index, not by a type column, and the table percent goes into the field for that index.
    /// Indices 11 and 34 set the immunity flag instead, and any other index sets nothing. None of
    /// these cases change attack, HP or magic.
    /// </summary>
    private void SetPassive2SkillStat()
    {
        if (GRADE > 4)
        {
            int percent = Monster.DIC_HERO[DIC_INDEX].BASE_PSKILL2_PERCENT;

            switch (DIC_INDEX)
            {
                // 원거리 공격 방어도
                case 4:
                    PASSIVE2_DEFENSE_RANGED = percent;
                    break;

                // 회피
                case 5:
                    PASSIVE2_EVASION_RATE = percent;
                    break;

                // 스킬 집중도
                case 10:
                    PASSIVE2_SKILL_CONCENTRATION = percent;
                    break;

                // 틱 이외 상태 이상 면역
                case 11:
                    PASSIVE2_IMMUNE_CONDITIONS_EXCEPT_TICK = true;
                    break;

                // HP
                case 27:
                    PASSIVE2_SPECIALIST_HP = percent;
                    break;

                // 원거리 공격 데미지
                case 16:
                    PASSIVE2_SPECIALIST_RANGED = percent;
                    break;

                // 스킬 시전시간
                case 29:
                    PASSIVE2_INCRESS_ASKILL_CAST_TIME = percent;
                    break;

                // 틱 이외 상태 이상 면역
                case 34:
                    PASSIVE2_IMMUNE_CONDITIONS_EXCEPT_TICK = true;
                    break;
            }
        }
    }

    /// <summary>
    /// Rebuilds the three item totals from the slots. For each filled slot it takes the first entry
    /// in the user or enemy equipment list whose server index matches, then adds that level's
    /// PERCENT from the equipment table to attack (type 0), HP (type 1) or magic (type 2). Slots
    /// with no match, and other types, add nothing. Example: two attack items whose levels give 10
    /// and 15 make ATK_ITEM 25.
    /// </summary>
    private void UpdateStatByEquipment()
    {
        // Cleared first so that repeated calls do not stack the totals.
        ATK_ITEM = 0;
        MAGIC_ITEM = 0;
        HP_ITEM = 0;

        if (IS_PLAYER)
        {
            for (int i = 0; i < CURRENT_ITEMS.Length; i++)
            {
                if (CURRENT_ITEMS[i] != -1)
                {
                    int index = -1;
                    for (int j = 0; j < StatesCurrent.EQUIPMENT_LIST_USER.Count; j++)
                    {
                        if (StatesCurrent.EQUIPMENT_LIST_USER[j].GetServerIndex() == CURRENT_ITEMS[i])
                        {
                            index = j;
                            break;
                        }
                    }

                    if (index != -1)
                    {
                        if (StatesCurrent.EQUIPMENT_LIST_USER[index].GetEquipmentType() == 0)         // ATK
                        {
                            ATK_ITEM += Equipment.DIC_EQUIPMENT[StatesCurrent.EQUIPMENT_LIST_USER[index].GetLevel()].PERCENT;
                        }
                        else if (StatesCurrent.EQUIPMENT_LIST_USER[index].GetEquipmentType() == 2)    // MAGIC
                        {
                            MAGIC_ITEM += Equipment.DIC_EQUIPMENT[StatesCurrent.EQUIPMENT_LIST_USER[index].GetLevel()].PERCENT;
                        }
                        else if (StatesCurrent.EQUIPMENT_LIST_USER[index].GetEquipmentType() == 1)    // HP
                        {
                            HP_ITEM += Equipment.DIC_EQUIPMENT[StatesCurrent.EQUIPMENT_LIST_USER[index].GetLevel()].PERCENT;
                        }
                    }
                }
            }
        }
        else
        {
            for (int i = 0; i < CURRENT_ITEMS.Length; i++)
            {
                if (CURRENT_ITEMS[i] != -1)
                {
                    int index = -1;
                    for (int j = 0; j < StatesCurrent.EQUIPMENT_LIST_ENEMY.Count; j++)
                    {
                        if (StatesCurrent.EQUIPMENT_LIST_ENEMY[j].GetServerIndex() == CURRENT_ITEMS[i])
                        {
                            index = j;
                            break;
                        }
                    }

                    if (index != -1)
                    {
                        if (StatesCurrent.EQUIPMENT_LIST_ENEMY[index].GetEquipmentType() == 0)        // ATK
                        {
                            ATK_ITEM += Equipment.DIC_EQUIPMENT[StatesCurrent.EQUIPMENT_LIST_ENEMY[index].GetLevel()].PERCENT;
                        }
                        else if (StatesCurrent.EQUIPMENT_LIST_ENEMY[index].GetEquipmentType() == 2)   // MAGIC
                        {
                            MAGIC_ITEM += Equipment.DIC_EQUIPMENT[StatesCurrent.EQUIPMENT_LIST_ENEMY[index].GetLevel()].PERCENT;
                        }
                        else if (StatesCurrent.EQUIPMENT_LIST_ENEMY[index].GetEquipmentType() == 1)   // HP
                        {
                            HP_ITEM += Equipment.DIC_EQUIPMENT[StatesCurrent.EQUIPMENT_LIST_ENEMY[index].GetLevel()].PERCENT;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Applies the global stat buff only to player monsters and only while it is enabled, scaling
    /// all three stats by STATS_GRADE read as a percentage. Example: STATS_GRADE 150 turns attack
    /// 1000 into 1500, and a value below 100 lowers the stats.
    /// </summary>
    private void SetBuffStat()
    {
        // STAT BUFF
        if (StatesBuff.ENABLE_STATS && IS_PLAYER)
        {
            ATK_STAGE = (ulong)(StatesBuff.STATS_GRADE / 100f * ATK_STAGE);
            HP_STAGE = (ulong)(StatesBuff.STATS_GRADE / 100f * HP_STAGE);
            MAGIC_STAGE = (ulong)(StatesBuff.STATS_GRADE / 100f * MAGIC_STAGE);
        }

        // Snapshot 4: the final values, recorded even when no buff applied or SetBuffStat was
        // skipped by the caller's flag.
        tempAtk4 = ATK_STAGE;
        tempMagic4 = MAGIC_STAGE;
        tempHp4 = HP_STAGE;
    }

    #endregion

    public void DebugLog()
    {

    }

    #region 현재 몬스터 정보 변경 및 갱신

    /// <summary>
    /// Adds heal as it is; this method does not compare the result with MAX_HP.
    /// </summary>
    public void IncreaseCurrentHp(ulong heal)
    {
        CURRENT_HP = CURRENT_HP + heal;
    }

    /// <summary>
    /// Returns whether the monster survives. Damage equal to or above the current HP sets HP to 0
    /// and returns false, which also keeps the unsigned value from wrapping. Example: 100 HP and
    /// 100 damage gives 0 and false, while 100 HP and 30 damage gives 70 and true. IS_DEAD is not
    /// changed here; SetDeadState does that.
    /// </summary>
    public bool DecreaseCurrentHp(ulong damage)
    {
        if (CURRENT_HP <= damage)
        {
            CURRENT_HP = 0;
            return false;
        }
        else
        {
            // 현재 체력에서 데미지 감소
            CURRENT_HP = CURRENT_HP - damage;
            return true;
        }
    }

    /// <summary>
    /// Adds a signed amount and clamps the result to the range 0 to MAX_MANA, so a negative value
    /// drains mana. Example: 80 + 20 with a cap of 90 gives 90, and 10 - 25 gives 0.
    /// </summary>
    public void IncreaseCurrentMana(int mana)
    {
        CURRENT_MANA = CURRENT_MANA + mana;
        // Max값 및 min값 확인
        if (CURRENT_MANA > MAX_MANA)
        {
            CURRENT_MANA = MAX_MANA;
        }
        if (CURRENT_MANA < 0)
        {
            CURRENT_MANA = 0;
        }
    }

    public void SetCurrentHp(ulong hp)
    {
        CURRENT_HP = hp;
    }

    public void SetCurrentMana(int mana)
    {
        // Assigns directly, without the clamping that IncreaseCurrentMana applies.
        CURRENT_MANA = mana;
    }

    public void SetDeadState(bool isDead)
    {
        IS_DEAD = isDead;
    }

    /// <summary>
    /// The only method that writes the shield value; SetPassive2SkillStat does not touch it.
    /// </summary>
    public void SetPassive2_ReduceDamageShield(int defense)
    {
        PASSIVE2_REDUCE_DAMAGE_SHIELD = defense;
    }

    /// <summary>
    /// Raises MAX_HP by a fraction of itself and refills HP to the new maximum. Example: 1000 with
    /// a rate of 0.2 becomes 1200, and current HP becomes 1200 whatever it was before.
    /// </summary>
    public void SetPassive2_UpdateMaxAndCurrentHpByRate(float updateRate)
    {
        // Max Hp를 소환될 때마다 변경해준다.
        MAX_HP = MAX_HP + (ulong)(MAX_HP * updateRate);
        CURRENT_HP = MAX_HP;
    }


    /// <summary>
    /// Works like the rate version but with a flat amount: 1000 plus 300 gives a maximum and
    /// current HP of 1300.
    /// </summary>
    public void SetPassive2_UpdateMaxAndCurrentHpByPoint(ulong incressHp)
    {
        // Max Hp를 소환될 때마다 변경해준다.
        MAX_HP = MAX_HP + incressHp;
        CURRENT_HP = MAX_HP;
    }
    #endregion
  
    #region 몬스터 복사

    /// <summary>
    /// Rebuilds a copy with new battle and list indices through the usual Init, SetEquipment,
    /// balance and ApplyAllStatState sequence, applying buffs only when MAIN_PLAY_MODE is 0. It
    /// then copies the source's current HP and dead state, sets the type to 3 for dictionary index
    /// 31 or to 1 otherwise, and marks the copy absorbable whatever Init decided.
    /// </summary>
    public MonsterBattle Clone(int bettleIndex, int listIndex)
    {
        MonsterBattle newMonster = new MonsterBattle();
        newMonster.Init(WAVE_NUM, DIC_INDEX, bettleIndex, listIndex, GOLD_LEVEL, SOUL_LEVEL, GRADE, IS_PLAYER);
        newMonster.SetEquipment(CURRENT_ITEMS[0], CURRENT_ITEMS[1], CURRENT_ITEMS[2], CURRENT_ITEMS[3], CURRENT_ITEMS[4]);
        newMonster.SetBalanceRateForEnemy(_ATK_BALANCE, _HP_BALANCE, _MAGIC_BALANCE);
        newMonster.ApplyAllStatState(StatesCurrent.MAIN_PLAY_MODE == 0);
        // Replaces the full HP that ApplyAllStatState just set, while MAX_HP stays the copy's own
        // computed value, so a passive2 HP increase on the source is not carried over.
        newMonster.CURRENT_HP = CURRENT_HP;

        if (DIC_INDEX == 31)
        {
            newMonster.TYPE = 3;        // 분열된 캐릭터
        }
        else
        {
            newMonster.TYPE = 1;        // 몬스터 분신
        }

        newMonster.IS_DEAD = IS_DEAD;        // 원본의 생사 상태로 복제
        newMonster.IS_ENABLE_EAT = true;

        return newMonster;
    }

    /// <summary>
    /// Builds a copy the same way as Clone, but as type 2, alive and not absorbable.
    /// </summary>
    public MonsterBattle MakeDoll(int bettleIndex, int listIndex)
    {
        MonsterBattle newMonster = new MonsterBattle();
        newMonster.Init(WAVE_NUM, DIC_INDEX, bettleIndex, listIndex, GOLD_LEVEL, SOUL_LEVEL, GRADE, IS_PLAYER);
        newMonster.SetEquipment(CURRENT_ITEMS[0], CURRENT_ITEMS[1], CURRENT_ITEMS[2], CURRENT_ITEMS[3], CURRENT_ITEMS[4]);
        newMonster.SetBalanceRateForEnemy(_ATK_BALANCE, _HP_BALANCE, _MAGIC_BALANCE);
        newMonster.ApplyAllStatState(StatesCurrent.MAIN_PLAY_MODE == 0);
        // Uses the source's maximum, which can differ from the doll's own MAX_HP when the source's
        // maximum was raised by the passive2 HP methods.
        newMonster.CURRENT_HP = MAX_HP;

        newMonster.TYPE = 2;                    // 인형
        newMonster.IS_DEAD = false;             // 죽지 않은 몬스터로 복제
        newMonster.IS_ENABLE_EAT = false;

        return newMonster;
    }

    #endregion


    #region GET Method

    public int GetMonsterDicIndex()
    {
        return DIC_INDEX;
    }

    public int GetWaveNum()
    {
        return WAVE_NUM;
    }

    public int GetBattleWaveIndex()
    {
        return BATTLE_INDEX;
    }

    public int GetMonsterGrade()
    {
        return GRADE;
    }

    public int GetSoulLv()
    {
        return SOUL_LEVEL;
    }

    public int GetGoldLv()
    {
        return GOLD_LEVEL;
    }

    public ulong GetMaxHp()
    {
        return MAX_HP;
    }

    public ulong GetCurrentHp()
    {
        return CURRENT_HP;
    }

    public int GetMaxMana()
    {
        return MAX_MANA;
    }

    public int GetCurrentMana()
    {
        return CURRENT_MANA;
    }

    public bool GetDeadState()
    {
        return IS_DEAD;
    }

    public bool GetIsPlayer()
    {
        return IS_PLAYER;
    }

    public string GetTag()
    {
        return TAG;
    }

    /// <summary>
    /// TYPE 1 comes from Clone, 2 from MakeDoll and 3 from Clone of dictionary index 31; monsters
    /// built only through Init are 0 and match none of these three checks.
    /// </summary>
    public bool GetIsIllusion()
    {
        return TYPE == 1;
    }

    public bool GetIsTauntDoll()
    {
        return TYPE == 2;
    }

    public bool GetIsDivision()
    {
        return TYPE == 3;
    }

    public bool GetIsEnableEat()
    {
        return IS_ENABLE_EAT;
    }

    public void SetIsEnableEat(bool enable)
    {
        IS_ENABLE_EAT = enable;
    }

    #region 능력치 확인 Getter

    public ulong GetStatAtkStage()
    {
        return ATK_STAGE;
    }

    public ulong GetStatHpStage()
    {
        return HP_STAGE;
    }

    public ulong GetStatMagicStage()
    {
        return MAGIC_STAGE;
    }

    /// <summary>
    /// Active skill damage as a table percentage of the stage stat, computed in double and
    /// truncated. Example: attack 1375 with a percent of 200 gives 2750.
    /// </summary>
    public ulong GetSkillDamageStageAtk()
    {
        return (ulong)(ATK_STAGE * (Monster.DIC_HERO[DIC_INDEX].BASE_ASKILL_DAMAGE_PERCENT / 100d));
    }

    public ulong GetSkillDamageStageHp()
    {
        return (ulong)(HP_STAGE * (Monster.DIC_HERO[DIC_INDEX].BASE_ASKILL_DAMAGE_PERCENT / 100d));
    }

    public ulong GetSkillDamageStageMagic()
    {
        return (ulong)(MAGIC_STAGE * (Monster.DIC_HERO[DIC_INDEX].BASE_ASKILL_DAMAGE_PERCENT / 100d));
    }

    public int GetStatCriticalRateStage()
    {
        return CRITICAL_RATE_STAGE;
    }

    public int GetStatCriticalDamageStage()
    {
        return CRITICAL_DAMAGE_STAGE;
    }

    public int GetStatReduceDamage()
    {
        return REDUCE_DAMAGE_STAGE;
    }

    public float GetManaChargeHit()
    {
        return MANA_CHARGE_HIT_STAGE;
    }

    public float GetManaChargeDamaged()
    {
        return MANA_CHARGE_DAMAGED_STAGE;
    }

    public int GetStatAccuracy()
    {
        return ACCURACY_STAGE;
    }

    /// <summary>
    /// When no passive2 cast-time value is set, the table time is returned unchanged; otherwise it
    /// is lengthened by that percentage. Example: 2.0 seconds with 50 gives 3.0.
    /// </summary>
    public float GetBaseAskillCastTime()
    {
        if (PASSIVE2_INCRESS_ASKILL_CAST_TIME == 0)
        {
            return Monster.DIC_HERO[DIC_INDEX].BASE_ASKILL_CAST_TIME;
        }
        else
        {
            return Monster.DIC_HERO[DIC_INDEX].BASE_ASKILL_CAST_TIME + Monster.DIC_HERO[DIC_INDEX].BASE_ASKILL_CAST_TIME * (PASSIVE2_INCRESS_ASKILL_CAST_TIME / 100f);
        }
    }

	public int GetPassive1_CriticalUp()
    {
        return PASSIVE1_CRITICAL_UP;
    }

    public int GetPassive1_SpecialistProximity()
    {
        return PASSIVE1_SPECIALIST_PROXIMITY;
    }

    public int GetPassive1_SpecialistRanged()
    {
        return PASSIVE1_SPECIALIST_RANGED;
    }

    public int GetPassive1_DefenseProximity()
    {
        return PASSIVE1_DEFENSE_PROXIMITY;
    }

    public int GetPassive1_DefenseRanged()
    {
        return PASSIVE1_DEFENSE_RANGED;
    }

    public int GetPassive1_AttackSpeedUp()
    {
        return PASSIVE1_ATTACK_SPEED_UP;
    }

    public int GetPassive1_SkillDefense()
    {
        return PASSIVE1_SKILL_DEFENSE;
    }

    public int GetPassive1_SkillConcentration()
    {
        return PASSIVE1_SKILL_CONCENTRATION;
    }

    public int GetPassive2_SpecialistRanged()
    {
        return PASSIVE2_SPECIALIST_RANGED;
    }

    public int GetPassive2_SpecialistHp()
    {
        return PASSIVE2_SPECIALIST_HP;
    }

    public int GetPassive2_DefenseRanged()
    {
        return PASSIVE2_DEFENSE_RANGED;
    }

    public bool GetPassive2_ImmuneConditionsExceptTick()
    {
        return PASSIVE2_IMMUNE_CONDITIONS_EXCEPT_TICK;
    }

    public int GetPassive2_EvasionRate()
    {
        return PASSIVE2_EVASION_RATE;
    }


    public int GetPassive2_SkillConcentration()
    {
        return PASSIVE2_SKILL_CONCENTRATION;
    }

    public int GetPassive2_ReduceDamageShield()
    {
        return PASSIVE2_REDUCE_DAMAGE_SHIELD;
    }
    #endregion

    #endregion

    /// <summary>
    /// Starts at 1 for every instance; no method of this class reads or changes it.
    /// </summary>
    public int PenetratinCount = 1;
}
