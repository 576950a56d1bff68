// 기간 상품 결제 타입 (Shop.INAPP)
public enum ePERIOIN_TYPE
{
    TIME = (int)Shop.INAPP.CONSUMABLE,
    DAY = (int)Shop.INAPP.SUBSCRIPTION,
}
