// 데미지 숫자 색 : Manager_StagePlay.ShowDamage (0 흰색, 1 노랑, 2 빨강)
public static class ENUM_DAMAGE
{
    public const int PLAYER = 0;
    public const int CRITICAL = 1;
    public const int ENEMY = 2;
}
