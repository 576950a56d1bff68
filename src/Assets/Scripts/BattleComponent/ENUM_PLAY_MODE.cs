// StatesCurrent.MAIN_PLAY_MODE
public static class ENUM_PLAY_MODE
{
    public const int SINGLE = 0;
}
