// 수련장 슬롯 상태 (Training.SLOT_STATE_*)
public static class StatesTraining
{
    public const int STATE_INIT = Training.SLOT_STATE_EMPTY;
    public const int STATE_COMPLETE = Training.SLOT_STATE_COMPLETE;
    public const int STATE_TRAINNING = Training.SLOT_STATE_PROCESS;
}
