using UnityEngine;

//에러 팝업 (ShowErrorPopup 에서 사용)
public partial class ServerManager : Singleton<ServerManager>
{
    public GameObject UI_ErrorPopup;
    public GameObject currentErrorPopup;

    public static class eErroType
    {
        //기타 서버 실패 - 일반 에러 팝업(200)
        public const int FAIL_SERVER_ETC = 200;
    }
}
