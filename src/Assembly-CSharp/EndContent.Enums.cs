public static partial class EndContent
{
    public const int CONSUMPTION_COUNT_ZERO = 0;

    // 적 스탯을 불러올 유저 목록 (StatesCurrent.MAIN_PLAY_MODE 와 같은 번호)
    public enum CONTENT_TYPE
    {
        PVP = (int)StatesCurrent.Mode.PVP,
        ROUND = (int)StatesCurrent.Mode.ROUND,
    }
}
