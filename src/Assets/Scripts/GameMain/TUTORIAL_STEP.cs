// 튜토리얼 단계 : 이 단계 전까지 유물 소환은 4성 유물로 고정
public enum TUTORIAL_STEP
{
    STEP_MAIN_START_NEW = 28,
}
