public static class POPUP_TYPE
{
    public const int ROUNDSET = 1;                  // PopupSelectMonsterAll.InitPopup 타입 : 안내 문구 없음
    public const int POPUP_DUNGEON_REWARD = 1015;
    public const int ADS_NOT_READY = 205;           // 광고 없음 (NORMALGAME_TEXT 77)
}
