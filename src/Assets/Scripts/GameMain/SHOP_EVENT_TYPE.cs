// 상점 아이템 번호 : 장기 가속 (지속 시간 4배 누적)
public enum SHOP_EVENT_TYPE
{
    TYPE_MONTH = (int)eSEED_ITEM.SPEED_RUBY_DAY,
}
