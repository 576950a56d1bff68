// Manager_Popup.PopupOpen 번호 : 악마 제단
public static class PopupType
{
    public const int DevilAltarMonsterSelect = 1032;
    public const int DevilAltarFinish = 1034;
}
