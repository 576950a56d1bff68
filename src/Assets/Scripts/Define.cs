public static class Define
{
    // EndContent.CONTENT_INFO 인덱스 : 저주의 광산 입장 루비
    public const int CONTENTS_CURSED = (int)CONTENTS_TYPE.TICKET;

    // 컨텐츠 입장 결과
    public const int RETURN_VALUE_OK = 1;
    public const int RETURN_VALUE_GO_TO_CALULATE = 3;

    // 서버 시간 초과 오류 (일반 에러 팝업)
    public const int RETURN_ERROR_ETC_TIMEOUT = ServerManager.eErroType.FAIL_SERVER_ETC;
}
