// 패키지 구매 조건
public enum eREQUEST_TYPE
{
    REQUEST_NONE = 0,
}
