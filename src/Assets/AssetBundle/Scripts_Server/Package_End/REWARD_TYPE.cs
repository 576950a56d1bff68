// 단테의 시련 보상 타입 (0 골드, 1 루비, 2 영혼, 3 철괴, 4 유물, 5 몬스터, 6 주사위 티켓)
public enum REWARD_TYPE
{
    POINT = 1,
    IRON = 3,
    RELICS = 4,
    MONSTER = 5,
    ITEM_ROLLING_TICKET = 6,
}
