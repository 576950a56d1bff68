// 몬스터 커스텀 (2000번대 몬스터 인덱스)
public static class ENUM_CUSTOM_MONSTER_INDEX
{
    public const int NIKO = 2000;
    public const int GANESHA = 2001;
    public const int TAKTA_WA = 2002;
    public const int HUGIN_MUNIN = 2003;
    public const int YAMATANOROCHI = 2004;
    public const int BOSS_SLIME = 2005;
}
