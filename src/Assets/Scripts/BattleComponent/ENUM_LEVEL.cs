// 몬스터 등급(성급)
public static class ENUM_LEVEL
{
    public const int NORMAL = 1;
}
