// CommonUtil.GetMonsterType 값
public static class ENUM_TYPE
{
    public const int BOSS = 2;
}
