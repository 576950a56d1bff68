// 컨텐츠 서브탭 (Contents_GameObject : 0 메인, 1 결투, 2 스테이지탑, 3 저주의 광산, 4 몬스터 침공, 5 단테의 시련)
public enum ENDCONTENTS_STATE
{
    ENDCONTENTS_PVP_TAB = 1,
    ENDCONTENTS_STAGE_TAB = 2,
    ENDCONTENTS_CURSE_TAB = 3,
    ENDCONTENTS_ROUND_TAB = 4,
    ENDCONTENTS_DANTE_TAB = 5,
}
