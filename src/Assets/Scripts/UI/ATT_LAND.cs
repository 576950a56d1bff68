// 공격 대상 위치 (메인 스킬은 공중 판정)
public enum ATT_LAND
{
    LAND = 0,
    AIR = 1,
}
