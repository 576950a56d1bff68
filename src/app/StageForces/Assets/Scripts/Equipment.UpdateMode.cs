public static partial class Equipment
{
    // CURRENT_STATE 값
    public static class UPDATE_MODE
    {
        public const int SELECT_MONSTER = (int)STATE.EQUIP;     // 몬스터에 장착할 장비 선택
    }
}
