public static class Town
{
    // 마을 서브탭 (Manager_Menu.TOWN_SUB_TAP_INDEX_* 와 같은 번호)
    public enum SUB_TAP
    {
        MAIN = Manager_Menu.TOWN_SUB_TAP_INDEX_HOME,
        GUILD = Manager_Menu.TOWN_SUB_TAP_INDEX_GUILD,
        TRAINING = Manager_Menu.TOWN_SUB_TAP_INDEX_TRAININGCAMP,
        SKILLACADEMY = Manager_Menu.TOWN_SUB_TAP_INDEX_SKILLACADEMY,
        SMITH = Manager_Menu.TOWN_SUB_TAP_INDEX_BLACKSMITH,
        DUNGEON = Manager_Menu.TOWN_SUB_TAP_INDEX_DUNGEON,
        REBIRTH = Manager_Menu.TOWN_SUB_TAP_INDEX_KARMA_SHOP,
        GARAGE = Manager_Menu.TOWN_SUB_TAP_INDEX_GARAGE,
        DEMON = 9,
        RUINS2 = 10,
        GAMECENTER = 11,
    }
}
