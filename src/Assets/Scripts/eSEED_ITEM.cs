// 상점 아이템 번호 (Shop.DIC_ITEM 키)
public enum eSEED_ITEM
{
    EXP_FREE = 0,
    EXP_RUBY1,
    EXP_RUBY2,
    SPEED_FREE,
    SPEED_RUBY1,
    SPEED_RUBY2,
    BUFF_FREE,
    BUFF_RUBY1,
    SKILL_FREE,
    SKILL_RUBY1,
    SPEED_RUBY_DAY,
}
