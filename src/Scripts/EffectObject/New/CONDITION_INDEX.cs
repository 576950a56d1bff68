// 상태 이상 칸 (CharacterBase.ConditionList, SpriteManager.ConditionAni 인덱스)
public enum CONDITION_INDEX
{
    SLEEP_INDEX = ENUM_CONDITION.SLEEP,         // 수면(혼란) : 아군을 공격
    TAUNT_INDEX = ENUM_CONDITION.TAUNT,         // 도발
}
