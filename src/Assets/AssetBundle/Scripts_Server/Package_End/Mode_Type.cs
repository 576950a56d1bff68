public static class Mode_Type
{
    public static class GPBL_Param
    {
        // Manager_Popup.PopupOpen 번호
        public static class ID
        {
            public const int POPUP_BT_MONSTER_SELECT = 1033;       // 몬스터 침공 파티 몬스터 선택
        }
    }
}
