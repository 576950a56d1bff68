// CommonUtil.GetMonsterType 값
public static class ENUM_MONSTER
{
    public const int BOSS = 2;
}
