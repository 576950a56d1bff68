public static class ShopInfo
{
    // 상점 탭 (Shop.TAB) : Manager_Shop.ItemBuyRequest 의 탭 번호
    public enum SHOP_CATEGORY_TYPE
    {
        SHOP_ITEM = (int)Shop.TAB.ITEM,
        SHOP_RUBY = (int)Shop.TAB.RUBY,
        SHOP_PACKAGE = (int)Shop.TAB.PACKAGE,
        SHOP_PERIOD = (int)Shop.TAB.PERIOD,
    }
}
