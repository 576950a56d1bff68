public static class ShopState
{
    // 상점 서브탭
    public const int SUB_PACKAGE = 0;
    public const int SUB_ITEM = 1;
    public const int SUB_RUBY = 2;
    public const int SUB_PERIOD = 3;

    public const int INAPP_SUBSCRIPTION = (int)Shop.INAPP.SUBSCRIPTION;

    public enum BuyType
    {
        ADS = (int)Shop.BUY_TYPE.AD,
    }

    public enum ItemCategory
    {
        COOL_GOLD = (int)Shop.CATEGORY.GOLD,
        COOL_SPEED = (int)Shop.CATEGORY.SPEED,
        COOL_STATS = (int)Shop.CATEGORY.BUFF,
        COOL_SKILL = (int)Shop.CATEGORY.SKILL,
        COOL_TELEPORT = (int)Shop.CATEGORY.WARP,
    }
}
