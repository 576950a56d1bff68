public static partial class Shop
{
    // 상품 태그 (TAG)
    public const int TAG_NONE = (int)TAG.NULL_TAG;
    public const int TAG_FREE = (int)TAG.FREE;
    public const int TAG_BEST = (int)TAG.BEST;
    public const int TAG_ONEC = (int)TAG.ONCE;
    public const int TAG_LIMITED = (int)TAG.LIMITED;

    // 아이템 카테고리 (CATEGORY)
    public const int TAG_GOLD = (int)CATEGORY.GOLD;
    public const int TAG_SPEED = (int)CATEGORY.SPEED;
    public const int TAG_STATS = (int)CATEGORY.BUFF;
    public const int TAG_SKILL = (int)CATEGORY.SKILL;
    public const int TAG_OBJECT = (int)CATEGORY.WARP;

    // 구매 타입 (BUY_TYPE) : 광고 보고 받는 무료 상품
    public const int TAG_GAMEBUFF = (int)BUY_TYPE.AD;
}
