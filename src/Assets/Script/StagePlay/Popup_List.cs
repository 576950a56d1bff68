// Manager_Popup.PopupOpen 번호
public enum Popup_List
{
    VICTORY_SOLO = 1010,
    DEFEAT_SOLO = 1011,
    CURSED_FINISH = 1025,
}
