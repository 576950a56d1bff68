using UnityEngine;

/// <summary>
/// 공격 정보 : 공격자(CharacterBase)가 만들어서 피격자의 Attacked 에 넘긴다.
/// </summary>
public class Attack
{
    // 공격자 정보
    public CharacterBase AtkCharacterBase;
    public Transform BaseTrans;
    public int DicIndex = ENUM_BATTLE.DIC_INDEX_INIT;
    public int MonsterClass;            // 공격자 종족 (BASE_CATEGORY) - 종족 상성 계산
    public int ClassType;               // 공격자 직업 (BASE_CLASS_TYPE)
    private bool IsPlayer;

    // 공격 상태
    private bool AttackState;
    private bool IsSkill;
    public int AttackType;              // ATTACK_TYPE (단일/관통)
    public int SimpleAttackType;        // ENUM_ATTACK_TYPE (NORMAL 이면 피격시 밀림)
    public int AttackedMoveType;        // ENUM_ATTACK_TYPE.TENGU_BACK 이면 피격시 띄움
    public int PenetratinCount = 1;
    public int Accuracy = ENUM_RATE.BASE_RATE;

    // 상태 이상
    public int ConditionType;
    public float ConditionDuration;
    public int ConditionPercent;
    public int DamageManaRate;

    // 데미지
    private ulong BaseDamageNormal;
    private ulong BaseDamageSkill;
    public ulong DamageNormal;
    public ulong DamageSkill;

    // 치명타
    public int CriticalRate;
    public float BaseCriticalMagnify = 1f;
    public float Passive1_CriticalMagnify;

    // 패시브
    public float Passive1_SpecialistProximity;
    public float Passive1_SpecialistRanged;
    public float Passive1_SkillConcentration;
    private float Passive2_NormalRate;
    private float Passive2_SkillRate;
    private float Passive2_CriticalRate;
    public float Passive2_SpecialistHp;
    public float Passive2_SpecialistRanged;

    // 패시브가 반영된 기준 데미지
    private ulong NormalRef { get { return BaseDamageNormal + (ulong)(BaseDamageNormal * Passive2_NormalRate); } }
    public ulong TempDamageSkill { get { return BaseDamageSkill + (ulong)(BaseDamageSkill * Passive2_SkillRate); } }

    public ulong CriticalDamageNormal { get { return (ulong)(DamageNormal * (BaseCriticalMagnify + Passive1_CriticalMagnify)); } }
    public ulong CriticalDamageSkill { get { return (ulong)(DamageSkill * (BaseCriticalMagnify + Passive1_CriticalMagnify)); } }

    public void InitState(CharacterBase atkCharBase, bool isPlayer, Transform baseTrans, ulong damageNormal, ulong damageSkill,
        float criticalMagnify, int criticalRate, int classType, int monsterClass)
    {
        AtkCharacterBase = atkCharBase;
        IsPlayer = isPlayer;
        BaseTrans = baseTrans;
        DicIndex = atkCharBase != null && atkCharBase.monster != null ? atkCharBase.monster.GetMonsterDicIndex() : ENUM_BATTLE.DIC_INDEX_INIT;
        ClassType = classType;
        MonsterClass = monsterClass;

        BaseDamageNormal = damageNormal;
        BaseDamageSkill = damageSkill;
        BaseCriticalMagnify = criticalMagnify;
        CriticalRate = criticalRate;
        Accuracy = ENUM_RATE.BASE_RATE;

        InitStatePassive1(0f, 0f, 0f, 0f);
        InitStatePassive2(0f, 0f, 0f, 0f, 0f);
        ResetOneTimeState();
        AttackState = false;
    }

    public void InitStatePassive1(float criticalMagnify, float specialistProximity, float specialistRanged, float skillConcentration)
    {
        Passive1_CriticalMagnify = criticalMagnify;
        Passive1_SpecialistProximity = specialistProximity;
        Passive1_SpecialistRanged = specialistRanged;
        Passive1_SkillConcentration = skillConcentration;
    }

    public void InitStatePassive2(float normalRate, float skillRate, float criticalRate, float specialistHp, float specialistRanged)
    {
        Passive2_NormalRate = normalRate;
        Passive2_SkillRate = skillRate;
        Passive2_CriticalRate = criticalRate;
        Passive2_SpecialistHp = specialistHp;
        Passive2_SpecialistRanged = specialistRanged;
        ResetTempDamageNormal();
        ResetTempDamageSkill();
    }

    // 일반 공격 : 공격 상태, 공격 타입(단일/관통), 명중률(ENUM_RATE)
    public void SetState(bool attackState, int attackType, int accuracy)
    {
        AttackState = attackState;
        AttackType = attackType;
        Accuracy = accuracy;
        IsSkill = false;
        PenetratinCount = 1;
    }

    // 메인 스킬 : 공격 타입, 상태 이상(타입, 시간, 수치), 스킬 여부, 관통 횟수
    public void SetState(int attackType, int conditionType, float conditionDuration, int conditionPercent, bool isSkill, int penetratinCount)
    {
        AttackType = attackType;
        SetConditionState(conditionType, conditionDuration);
        ConditionPercent = conditionPercent;
        IsSkill = isSkill;
        PenetratinCount = penetratinCount;
    }

    // 몬스터 액티브 스킬 : 상태 이상은 몬스터 테이블의 액티브 스킬 값
    public void SetStateSkill(int attackType, int dicIndex, bool isSkill, int simpleAttackType)
    {
        AttackType = attackType;
        IsSkill = isSkill;
        SimpleAttackType = simpleAttackType;
        AttackedMoveType = dicIndex == 16 ? ENUM_ATTACK_TYPE.TENGU_BACK : ENUM_ATTACK_TYPE.NORMAL;
        Accuracy = ENUM_RATE.BASE_RATE;

        MonsterBase info;
        if (Monster.DIC_HERO.TryGetValue(dicIndex, out info))
        {
            SetConditionState(info.BASE_ASKILL_CONDITION, info.BASE_ASKILL_CONDITION_TIME);
            ConditionPercent = info.BASE_ASKILL_CONDITION_PERCENT;
        }
        else
        {
            SetConditionState(ENUM_CONDITION.NONE);
        }
    }

    public void SetConditionState(int conditionType, float conditionDuration = 0f)
    {
        ConditionType = conditionType;
        // 공격측 상태 이상 시간 증가 (유물, 스킬)
        int bonus = IsPlayer ? Relic.ATK_CONDITION_TIME_PLAYER + Skill.ATK_CONDITION_TIME_PLAYER : Relic.ATK_CONDITION_TIME_ENEMY + Skill.ATK_CONDITION_TIME_ENEMY;
        ConditionDuration = conditionDuration + conditionDuration * (bonus / 100f);
    }

    public void SetAttackType(int simpleAttackType) { SimpleAttackType = simpleAttackType; }

    public void SetDamageManaRate(int rate) { DamageManaRate = rate; }

    public void ActiveAttackState() { AttackState = true; }

    public void InactiveAttackState() { AttackState = false; }

    public bool GetAttackState() { return AttackState; }

    public bool IsSkillAttack() { return IsSkill; }

    // 피격 1회마다 치명타 판정
    public bool GetCriticalState()
    {
        return Random.Range(0, 100) < CriticalRate + (int)(Passive2_CriticalRate * 100f);
    }

    // 한 번의 공격이 끝나면 초기화되는 값
    public void ResetOneTimeState()
    {
        ConditionType = ENUM_CONDITION.NONE;
        ConditionDuration = 0f;
        ConditionPercent = 0;
        DamageManaRate = 0;
        IsSkill = false;
        SimpleAttackType = ENUM_ATTACK_TYPE.NORMAL;
        AttackedMoveType = ENUM_ATTACK_TYPE.NORMAL;
        PenetratinCount = 1;
        ResetTempDamageSkill();
    }

    public void SetTempDamageNormal(ulong damage) { DamageNormal = damage; }

    public void SetTempDamageNormalPoint(ulong point) { DamageNormal = NormalRef + point; }

    public void SetTempDamageNormalRate(float rate) { DamageNormal = NormalRef + (ulong)(NormalRef * rate); }

    public void SetTempDamageNormalSubRate(float rate) { DamageNormal = (ulong)(NormalRef * rate); }

    public void ResetTempDamageNormal() { DamageNormal = NormalRef; }

    public void SetTempDamageSkill(ulong damage) { DamageSkill = damage; }

    public void SetTempDamageSkillRate(float rate) { DamageSkill = TempDamageSkill + (ulong)(TempDamageSkill * rate); }

    public void ResetTempDamageSkill() { DamageSkill = TempDamageSkill; }

    public Attack Clone()
    {
        return (Attack)MemberwiseClone();
    }
}
