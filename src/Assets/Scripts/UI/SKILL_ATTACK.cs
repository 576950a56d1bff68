// 메인 스킬 공격 대상 : 모든 종족 (종족 상성 없음)
public enum SKILL_ATTACK
{
    ALL_TARGET = (int)Monster.KIND.MAX,
}
