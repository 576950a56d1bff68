public static class TUTORIAL
{
    // 마을 시설 튜토리얼 단계 : GO_TO_* 단계에서 시설로 안내, LOCK_* 단계 전까지 시설 잠금
    public enum STEP
    {
        GO_TO_SKILLACADEMY = 30,
        LOCK_SKILLACADEMY = 31,
        GO_TO_TRAINING = 32,
        LOCK_TRAINING = 33,
        LOCK_DUNGEON = 34,
        GO_TO_SMITH = 35,
        LOCK_SMITH = 37,
    }
}
