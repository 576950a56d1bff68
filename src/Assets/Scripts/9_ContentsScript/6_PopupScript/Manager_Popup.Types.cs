public partial class Manager_Popup
{
    // 입장권이 없을 때 루비로 입장하는 팝업 (PopTypeA)
    public const int POPUP_INDEX_NO_PVP_COUNT = 21;     // 결투
    public const int POPUP_INDEX_NO_PVP_COUNT2 = 23;    // 저주의 광산
    public const int POPUP_INDEX_NO_PVP_COUNT5 = 26;    // 단테의 시련

    public enum TYPE
    {
        POPUP_MONSTER_UPGRADE = 1027,       // PopTrainingMonster5
        POPUP_SELECT_MONSTER_ALL = 1028,    // PopMonsterSelectAll
    }

    public static class ePopup
    {
        public const int RelicGain = 1026;              // PopRelicGain
        public const int EquipThisMonsterList = 1030;   // PopMonsterSelect : 대표 몬스터 선택
    }
}
