// 스파인 스킨 이름
public static class ENUM_SKIN
{
    public const string NORMAL = "normal";
    public const string NORMAL_SKILL = "normal_skill";
    public const string UP = "up";
    public const string UP_SKILL = "up_skill";
}
