public static class ConstNormalGame
{
    // 보상 아이템 타입 (0 골드, 1 루비, 2 영혼, 3 철괴, 4 유물, 5 몬스터, 6 주사위 티켓)
    public enum ITEM_TYPE
    {
        RUBY = 1,
        IRON = 3,
        BOOK_RELICS = 4,
        BOOK_MONSTER = 5,
        DICE_TICKET = 6,
    }
}
