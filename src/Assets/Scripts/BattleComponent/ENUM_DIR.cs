// 캣시 발사체 관통 횟수
public static class ENUM_DIR
{
    public const int FORWARD = 2;
    public const int BACKWARD = 1;
}
