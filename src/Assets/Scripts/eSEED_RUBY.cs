// 상점 루비 상품 번호 (Shop.DIC_RUBY 키)
public enum eSEED_RUBY
{
    FREE_RUBY = 0,
    RUBY_1,
    RUBY_2,
    RUBY_3,
    RUBY_4,
    RUBY_5,
    RUBY_6,
    DICE_RUBY_1,
    DICE_RUBY_2,
}
