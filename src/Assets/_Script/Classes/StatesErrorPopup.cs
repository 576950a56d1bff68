// ServerManager.ShowErrorPopup 번호
public static class StatesErrorPopup
{
    // 닫기만 하는 오류
    public const int ERROR_TYPE_COMPLETE_UPDATE = 200;              // 서버 처리 실패 (ServerManager.eErroType.FAIL_SERVER_ETC)
    public const int ERROR_TYPE_CONNECT = 3100;                     // 인터넷 연결 없음
    public const int ERROR_TYPE_COMPLETE_BUY = 3200;
    public const int ERROR_TYPE_NO_REFRESH = 3300;

    // 게임을 종료하는 오류
    public const int ERROR_TYPE_CHECK_AUTH = 4000;                  // 세션 인증 실패
    public const int ERROR_TYPE_CHECK_GAME_STRUCTURE_VERSION_NEW = 5000;   // 서버 점검 공지
    public const int ERROR_TYPE_CHECK_LAST_VERSION = 6000;          // 서버 오류
    public const int ERROR_TYPE_GAME_STRUCTURE_OVER = 6100;
    public const int ERROR_TYPE_CHECK_GAME_STRUCTURE_VERSION = 6200;
    public const int ERROR_TYPE_COMPLETE_RESEARCH_LIMIT = 7000;     // 클라이언트 버전이 낮음 : 스토어로 이동
    public const int ERROR_TYPE_CONTENT_LOCALE_NO_TRANSLATION = 8000;   // 로그아웃/서버 변경 후 재시작
    public const int ERROR_TYPE_COMPLETE_GOLD_LIMIT = 9000;         // 결제 거부
}
