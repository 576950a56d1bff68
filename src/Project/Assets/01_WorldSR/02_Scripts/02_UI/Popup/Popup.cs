// Manager_Popup.PopupOpen 번호
public static class Popup
{
    public const int ID_103_POPUP_RESOURCE_SHORT = 103;
    public const int ID_208_POPUP_LOGIN_FAIL = 208;
    public const int ID_1024_POPUP_NOTE = 1024;
    public const int ID_1031_POPUP_SMITHY_UPGRADE_SUCCESS = 1031;
    public const int ID_1040_POPUP_INDUCE_LOGIN = 1040;
}
