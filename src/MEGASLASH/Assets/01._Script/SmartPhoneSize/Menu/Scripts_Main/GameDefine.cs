public static class GameDefine
{
    // 보상 아이템 타입 (0 골드, 1 루비, 2 영혼, 3 철괴, 4 유물, 5 몬스터, 6 주사위 티켓)
    public enum ITEM_TYPES
    {
        ITEM_TYPE_RUBY = 1,
        ITEM_TYPE_IRON = 3,
        ITEM_TYPE_DICE_TICKET = 6,
    }

    // 몬스터 직업 (Monster.CLASS)
    public enum MONSTER_CLASS_TYPE
    {
        WARRIOR = (int)Monster.CLASS.TANK,
        ASSASSIN = (int)Monster.CLASS.MELEEDPS,
        ARCHER = (int)Monster.CLASS.RANGEDPS,
        MAGICION = (int)Monster.CLASS.MAGIC,
        AID = (int)Monster.CLASS.BUFF,
    }
}
