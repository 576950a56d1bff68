public static partial class StatesCurrent
{
    // MAIN_PLAY_MODE 값 (0 스테이지, 1 던전, 2 결투, 5 몬스터 침공, 6 저주의 광산)
    public static class MainPlayMode
    {
        public const int NORMAL = 0;
    }

    public enum Mode
    {
        PVP = 2,
        ROUND = 5,
    }
}
