// 적 스탯 갱신 메뉴 (EndContent.CONTENT_TYPE 과 같은 번호)
public enum MenuList
{
    MENU_PVP = (int)EndContent.CONTENT_TYPE.PVP,
    MENU_ARENA = (int)EndContent.CONTENT_TYPE.ROUND,
}
