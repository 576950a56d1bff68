// 상점 상품 태그 (Shop.TAG) 정렬 순서 : HOT, POPULAR, SALE
public enum ShopTagState
{
    SALE = (int)Shop.TAG.SALE,
    HOT = (int)Shop.TAG.BEST,
    POPULAR = (int)Shop.TAG.ONCE,
}
