// 컨텐츠 서브탭 (Contents_GameObject)
public enum EPvpSubTab
{
    PVP = (int)ENDCONTENTS_STATE.ENDCONTENTS_PVP_TAB,
    ROUND = (int)ENDCONTENTS_STATE.ENDCONTENTS_ROUND_TAB,
}
