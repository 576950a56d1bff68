// 상점 아이템 카테고리 (Shop.CATEGORY)
public enum eITEM_TYPE
{
    EXP = (int)Shop.CATEGORY.GOLD,
    SPEED = (int)Shop.CATEGORY.SPEED,
    BUFF = (int)Shop.CATEGORY.BUFF,
    SKILL = (int)Shop.CATEGORY.SKILL,
    WARP = (int)Shop.CATEGORY.WARP,
}
